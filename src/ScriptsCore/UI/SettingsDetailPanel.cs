/*
 * Settings window that builds one control for each attributed public field of
 * PersistentUserSettings and sorts the controls into four tabbed groups. The controls are created
 * by reflection on the first show only. Each one is bound to the UserSettings instance and
 * parented under the content root for its setting category. A ToggleSettingsDetailsPanelMessage on
 * the message bus opens or closes the panel, and the tab toggles switch which group is active.
 */
using System;
using System.Reflection;
using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.Messaging.UI;
using Assets.ScriptsCore.Settings;
using Assets.ScriptsCore.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.ScriptsCore.UI
{
	public class SettingsDetailPanel : UIPanel
	{
		[Header("UX Assignment")]
		public Button CloseButton;
		public ToggleGroup SettingsToggleGroup;

		public Toggle GameplaySettingsToggle;
		public Toggle VideoSettingsToggle;
		public Toggle AudioSettingsToggle;
		public Toggle ControlsSettingsToggle;

		/// <summary>
		/// Each tab has a group object that its toggle switches on and off, and a separate content
		/// root that receives that category's controls.
		/// </summary>
		public GameObject GameplaySettingsGroup;
		public GameObject GameplaySetingsContentRoot;
		

		public GameObject VideoSettingsGroup;
		public GameObject VideoSetingsContentRoot;


		public GameObject AudioSettingsGroup;
		public GameObject AudioSetingsContentRoot;


		public GameObject ControlsSettingsGroup;
		public GameObject ControlsSetingsContentRoot;

		[Space]
		[Header("UX Prefabs")]
		public BoolUserSettingControl BoolUserSettingControlPrefab;
		public EnumUserSettingControl EnumUserSettingControlPrefab;
		public IntRangeUserSettingControl IntRangeUserSettingControlPrefab;
		public FloatRangeUserSettingControl FloatRangeUserSettingControlPrefab;

		[Space]
		[Header("Persistent Data")]
		public PersistentUserSettings UserSettings;

		/// <summary>
		/// True once the controls are built, so later shows do not add duplicates.
		/// </summary>
		private bool isLoaded;

		protected override void Awake()
		{
			GameplaySettingsToggle.onValueChanged.AddListener(OnGameplaySettingsToggleChanged);
			VideoSettingsToggle.onValueChanged.AddListener(OnVideoSettingsToggleChanged);
			AudioSettingsToggle.onValueChanged.AddListener(OnAudioSettingsToggleChanged);
			ControlsSettingsToggle.onValueChanged.AddListener(OnControlsSettingsToggleChanged);

			CloseButton.onClick.AddListener(ClosePanel);

			MessageBus.AddListener<ToggleSettingsDetailsPanelMessage>(OnToggleSettingsDetailsPanel);

			// Starts hidden; the panel opens on the bus message or on a Show call.
			Hide();
		}

		protected override void OnDestroy()
		{
			GameplaySettingsToggle.onValueChanged.RemoveAllListeners();
			VideoSettingsToggle.onValueChanged.RemoveAllListeners();
			AudioSettingsToggle.onValueChanged.RemoveAllListeners();
			ControlsSettingsToggle.onValueChanged.RemoveAllListeners();

			CloseButton.onClick.RemoveAllListeners();

			MessageBus.RemoveListener<ToggleSettingsDetailsPanelMessage>(OnToggleSettingsDetailsPanel);
		}

		/// <summary>
		/// Opens the panel while it is hidden and closes it while it is shown.
		/// </summary>
		private void OnToggleSettingsDetailsPanel(ToggleSettingsDetailsPanelMessage message)
		{
			if (IsVisible)
			{
				ClosePanel();
			}
			else
			{
				ShowPanel();
			}
		}

		private void ClosePanel()
		{
			Hide();
		}

		private void ShowPanel()
		{
			CreateSettingsUX();

			// Setting isOn fires onValueChanged only when the value changes, so the handler is
			// also called directly to leave only the gameplay group active.
			GameplaySettingsToggle.isOn = true;

			OnGameplaySettingsToggleChanged(true);

			// Show() routes to the override below, whose CreateSettingsUX call returns at once
			// because isLoaded is already set.
			Show();
		}

		/// <summary>
		/// Builds the controls first, so the panel has them however it is opened.
		/// </summary>
		public override void Show(IUIPanel breadcrumb, Action onComplete = null)
		{
			CreateSettingsUX();

			base.Show(breadcrumb, onComplete);
		}

		private void CreateSettingsUX()
		{
			if (isLoaded)
			{
				return;
			}
		
			// Only public instance fields get controls; properties and static fields are skipped.
			var fields = typeof(PersistentUserSettings).GetFields(BindingFlags.Instance | BindingFlags.Public);

			for (var i = 0; i < fields.Length; i++)
			{
				// This is null for fields without the attribute, which then fall through every
				// branch; a field with several such attributes makes this call throw.
				var userSetting = Attribute.GetCustomAttribute(fields[i], typeof(UserSetting)) as UserSetting;
				var boolUserSetting = userSetting as BoolUserSetting;
				var enumUserSetting = userSetting as EnumUserSetting;
				var intRangeSetting = userSetting as IntRangeUserSetting;
				var floatRangeSetting = userSetting as FloatRangeUserSetting;

				// The casts are checked in this order, and only one branch runs for each field.
				if (boolUserSetting != null)
				{
					var prefab = Instantiate(BoolUserSettingControlPrefab);

					// Set runs before reparenting and binds the control to the UserSettings
					// instance, so edits change that instance directly.
					prefab.Set(boolUserSetting, fields[i], UserSettings);

					SetSettingUXPrefab(prefab, boolUserSetting.SettingType);
				}
				else if (enumUserSetting != null)
				{
					var prefab = Instantiate(EnumUserSettingControlPrefab);

					prefab.Set(enumUserSetting, fields[i], UserSettings);

					SetSettingUXPrefab(prefab, enumUserSetting.SettingType);
				}
				else if (intRangeSetting != null)
				{
					var prefab = Instantiate(IntRangeUserSettingControlPrefab);

					prefab.Set(intRangeSetting, fields[i], UserSettings);

					SetSettingUXPrefab(prefab, intRangeSetting.SettingType);
				}
				else if (floatRangeSetting != null)
				{
					var prefab = Instantiate(FloatRangeUserSettingControlPrefab);

					prefab.Set(floatRangeSetting, fields[i], UserSettings);

					SetSettingUXPrefab(prefab, floatRangeSetting.SettingType);
				}
			}

			isLoaded = true;
		}

		/// <summary>
		/// A worldPositionStays of false keeps the prefab's local layout under the new root. Input
		/// settings go to the Controls tab; any other category throws and stops the build partway
		/// through.
		/// </summary>
		private void SetSettingUXPrefab(UserSettingControl prefab, SettingType type)
		{
			switch (type)
			{
				case SettingType.Gameplay:
					prefab.transform.SetParent(GameplaySetingsContentRoot.transform, false);
					break;
				case SettingType.Video:
					prefab.transform.SetParent(VideoSetingsContentRoot.transform, false);
					break;
				case SettingType.Audio:
					prefab.transform.SetParent(AudioSetingsContentRoot.transform, false);
					break;
				case SettingType.Input:
					prefab.transform.SetParent(ControlsSetingsContentRoot.transform, false);
					break;
				default:
					throw new ArgumentOutOfRangeException("SettingType", type, null);
			}
		}

		/// <summary>
		/// Each tab handler shows its own group according to isOn and hides the other three, so
		/// when tabs switch, the last handler to run decides what is visible.
		/// </summary>
		private void OnGameplaySettingsToggleChanged(bool isOn)
		{
			GameplaySettingsGroup.gameObject.SetActive(isOn);

			AudioSettingsGroup.gameObject.SetActive(false);
			VideoSettingsGroup.gameObject.SetActive(false);
			ControlsSettingsGroup.gameObject.SetActive(false);
		}

		private void OnVideoSettingsToggleChanged(bool isOn)
		{
			VideoSettingsGroup.gameObject.SetActive(isOn);

			AudioSettingsGroup.gameObject.SetActive(false);
			GameplaySettingsGroup.gameObject.SetActive(false);
			ControlsSettingsGroup.gameObject.SetActive(false);
		}

		private void OnAudioSettingsToggleChanged(bool isOn)
		{
			AudioSettingsGroup.gameObject.SetActive(isOn);

			GameplaySettingsGroup.gameObject.SetActive(false);
			VideoSettingsGroup.gameObject.SetActive(false);
			ControlsSettingsGroup.gameObject.SetActive(false);
		}

		private void OnControlsSettingsToggleChanged(bool isOn)
		{
			ControlsSettingsGroup.gameObject.SetActive(isOn);

			AudioSettingsGroup.gameObject.SetActive(false);
			VideoSettingsGroup.gameObject.SetActive(false);
			GameplaySettingsGroup.gameObject.SetActive(false);
		}
	}
}
