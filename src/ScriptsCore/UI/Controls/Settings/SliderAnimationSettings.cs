/*
 * Asset of shared options that SliderControl reads: whether the bar animates, how fast it lerps,
 * and whether its label shows a percentage.
 */
using UnityEngine;

namespace Assets.ScriptsCore.UI.Controls.Settings
{
	[CreateAssetMenu(fileName = "NewSliderAnimationSettings", menuName = "UX/SliderAnimationSettings", order = 1)]
	public class SliderAnimationSettings : ScriptableObject
	{
		public bool UseText = false;
		public float SliderLerpSpeed = 5f;
		public bool DoAnimate = true;
		public bool ShowTextAsPercentage = true;
	}
}
