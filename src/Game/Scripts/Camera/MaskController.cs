/*
 * Shows the portal mask only while the left mouse button is held. Each change is reported to the
 * collider capture and posted as a Wwise sound event. The mask's enabled flag doubles as the
 * pressed state, so each press and release is acted on once, not every frame.
 */
using Assets.Game.Scripts.Camera;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Scripts.Camera
{
	[RequireComponent(typeof(RawImage))]
	public class MaskController : MonoBehaviour
	{
		public RawImage PortalMask;
		public UnrealColliderCapture ColliderCapture;

		private void Awake()
		{
			// Starting hidden makes the first press register as a change.
			PortalMask.enabled = false;
		}

		private void Update()
		{
			bool isKeyPressed = Input.GetKey(KeyCode.Mouse0);
			bool maskEnabled = PortalMask.enabled;
			if (isKeyPressed && !maskEnabled)
			{
				PortalMask.enabled = true;
				if (ColliderCapture != null)
				{
					ColliderCapture.OnMouseSelect();
				}

				AkSoundEngine.PostEvent("SafeZoneOn", gameObject);
			}
			else if (!isKeyPressed && maskEnabled)
			{
				PortalMask.enabled = false;
				if (ColliderCapture != null)
				{
					ColliderCapture.OnMouseDeselect();
				}
				AkSoundEngine.PostEvent("SafeZoneOff", gameObject); 

			}
		}
	}
}
