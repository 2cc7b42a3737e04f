// Stand-in for TextMeshPro's TextMeshProUGUI and TMP_FontAsset.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
    }

    /// <summary>
    /// Shows the first maxVisibleCharacters characters of text.
    /// </summary>
    public class TextMeshProUGUI : Graphic
    {
        public string text = "";
        public int maxVisibleCharacters = 99999;

        internal string Displayed
        {
            get { return text.Length <= maxVisibleCharacters ? text : text.Substring(0, System.Math.Max(0, maxVisibleCharacters)); }
        }
    }
}
