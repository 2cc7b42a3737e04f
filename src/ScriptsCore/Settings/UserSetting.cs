/*
 * Base attribute for settings fields: it groups a field by SettingType, names its label through a
 * localization key, and orders it by ViewOrder.
 */
using System;

namespace Assets.ScriptsCore.Settings
{
    [AttributeUsage(AttributeTargets.Field)]
    public class UserSetting : Attribute
    {
        public SettingType SettingType;
        public string LocalizationKey;
        public int ViewOrder;

        public UserSetting(SettingType settingType, string localizationKey, int viewOrder = 0)
        {
            this.SettingType = settingType;
            this.LocalizationKey = localizationKey;
            this.ViewOrder = viewOrder;
        }
    }
}
