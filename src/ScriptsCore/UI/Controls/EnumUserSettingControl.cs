/*
 * Shows an enum field as a Dropdown: Set lists the enum's names as options and selects the current
 * one, and choosing an option parses its text back into the enum and stores it in the field
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.ScriptsCore.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.ScriptsCore.UI.Controls
{
	public class EnumUserSettingControl : UserSettingControl
	{
		public Dropdown DropdownControl;

		private EnumUserSetting enumUserSetting;

		protected override void Awake()
		{
			base.Awake();

			DropdownControl.onValueChanged.AddListener(OnDropdownControlChange);
		}

		private void OnDropdownControlChange(int optionIndex)
		{
			// This works only because each option text is an exact enum name, as GetOptionsData
			// builds them.
			settingFieldInfo.SetValue(settingTargetObject, Enum.Parse(enumUserSetting.EnumType, DropdownControl.options[optionIndex].text));
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			DropdownControl.onValueChanged.RemoveAllListeners();
		}

		public void Set(EnumUserSetting userSetting, FieldInfo fieldInfo, object target)
		{
			base.Set(userSetting, fieldInfo, target);

			// Stored before the dropdown is filled, because setting its value can fire the change
			// handler, which needs EnumType.
			enumUserSetting = userSetting;

			var currentValue = fieldInfo.GetValue(target);

			Debug.LogFormat("CurrentValue: {0} is type: {1}", currentValue, currentValue.GetType());

			var enumValues = Enum.GetNames(userSetting.EnumType);

			// Debug all values...
			for (var i = 0; i < enumValues.Length; i++)
			{
				Debug.LogFormat("Enum Type {0}: {1}", i, enumValues[i]);
			}

			DropdownControl.options = GetOptionsData(enumValues);
			// Options follow Enum.GetNames order, so a name's position is also its option index.
			DropdownControl.value = Array.IndexOf(enumValues, currentValue.ToString());
		}

		private List<Dropdown.OptionData> GetOptionsData(string[] enumValues)
		{
			var optionsData = new List<Dropdown.OptionData>();

			for (var i = 0; i < enumValues.Length; i++)
			{
				optionsData.Add(new Dropdown.OptionData(enumValues[i]));
			}

			return optionsData;
		}
	}
}
