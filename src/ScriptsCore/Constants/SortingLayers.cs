/*
 * Holds integer sorting layer identifiers keyed by name; Default is zero.
 */
namespace Assets.ScriptsCore.Constants {

    public static class SortingLayers {
        public const int Default = 0;
        public const int Refugee = 958609427;
    }
}
