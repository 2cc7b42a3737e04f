/*
 * Field attribute marking a user setting as an on/off toggle, with IsOn holding the default given
 * where the attribute is declared.
 */
namespace Assets.ScriptsCore.Settings
{
    public class BoolUserSetting : UserSetting
    {
        public BoolUserSetting(SettingType settingType, string localizationKey, bool defaultValue, int viewOrder = 0)
            :base(settingType, localizationKey, viewOrder)
        {
            this.IsOn = defaultValue;
        }

        public bool IsOn { get; set; }
    }
}
