namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// Battle result sent by TournamentManager.SendBattleResult, whose parameter is named isWin.
    /// </summary>
    public enum TournamentResult
    {
        LOSE = 0,
        WIN = 1,
        ESCAPE = 2,
    }
}
