/*
 * Builds each scene in code and registers its builder with Host under a name and a build index.
 * Test scenes get -1 in place of a constant. Each builder creates GameObjects and components and
 * wires their fields to one another. The helpers Panel, Child, Button and Fade build the shapes
 * the builders share. The root builder's LevelManifest names four scenes, which its SceneBootstrap
 * then loads additively.
 */
using Assets.Game.Scenes.UI.Panels.Tests.Dialogue;
using Assets.Game.Scenes.UI.Panels.Tests.Fader;
using Assets.Game.Scenes.UI.Panels.Tests.Loading;
using Assets.Game.Scripts.Camera;
using Assets.Game.Scripts.Refugees;
using Assets.Game.Scripts.UI.Panels;
using Assets.Game.Scripts.UI.Panels.Settings;
using Assets.Game.Scripts.Utility;
using Assets.ScriptsCore.Effects;
using Assets.ScriptsCore.Environment;
using Assets.ScriptsCore.Timer;
using Assets.ScriptsCore.UI;
using Assets.ScriptsCore.UI.Controls;
using Assets.ScriptsCore.UI.Controls.Settings;
using Assets.ScriptsCore.Utility;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Player
{
	/// <summary>
	/// The scenes, built in code as the editor's scene files would hold them, with the fields that
	/// the editor and AutoFind would have set.
	/// </summary>
	public static class Scenes
	{
		public static void Register()
		{
			Host.AddScene("Root", ScriptsCore.Constants.Scenes.Root, BuildRoot);
			Host.AddScene("Game", ScriptsCore.Constants.Scenes.Game, BuildGame);
			// Empty registers a builder that creates nothing.
			Host.AddScene("Empty", ScriptsCore.Constants.Scenes.Empty, () => { });
			Host.AddScene("SceneLoader", ScriptsCore.Constants.Scenes.SceneLoader, BuildSceneLoader);
			Host.AddScene("SceneFader", ScriptsCore.Constants.Scenes.SceneFader, BuildSceneFader);
			Host.AddScene("StartMenu", ScriptsCore.Constants.Scenes.StartMenu, BuildStartMenu);
			Host.AddScene("Dialogue", ScriptsCore.Constants.Scenes.Dialogue, BuildDialogue);
			Host.AddScene("Credits", ScriptsCore.Constants.Scenes.Credits, BuildCredits);
			// The test scenes have no Scenes constant, so they are reached by name through
			// Program's scene command, which calls SceneManager.LoadScene with the name.
			Host.AddScene("DialogueTest", -1, () => new GameObject("DialogueTest").AddComponent<DialogueUIPanelTest>());
			Host.AddScene("FaderTest", -1, () => new GameObject("FaderTest").AddComponent<SceneFaderUIPanelTest>());
			Host.AddScene("LoadingTest", -1, BuildLoadingTest);
			Host.AddScene("TimerTest", -1, () => new GameObject("TimerTest").AddComponent<TimerTest>());
			Host.AddScene("MultiTimerTest", -1, BuildMultiTimerTest);
		}

		private static void BuildRoot()
		{
			var manifest = ScriptableObject.CreateInstance<LevelManifest>();
			// These names must match names registered above, because SceneBootstrap loads each one
			// by name and then looks it up with GetSceneByName.
			manifest.Scenes = new[] { "SceneFader", "SceneLoader", "Dialogue", "Credits" };
			var app = new GameObject("App");
			// Setting Manifest straight after AddComponent is in time: SceneBootstrap reads it
			// from a coroutine started in Start, which Unity runs after Awake, before the object's
			// first update.
			app.AddComponent<SceneBootstrap>().Manifest = manifest;
			app.AddComponent<RootAppBootstrap>();
			app.AddComponent<SDCommands>();
			new GameObject("Screen").AddComponent<SetScreenResolution>();
		}

		private static void BuildSceneFader()
		{
			var panel = Panel<SceneFaderUIPanel>("SceneFaderUIPanel", UILayer.Error, false);
			var image = Child(panel.transform, "FadeImage").AddComponent<Image>();
			// The fade image starts as fully transparent black.
			image.color = new Color(0, 0, 0, 0);
			panel.FadeOutUIImage = image;
			panel.FaderSettings = ScriptableObject.CreateInstance<SceneFaderSettings>();
			panel.FaderSettings.FadeSpeed = 4;
		}

		private static void BuildSceneLoader()
		{
			var panel = Panel<SceneLoaderUIPanel>("SceneLoaderUIPanel", UILayer.Loading, false);
			var icon = Child(panel.transform, "LoadingIcon");
			icon.AddComponent<Image>();
			panel.LoadingIconTransform = icon.transform;

			var slider = Child(panel.transform, "ProgressSlider");
			var control = slider.AddComponent<SliderControl>();
			// The Slider sits on the same object as the SliderControl that drives it.
			control.TargetSlider = slider.AddComponent<Slider>();
			control.SliderText = Child(slider.transform, "ProgressText").AddComponent<TextMeshProUGUI>();
			control.Settings = ScriptableObject.CreateInstance<SliderAnimationSettings>();
			panel.ProgressSliderControl = control;

			panel.Settings = ScriptableObject.CreateInstance<LoadingAnimationSettings>();
			// Under the stub's DORotate, FastBeyond360 interpolates Euler z from 0 to -360, so
			// halfway the icon is at -180. Fast would slerp toward Quaternion.Euler(0, 0, -360),
			// which is the identity start rotation, so the icon would not turn.
			panel.Settings.EndRotation = new Vector3(0, 0, -360);
			panel.Settings.Duration = 1;
			panel.Settings.Mode = RotateMode.FastBeyond360;
			// Fade leaves the controller's defaults as they are, so the panel's CanvasGroup alpha
			// goes from 0 to 1 over 0.25 seconds.
			panel.OnShowEffectSequenceController = Fade(panel.gameObject, panel.CanvasGroup);
		}

		private static void BuildStartMenu()
		{
			// The start menu and credits panels are interactable; the fader and loader panels are
			// not.
			var panel = Panel<StartMenuUIPanel>("StartMenuUIPanel", UILayer.Panel, true);
			panel.StartButton = Button(panel.transform, "StartButton");
			panel.CreditsButton = Button(panel.transform, "CreditsButton");
			new GameObject("WWiseBG").AddComponent<WWiseBG>();
		}

		private static void BuildCredits()
		{
			var panel = Panel<CreditsUIPanel>("CreditsUIPanel", UILayer.Panel, true);
			Child(panel.transform, "CreditsText").AddComponent<TextMeshProUGUI>().text = "Credits";
			panel.ReturnButton = Button(panel.transform, "ReturnButton");
		}

		private static void BuildDialogue()
		{
			var panel = Panel<DialogueUIPanel>("DialogueUIPanel", UILayer.Popup, true);
			panel.ContinueButton = Button(panel.transform, "ContinueButton");
			panel.DialogueText = Child(panel.transform, "DialogueText").AddComponent<TextMeshProUGUI>();

			var left = Child(panel.transform, "LeftCharacterContainer");
			panel.LeftCharacterContainer = left.AddComponent<CanvasGroup>();
			panel.LeftCharacterImage = Child(left.transform, "LeftCharacterImage").AddComponent<Image>();
			// Each character container has its own CanvasGroup and controller, so the left and
			// right portraits fade independently.
			panel.LeftImageEffectController = Fade(left, panel.LeftCharacterContainer);

			var right = Child(panel.transform, "RightCharacterContainer");
			panel.RightCharacterContainer = right.AddComponent<CanvasGroup>();
			panel.RightCharacterImage = Child(right.transform, "RightCharacterImage").AddComponent<Image>();
			panel.RightImageEffectController = Fade(right, panel.RightCharacterContainer);
		}

		private static void BuildGame()
		{
			var camera = new GameObject("Main Camera").AddComponent<Camera>();
			// Unity's camera looks along +z, so objects at z 0 lie 10 units in front of it.
			camera.transform.position = new Vector3(0, 0, -10);

			var holder = new GameObject("Prefabs");
			// With the holder inactive, the template refugee under it is inactive in the hierarchy
			// and its scripts do not run. The child's own activeSelf stays true, so copies
			// instantiated under an active parent are live.
			holder.SetActive(false);
			var prefab = Child(holder.transform, "Refugee");
			var refugee = prefab.AddComponent<RefugeeEntity>();
			// GetComponent finds these only if adding RefugeeEntity brought them onto the object;
			// otherwise the fields stay null.
			refugee.PoolObject = prefab.GetComponent<ScriptsCore.DataStructure.Pool.LivePoolObject>();
			refugee.Animator = prefab.GetComponent<Animator>();
			prefab.AddComponent<SphereCollider>().radius = 0.5f;

			var spawn = new GameObject("SpawnPoint");
			spawn.transform.position = new Vector3(-8, 0, 0);
			var generator = new GameObject("RefugeeGenerator").AddComponent<RefugeeGenerator>();
			generator.spawnTransform = spawn.transform;
			generator.refugeePrefabs = new[] { refugee };
			// The generator holds the RefugeeEntity and the pool holds its GameObject, so both
			// refer to the same template.
			new GameObject("RefugeePool").AddComponent<RefugeePool>().Prefabs = new[] { prefab };

			var zone = new GameObject("SafeZone");
			var trigger = zone.AddComponent<SphereCollider>();
			trigger.radius = 2f;
			// A trigger collider of radius 2 reports overlaps and does not block movement.
			trigger.isTrigger = true;
			zone.AddComponent<FollowCursor>().MainCamera = camera;
			var capture = zone.AddComponent<UnrealColliderCapture>();
			capture.Generator = generator;
			capture.Collider2D = trigger;

			var mask = Child(zone.transform, "PortalMask").AddComponent<MaskController>();
			mask.PortalMask = mask.GetComponent<RawImage>();
			mask.ColliderCapture = capture;
		}

		private static void BuildLoadingTest()
		{
			var manifest = ScriptableObject.CreateInstance<LevelManifest>();
			// The loading test receives one manifest holding only the Game scene.
			manifest.Scenes = new[] { "Game" };
			new GameObject("LoadingTest").AddComponent<LoadingScreenUIPanelTest>().LevelManifests = new[] { manifest };
		}

		private static void BuildMultiTimerTest()
		{
			var canvas = new GameObject("MultiTimerTest");
			// The Canvas is what lets the Text children render as UI.
			canvas.AddComponent<Canvas>();
			var test = canvas.AddComponent<MultiTimerTest>();
			test.SecondsText = Child(canvas.transform, "SecondsText").AddComponent<Text>();
			test.MinutesText = Child(canvas.transform, "MinutesText").AddComponent<Text>();
			test.HoursText = Child(canvas.transform, "HoursText").AddComponent<Text>();
			test.DaysText = Child(canvas.transform, "DaysText").AddComponent<Text>();
			test.WeeksText = Child(canvas.transform, "WeeksText").AddComponent<Text>();
			test.MonthsText = Child(canvas.transform, "MonthsText").AddComponent<Text>();
			test.YearsText = Child(canvas.transform, "YearsText").AddComponent<Text>();
		}

		/// <summary>
		/// A panel with its Canvas and CanvasGroup set as AutoFind would have set them.
		/// </summary>
		private static T Panel<T>(string name, UILayer layer, bool interactable) where T : UIPanel
		{
			var go = new GameObject(name);
			var panel = go.AddComponent<T>();
			// GetComponent returns a Canvas only if adding T put one on the object; nothing here
			// adds one.
			panel.Canvas = go.GetComponent<Canvas>();
			panel.CanvasGroup = go.AddComponent<CanvasGroup>();
			panel.UIPanelUILayer = layer;
			panel.IsInteractable = interactable;
			return panel;
		}

		private static GameObject Child(Transform parent, string name)
		{
			var go = new GameObject(name);
			// False keeps the child's local position, rotation and scale rather than adjusting
			// them to keep its world placement.
			go.transform.SetParent(parent, false);
			return go;
		}

		/// <summary>
		/// Missing art is a blank Image.
		/// </summary>
		private static Button Button(Transform parent, string name)
		{
			var go = Child(parent, name);
			// Image is a Graphic with raycastTarget on by default, which gives the blank button
			// something for clicks to hit.
			go.AddComponent<Image>();
			return go.AddComponent<Button>();
		}

		private static EffectSequenceController Fade(GameObject go, CanvasGroup target)
		{
			var effect = go.AddComponent<EffectSequenceController>();
			effect.Target = target;
			return effect;
		}
	}
}
