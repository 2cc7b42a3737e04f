namespace Assets.ScriptsCore.Localization
{
    using System;

    [Serializable]
    public class LocalizationKey
    {
        /// <summary>
        /// The Key String
        /// </summary>
        public string Key;

        private DataModel.LocaleData localeData;

        /// <summary>
        /// Always returns the English text; Key takes no part in it.
        /// </summary>
        public string ResolveLocaleData()
        {
            return this.localeData.English;
        }
    }
}
