namespace game.modules.operateactivity.oabeachfestival.model
{
    /// <summary>
    /// Result of a beach festival battle as sent to the server (0 lose, 1 win).
    /// </summary>
    public static class BeachFestivalBattleRoleModel
    {
        public enum BattleResult
        {
            Lose = 0,
            Win = 1,
        }
    }
}
