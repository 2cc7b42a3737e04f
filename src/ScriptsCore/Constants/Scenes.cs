/*
 * Names the scene integers 0 through 7 as constants, each with a distinct value, so callers can
 * refer to scenes by name.
 */
namespace Assets.ScriptsCore.Constants {

    public static class Scenes {
        public const int Root = 0;
        public const int Game = 1;
        public const int Empty = 2;
        public const int SceneLoader = 3;
        public const int SceneFader = 4;
        public const int StartMenu = 5;
        public const int Dialogue = 6;
        public const int Credits = 7;
    }
}
