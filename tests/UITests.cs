/*
 * Xunit tests for UI panels and controls: UIManager lookup, show and hide effect sequences,
 * SliderControl animation, the settings panel opened by a MessageBus message, and the int and enum
 * setting controls. The helpers assemble components on inactive objects, then the tests activate
 * them. Host.Frames advances time so effects and animations progress, and Host.Click presses a UI
 * object by name.
 */
using System;
using System.Linq;
using Assets.Game.Scripts.UI.Panels;
using Assets.ScriptsCore.Effects;
using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.Messaging.UI;
using Assets.ScriptsCore.Settings;
using Assets.ScriptsCore.UI;
using Assets.ScriptsCore.UI.Controls;
using Assets.ScriptsCore.UI.Controls.Settings;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Assets.Tests
{
	/// <summary>
	/// Panels and controls built on GameObjects, their fields set before they wake.
	/// </summary>
	public class UITests : IDisposable
	{
		public UITests()
		{
			Host.Reset();
		}

		public void Dispose()
		{
			Host.Reset();
		}

		/// <summary>
		/// The object starts inactive, so Unity defers Awake and OnEnable of components added to it
		/// until it is activated. Parenting with false keeps the local transform.
		/// </summary>
		private static GameObject Asleep(string name, Transform parent = null)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			if (parent != null)
			{
				go.transform.SetParent(parent, false);
			}

			return go;
		}

		/// <summary>
		/// The panel is interactable from the start, with its layer and canvas group set before it
		/// wakes.
		/// </summary>
		private static T Panel<T>(GameObject go, UILayer layer) where T : UIPanel
		{
			var panel = go.AddComponent<T>();
			panel.Canvas = go.GetComponent<Canvas>();
			panel.CanvasGroup = go.AddComponent<CanvasGroup>();
			panel.UIPanelUILayer = layer;
			panel.IsInteractable = true;
			return panel;
		}

		/// <summary>
		/// Adds an effect that fades the group's alpha from one value to the other.
		/// </summary>
		private static EffectSequenceController Fade(GameObject go, CanvasGroup target, float from, float to)
		{
			var effect = go.AddComponent<EffectSequenceController>();
			effect.Target = target;
			effect.FromAlpha = from;
			effect.ToAlpha = to;
			return effect;
		}

		[Fact]
		public void GetPanelFindsARegisteredPanelByItsExactTypeAndSortsByLayer()
		{
			var go = Asleep("Fader");
			var fader = Panel<SceneFaderUIPanel>(go, UILayer.Error);
			go.SetActive(true);

			Assert.Same(fader, UIManager.GetPanel<SceneFaderUIPanel>());
			// The Error layer gives sorting order 4, and the canvas stays disabled until the panel
			// is shown.
			Assert.Equal(4, fader.Canvas.sortingOrder);
			Assert.False(fader.Canvas.enabled);
			// Lookup is by exact type: asking for the base UIPanel throws even though the fader is
			// one.
			Assert.Throws<Exception>(() => UIManager.GetPanel<UIPanel>());

			UnityEngine.Object.Destroy(go);
			// Unity destroys objects at the end of the frame, so a frame must pass before the
			// panel is gone from the registry.
			Host.Frame();
			Assert.Throws<Exception>(() => UIManager.GetPanel<SceneFaderUIPanel>());
		}

		[Fact]
		public void ShowAndHideRunTheirEffectSequencesAndCallbacks()
		{
			var go = Asleep("Panel");
			var panel = Panel<UIPanel>(go, UILayer.Popup);
			panel.OnShowEffectSequenceController = Fade(go, panel.CanvasGroup, 0, 1);
			panel.OnHideEffectSequenceController = Fade(go, panel.CanvasGroup, 1, 0);
			var events = new System.Collections.Generic.List<string>();
			panel.OnShowStart = () => events.Add("show start");
			panel.OnShowComplete = () => events.Add("show complete");
			panel.OnHideStart = () => events.Add("hide start");
			go.SetActive(true);

			panel.Show(null, () => events.Add("shown"));
			// The panel is enabled, interactable and visible at once, before its fade has run.
			Assert.True(panel.Canvas.enabled && panel.CanvasGroup.interactable && panel.IsVisible);
			Host.Frames(5);
			// After 5 frames the fade is partway, so the effect spans frames; by 25 frames the
			// show start and complete events have fired, then the Show callback.
			Assert.InRange(panel.CanvasGroup.alpha, 0.1f, 0.9f);
			Host.Frames(20);
			Assert.Equal(new[] { "show start", "show complete", "shown" }, events);

			panel.Hide(() => events.Add("hidden"));
			// The canvas stays enabled while the hide fade runs; only once it ends is the panel
			// disabled at alpha 0, with the Hide callback last.
			Assert.True(panel.Canvas.enabled);
			Host.Frames(20);
			Assert.False(panel.Canvas.enabled || panel.CanvasGroup.interactable || panel.IsVisible);
			Assert.Equal(0, panel.CanvasGroup.alpha);
			Assert.Equal(new[] { "show start", "show complete", "shown", "hide start", "hidden" }, events);
		}

		[Fact]
		public void SliderControlClampsShowsThePercentageAndMovesOverFrames()
		{
			var go = Asleep("Slider");
			var control = go.AddComponent<SliderControl>();
			control.TargetSlider = go.AddComponent<Slider>();
			control.SliderText = go.AddComponent<TextMeshProUGUI>();
			control.Settings = ScriptableObject.CreateInstance<SliderAnimationSettings>();
			go.SetActive(true);

			// 1.5 is clamped to the maximum 1. The text shows 100% at once while the slider starts
			// at 0 and animates toward 1 over frames. Spaces are stripped so the check doesn't
			// depend on spacing in the text.
			control.SetSliderValues(1.5f, 0f, 1f);

			Assert.Equal("100.00%", control.SliderText.text.Replace(" ", ""));
			Assert.Equal(0, control.TargetSlider.value);
			Host.Frames(5);
			Assert.InRange(control.TargetSlider.value, 0.1f, 0.9f);
			Host.Frames(120);
			Assert.True(control.TargetSlider.value > 0.99f);
		}

		[Fact]
		public void TheMessageOpensTheSettingsPanelWithLabelledControlsThatWriteTheSettings()
		{
			// The prefabs are active themselves but sit under an inactive parent, so their
			// components don't wake until copies are made.
			var prefabs = Asleep("Prefabs");
			var boolPrefab = Asleep("BoolControl", prefabs.transform);
			boolPrefab.SetActive(true);
			var boolControl = boolPrefab.AddComponent<BoolUserSettingControl>();
			boolControl.Toggle = boolPrefab.AddComponent<Toggle>();
			boolControl.SettingTextLabel = boolPrefab.AddComponent<TextMeshProUGUI>();
			var floatPrefab = Asleep("FloatControl", prefabs.transform);
			floatPrefab.SetActive(true);
			var floatControl = floatPrefab.AddComponent<FloatRangeUserSettingControl>();
			floatControl.SliderControl = floatPrefab.AddComponent<Slider>();
			floatControl.SettingTextLabel = floatPrefab.AddComponent<TextMeshProUGUI>();

			var go = Asleep("Settings");
			var panel = Panel<SettingsDetailPanel>(go, UILayer.Popup);
			panel.UserSettings = ScriptableObject.CreateInstance<PersistentUserSettings>();
			panel.BoolUserSettingControlPrefab = boolControl;
			panel.FloatRangeUserSettingControlPrefab = floatControl;
			panel.CloseButton = new GameObject("CloseButton").AddComponent<Button>();
			panel.CloseButton.transform.SetParent(go.transform, false);
			panel.SettingsToggleGroup = go.AddComponent<ToggleGroup>();
			Toggle Tab(string name)
			{
				var toggle = new GameObject(name).AddComponent<Toggle>();
				toggle.transform.SetParent(go.transform, false);
				toggle.group = panel.SettingsToggleGroup;
				return toggle;
			}

			GameObject Group(string name)
			{
				var group = new GameObject(name);
				group.transform.SetParent(go.transform, false);
				return group;
			}

			panel.GameplaySettingsToggle = Tab("GameplayTab");
			panel.VideoSettingsToggle = Tab("VideoTab");
			panel.AudioSettingsToggle = Tab("AudioTab");
			panel.ControlsSettingsToggle = Tab("ControlsTab");
			// Each tab's group also serves as the root that controls are added to.
			panel.GameplaySettingsGroup = panel.GameplaySetingsContentRoot = Group("Gameplay");
			panel.VideoSettingsGroup = panel.VideoSetingsContentRoot = Group("Video");
			panel.AudioSettingsGroup = panel.AudioSetingsContentRoot = Group("Audio");
			panel.ControlsSettingsGroup = panel.ControlsSetingsContentRoot = Group("Controls");
			go.SetActive(true);
			Assert.False(panel.IsVisible);
			var controls = panel.GameplaySetingsContentRoot.transform;
			// Showing builds three gameplay controls. Hiding again leaves the panel closed, so the
			// message below has to open it.
			panel.Show();
			Assert.Equal(3, controls.childCount);
			panel.Hide();

			MessageBus.Dispatch(ToggleSettingsDetailsPanelMessage.Message);

			Assert.True(panel.IsVisible);
			// The controls are labelled in the order shown.
			Assert.Equal(new[] { "Inverted", "Scroll Sensitivity", "Move Sensitivity" },
			             Enumerable.Range(0, 3).Select(i => controls.GetChild(i).GetComponent<TextMeshProUGUI>().text));
			Assert.True(panel.GameplaySettingsGroup.activeSelf);
			Assert.False(panel.VideoSettingsGroup.activeSelf);

			// The tab toggles switch which settings group is active.
			Assert.True(Host.Click("VideoTab"));
			Assert.True(panel.VideoSettingsGroup.activeSelf);
			Assert.False(panel.GameplaySettingsGroup.activeSelf);
			Assert.True(Host.Click("GameplayTab"));
			Assert.True(panel.GameplaySettingsGroup.activeSelf);

			// Unity names the copies with a (Clone) suffix. Clicking the bool control writes
			// IsInverted, and moving a slider writes its setting at once.
			Assert.True(Host.Click("BoolControl(Clone)"));
			Assert.True(panel.UserSettings.IsInverted);
			Assert.Equal(5f, controls.GetChild(2).GetComponent<Slider>().value);
			controls.GetChild(1).GetComponent<Slider>().value = 7.5f;
			Assert.Equal(7.5f, panel.UserSettings.ScrollSensitivity);

			Assert.True(Host.Click("CloseButton"));
			Assert.False(panel.IsVisible);
			MessageBus.Dispatch(ToggleSettingsDetailsPanelMessage.Message);
			Assert.True(panel.IsVisible);
			// Reopening keeps three controls, so showing again doesn't add duplicates; a second
			// message closes the panel, so the message toggles it.
			Assert.Equal(3, controls.childCount);
			MessageBus.Dispatch(ToggleSettingsDetailsPanelMessage.Message);
			Assert.False(panel.IsVisible);
		}

		/// <summary>
		/// The controls below bind to these fields through reflection, read their starting values,
		/// and write changes back.
		/// </summary>
		private class Choices
		{
			public int Count = 3;
			public SettingType Tab = SettingType.Audio;
		}

		[Fact]
		public void TheIntRangeAndEnumControlsShowTheFieldsAndWriteTheChoices()
		{
			var choices = new Choices();
			var intObject = Asleep("IntControl");
			var intControl = intObject.AddComponent<IntRangeUserSettingControl>();
			intControl.SliderControl = intObject.AddComponent<Slider>();
			intControl.SettingTextLabel = intObject.AddComponent<TextMeshProUGUI>();
			intObject.SetActive(true);
			// The 1 to 10 range holds the field's 3; moving the slider to 7 writes 7 back.
			intControl.Set(new IntRangeUserSetting(SettingType.Gameplay, "SettingMoveSensitivityLabel", 1, 10), typeof(Choices).GetField("Count"), choices);
			Assert.Equal(3f, intControl.SliderControl.value);
			intControl.SliderControl.value = 7;
			Assert.Equal(7, choices.Count);

			var enumObject = Asleep("EnumControl");
			var enumControl = enumObject.AddComponent<EnumUserSettingControl>();
			enumControl.DropdownControl = enumObject.AddComponent<Dropdown>();
			enumControl.SettingTextLabel = enumObject.AddComponent<TextMeshProUGUI>();
			enumObject.SetActive(true);
			enumControl.Set(new EnumUserSetting(SettingType.Gameplay, typeof(SettingType), "SettingMoveSensitivityLabel"),
			                typeof(Choices).GetField("Tab"), choices);
			// The dropdown starts on the field's current Audio, and choosing option 0 writes
			// Gameplay.
			Assert.Equal("Audio", enumControl.DropdownControl.options[enumControl.DropdownControl.value].text);
			enumControl.DropdownControl.value = 0;
			Assert.Equal(SettingType.Gameplay, choices.Tab);
		}
	}
}
