using System.Linq;
using Assets.Game.Player;
using Assets.Game.Scripts.UI.Panels;
using Assets.ScriptsCore.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Assets.Tests
{
	/// <summary>
	/// The game's jobs, through the player's scenes and the engine stand-in's frames.
	/// </summary>
	public class AppTests
	{
		public AppTests()
		{
			Host.Reset();
			Scenes.Register();
		}

		/// <summary>
		/// Loads Root and runs until the start menu shows.
		/// </summary>
		internal static void StartApp()
		{
			SceneManager.LoadScene(0);
			Host.Frames(10);
		}

		[Fact]
		public void AppStartsWithBootstrappedPanelsAndTheStartMenu()
		{
			StartApp();

			var kept = SceneManager.GetSceneByName("DontDestroyOnLoad");
			Assert.False(kept.IsValid());
			Assert.True(UIManager.GetPanel<StartMenuUIPanel>().IsVisible);
			Assert.NotNull(UIManager.GetPanel<SceneFaderUIPanel>());
			Assert.NotNull(UIManager.GetPanel<SceneLoaderUIPanel>());
			Assert.NotNull(UIManager.GetPanel<DialogueUIPanel>());
			Assert.NotNull(UIManager.GetPanel<CreditsUIPanel>());
			Assert.Contains("Scene DontDestroyOnLoad", Host.Render());
			Assert.Equal(new[] { "StartMenu" }, new[] { SceneManager.GetActiveScene().name });
		}
	}
}
