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
        /// Returns the English text of the locale table's row for Key.
        /// </summary>
        public string ResolveLocaleData()
        {
            this.localeData = DataModel.LocaleData.Find(this.Key);
            return this.localeData.English;
        }
    }
}
