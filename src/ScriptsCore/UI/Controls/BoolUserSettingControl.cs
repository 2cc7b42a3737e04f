/*
 * Binds a Toggle to a bool field reached through reflection: Set shows the field's current value,
 * and each toggle change writes straight back to that field on the target.
 */
using System.Reflection;
using Assets.ScriptsCore.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.ScriptsCore.UI.Controls
{
	public class BoolUserSettingControl : UserSettingControl
	{
		public Toggle Toggle;

		private BoolUserSetting boolUserSetting;

		protected override void Awake()
		{
			base.Awake();

			Toggle.onValueChanged.AddListener(OnValueChanged);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			Toggle.onValueChanged.RemoveAllListeners();
		}

		public void Set(BoolUserSetting userSetting, FieldInfo fieldInfo, object target)
		{
			base.Set(userSetting, fieldInfo, target);

			boolUserSetting = userSetting;

			// The field must hold a bool; unboxing any other type throws.
			Toggle.isOn = (bool) settingFieldInfo.GetValue(settingTargetObject);
		}

		private void OnValueChanged(bool toggleValue)
		{
			settingFieldInfo.SetValue(settingTargetObject, toggleValue);
		}
	}
}
