/*
 * Loads the start menu scene once the SceneBootstrap on the same GameObject raises its completion
 * event, subscribing in Awake and unsubscribing in OnDestroy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Assets.ScriptsCore.Utility;
using Assets.ScriptsCore.Environment;
using Assets.ScriptsCore.UI;

namespace Assets.Game.Scripts.Utility {
    /// <summary>
    /// Unity adds a SceneBootstrap when this component is added, so the GetComponent call in Awake
    /// finds one.
    /// </summary>
    [RequireComponent(typeof(SceneBootstrap))]
    public class RootAppBootstrap : MonoBehaviour {
        private SceneBootstrap bootstrap;

        private void Awake() {
            bootstrap = GetComponent<SceneBootstrap>();
            bootstrap.OnSceneBootstrapComplete += OnSceneBootstrapComplete;
        }

        private void OnDestroy() {
            bootstrap.OnSceneBootstrapComplete -= OnSceneBootstrapComplete;
        }

        private void OnSceneBootstrapComplete() {
            SceneManager.LoadScene(ScriptsCore.Constants.Scenes.StartMenu);
            
        }
    }
}
