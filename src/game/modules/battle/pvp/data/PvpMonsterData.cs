/*
 * Battle data for a monster in PVP, built from the same kind of server record as a hero, but with
 * its config and fashion taken from the monster table. It also serves arena boss fights. When
 * arenaBossTotalHp is nonzero it replaces the record's hp as the total, and arenaBossDamageHp
 * seeds the damage already taken when initBattleData runs, so both must be set before that call.
 * Buff, hp and anger handling match the PVP hero: plain buff calls only log an error, and damage
 * is kept between minus the total and zero.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using game.common;
using game.data;
using game.modules.battle.buff;
using game.modules.fashion;
using MsgPb;
using UnityEngine;
using Object = System.Object;

namespace game.modules.battle.pvp.data
{
    public class PvpMonsterData : MonsterData
    {
        private heropvp _heroPvpInfo;
        public double arenaBossTotalHp; //BOSS挑战的总血量
        public double arenaBossDamageHp; //BOSS挑战中要改变的血量

        public PvpMonsterData(heropvp heropvpInfo)
        {
            _heroPvpInfo = heropvpInfo;
            monsterObj = StaticData.GetData<MonsterObj>(_heroPvpInfo.heroid);
            initSkillData();
            _buffList = new List<BuffData>();
            _buffDic = new Dictionary<int, List<BuffData>>();
            m_monsterFashionData = new FashionData(monsterObj.fashion_id);
        }

        public override void initBattleData()
        {
            base.initBattleData();
            // Seeds damage from the boss fight, and is 0 when unset. changeHp keeps the value at
            // or below 0, so a positive seed becomes 0 on the first change.
            _damageHp = arenaBossDamageHp;
            _currentAnger = _heroPvpInfo.anger;
        }

        public override void addOneBuff(BuffData buffData)
        {
            SuperDebug.LogError("addOneBuff monster 竞技场报错");
        }

        public override void removeOneBuff(BuffData buffData)
        {
            SuperDebug.LogError("removeOneBuff monster 竞技场报错");
        }

        public override void addOnePvpBuff(BuffData buffData)
        {
            // A monster with no hp takes no new buffs.
            if (hasNoHp)
            {
                return;
            }
            bool isTransBuff = addOneBuffToBuffList(buffData);

            addOneBuffArt(buffData, isTransBuff);

            addOnePvpBuffLogic(buffData);
        }

        public override void addOnePvpBuffLogic(BuffData buffData)
        {
            if (buffData.buffObj.buff_subType == BuffKindType.BUFF_ABSORB_DAMAGE)
            {
                absorbDamageList.Add(buffData);
                SuperEvent evt = new SuperEvent("REFRESH_PROTECT_HP");
                evt.data = new Object[] {source};
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            }
        }

        public override double getTotalHp()
        {
            // A zero boss total means a normal PVP fight, so the record's hp is used.
            if (arenaBossTotalHp != 0)
            {
                return arenaBossTotalHp;
            }

            return _heroPvpInfo.hp;
        }

        public override bool changeHp(int damageHp, DamageType damageType)
        {
            _damageHp += damageHp;
            _damageHp = _damageHp > 0 ? 0 : _damageHp;
            double totalHp = getTotalHp();
            // The clamp uses getTotalHp, so for a boss the floor is minus the boss total. For
            // example, a total of 50000 allows down to -50000.
            _damageHp = -_damageHp > totalHp ? -totalHp : _damageHp;
            if (_damageHp == -totalHp)
            {
                // Same last-hit rule as the hero: these three damage types leave 1 hp.
                if ((damageType == DamageType.Hold) || (damageType == DamageType.ReDamage) ||
                     (damageType == DamageType.OutBlood))
                {
                    _damageHp = -totalHp + 1;
                }
            }
            SuperEvent evt = new SuperEvent("CHANGE_HP_NUM");
            evt.data = new Object[] {source};
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
            if (battleRole != null)
            {
                battleRole.showRoleHp();
            }
            // Returns false whatever the damage.
            return false;
        }

        public override void changeAngerNum(int changeAngerNum, bool needShowAngerChangeEffect, bool can2Big)
        {
            if (needShowAngerChangeEffect)
            {
                BuffManager.Instance.playChangeAngerEffect(source, changeAngerNum);
            }
            // Clamped between 0 and energy_max of common config entry 1.
            _currentAnger += changeAngerNum;
            _currentAnger = _currentAnger >= 0 ? _currentAnger : 0;
            _currentAnger = _currentAnger <= StaticData.GetData<CommonObj>(1).energy_max
                ? _currentAnger
                : StaticData.GetData<CommonObj>(1).energy_max;
            SuperEvent evt = new SuperEvent("CHANGE_ANGER_NUM");
            evt.data = new Object[] {source};
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
        }

        public override bool hasNoHp
        {
            get
            {
                if (CurrentHp <= 0)
                {
                    return true;
                }
                return false;
            }
        }

        public override void disposeData()
        {
        }
    }
}
