/*
 * Base for the setting controls: Set keeps the reflected field and the object that owns it for
 * subclasses to read and write, and labels the control with the setting's localized text.
 */
using System.Reflection;
using Assets.ScriptsCore.Localization;
using Assets.ScriptsCore.Settings;
using TMPro;
using UnityEngine;

namespace Assets.ScriptsCore.UI.Controls
{
	public class UserSettingControl : MonoBehaviour
	{
		public LocalizationKey LocaleKey;
		public TextMeshProUGUI SettingTextLabel;

		protected FieldInfo settingFieldInfo;
		protected object settingTargetObject;

		protected virtual void Awake()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected void Set(UserSetting setting, FieldInfo fieldInfo, object target)
		{
			settingFieldInfo = fieldInfo;
			settingTargetObject = target;

			LocaleKey.Key = setting.LocalizationKey;

			SettingTextLabel.text = LocaleKey.ResolveLocaleData();
		}
	}
}
