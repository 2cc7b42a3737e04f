/*
 * Asset holding the fader's alpha change per second, so a full fade takes about 1/FadeSpeed
 * seconds.
 */
using Assets.ScriptsCore.UnityInspector;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Game.Scripts.UI.Panels.Settings
{
	[UsedImplicitly]
	[CreateAssetMenu()]
	public class SceneFaderSettings : ScriptableObject
	{
		[Range(1, 1000)]
		public float FadeSpeed;
	}
}
