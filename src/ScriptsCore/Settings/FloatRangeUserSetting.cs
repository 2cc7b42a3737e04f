/*
 * Field attribute describing a float setting with MinValue and MaxValue bounds; it only records
 * the bounds and clamps nothing itself.
 */
namespace Assets.ScriptsCore.Settings
{
    public class FloatRangeUserSetting : UserSetting
    {
        public float MinValue;
        public float MaxValue;

        public FloatRangeUserSetting(SettingType settingType, string localizationKey, float minValue, float maxValue, int viewOrder = 0)
            :base(settingType, localizationKey, viewOrder)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }
    }
}
