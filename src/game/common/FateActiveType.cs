/*
 * Two ways a fate activates: collecting heroes (1) or awakening equipment (2).
 */
using System.Security.Cryptography;

namespace game.common
{
    // 宿命激活类型
    public enum FateActiveType
    {
        collectHero = 1,
        equipAwake = 2
    }
}
