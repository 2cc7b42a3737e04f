/*
 * Lists two byte-backed camera modes; FreeFollowMode is zero and therefore the default.
 */
namespace Assets.ScriptsCore.Cameras {

    public enum CameraMode : byte {
        FreeFollowMode,
        LockedYAxisMode
    }
}
