/*
 * Carries the result of one injure effect: totals for damage, protected damage, anger, back blood,
 * out blood and re-damage, block and crit flags, and a list of per-hit records. Setting
 * InjureEffectId is the only step with a side effect: it also loads the matching EffectObj from
 * StaticData.
 */
using System.Collections.Generic;
namespace game.data
{
    public class InjureEffectData
    {
        private EffectObj _injureEffectObj;
        /// <summary>
        /// Has no setter, so it stays at its default until InjureEffectId is set.
        /// </summary>
        public EffectObj injureEffectObj
        {
            get { return _injureEffectObj; }
        }

        private int _injureEffectId;
        public int InjureEffectId
        {
            get { return _injureEffectId; }
            // Keeps the id and its EffectObj in step; the lookup runs on every set, even when the
            // value is unchanged.
            set { _injureEffectId = value; _injureEffectObj = StaticData.GetData<EffectObj>(_injureEffectId); }
        }

        /// <summary>
        /// Created empty by the constructor, but as a public field it can still be replaced with
        /// null.
        /// </summary>
        public List<HitData> hitDataList;

        private int _damage;
        public int Damage
        {
            get { return _damage; }
            set { _damage = value; }
        }

        private int _protectedDamage;
        public int ProtectedDamage
        {
            get { return _protectedDamage; }
            set { _protectedDamage = value; }
        }

        private int _angerNum;
        public int AngerNum
        {
            get { return _angerNum; }
            set { _angerNum = value; }
        }

        private int _backBloodNum;
        public int BackBloodNum
        {
            get { return _backBloodNum; }
            set { _backBloodNum = value; }
        }

        private int _outBloodNum;
        public int OutBloodNum
        {
            get { return _outBloodNum; }
            set { _outBloodNum = value; }
        }

        private int _reDamageNum;
        public int ReDamageNum
        {
            get { return _reDamageNum; }
            set { _reDamageNum = value; }
        }

        public bool isBlock;

        public bool isCrit;

        public InjureEffectData()
        {
            this.hitDataList = new List<HitData>();
        }

    }
    /// <summary>
    /// Per-hit record with no constructor, so its flags start false and its numbers start at 0.
    /// </summary>
    public class HitData
    {
        public bool isBlock;
        public bool isCrit;
        public int damage;
        public int angerNum;
    }
}
