/*
 * Runs a fader cycle: fade in, wait Delay seconds, then fade out. One cycle starts in Start and
 * another on each Space release. IsFading keeps a new cycle from starting while one is under way.
 */
using System.Collections;
using Assets.Game.Scripts.UI.Panels;
using Assets.ScriptsCore.UI;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Game.Scenes.UI.Panels.Tests.Fader
{
	[UsedImplicitly]
	public class SceneFaderUIPanelTest : MonoBehaviour
	{
		public float Delay = 2;
		private bool IsFading;

		private void Start()
		{
			StartFade();
		}

		private void StartFade()
		{
			SceneFaderUIPanel panel = UIManager.GetPanel<SceneFaderUIPanel>();
			panel.Show();
			// The delayed fade-out coroutine runs on this component once the fade-in callback
			// fires.
			panel.FadeIn(() => StartCoroutine(DelayedFadeOut(panel)));

			IsFading = true;
		}

		private IEnumerator DelayedFadeOut(SceneFaderUIPanel panel)
		{
			yield return new WaitForSeconds(Delay);

			panel.FadeOut();
			// FadeOut starts its own coroutine and this line does not wait for it, so a Space
			// press can start a fade-in while the fade-out is still running.
			IsFading = false;
		}

		private void Update()
		{
			// Space is ignored until the running cycle has begun fading out.
			if (IsFading)
			{
				return;
			}

			if (Input.GetKeyUp(KeyCode.Space))
			{
				SceneFaderUIPanel panel = UIManager.GetPanel<SceneFaderUIPanel>();
				panel.Show();
				panel.FadeIn(() => StartCoroutine(DelayedFadeOut(panel)));

				IsFading = true;
			}
		}
	}
}
