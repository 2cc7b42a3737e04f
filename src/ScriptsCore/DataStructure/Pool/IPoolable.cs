/*
 * Declares a hook that pooled objects implement to react when they are recycled.
 */
namespace Assets.ScriptsCore.DataStructure.Pool {

    public interface IPoolable {
        void OnRecycle();
    }
}
