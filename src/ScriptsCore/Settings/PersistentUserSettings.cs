/*
 * Settings asset whose fields carry UserSetting attributes that describe how each setting is
 * shown; the field initializers are the values a newly created asset starts with.
 */
using System;
using UnityEngine;

namespace Assets.ScriptsCore.Settings
{
    [Serializable]    
    [CreateAssetMenu(fileName = "DefaultPersistentUserSettings", menuName = "User/PersistentUserSettings", order = 1)]
    public class PersistentUserSettings : ScriptableObject
    {
        [BoolUserSetting(SettingType.Gameplay, "SettingInvertedTextLabel", false)]
        public bool IsInverted;

        /// <summary>
        /// The attribute range is 1 to 10, and the initial 2 lies inside it.
        /// </summary>
        [FloatRangeUserSetting(SettingType.Gameplay, "SettingScrollSensitivityLabel", 1.0f, 10.0f)]
        public float ScrollSensitivity = 2.0f;

        [FloatRangeUserSetting(SettingType.Gameplay, "SettingMoveSensitivityLabel", 1.0f, 10.0f)]
        public float MoveSensitivity = 5.0f;
    }
}
