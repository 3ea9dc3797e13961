/*
 * Tower trial monster whose attack, defence and hp come from the caller instead of config; skills,
 * buffs and model still come from the MonsterObj. Its constructor repeats MonsterData's setup
 * after the implicit parameterless base call but never sets _level, so Level is 0 when
 * initSkillData creates the common and hold skills.
 */
using game.modules.fashion;
using game.common;
using game.modules.battle;
using System.Collections.Generic;
using game.modules.battle.buff;

namespace game.data
{
    /*高塔试炼 怪物数据 */
    public class TowerMonsterData: MonsterData
    {
        double _attackValue = 0;
        double _defenceValue = 0;
        double _hpValue = 0;
        public TowerMonsterData() : base()
        {
        }

        public TowerMonsterData(int monsterId, double monsterAtk, double monsterDef, double monsterHp)
        {
            _attackValue = monsterAtk;
            _defenceValue = monsterDef;
            _hpValue = monsterHp;

            this.monsterObj = StaticData.GetData<MonsterObj>(monsterId);
            initSkillData();
            _buffList = new List<BuffData>();
            _buffDic = new Dictionary<int, List<BuffData>>();
            m_monsterFashionData = new FashionData(monsterObj.fashion_id);
        }
        /// <summary>
        /// MonsterData.GetStaticAttribute forwards here, so FightPower and GetDynamicAttribute use
        /// these three values. All other attributes fall back to config.
        /// </summary>
        public override double GetRoleAttribute(AttributeType attributeType)
        {
            if (attributeType == AttributeType.attack)
            {
                return _attackValue;
            }
            if (attributeType == AttributeType.defence)
            {
                return _defenceValue;
            }
            if (attributeType == AttributeType.hp)
            {
                return _hpValue;
            }
            return monsterObj.GetConfigAttribute(attributeType);
        }
    }
}
