/*
 * Tests for the harness scenes, each opened by name with Open and then run frame by frame. The
 * dialogue, fader and loader tests call AppTests.StartApp first, because the panels they read are
 * created by the Root scene. The timer tests open their scene directly and read only the log or
 * the scene's own text. Like AppTests, each test starts from a reset Host and fails if any "Error"
 * line is logged.
 */
using System.Linq;
using Assets.Game.Player;
using Assets.Game.Scripts.UI.Panels;
using Assets.ScriptsCore.Extensions;
using Assets.ScriptsCore.Story;
using Assets.ScriptsCore.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Assets.Tests
{
	/// <summary>
	/// The harness scenes, opened as the player opens them.
	/// </summary>
	public class HarnessTests : System.IDisposable
	{
		public HarnessTests()
		{
			Host.Reset();
			Scenes.Register();
		}

		public void Dispose()
		{
			Assert.DoesNotContain(Host.Log, line => line.StartsWith("Error"));
		}

		private static void Open(string scene)
		{
			SceneManager.LoadScene(scene);
			// Two frames let the new scene's objects start before the test reads them.
			Host.Frames(2);
		}

		private static void Press(KeyCode key)
		{
			// Holding the key for a frame and then releasing it for a frame gives the scene one
			// frame each with the key down and the key up.
			Host.Key(key, true);
			Host.Frame();
			Host.Key(key, false);
			Host.Frame();
		}

		[Fact]
		public void DialogueTestRevealsEachLineAndAlternatesSidesUntilTheEnd()
		{
			AppTests.StartApp();
			Open("DialogueTest");
			var panel = UIManager.GetPanel<DialogueUIPanel>();
			Assert.False(panel.IsVisible);

			// Space starts the conversation. The text then appears one character at a time, so all
			// 8 characters of "Anything" are visible only after about 23 frames.
			Press(KeyCode.Space);
			Assert.True(panel.IsVisible);
			Assert.Equal("Anything", panel.DialogueText.text);
			Assert.InRange(panel.DialogueText.maxVisibleCharacters, 0, 2);
			Host.Frames(3);
			Assert.InRange(panel.DialogueText.maxVisibleCharacters, 1, 4);
			Host.Frames(20);
			Assert.Equal(8, panel.DialogueText.maxVisibleCharacters);
			Host.Frames(20);
			Assert.Equal(1, panel.LeftCharacterContainer.alpha);
			Assert.Equal(0, panel.RightCharacterContainer.alpha);

			Assert.True(Host.Click("ContinueButton"));
			Host.Frames(20);
			Assert.Equal("can", panel.DialogueText.text);
			Assert.Equal(0, panel.LeftCharacterContainer.alpha);
			Assert.Equal(1, panel.RightCharacterContainer.alpha);

			// Two clicks with no frames between them still advance one line each, moving from
			// "can" to "anything".
			Host.Click("ContinueButton");
			Host.Click("ContinueButton");
			Assert.Equal("anything", panel.DialogueText.text);
			Assert.DoesNotContain("Narrative has completed!", Host.Log);
			// The click after the last line hides the panel and logs the completion message.
			Host.Click("ContinueButton");
			Assert.False(panel.IsVisible);
			Assert.Contains("Narrative has completed!", Host.Log);

			var completed = 0;
			// An empty conversation never shows the panel, and its callback runs exactly once,
			// straight away.
			DialogueUIPanel.Show(new NarrativeConversation { Lines = new NarrativeLine[0] }, () => completed++);
			Assert.False(panel.IsVisible);
			Assert.Equal(1, completed);
		}

		[Fact]
		public void FaderTestFadesInHoldsForDelayFadesOutAndSpaceStartsItAgain()
		{
			AppTests.StartApp();
			var image = UIManager.GetPanel<SceneFaderUIPanel>().FadeOutUIImage;
			Open("FaderTest");

			// The image is enabled on entering the scene and mid-fade after five frames. Alpha is
			// above 0.9 by 1.5 s, falling again a second later, and the image is disabled by about
			// 3 s.
			Host.Frames(5);
			Assert.True(image.enabled);
			Assert.InRange(image.color.a, 0.05f, 0.9f);
			AppTests.Seconds(1.5f);
			Assert.True(image.color.a > 0.9f);
			AppTests.Seconds(1);
			Assert.True(image.color.a < 0.9f);
			AppTests.Seconds(0.5f);
			Assert.False(image.enabled);

			// Space restarts the same fade from the beginning.
			Press(KeyCode.Space);
			Host.Frames(5);
			Assert.True(image.enabled);
			Assert.InRange(image.color.a, 0.05f, 0.9f);
		}

		[Fact]
		public void LoadingTestShowsTheLoaderOverEmptyLoadsGameThenHidesAndClears()
		{
			AppTests.StartApp();
			var loader = UIManager.GetPanel<SceneLoaderUIPanel>();
			Open("LoadingTest");

			AppTests.Seconds(0.5f);
			Assert.Equal("Empty", SceneManager.GetActiveScene().name);
			Assert.True(loader.IsVisible);
			Assert.True(loader.LoadingIconTransform.gameObject.activeSelf);
			var turn = loader.LoadingIconTransform.eulerAngles.z;
			Host.Frames(10);
			Assert.NotEqual(turn, loader.LoadingIconTransform.eulerAngles.z);

			// Game is loaded while the loader is still up, and the loader only hides about two
			// seconds later.
			AppTests.Seconds(3);
			Assert.True(SceneManager.GetSceneByName("Game").isLoaded);
			Assert.True(loader.IsVisible);

			AppTests.Seconds(2);
			Assert.False(loader.IsVisible);
			Assert.False(loader.LoadingIconTransform.gameObject.activeSelf);
			Assert.False(UIManager.GetPanel<SceneFaderUIPanel>().FadeOutUIImage.enabled);
		}

		[Fact]
		public void TimerTestTicksOnceASecond()
		{
			Open("TimerTest");

			// 3.1 s is a tenth past the third one-second tick, so exactly three ticks are logged
			// and the last one reports 3.
			AppTests.Seconds(3.1f);

			Assert.Equal(3, Host.Log.Count(line => line.StartsWith("Tick 1, Ticks Elapsed")));
			Assert.Contains("Tick 1, Ticks Elapsed 3", Host.Log);
		}

		[Fact]
		public void MultiTimerTestShowsGameTimeAtSixtyGameSecondsASecond()
		{
			Open("MultiTimerTest");
			var root = AppTests.Find("MultiTimerTest", "MultiTimerTest").transform;

			AppTests.Seconds(2.1f);

			// After 2.1 s, two whole real seconds count at 60 game seconds each: 120 seconds, 2
			// minutes, 0 hours. The strings are matched exactly, padding included.
			Assert.Equal("Sec:      120", root.FindTransform("SecondsText").GetComponent<Text>().text);
			Assert.Equal("Min:      2", root.FindTransform("MinutesText").GetComponent<Text>().text);
			Assert.Equal("Hours:    0", root.FindTransform("HoursText").GetComponent<Text>().text);
		}
	}
}
