/*
 * Asset holding the loading icon's spin settings: target rotation, seconds per loop and DOTween
 * rotate mode, read when the spin sequence is built.
 */
using Assets.ScriptsCore.UI;
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Game.Scripts.UI.Panels.Settings
{
	[UsedImplicitly]
	[System.Serializable]
	[CreateAssetMenu(fileName = "DefaultLoadingAnimationSettings", menuName = "UX/LoadingAnimationSettings", order = 1)]
	public class LoadingAnimationSettings : ScriptableObject
	{
		public Vector3 EndRotation;
		public float Duration;
		public RotateMode Mode;
	}
}
