/*
 * Fades a full-screen Image in or out by stepping its alpha. FadeIn and FadeOut show the panel if
 * needed and start a coroutine. Each frame, the coroutine moves alpha by deltaTime times
 * FadeSpeed, then runs an optional callback once alpha passes its end value. A fade-out disables
 * the image at the end and a fade-in enables it first, so the image stays enabled after fading in.
 */
using System;
using System.Collections;
using Assets.Game.Scripts.UI.Panels.Settings;
using Assets.ScriptsCore.UI;
using Assets.ScriptsCore.UnityInspector;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Scripts.UI.Panels
{
	[UsedImplicitly]
	public class SceneFaderUIPanel : UIPanel
	{
		public Image FadeOutUIImage;
		public SceneFaderSettings FaderSettings;

		public enum FadeDirection
		{
			In, Out
		}

		
		public void FadeOut(Action onFadeComplete = null)
		{
			if(!IsVisible)	
			{
				Show();	
			}

			// No running fade is stopped first, so a fade-in and fade-out started together both
			// write alpha every frame.
			StartCoroutine(Fade(FadeDirection.Out, onFadeComplete));
		}

		public void FadeIn(Action onFadeComplete = null)
		{
			if (!IsVisible)	
			{
				Show();	
			}

			StartCoroutine(Fade(FadeDirection.In, onFadeComplete));
		}

		private IEnumerator Fade(FadeDirection fadeDirection, Action onFadeComplete = null)
		{
			// Out ramps from 1 down to 0; in ramps from 0 up to 1.
			float alpha = fadeDirection == FadeDirection.Out ? 1 : 0;
			float fadeEndValue = fadeDirection == FadeDirection.Out ? 0 : 1;

			if (fadeDirection == FadeDirection.Out)
			{
				// Writes then steps, so the loop ends once alpha passes 0. With FadeSpeed 2 at 60
				// fps each step is about 0.033, so the fade takes about 31 frames, roughly half a
				// second, or 1/FadeSpeed seconds in general.
				while (alpha >= fadeEndValue)	
				{
					SetColorImage(ref alpha, fadeDirection);
					yield return null;
				}
				FadeOutUIImage.enabled = false;
				DispatchAction(onFadeComplete);
				yield break;
			}

			FadeOutUIImage.enabled = true;
			// The last alpha written is within one step of 1, since the loop exits once the next
			// value passes 1.
			while (alpha <= fadeEndValue)
			{
				SetColorImage(ref alpha, fadeDirection);
				yield return null;
			}

			DispatchAction(onFadeComplete);
		}

		private static void DispatchAction(Action action)
		{
			if (action != null)	
			{
				action();	
			}
		}

		private void SetColorImage(ref float alpha, FadeDirection fadeDirection)
		{
			// Keeps the image's RGB and writes the current alpha, then advances alpha for the next
			// frame, with the sign taken from the direction.
			FadeOutUIImage.color = new Color(FadeOutUIImage.color.r, FadeOutUIImage.color.g, FadeOutUIImage.color.b, alpha);
			alpha += Time.deltaTime * FaderSettings.FadeSpeed * (fadeDirection == FadeDirection.Out ? -1 : 1);
		}
	}
}
