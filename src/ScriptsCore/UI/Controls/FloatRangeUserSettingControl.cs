using System;
using System.Reflection;
using Assets.ScriptsCore.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.ScriptsCore.UI.Controls
{
	/// <summary>
	/// Binds a Slider to a float field, with the slider range taken from the setting attribute.
	/// </summary>
	[Serializable]
	public class FloatRangeUserSettingControl : UserSettingControl
	{
		public Slider SliderControl;

		private FloatRangeUserSetting floatRangeUserSetting;

		protected override void Awake()
		{
			base.Awake();

			SliderControl.onValueChanged.AddListener(OnSliderControlChange);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			SliderControl.onValueChanged.RemoveAllListeners();
		}

		private void OnSliderControlChange(float sliderValue)
		{
			settingFieldInfo.SetValue(settingTargetObject, sliderValue);
		}

		public void Set(FloatRangeUserSetting userSetting, FieldInfo fieldInfo, object target)
		{
			base.Set(userSetting, fieldInfo, target);

			floatRangeUserSetting = userSetting;

			// The field must be a boxed float; unboxing anything else throws. It is read first,
			// because a range that moves the slider writes the slider's value into the field.
			var value = (float) fieldInfo.GetValue(target);

			// The range is set before the value so that the slider does not clamp the value
			// against its old range.
			SliderControl.minValue = floatRangeUserSetting.MinValue;
			SliderControl.maxValue = floatRangeUserSetting.MaxValue;

			SliderControl.value = value;
		}
	}
}
