/*
 * Declares an interface with no members, so any class can implement it.
 */
namespace Assets.ScriptsCore.Ads {

    public interface IAdService {
    }
}
