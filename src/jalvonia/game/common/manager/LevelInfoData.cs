namespace jalvonia.game.common.manager
{
    /// <summary>
    /// The campaign level last entered and the stars held on it before that battle.
    /// </summary>
    public class LevelInfoData
    {
        public int LastBattleLevelId;
        public int lastStarNum;
    }
}
