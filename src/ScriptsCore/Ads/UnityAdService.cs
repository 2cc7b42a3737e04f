using UnityEngine;

namespace Assets.ScriptsCore.Ads {
    /// <summary>
    /// Ad service implementation.
    /// </summary>
    public class UnityAdService : IAdService {
    }
}
