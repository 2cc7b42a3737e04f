/*
 * Integer counterpart of the float range attribute: it records MinValue and MaxValue for a setting
 * without clamping any value.
 */
namespace Assets.ScriptsCore.Settings
{
    public class IntRangeUserSetting : UserSetting
    {
        public int MinValue;
        public int MaxValue;

        public IntRangeUserSetting(SettingType settingType, string localizationKey, int minValue, int maxValue, int viewOrder = 0)
            :base(settingType, localizationKey, viewOrder)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }
    }
}
