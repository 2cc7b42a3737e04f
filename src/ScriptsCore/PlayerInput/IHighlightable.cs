/*
 * Declares a named object that can be highlighted and unhighlighted.
 */
namespace Assets.ScriptsCore.PlayerInput {

    public interface IHighlightable {
        string Name { get; }

        void UnHighlight();

        void Highlight();
    }
}
