/*
 * End-to-end tests that drive the whole game through Host, which steps frames, clicks buttons,
 * moves the mouse and records the log. Each test loads the Root scene and then checks several
 * things: the active scene, panel visibility, posted sounds and refugee health and position as
 * frames pass. StartApp, Seconds and Find are internal so HarnessTests can reuse them. Host,
 * SceneManager and UIManager are reached through static members, so the assembly attribute runs
 * tests one at a time. If tests ran in parallel, they would step the same shared frames.
 */
using System.Linq;
using Assets.Game.Player;
using Assets.Game.Scripts.Camera;
using Assets.Game.Scripts.UI.Panels;
using Assets.ScriptsCore.Console.Scripts;
using Assets.ScriptsCore.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Assets.Tests
{
	/// <summary>
	/// The game's features, through the player's scenes and the engine stand-in's frames.
	/// </summary>
	public class AppTests : System.IDisposable
	{
		public AppTests()
		{
			// xUnit builds a new instance for every test, so this reset runs before each test and
			// no log lines, objects or sounds carry over.
			Host.Reset();
			Scenes.Register();
		}

		/// <summary>
		/// No test logs an error.
		/// </summary>
		public void Dispose()
		{
			// Dispose runs after every test, so an "Error" line logged anywhere during the test
			// fails it, even when its own asserts passed.
			Assert.DoesNotContain(Host.Log, line => line.StartsWith("Error"));
		}

		internal static void StartApp()
		{
			// Ten frames let Root bootstrap the kept panels and move on to StartMenu; the first
			// test checks both.
			SceneManager.LoadScene(ScriptsCore.Constants.Scenes.Root);
			Host.Frames(10);
		}

		internal static void Seconds(float seconds)
		{
			// Converts seconds to frames at 60 per second, truncating toward zero; for example,
			// 1.5 s gives 90 frames and 0.5 s gives 30.
			Host.Frames((int) (seconds * 60));
		}

		internal static GameObject Find(string scene, string name)
		{
			// Only root objects of the named scene are searched, and First throws
			// InvalidOperationException if none has that name.
			return SceneManager.GetSceneByName(scene).GetRootGameObjects().First(go => go.name == name);
		}

		private static RefugeeGenerator StartGame()
		{
			StartApp();
			// Click returns false when the button cannot be clicked, as with StartButton hidden
			// behind the credits, so asserting true catches a missing or covered button.
			Assert.True(Host.Click("StartButton"));
			// Half a second gives the Game scene time to load before Find looks inside it.
			Seconds(0.5f);
			return Find("Game", "RefugeeGenerator").GetComponent<RefugeeGenerator>();
		}

		/// <summary>
		/// Moves the mouse over a world point of the Game camera's view.
		/// </summary>
		private static void MouseAt(float x, float y)
		{
			// Maps world units to pixels on a 1280x720 screen for a view 5 units high on each side
			// of the origin, so 8.89 units wide on each side. World (0, 0) gives pixel (640, 360),
			// and world x = 8.89 gives pixel 1280.
			Host.MoveMouse((x / (5f * 1280f / 720f) + 1f) / 2f * 1280f, (y / 5f + 1f) / 2f * 720f);
		}

		[Fact]
		public void AppStartsWithBootstrappedPanelsAndTheStartMenu()
		{
			// The 800x600 full-screen request is made before start, so the later asserts show that
			// startup replaces it with 1280x720 windowed.
			Screen.SetResolution(800, 600, true);

			StartApp();

			// Index 1 is the Render text after the DontDestroyOnLoad header, where the panels that
			// survive scene changes appear; it throws if that header is missing.
			var kept = Host.Render().Split("Scene DontDestroyOnLoad")[1];
			foreach (var panel in new[] { "SceneFaderUIPanel", "SceneLoaderUIPanel", "DialogueUIPanel", "CreditsUIPanel" })
			{
				Assert.Contains(panel, kept);
			}

			Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);
			Assert.True(UIManager.GetPanel<StartMenuUIPanel>().IsVisible);
			// AkSoundEngine.PostEvent logs "Sound: " plus the event name, so this line means the
			// menu music was posted.
			Assert.Contains("Sound: NiceBg", Host.Log);
			Assert.Equal(1280, Screen.width);
			Assert.Equal(720, Screen.height);
			Assert.False(Screen.fullScreen);
		}

		[Fact]
		public void StartButtonFadesHidesTheMenuSwitchesToWarBgAndLoadsGame()
		{
			StartApp();
			var fader = UIManager.GetPanel<SceneFaderUIPanel>();

			Assert.True(Host.Click("StartButton"));
			Host.Frames(5);

			// After five frames the fade has only begun, so a nonzero alpha shows it is running
			// before the scene switches.
			Assert.True(fader.FadeOutUIImage.color.a > 0);
			Seconds(1);
			Assert.Equal("Game", SceneManager.GetActiveScene().name);
			Assert.DoesNotContain("StartMenuUIPanel", Host.Render());
			// Passes only if the last line of the trimmed Render text is the WarBg entry.
			Assert.EndsWith("Sound: WarBg", Host.Render().Trim());
			Assert.False(fader.FadeOutUIImage.enabled);
		}

		[Fact]
		public void CreditsButtonShowsTheCreditsAndReturnButtonBringsTheMenuBack()
		{
			StartApp();

			Assert.True(Host.Click("CreditsButton"));
			Assert.True(UIManager.GetPanel<CreditsUIPanel>().IsVisible);
			Assert.False(UIManager.GetPanel<StartMenuUIPanel>().IsVisible);
			Assert.False(Host.Click("StartButton"));

			Assert.True(Host.Click("ReturnButton"));
			Assert.False(UIManager.GetPanel<CreditsUIPanel>().IsVisible);
			Assert.True(UIManager.GetPanel<StartMenuUIPanel>().IsVisible);
		}

		[Fact]
		public void RefugeesSpawnAtTheLeftWalkRightAndDieUntilAHundredResetTheGame()
		{
			var generator = StartGame();
			// This loop has no frame limit, so it never ends if no refugee spawns.
			while (generator.LiveRefugeeEntities.Count == 0)
			{
				Host.Frame();
			}

			var refugee = generator.LiveRefugeeEntities.First().GetComponent<RefugeeEntity>();
			Assert.Equal("LivePool", refugee.transform.parent.name);
			var start = refugee.transform.position.x;
			// Refugees enter from the left edge, around x = -7.
			Assert.InRange(start, -8f, -6f);
			Seconds(1);
			Assert.True(refugee.transform.position.x > start + 0.5f);
			Assert.InRange(refugee.health, 1400, 1499);

			while (generator.LiveRefugeeEntities.Count > 0 && Time.time < 400)
			{
				Host.Frame();
				Assert.True(refugee.health > 0 || refugee.isDead);
			}

			Assert.True(refugee.isDead);
			Assert.Empty(generator.LiveRefugeeEntities);
			// Five more seconds with no new spawns shows the game stays reset after the last live
			// refugee dies.
			Seconds(5);
			Assert.Empty(generator.LiveRefugeeEntities);
		}

		[Fact]
		public void TheSafeZoneFollowsTheMouseAndHoldingMouse0MakesRefugeesInsideUnreal()
		{
			var generator = StartGame();
			Seconds(2);
			var refugee = generator.LiveRefugeeEntities.First().GetComponent<RefugeeEntity>();
			var zone = Find("Game", "SafeZone");
			var mask = zone.GetComponentInChildren<MaskController>().PortalMask;

			var target = refugee.transform.position.x + 3.5f;
			MouseAt(target, 0);
			Host.Frames(2);
			// The final argument is a precision of one decimal place.
			Assert.Equal(target, zone.transform.position.x, 1);
			Host.Key(KeyCode.Mouse0, true);
			Host.Frames(2);
			Assert.True(mask.enabled);
			Assert.False(refugee.CurrentlyUnreal);

			Seconds(1.5f);
			Assert.True(refugee.CurrentlyUnreal);
			Assert.Equal(3, refugee.Speed);
			var health = refugee.health;
			Host.Frames(10);
			Assert.Equal(health + 10, refugee.health);

			Host.Key(KeyCode.Mouse0, false);
			Host.Frames(2);
			Assert.False(mask.enabled);
			Assert.False(refugee.CurrentlyUnreal);
			Assert.Equal(1, refugee.Speed);

			MouseAt(refugee.transform.position.x, 0);
			Host.Frame();
			Host.Key(KeyCode.Mouse0, true);
			Host.Frame();
			// Pressing with the zone already on the refugee makes it unreal within one frame.
			Assert.True(refugee.CurrentlyUnreal);

			MouseAt(refugee.transform.position.x - 6, 0);
			Host.Frames(3);
			Assert.False(refugee.CurrentlyUnreal);
			Assert.Equal(1, refugee.Speed);
			health = refugee.health;
			Host.Frames(10);
			Assert.Equal(health - 10, refugee.health);

			// Setting health to 1 kills the refugee on the next frame. After that, moving the zone
			// onto it must not make it unreal.
			refugee.health = 1;
			Host.Frame();
			Assert.True(refugee.isDead);
			MouseAt(refugee.transform.position.x, 0);
			Host.Frames(3);
			Assert.False(refugee.CurrentlyUnreal);
		}

		[Fact]
		public void ConsoleEscapeGoesBackToTheStartMenuAndClearsTheRefugees()
		{
			var generator = StartGame();
			Seconds(3);
			Assert.NotEmpty(generator.LiveRefugeeEntities);

			// The escape command returns an empty string and clears live refugees at once, before
			// the StartMenu scene has loaded.
			Assert.Equal("", ConsoleCommandsDatabase.ExecuteCommand("escape"));
			Assert.Empty(generator.LiveRefugeeEntities);
			Seconds(1);
			Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);
			Assert.True(UIManager.GetPanel<StartMenuUIPanel>().IsVisible);

			Assert.Contains("Unknown command", ConsoleCommandsDatabase.ExecuteCommand("nope"));
		}
	}
}
