/*
 * Field attribute for a setting chosen from an enum, storing the enum's Type passed with typeof
 * where the attribute is declared.
 */
using System;

namespace Assets.ScriptsCore.Settings
{
    public class EnumUserSetting : UserSetting
    {
        public Type EnumType;

        public EnumUserSetting(SettingType settingType, Type enumType, string localizationKey, int viewOrder = 0)
            :base(settingType, localizationKey, viewOrder)
        {
            this.EnumType = enumType;
        }
    }
}
