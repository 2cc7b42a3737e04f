using Assets.ScriptsCore.Console.Scripts;
using Assets.ScriptsCore.Constants;
using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.UI;
using UnityEngine.SceneManagement;
using System;

using Assets.Game.Scripts.UI.Panels;

public class SDCommands : UnityEngine.MonoBehaviour {

    public static readonly string SuccessfulCommand = "Request succeeded";

    public static readonly string FailedCommand = "Request Failed";

    public void Awake() {
        RegisterCommands();
    }

    /// <summary>
    /// Register special commands with Console.
    /// </summary>
    private void RegisterCommands() {
        // The help text and usage string are both passed; the command takes no arguments and
        // ignores args.
        ConsoleCommandsDatabase.RegisterCommand("escape", ReturnToStartMenu, "Quits game and returns to start menu", "escape");
    }

    #region Escape command

    /// <summary>
    /// Returns to start menu.
    /// </summary>
    /// <param name="args">Arguments.</param>
    private string ReturnToStartMenu(string[] args) {
        // Get the scene faders
        var sceneFader = UIManager.GetPanel<SceneFaderUIPanel>();

        // FadeIn, and load StartMenu Scene
        sceneFader.FadeIn(() => {
            // Load only after the fade-in completes so the scene swap happens behind a covered
            // screen.
            SceneManager.LoadScene(Scenes.StartMenu);

            // FadeOut
            sceneFader.FadeOut(null);
        });

        // Dispatched immediately, before the fade finishes and the scene loads, so listeners reset
        // while the old scene is still active.
        MessageBus.Dispatch(new ResetGameMessage());

        // An empty result is returned; the success and failure strings are not used here.
        return String.Empty;
    }
    #endregion
}
