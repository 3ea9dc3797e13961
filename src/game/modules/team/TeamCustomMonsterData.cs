/*
 * Monster data whose attack and hp come from assignable fields instead of its configuration; every
 * other attribute still comes from monsterObj's config.
 */
using game.common;
using game.data;

namespace game.modules.team
{
    public class TeamCustomMonsterData : MonsterData
    {
        /// <summary>
        /// Both fields stay 0 until a caller sets them, and GetRoleAttribute returns them
        /// unchanged.
        /// </summary>
        public double monsterAttack;

        public double monsterHp;

        public TeamCustomMonsterData(int monsterId, int level) : base(monsterId, level)
        {
        }

        public override double GetRoleAttribute(AttributeType attributeType)
        {
            if (attributeType == AttributeType.attack)
            {
                return monsterAttack;
            }
            else if (attributeType == AttributeType.hp)
            {
                return monsterHp;
            }
            else
            {
                return monsterObj.GetConfigAttribute(attributeType);
            }
        }
    }
}
