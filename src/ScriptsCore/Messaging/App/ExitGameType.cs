/*
 * Lists two exit targets; MainMenu is zero and therefore the default.
 */
namespace Assets.ScriptsCore.Messaging.App {

    public enum ExitGameType {
        MainMenu,
        App
    }
}
