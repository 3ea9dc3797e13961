namespace game.modules.gamemain
{
    /// <summary>
    /// Main view run state read against ModuleVoAssemble.GameMain.State (1 = open).
    /// </summary>
    public static class Main
    {
        public static class RunState
        {
            public const int Running = 1;
        }
    }
}
