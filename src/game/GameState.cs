namespace game
{
    /// <summary>
    /// Battle module states read against ModuleVoAssemble.Battle.State (0 = the battle panel is not open: preparing in the UI).
    /// </summary>
    public static class GameState
    {
        public const int Prepare = 0;
    }
}
