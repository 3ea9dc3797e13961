/*
 * Fate outcomes numbered 1 to 4: attack, defend, health, or unlocking a skill.
 */
using System.Security.Cryptography;

namespace game.common
{
    // 宿命结果类型
    public enum FateResultType
    {
        Attack = 1,
        Defend = 2,
        Health = 3,
        SkillUnlock = 4,
    }
}
