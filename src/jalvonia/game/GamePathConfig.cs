namespace jalvonia.game
{
    /// <summary>
    /// Asset folders of the panel descriptions (ModuleVoAssemble); same folders as GamePathConst.
    /// </summary>
    public static class GamePathConfig
    {
        public const string UIPrefabAssetPath = GamePathConst.PrefabUiPath;
        public const string OtherDataPath = "Assets/Prefabs/Others/";
    }
}
