/*
 * Wraps scene loads in fader transitions and a spinning loading icon. Each public load method
 * fades in, shows this panel, starts the DOTween spin and fades back out. It then starts
 * AsynchronousLoad, which loads scenes additively one at a time while a progress slider updates.
 * When done, it fades in, stops the spin, hides the panel, dispatches a LoadingCompleteMessage on
 * the MessageBus and fades out. LoadSceneAndSupportScenes first swaps the main scene in single
 * mode under the fader, and LoadScenesSynchronously first switches to the empty scene.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Game.Scripts.UI.Panels.Settings;
using Assets.ScriptsCore.Messaging;
using Assets.ScriptsCore.Messaging.App;
using Assets.ScriptsCore.UI;
using Assets.ScriptsCore.UI.Controls;
using Assets.ScriptsCore.UnityInspector;
using Assets.ScriptsCore.Utility;
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Game.Scripts.UI.Panels
{
	[UsedImplicitly]
	public class SceneLoaderUIPanel : UIPanel
	{
		[Header("Panel Scene Hookup")]
		public Transform LoadingIconTransform;

		[AutoFind(typeof(SliderControl), true)]
		public SliderControl ProgressSliderControl;

		[Space]
		[Header("Settings")]
		public LoadingAnimationSettings Settings;

		/// <summary>
		/// Null until the first StartLoadingAnimation builds it.
		/// </summary>
		private DG.Tweening.Sequence loadingAnimationSequence;

		protected override void Awake()
		{
			base.Awake();
			LoadingIconTransform.gameObject.SetActive(false);
		}

		public bool IsLoadingScreenAnimationPlaying()
		{
			return loadingAnimationSequence != null && loadingAnimationSequence.IsPlaying();
		}

		public bool IsLoadingScreenAnimationKillable()
		{
			// Same condition as IsLoadingScreenAnimationPlaying: a sequence exists and is playing.
			return loadingAnimationSequence != null && loadingAnimationSequence.IsPlaying();
		}

		public void LoadLevelManifest(LevelManifest manifest)
		{
			// The manifest's scenes load on top of whatever scenes are already open.
			LoadScenesAdditively(manifest.Scenes);
		}

		/// <summary>
		/// Fade in, show Loader UI & load main scene, preload sceneList in background
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="scenes"></param>
		public void LoadSceneAndSupportScenes(string scene, string[] scenes)
		{
			SceneFaderUIPanel fader = UIManager.GetPanel<SceneFaderUIPanel>();
			fader.FadeIn(() =>
			{
				Show();
				StartLoadingAnimation();

				// Single-mode load while the screen is covered; the support scenes load additively
				// after the fade-out.
				UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
				fader.FadeOut(() => StartCoroutine(AsynchronousLoad(scenes)));
			});
		}

		public void LoadScenesSynchronously(string[] scenes)
		{
			// Loads the empty scene in single mode right away, before the fade-in starts.
			UnityEngine.SceneManagement.SceneManager.LoadScene(ScriptsCore.Constants.Scenes.Empty);
			SceneFaderUIPanel fader = UIManager.GetPanel<SceneFaderUIPanel>();
			fader.FadeIn(() =>
			{
				Show();
				StartLoadingAnimation();

				fader.FadeOut(() => StartCoroutine(AsynchronousLoad(scenes)));
			});
		}

		public void LoadScenesAdditively(string[] scenes)
		{
			SceneFaderUIPanel fader = UIManager.GetPanel<SceneFaderUIPanel>();
			fader.FadeIn(() =>
			{
				Show();
				StartLoadingAnimation();

				fader.FadeOut(() => StartCoroutine(AsynchronousLoad(scenes)));
			});
		}

		private IEnumerator AsynchronousLoad(string[] scenes)
		{
			// Yields one frame, then resets the slider to 0 on a 0 to 1 range.
			yield return null;

			ProgressSliderControl.SetSliderValues(0f, 0f, 1f);

			// Check for any UI animations
			yield return new WaitForSeconds(2f);

			List<AsyncOperation> asynchOps = new List<AsyncOperation>();

			for (int i = 0; i < scenes.Length; i++)
			{
				// Skipped names still count toward the progress total. For example, with four
				// entries where the second is empty, the slider goes 0.25, 0.75, then 1.0.
				if (string.IsNullOrEmpty(scenes[i]))
				{
					continue;
				}

				AsyncOperation ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scenes[i], UnityEngine.SceneManagement.LoadSceneMode.Additive);
				// Each load finishes before the next starts, so scenes load strictly in list
				// order.
				while (!ao.isDone)
				{
					yield return null;
				}

				asynchOps.Add(ao);

				// Progress is the share of list entries passed; for example, the second of four
				// sets 0.5.
				ProgressSliderControl.SetSliderValues((i + 1) / (float)scenes.Length, 0f, 1f);
			}

			// Forced to 1 so an empty list or trailing skipped names still end full.
			ProgressSliderControl.SetSliderValues(1f, 0f, 1f);

			// Wrap up
			yield return new WaitForSeconds(1.5f);

			// Kill the transition if it's playing so we can move on
			OnShowEffectSequenceController.StopEffectSequence(stopAtEnd: false);

			DispatchOnHideStart();

			// Stop loading animation, hide panel and fade out
			SceneFaderUIPanel fader = UIManager.GetPanel<SceneFaderUIPanel>();
			// The spin is stopped and the panel hidden only while the screen is covered, and
			// listeners hear of completion before the fader clears.
			fader.FadeIn(() =>
			{
				StopLoadingAnimation();
				Hide();

				MessageBus.Dispatch(new LoadingCompleteMessage());
				fader.FadeOut();
			});
		}

		private void StartLoadingAnimation()
		{
			// Keeps a second endless sequence from being stacked on the icon while one is playing.
			if (IsLoadingScreenAnimationPlaying())
			{
				return;
			}

			// SetLoops(-1) repeats the rotation forever, so the sequence ends only through Kill,
			// whose OnKill hides the icon.
			loadingAnimationSequence = DG.Tweening.DOTween.Sequence()
				.Append(LoadingIconTransform.DORotate(Settings.EndRotation, Settings.Duration, Settings.Mode))
				.SetLoops(-1)
				.OnKill(DisableLoadingScreenElements);


			LoadingIconTransform.gameObject.SetActive(true);
			loadingAnimationSequence.Play();
		}

		private void StopLoadingAnimation()
		{
			if (!IsLoadingScreenAnimationKillable())
			{	
				return;	
			}

			// Kills without jumping to the end rotation; OnKill then hides the icon.
			loadingAnimationSequence.Kill(complete: false);
		}

		private void DisableLoadingScreenElements()
		{
			LoadingIconTransform.gameObject.SetActive(false);
		}
	}
}
