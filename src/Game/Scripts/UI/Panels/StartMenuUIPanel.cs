using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Assets.ScriptsCore.UI;

namespace Assets.Game.Scripts.UI.Panels {
    /// <summary>
    /// Main menu UI screen
    /// </summary>
	public class StartMenuUIPanel : UIPanel {
        /// <summary>
        /// Start button
        /// </summary>
        public Button StartButton;

        /// <summary>
        /// Credits button
        /// </summary>
        public Button CreditsButton;

        protected override void Awake() {
            base.Awake();

            //set up button onClick event listeners
            StartButton.onClick.AddListener(LaunchGame);
            CreditsButton.onClick.AddListener(ShowCredits);
            // Silence any audio still playing from a previous scene before the menu's own cue
            // starts, so returning from play does not layer tracks.
            AkSoundEngine.StopAll();
            Show();

            // Posted after StopAll, otherwise the stop would cancel this cue too.
            AkSoundEngine.PostEvent("SafeZoneOn", gameObject);
        }

        /// <summary>
        /// Show Credits panel
        /// </summary>
        private void ShowCredits() {         
            //grab properties of Credits panel
            var desiredPanel = UIManager.GetPanel<CreditsUIPanel>();
            //shows the panel in the scene
            desiredPanel.Show();
            //hide current panel
            Hide();
        }

        /// <summary>
        /// Starts game level
        /// </summary>
        private void LaunchGame() {
            // Initiate sceneFader
            var sceneFader = UIManager.GetPanel<SceneFaderUIPanel>();

            // FadeIn
            sceneFader.FadeIn(() => {
                // Hide StartMenu
                Hide();
                // Runs once the screen is fully faded, so the menu cue is cut and the battle cue
                // begins only while the view is covered.
                AkSoundEngine.StopAll();
                AkSoundEngine.PostEvent("WarBg", gameObject);
                // Show Game level
                SceneManager.LoadScene(ScriptsCore.Constants.Scenes.Game);

                // Finish transition
                sceneFader.FadeOut(null);
            });
        }
  
        /// <summary>
        /// Listeners are cleared here because they were added in Awake; the buttons could outlive
        /// this panel.
        /// </summary>
        protected override void OnDestroy() {
            base.OnDestroy();

            //remove the event handlers
            StartButton.onClick.RemoveAllListeners();
            CreditsButton.onClick.RemoveAllListeners();
        }

    }
}
