/*
 * Loads the scenes named in Manifest one after another in additive mode, from a coroutine started
 * in Start. Each load must finish before the next begins. Each loaded scene's root objects are
 * then marked DontDestroyOnLoad, as this object is in Awake. Manifest must be set before Start
 * runs.
 */
using System;
using System.Collections;
using Assets.ScriptsCore.Utility;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.ScriptsCore.Environment
{
    /// <summary>
    /// Keeps its own object across loads, loads the manifest's scenes additively and keeps their
    /// root objects across later loads, then raises OnSceneBootstrapComplete once.
    /// </summary>
    public class SceneBootstrap : MonoBehaviour
    {
        public LevelManifest Manifest;

        public event Action OnSceneBootstrapComplete;

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            StartCoroutine(LoadManifest());
        }

        private IEnumerator LoadManifest()
        {
            for (var i = 0; i < Manifest.Scenes.Length; i++)
            {
                AsyncOperation operation = SceneManager.LoadSceneAsync(Manifest.Scenes[i], LoadSceneMode.Additive);
                while (!operation.isDone)
                {
                    yield return null;
                }

                foreach (var root in SceneManager.GetSceneByName(Manifest.Scenes[i]).GetRootGameObjects())
                {
                    DontDestroyOnLoad(root);
                }
            }

            // Handlers must subscribe before the last scene finishes loading; with none attached,
            // nothing is raised.
            if (OnSceneBootstrapComplete != null)
            {
                OnSceneBootstrapComplete();
            }
        }
    }
}
