/*
 * Holds string constants for folder paths under Assets/Game. Each path is built by appending one
 * segment to a shorter constant's path; for example, AssetsGameScenesUIPanels extends
 * AssetsGameScenesUI. Because these are const, their values are copied into callers at compile
 * time.
 */
namespace Assets.ScriptsCore.Constants {

    public static class Paths {
        /// <summary>
        /// Game is the root that the other paths extend. They repeat its text instead of
        /// referencing it, so renaming the folder means editing every string.
        /// </summary>
        public const string Game = "Assets/Game";
        public const string AssetsGameConfig = "Assets/Game/Config";
        public const string AssetsGamePrefabs = "Assets/Game/Prefabs";
        public const string AssetsGamePrefabsApp = "Assets/Game/Prefabs/App";
        public const string AssetsGamePrefabsCamera = "Assets/Game/Prefabs/Camera";
        public const string AssetsGameScenes = "Assets/Game/Scenes";
        public const string AssetsGameScenesUI = "Assets/Game/Scenes/UI";
        public const string AssetsGameScenesUIPanels = "Assets/Game/Scenes/UI/Panels";
        public const string AssetsGameScripts = "Assets/Game/Scripts";
        public const string AssetsGameScriptsCamera = "Assets/Game/Scripts/Camera";
        public const string AssetsGameScriptsRefugees = "Assets/Game/Scripts/Refugees";
        public const string AssetsGameScriptsUI = "Assets/Game/Scripts/UI";
        public const string AssetsGameScriptsUIPanels = "Assets/Game/Scripts/UI/Panels";
        public const string AssetsGameScriptsUtility = "Assets/Game/Scripts/Utility";
        public const string AssetsGameTextures = "Assets/Game/Textures";
        public const string AssetsGameTexturesUX = "Assets/Game/Textures/UX";
        /// <summary>
        /// Sits two levels below Textures, under UX, alongside Loading.
        /// </summary>
        public const string AssetsGameTexturesUXDialogue = "Assets/Game/Textures/UX/Dialogue";
        public const string AssetsGameTexturesUXLoading = "Assets/Game/Textures/UX/Loading";
    }
}
