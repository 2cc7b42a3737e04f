/*
 * At start, merges the inspector-assigned level manifests into one scene list and hands it to the
 * scene loader panel. Nothing happens when no manifests are assigned.
 */
using Assets.Game.Scripts.UI.Panels;
using Assets.ScriptsCore.UI;
using Assets.ScriptsCore.Utility;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Game.Scenes.UI.Panels.Tests.Loading
{
	[UsedImplicitly]
	public class LoadingScreenUIPanelTest : MonoBehaviour
	{
		public LevelManifest[] LevelManifests;


		private void Start()
		{
			OnSceneBootstrapComplete();
		}

		private void OnSceneBootstrapComplete()
		{
			if (LevelManifests == null || LevelManifests.Length == 0)
			{
				return;
			}

			string[] combinedManifests = LevelManifest.GetCombinedLevelManifestScenes(LevelManifests);
			SceneLoaderUIPanel panel = UIManager.GetPanel<SceneLoaderUIPanel>();
			// The loader first replaces the open scenes with the empty scene, then loads this list
			// additively behind its loading screen.
			panel.LoadScenesSynchronously(combinedManifests);
		}
	}
}
