namespace game.modules.WorldBoss
{
    //战报开关
    public enum WorldBossReportOnOff
    {
        /// <summary>
        /// Off is 0, so an unset value reads as off.
        /// </summary>
        Off = 0, //关
        On = 1, //开


    }
}
