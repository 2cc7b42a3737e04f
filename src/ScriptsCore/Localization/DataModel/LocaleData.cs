/*
 * Reads an embedded CSV resource on the first Find and caches it as a dictionary from id to row.
 * Later lookups are answered from that cache. Each line after the header splits at its first comma
 * into Id and English.
 */
namespace Assets.ScriptsCore.Localization.DataModel
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// A row of the locale table, LocaleTable.csv beside this file.
    /// </summary>
    public class LocaleData
    {
        public string Id;

        public string English;

        private static Dictionary<string, LocaleData> table;

        /// <summary>
        /// The row for id, or null.
        /// </summary>
        public static LocaleData Find(string id)
        {
            if (table == null)
            {
                table = Load();
            }

            LocaleData row;
            return table.TryGetValue(id, out row) ? row : null;
        }

        private static Dictionary<string, LocaleData> Load()
        {
            var rows = new Dictionary<string, LocaleData>();
            var assembly = typeof(LocaleData).Assembly;
            using (var reader = new StreamReader(assembly.GetManifestResourceStream("LocaleTable.csv")))
            {
                // The first line names the columns.
                reader.ReadLine();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var comma = line.IndexOf(',');
                    // Only the first comma splits, so "greet,Hello, world" gives Id "greet" and
                    // English "Hello, world". A line without a comma makes IndexOf return -1, and
                    // Substring then throws.
                    var row = new LocaleData { Id = line.Substring(0, comma), English = line.Substring(comma + 1) };
                    // A repeated id replaces the earlier row.
                    rows[row.Id] = row;
                }
            }

            return rows;
        }
    }
}
