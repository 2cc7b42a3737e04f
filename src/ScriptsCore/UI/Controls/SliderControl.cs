/*
 * Sets a target slider value at once and eases the bar toward it each frame: SetSliderValues
 * stores the clamped target and updates the label, and Update lerps or snaps TargetSlider
 * according to Settings, which must be assigned.
 */
using Assets.ScriptsCore.UI.Controls.Settings;
using Assets.ScriptsCore.UnityInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.ScriptsCore.UI.Controls
{
	public class SliderControl : MonoBehaviour
	{
		[Header("Prefab Scene Hookup")]
		[AutoFind(typeof (Slider), true)]
		public Slider TargetSlider;

		[AutoFind(typeof (TextMeshProUGUI), true)]
		public TextMeshProUGUI SliderText;

		[Space]
		[Header("Settings")]
		public SliderAnimationSettings Settings;

		private float targetNormalizedValue;

		protected virtual void Awake()
		{
			// Starts at 0 on a 0–1 range and snaps the bar there, so it does not ease in from its
			// prefab value.
			SetSliderValues(0f, 0f, 1f, true);
		}

		public void SetSliderValues(float value, float min, float max, bool forceUpdateSlider = false)
		{
			TargetSlider.minValue = min;
			TargetSlider.maxValue = max;

			targetNormalizedValue = Mathf.Clamp(value, min, max);

			if (SliderText != null)
			{
				// P2 scales by 100 and keeps two decimals, so 0.5 shows as 50.00 %.
				SliderText.text = Settings.ShowTextAsPercentage ? string.Format("{0:P2}", targetNormalizedValue) : targetNormalizedValue.ToString();
			}

			if (forceUpdateSlider)
			{
				TargetSlider.value = targetNormalizedValue;
			}
		}

		private void Update()
		{
			if (Settings.DoAnimate)
			{
				TargetSlider.value = Mathf.Lerp(TargetSlider.value, targetNormalizedValue,
				                                Settings.SliderLerpSpeed*Time.deltaTime);
			}
			else
			{
				TargetSlider.value = targetNormalizedValue;
			}
		}
	}
}
