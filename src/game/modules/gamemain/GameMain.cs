namespace game.modules.gamemain
{
    /// <summary>
    /// Main view states read against ModuleVoAssemble.GameMain.State (0 before it opens, 1 open).
    /// </summary>
    public static class GameMain
    {
        public static class StateType
        {
            public const int Loading = 0;
            public const int Default = 1;
        }
    }
}
