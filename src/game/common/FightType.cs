/*
 * Result codes for a challenge attempt; zero means success, 1 to 4 each name a refusal reason.
 */
using System.Security.Cryptography;

namespace game.common
{
    public enum FightType
    {
        SUCCESS = 0,
        NOID = 1,   //没有可挑战人员
        CD = 2,   //还有CD时间
        NONUM = 3,  //次数不足
        RANKCHANGE = 4,  //排名发生变化
    }
}
