using System;
using System.Collections;
using UnityEngine;

namespace Assets.ScriptsCore.Effects
{
    /// <summary>
    /// Plays an effect, in its plainest form a fade of Target from FromAlpha to ToAlpha over
    /// Duration seconds, then calls its onComplete.
    /// </summary>
    public class EffectSequenceController : MonoBehaviour
    {
        public CanvasGroup Target;
        public float FromAlpha;
        public float ToAlpha = 1f;
        public float Duration = 0.25f;

        private Coroutine sequence;
        private Action onSequenceComplete;
        private bool isPlaying;

        public void PlayEffectSequence(Action onComplete)
        {
            StopEffectSequence(false);
            onSequenceComplete = onComplete;
            isPlaying = true;
            sequence = StartCoroutine(Play());
        }

        /// <summary>
        /// Stops a playing effect; stopAtEnd first jumps to its end and calls its onComplete.
        /// </summary>
        public void StopEffectSequence(bool stopAtEnd)
        {
            if (!isPlaying)
            {
                return;
            }

            isPlaying = false;
            StopCoroutine(sequence);
            if (stopAtEnd)
            {
                Complete();
            }
        }

        private IEnumerator Play()
        {
            for (var elapsed = 0f; elapsed < Duration; elapsed += Time.deltaTime)
            {
                Target.alpha = Mathf.Lerp(FromAlpha, ToAlpha, elapsed / Duration);
                yield return null;
            }

            isPlaying = false;
            Complete();
        }

        private void Complete()
        {
            Target.alpha = ToAlpha;
            var onComplete = onSequenceComplete;
            onSequenceComplete = null;
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
