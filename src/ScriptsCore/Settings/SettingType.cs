/*
 * Lists four settings categories; Gameplay is zero and therefore the default.
 */
namespace Assets.ScriptsCore.Settings {

    public enum SettingType {
        Gameplay,
        Video,
        Audio,
        Input
    }
}
