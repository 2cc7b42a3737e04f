/*
 * Declares a named selectable object whose OnSelected delegate property callers can set.
 */
namespace Assets.ScriptsCore.Entity {

    public delegate void OnSelected();

    public interface ISelectable {
        OnSelected OnSelected { get; set; }

        string Name { get; }

        void Select();
    }
}
