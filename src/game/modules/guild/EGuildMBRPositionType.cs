namespace game.modules.guild
{
    public enum EGuildMBRPositionType
    {
        /// <summary>
        /// No explicit values are given, so BasicMember is 0 and the ranks rise in the order
        /// written.
        /// </summary>
        BasicMember,//普通成员
        Elite,//精英
        ViceChairman,//副会长
        Leader,//会长
    }
}
