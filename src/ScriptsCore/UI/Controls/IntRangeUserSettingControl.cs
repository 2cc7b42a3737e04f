using System.Reflection;
using Assets.ScriptsCore.Settings;
using UnityEngine.UI;

namespace Assets.ScriptsCore.UI.Controls
{
	/// <summary>
	/// Binds a whole-number Slider to a field that is tagged as an int range.
	/// </summary>
	public class IntRangeUserSettingControl : UserSettingControl
	{
		public Slider SliderControl;

		private IntRangeUserSetting intRangeUserSetting;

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
			// The slider reports a float, and SetValue needs a value of the field's own type.
			settingFieldInfo.SetValue(settingTargetObject, (int) sliderValue);
		}

		public void Set(IntRangeUserSetting userSetting, FieldInfo fieldInfo, object target)
		{
			base.Set(userSetting, fieldInfo, target);

			intRangeUserSetting = userSetting;

			// Read first: a range that moves the slider writes its value into the field.
			var value = (int) fieldInfo.GetValue(target);

			SliderControl.wholeNumbers = true;
			SliderControl.minValue = intRangeUserSetting.MinValue;
			SliderControl.maxValue = intRangeUserSetting.MaxValue;

			SliderControl.value = value;
		}
	}
}
