/*
 * Holds one hero's server record (HeroInfoAll) and its config row (HeroObj), and computes from
 * them the hero's attributes, skill trees, fight power and colored name text, as well as applying
 * HP and anger changes during battle. Attributes are built in layers. GetHeroBaseAttribute gives
 * level, aptitude, star and quality growth. GetRoleAttribute scales that by summed rate bonuses
 * from many managers and adds flat bonuses. GetStaticAttribute adds equipment and quality extras,
 * and GetDynamicAttribute puts battle buffs on top. InitHeroSkillData builds the skill data, and
 * the Update methods patch it, each buff change ending in refreshSkillBuffChangeAttribute. A hero
 * built only from a config ID sets hasNoHeroLevel, so the guarded getters return config or neutral
 * values instead of reading the server record.
 */
using game.CsvObj;
namespace game.data
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using MsgPb;
    using game.common;
    using game.modules.battle;
    using jalvonia.game.common.manager;
    using game.modules.Skill;
    using game.modules.fashion;
    using game.modules.equip;
    using game.modules.album;
    using game.common.manager;
    using game.modules.materialArtStudy;
    using jalvonia.game.common;
    using game.modules.guild;
    using game.modules.battle.buff;
    using AssemblyCSharp;
    using Assets.Scripts.lib.superFunction;
    using game.modules.hero;

    /// <summary>
    /// Hero specialization of BaseRoleData. Most members read heroObj for static config and
    /// heroInfoAll for the player's progress. The skill, buff, anger and HP state they manipulate
    /// is declared outside this class body.
    /// </summary>
    public class HeroData : BaseRoleData
    {
        /// <summary>
        /// Of these constants only Hundred and Thousand are read here: Hundred offsets the strength
        /// sub-level ID and Thousand scales aptitude in GetLevelId. The other sub-level offsets are
        /// written as the literals 200 to 500.
        /// </summary>
        public const int Wan = 10000;
        public const int Thousand = 1000;
        public const int Hundred = 100;
        public const int Ten = 10;

        /// <summary>
        /// Server-side record of this hero: level, exp, star, quality, sub-levels, learned skills,
        /// the three buff lists, gene data and stones. The HeroData(int) constructor leaves it
        /// unset, so code reachable from that path must either check hasNoHeroLevel or null-check
        /// it.
        /// </summary>
        public HeroInfoAll heroInfoAll;

        /// <summary>
        /// Backing field for fashionData. The constructors set it, UpdateHeromsg refreshes it from
        /// FashionManager, and SetFashionData replaces it. ModelObj and ModelScale fall back to the
        /// config default whenever it is null.
        /// </summary>
        protected FashionData m_heroFashion = null;

        ///武将配置表
        public HeroObj heroObj;

        /// <summary>
        /// Fight power captured by ResetFightPower and exposed through SaveFightPower. It stays 0
        /// until the first reset, so callers can compare a new FightPower against the last
        /// snapshot.
        /// </summary>
        private int _saveFightPower = 0;

        /// <summary>
        /// 是否显示临时等级.在后期获取武将显示的时候会用到
        /// </summary>
        public int tempLevel = -1;

        /// <summary>
        /// 能否用service_hero的level.一般用于没有穿等级用的
        /// </summary>
        public int hasNoHeroLevel = -1;

        /// <summary>
        /// Leaves heroObj, heroInfoAll and the buff containers unset, so a derived class calling it
        /// must fill them before any getter here runs.
        /// </summary>
        protected HeroData() : base()
        {
        }


        /// <summary>
        /// Builds a hero from a full server record. heroObj must be loaded first because
        /// InitHeroSkillData reads its skill_common and skill_hold IDs and the fashion lookup uses
        /// the same typeID.
        /// </summary>
        public HeroData(HeroInfoAll info):base()
        {
            heroInfoAll = info;
            // Looks up the config row by the server's typeID. Every later stat getter depends on
            // this row.
            heroObj = StaticData.GetData<HeroObj>(heroInfoAll.hero.typeID);
            m_heroFashion = FashionManager.Instance.GetHeroCurrentFashion(info.hero.typeID);
            // Rebuilds all four skill slots and the halo and talent dictionaries from heroInfoAll,
            // then applies the buff attribute changes.
            InitHeroSkillData();
            _buffList = new List<BuffData>();
            // The battle buff list and per-key buff dictionary start empty here. Battle code fills
            // them later.
            _buffDic = new Dictionary<int, List<BuffData>>();
        }

        /// <summary>
        /// 比较特殊的构造函数,用于玩家获取武将接口
        /// </summary>
        /// <param name="heroId"></param>
        public HeroData(int heroId) : base()
        {
            // Config-only hero, for example for display before the player owns it. There is no
            // heroInfoAll, so every piece of state comes from the config row.
            heroObj = StaticData.GetData<HeroObj>(heroId);
            // Any value above 0 switches the guarded getters to config or neutral values, and
            // Level returns this same number, so the hero is treated as level 1.
            hasNoHeroLevel = 1;
            // Fashion comes from the config default, not from FashionManager's current choice,
            // because no owned record exists.
            m_heroFashion = FashionTools.GetHeroDefaultFashionFromConfig(heroId);
            // All four slots are created at level 1 straight from the config IDs, unlike
            // InitHeroSkillData, which leaves the little and big slots to the learned skill list.
            skillCommonData = new SkillData(heroObj.skill_common, 1);
            skillHoldData = new SkillData(heroObj.skill_hold, 1);
            skillLittleData = new SkillData(heroObj.skill_little, 1);
            skillBigData = new SkillData(heroObj.skill_big, 1);

            _buffList = new List<BuffData>();
            _buffDic = new Dictionary<int, List<BuffData>>();
        }

        /// <summary>
        /// Tint per quality_colour value, keys 1 to 6, read by GetQualityStarColor1. A colour
        /// outside this range falls back to white there.
        /// </summary>
        public  static Dictionary<int, Color> _qualityColor = new Dictionary<int, Color>() {
            {1,new Color(195f/255,195f/255,195f/255,1f)},
            {2,new Color(167f/255,1f,136f/255,1f) },
            { 3,new Color(30f/255,1f,1f,1f) },
            { 4,new Color(1f,130f/255,236f/255,1f) },
            { 5,new Color(253f/255,249f/255,4f/255,1f) },
            { 6,new Color(1f,154f/255,130f/255,1f) }
        };

        /// <summary>
        /// Second color table keyed by the same 1 to 6 quality_colour range. It is static, so it is
        /// shared by all heroes.
        /// </summary>
        public  static Dictionary<int, Color> QualityNameColor = new Dictionary<int, Color>() {
            {1,new Color(1f,1f,1f,1f)},
            {2,new Color(119f/255,205f/255,131f/255,1f) },
            { 3,new Color(117f/255,183f/255,234f/255,1f) },
            { 4,new Color(202f/255,117f/255,234f/255,1f) },
            { 5,new Color(1f,232f/255,138f/255,1f) },
            { 6,new Color(1f,138f/255,138f/255,1f) }
        };

        /// <summary>
        /// 武将的品质分两种，一种是大品质，一种是品质中的星级
        /// 大品质分六种，绿色（新秀）蓝色（凡品）紫色（灵品）橙色（圣品）红色（无界）
        /// 品质中的星级分6种，白0（无星），1星，2星，3星，4星，5星
        /// </summary>
        /// <returns>The quality identifier.</returns>
        public virtual int GetQualityId()
        {
            // Row ID into the QualityFameBigObj table: the hero's quality_id base plus its current
            // partner star. For example, base 3000 with quality 4 gives row 3004.
            return heroObj.quality_id + GetQuality();
        }

        /// <summary>
        /// Gets the quality.   武将的伙伴星级
        /// </summary>
        /// <returns>The quality.</returns>
        public virtual int GetQuality()
        {
            // A config-only hero is treated as quality 1 so that GetQualityId still points at a
            // valid first row.
            if (hasNoHeroLevel > 0)
                return 1;
            return heroInfoAll.hero.quality;
        }

        /// <summary>
        /// Same ID scheme as GetQualityId() but for an arbitrary quality, useful for previewing
        /// another quality's row.
        /// </summary>
        public int GetQualityId(int level)
        {
            return heroObj.quality_id + level;
        }

        /// <summary>
        /// Gets the strength level identifier.
        /// </summary>
        /// <returns>The strength level identifier.</returns>
        public int GetStrengthId(int level = -1)
        {
            // QualityFameSmallObj row for the strength sub-level: base plus 100 plus the level.
            // With base 3000 and strLevel 7 this gives 3107. Passing -1, the default, uses the
            // hero's own strLevel.
            return heroObj.quality_id + Hundred + (level == -1 ? heroInfoAll.hero.strLevel : level);
        }

        /// <summary>
        /// Gets the wisdom level identifier.
        /// </summary>
        /// <returns>The wisdom level identifier.</returns>
        public int GetWisdomId(int level = -1)
        {
            // Wisdom sub-level rows sit at offset 200, so base 3000 with inteLevel 2 gives 3202.
            // The five sub-levels only stay apart while each level is below 100.
            return heroObj.quality_id + 200 + (level == -1 ? heroInfoAll.hero.inteLevel : level);
        }

        /// <summary>
        /// Gets the agility level identifier.
        /// </summary>
        /// <returns>The agility level identifier.</returns>
        public int GetAgilityId(int level = -1)
        {
            // Agility rows use offset 300 and follow the same -1 default rule.
            return heroObj.quality_id + 300 + (level == -1 ? heroInfoAll.hero.agiLevel : level);
        }

        /// <summary>
        /// Gets the balance level identifier.
        /// </summary>
        /// <returns>The balance level identifier.</returns>
        public int GetBalanceId(int level = -1)
        {
            // Balance rows use offset 400 and read balanLevel when no level is passed.
            return heroObj.quality_id + 400 + (level == -1 ? heroInfoAll.hero.balanLevel : level);
        }

        /// <summary>
        /// Gets the dexterous level identifier.
        /// </summary>
        /// <returns>The dexterous level identifier.</returns>
        public int GetDexterousId(int level = -1)
        {
            // Dexterity rows use offset 500 and read sensLevel when no level is passed.
            return heroObj.quality_id + 500 + (level == -1 ? heroInfoAll.hero.sensLevel : level);
        }

        /// <summary>
        /// Gets the firstly identifier.
        /// </summary>
        /// <returns>The star identifier.</returns>
        public int GetStarId()
        {
            // HeroStarObj row: base plus the server star, for example 3000 + 5 = 3005. It reads
            // heroInfoAll directly, so only the getters guarded by hasNoHeroLevel may be reached
            // for a config-only hero.
            return heroObj.quality_id + heroInfoAll.hero.star;
        }

        public virtual int Star
        {
            get
            {
                // A config-only hero reports the config star. Otherwise the server star wins.
                if (hasNoHeroLevel > 0)
                    return heroObj.star;
                return heroInfoAll.hero.star;
            }
        }

        public List<Itemstone> XingYunStones
        {
            get
            {
                // Never returns null. A hero with no stone data gets a fresh empty list, so
                // callers can loop without checks.
                if (heroInfoAll != null && heroInfoAll.stlist != null)
                {
                    return heroInfoAll.stlist.stonelist;
                }
                return new List<Itemstone>();
            }
        }

        /// <summary>
        /// Gets the firstly identifier.
        /// </summary>
        /// <returns>The firstly identifier.</returns>
        public int GetFirstlyId()
        {
            // Row ID for the firstly level: base plus flevel from the server record.
            return heroObj.quality_id + heroInfoAll.hero.flevel;
        }
        public int GetFirstlyId(int lv)
        {
            // Same scheme for an explicit level, for example to look at the next level's row.
            return heroObj.quality_id + lv;
        }

        /// <summary>
        /// 获取武将等级ID
        /// </summary>
        /// <returns>The level identifier.</returns>
        public int GetLevelId()
        {
            // HeroLevelExpObj row ID: aptitude in the thousands plus the current Level. Aptitude
            // 12 at level 45 gives 12045, so each aptitude has its own block of up to 999 levels.
            return heroObj.aptitude * Thousand + Level;
        }

        public int GetLevelId(int value)
        {
            return heroObj.aptitude * Thousand + value;
        }

        public bool IsLevelMax()
        {
            // Loads the experience row for the current level.
            HeroLevelExpObj data = StaticData.GetData<HeroLevelExpObj>(GetLevelId());
            // The hero is max only when the row is marked lv_max and the stored exp has reached
            // exp_all plus exp_now. A max-level row whose bar is not yet full still returns false.
            return data.lv_max && !((int)heroInfoAll.hero.exp < data.exp_all + data.exp_now);
        }

        public int GetImprintingLevel(int id)
        {
            // -1 means not found. It is returned when gene or imprint data is missing or no
            // imprint has the requested id. The first matching entry wins.
            int level = -1;
            if (heroInfoAll != null && heroInfoAll.gene != null && heroInfoAll.gene.imprint != null)
            {
                for (int i = 0; i < heroInfoAll.gene.imprint.Count; i++)
                {
                    if (heroInfoAll.gene.imprint[i].id == id)
                    {
                        level = heroInfoAll.gene.imprint[i].level;
                        break;
                    }
                }
            }
            return level;
        }

        #region BaseRoleData

        public override int Level
        {
            get
            {
                // Precedence: the config-only flag returns itself (1 from the int constructor),
                // then a positive tempLevel overrides for display, then the server level. Because
                // the -1 defaults fail the > 0 tests, both overrides are off unless set.
                if (hasNoHeroLevel > 0)
                    return hasNoHeroLevel;
                if (tempLevel > 0)
                    return tempLevel;
                return heroInfoAll.hero.level;
            }
        }

        /// <summary>
        /// Cup comes straight from config and is not affected by progress.
        /// </summary>
        public override double Cup { get { return heroObj.cup; } }

        /// <summary>
        /// The stored name is a text key resolved through TextCsv.Load, which is why Name and
        /// GetHeroName both call it.
        /// </summary>
        public override string Name { get { return TextCsv.Load(heroObj.name); } }

        public override string ToString()
        {
            // Reading these properties runs the full FightPower calculation and many table
            // lookups, so this string is expensive. For a config-only hero it still touches
            // getters that read heroInfoAll.
            return string.Format("[HeroData: Star={0}, Level={1}, Cup={2}, SpecialHit={3}, FightPower={4}, SaveFightPower={5}, AttackQualityRate={6}, AttackStarRate={7}, AttackStarValue={8}, QualityAttackRate={9}, QualityAttackValue={10}, DefenceQualityRate={11}, DefenceStarRate={12}, DefenceStarValue={13}, QualityDefenceRate={14}, QualityDefenceValue={15}, HpQualityRate={16}, HpStarRate={17}, HpStarValue={18}, FirstActionStarValue={19}, QualityHpRate={20}, QualityHpValue={21}, QualityActionFirstValue={22}, StarActionFirst={23}, Career={24}, Pai={25}, Sex={26}, Skill_Common={27}, Skill_Little={28}, Skill_Big={29}, Skill_Hold={30}, Skill_Common_obj={31}, Skill_Little_obj={32}, Skill_Big_obj={33}, Skill_Hold_obj={34}, Aptitude={35}, KillTargetEnergy={36}, ID={37}, CanBeHold={38}, roleType={39}, CanAttack={40}, ModelObj={41}, ModelScale={42}, fashionData={43}]", Star, Level, Cup, SpecialHit, FightPower, SaveFightPower, AttackQualityRate, AttackStarRate, AttackStarValue, QualityAttackRate, QualityAttackValue, DefenceQualityRate, DefenceStarRate, DefenceStarValue, QualityDefenceRate, QualityDefenceValue, HpQualityRate, HpStarRate, HpStarValue, FirstActionStarValue, QualityHpRate, QualityHpValue, QualityActionFirstValue, StarActionFirst, Career, Pai, Sex, Skill_Common, Skill_Little, Skill_Big, Skill_Hold, Skill_Common_obj, Skill_Little_obj, Skill_Big_obj, Skill_Hold_obj, Aptitude, KillTargetEnergy, ID, CanBeHold, roleType, CanAttack, ModelObj, ModelScale, fashionData);
        }

        public override int[] SpecialHit
        {
            get
            {
                // The config array is returned as is, so changes by a caller would alter the
                // shared config row.
                return heroObj.special_hit;
            }
        }
        /// <summary>
        /// Updates the heromsg.
        /// </summary>
        /// <param name="msg">Message.</param>
        public void UpdateHeromsg(Heromsg msg)
        {
            // Replaces only the core hero message and refreshes the current fashion. Skills and
            // buffs are not rebuilt here and have their own Update methods.
            heroInfoAll.hero = msg;
            m_heroFashion = FashionManager.Instance.GetHeroCurrentFashion(msg.typeID);
        }

        public void InitHeroSkillData()
        {
            // The common and hold skills come from config at level 1. The little and big slots are
            // reset to null and filled only if the learned skill list contains matching skills.
            skillCommonData = new SkillData(heroObj.skill_common, 1);
            skillHoldData = new SkillData(heroObj.skill_hold, 1);
            skillLittleData = null;
            skillBigData = null;
            // Clearing first makes the method safe to call again: the Add calls below would throw
            // on a buff ID already in the dictionaries.
            haloBuffDataDic.Clear();
            talentBuffDataDic.Clear();

            // Skill list rule: attack_type 3 fills the little slot and 2 fills the big slot, with
            // a later entry of the same type replacing an earlier one. Other types are ignored.
            int count = heroInfoAll.skill.skillist.Count;
            for (var i = 0; i < count; i++)
            {
                var info = heroInfoAll.skill.skillist[i];
                var self = StaticData.GetData<SkillObj>(info.skillid);
                if (self.attack_type == 3)
                {
                    skillLittleData = new SkillData(self.ID, info.level);
                }
                else if (self.attack_type == 2)
                {
                    skillBigData = new SkillData(self.ID, info.level);
                }
            }

            // Each smbuff entry goes into the little skill's own buff dictionary and, by
            // buff_type, may also go into the halo (2) or talent (3) dictionary. The same BuffData
            // instance is shared, so a level change through one dictionary is seen through the
            // other.
            if (heroInfoAll.smbuff != null)
            {
                int count1 = heroInfoAll.smbuff.bufflist.Count;
                for (var j = 0; j < count1; j++)
                {
                    var info = heroInfoAll.smbuff.bufflist[j];
                    var self = new BuffData(info.buffid, info.lv);


                    if (self.buffObj.buff_type == 2)
                    {
                        haloBuffDataDic.Add(self.buffObj.ID, self);
                    }

                    if (self.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(self.buffObj.ID, self);
                    }

                    // This runs for every smbuff entry whatever its type, so it relies on the
                    // skill list having set skillLittleData above. A duplicate buff ID in the list
                    // makes Add throw.
                    skillLittleData.BuffDataDic.Add(self.buffObj.ID, self);
                }
            }

            // Same pattern as the smbuff block, but keyed into the big skill's buff dictionary.
            if (heroInfoAll.bsbuff != null)
            {
                int count2 = heroInfoAll.bsbuff.bufflist.Count;
                for (var j = 0; j < count2; j++)
                {
                    var info = heroInfoAll.bsbuff.bufflist[j];
                    var self = new BuffData(info.buffid, info.lv);

                    if (self.buffObj.buff_type == 2)
                    {
                        haloBuffDataDic.Add(self.buffObj.ID, self);
                    }

                    if (self.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(self.buffObj.ID, self);
                    }

                    skillBigData.BuffDataDic.Add(self.buffObj.ID, self);
                }
            }


            // Talent-tree buffs belong to no skill. They go only into the halo or talent
            // dictionary, and any other buff_type is logged as a config error and dropped.
            if (heroInfoAll.tfbuff != null)
            {
                int count3 = heroInfoAll.tfbuff.bufflist.Count;
                for (var j = 0; j < count3; j++)
                {
                    var info = heroInfoAll.tfbuff.bufflist[j];
                    var self = new BuffData(info.buffid, info.lv);
                    if (self.buffObj.buff_type == 2)
                    {
                        haloBuffDataDic.Add(self.buffObj.ID, self);
                    }
                    else if (self.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(self.buffObj.ID, self);
                    }
                    else
                    {
                        SuperDebug.LogError("英雄身上天赋树中为什么会有普通类buff，请策划检查！！！！ " + self.buffObj.ID);
                    }
                }
            }
            // Must run after all dictionaries are filled, because buffs reference one another by
            // ID across the dictionary being walked.
            refreshSkillBuffChangeAttribute();
        }

        /// <summary>
        /// Applies every buff's attribute-change list. Array layout as read here: index 1 is a
        /// target ID, index 2 is a flag, and from index 3 come (type, value) pairs read at i-1 and
        /// i for i = 4, 6, and so on. For example, ["?","1001","1","5","20"] targets skill 1001
        /// with one pair, type 5 = 20.
        /// </summary>
        protected void refreshSkillBuffChangeAttribute()
        {
            //小技能树
            foreach (BuffData tempBuff in skillLittleData.BuffDataDic.Values)
            {
                var array = tempBuff.GetChangeAttributeList();
                if (array.Length > 0)
                {
                    // For little and big tree buffs, a flag of 1 means the pairs change the main
                    // skill itself. Any other value means they change another buff in the same
                    // tree.
                    var moveFirstNode = (int.Parse(array[2]) == 1) ? true : false;
                    if (moveFirstNode)
                    {
                        //BUff节点改变的是最上面的主技能树
                        var skillId = int.Parse(array[1]);
                        // A mismatched skill ID is only logged. The pairs are still applied to the
                        // tree's main skill.
                        if (skillLittleData.skillObj.ID != skillId)
                        {
                            SuperDebug.LogError("herodata 小技能树后面的buff节点改变的技能不是主技能节点，策划请检查配置 " + skillId);
                        }
                        // Main-skill values are parsed as int, while buff-targeted values below
                        // are parsed as float, so fractional values are valid only for buffs.
                        for (int i = 4; i < array.Length; i += 2)
                        {
                            var buffChangeAttributeType = int.Parse(array[i - 1]);
                            var buffChangeValue = int.Parse(array[i]);
                            skillLittleData.ChangeSkillAttribute(buffChangeAttributeType, buffChangeValue);
                        }
                    }
                    else
                    {
                        //改变的是普通的技能属性
                        var buffId = int.Parse(array[1]);
                        // The target buff must already be in this tree's dictionary. Otherwise the
                        // entry is skipped silently, unlike the talent and halo loops, which log.
                        if (skillLittleData.BuffDataDic.ContainsKey(buffId))
                        {
                            var curBuff = skillLittleData.BuffDataDic[buffId];
                            for (int i = 4; i < array.Length; i += 2)
                            {
                                var buffChangeAttributeType = int.Parse(array[i - 1]);
                                var buffChangeValue = float.Parse(array[i]);
                                curBuff.ChangeSkillAttribute(buffChangeAttributeType, buffChangeValue);
                            }
                        }
                    }
                }
            }
            //大技能树
            foreach (BuffData tempBuff in skillBigData.BuffDataDic.Values)
            {
                var array = tempBuff.GetChangeAttributeList();
                if (array.Length > 0)
                {
                    // The big tree follows exactly the same flag and pair rules as the little tree
                    // above.
                    var moveFirstNode = (int.Parse(array[2]) == 1) ? true : false;
                    if (moveFirstNode)
                    {
                        //BUff节点改变的是最上面的主技能树
                        var skillId = int.Parse(array[1]);
                        if (skillBigData.skillObj.ID != skillId)
                        {
                            SuperDebug.LogError("herodata 大技能树后面的buff节点改变的技能不是主技能节点，策划请检查配置 " + skillId);
                        }
                        for (int i = 4; i < array.Length; i += 2)
                        {
                            var buffChangeAttributeType = int.Parse(array[i - 1]);
                            var buffChangeValue = int.Parse(array[i]);
                            skillBigData.ChangeSkillAttribute(buffChangeAttributeType, buffChangeValue);
                        }
                    }
                    else
                    {
                        //改变的是普通的技能属性
                        var buffId = int.Parse(array[1]);
                        if (skillBigData.BuffDataDic.ContainsKey(buffId))
                        {
                            var curBuff = skillBigData.BuffDataDic[buffId];
                            for (int i = 4; i < array.Length; i += 2)
                            {
                                var buffChangeAttributeType = int.Parse(array[i - 1]);
                                var buffChangeValue = float.Parse(array[i]);
                                curBuff.ChangeSkillAttribute(buffChangeAttributeType, buffChangeValue);
                            }
                        }
                    }
                }
            }

            //天赋buff
            foreach (var tempBuff in talentBuffDataDic.Values)
            {
                // Talent and halo entries ignore the flag at index 2 and always target a buff in
                // their own dictionary.
                var array = tempBuff.GetChangeAttributeList();
                if (array.Length > 0)
                {
                    // Index 1 is the buff ID to change, looked up in the talent dictionary only.
                    var buffId = int.Parse(array[1]);
                    // A buff ID found only in the halo dictionary is reported as missing here,
                    // because lookups never cross between the two dictionaries.
                    if (talentBuffDataDic.ContainsKey(buffId))
                    {
                        var curBuff = talentBuffDataDic[buffId];
                        for (int i = 4; i < array.Length; i += 2)
                        {
                            var buffChangeAttributeType = int.Parse(array[i - 1]);
                            var buffChangeValue = float.Parse(array[i]);
                            curBuff.ChangeSkillAttribute(buffChangeAttributeType, buffChangeValue);
                        }
                    }
                    else
                    {
                        SuperDebug.LogError("herodata talent 改变的buffId在天赋树之前的的节点找不到，请策划查看下配置表 " + buffId);
                    }
                }
            }
            //光环buff
            foreach (var tempBuff in haloBuffDataDic.Values)
            {
                // Halo entries use the same layout as the talent entries, with lookups confined to
                // haloBuffDataDic.
                var array = tempBuff.GetChangeAttributeList();
                if (array.Length > 0)
                {
                    var buffId = int.Parse(array[1]);
                    // As with talents, a missing target is logged and the pairs are not applied.
                    if (haloBuffDataDic.ContainsKey(buffId))
                    {
                        var curBuff = haloBuffDataDic[buffId];
                        for (int i = 4; i < array.Length; i += 2)
                        {
                            var buffChangeAttributeType = int.Parse(array[i - 1]);
                            var buffChangeValue = float.Parse(array[i]);
                            curBuff.ChangeSkillAttribute(buffChangeAttributeType, buffChangeValue);
                        }
                    }
                    else
                    {
                        SuperDebug.LogError("herodata halo 改变的buffId在天赋树之前的的节点找不到，请策划查看下配置表 " + buffId);
                    }
                }
            }
        }
        /// <summary>
        /// 武将先天拥有副技能，主大小技能需要根据情况刷新
        /// </summary>
        public void UpdateHeroSkillSelfData()
        {
            // Syncs the little and big skill levels with the server list. It creates a slot when
            // it is still empty and otherwise changes only the level. It does not replace a slot's
            // skill ID and does not touch buffs.
            int count = heroInfoAll.skill.skillist.Count;
            for (var i = 0; i < count; i++)
            {
                var info = heroInfoAll.skill.skillist[i];
                var self = StaticData.GetData<SkillObj>(info.skillid);
                if (self.attack_type == 3)
                {
                    // An empty slot is created from the skill entry itself. An existing slot keeps
                    // its original skill and only takes the new level.
                    if (skillLittleData == null)
                    {
                        skillLittleData = new SkillData(self.ID, info.level);
                    }
                    else
                    {
                        skillLittleData.Level = info.level;
                    }
                }
                else if (self.attack_type == 2)
                {
                    if (skillBigData == null)
                    {
                        skillBigData = new SkillData(self.ID, info.level);
                    }
                    else
                    {
                        skillBigData.Level = info.level;
                    }
                }
            }
        }
        public void UpdateHeroSkillData(heroskill heroSkill)
        {
            // Updates only the slot whose skillId matches, so a skill that is in neither slot is
            // ignored. If both slots held the same ID, both would be updated.
            if (skillLittleData != null && skillLittleData.skillId == heroSkill.skillid)
            {
                // The Level setter runs only on an actual change.
                if (skillLittleData.Level != heroSkill.level)
                {
                    skillLittleData.Level = heroSkill.level;
                }
            }
            if (skillBigData != null && skillBigData.skillId == heroSkill.skillid)
            {
                if (skillBigData.Level != heroSkill.level)
                {
                    skillBigData.Level = heroSkill.level;
                }
            }
        }

        /// <summary>
        /// Updates the hero skill BuffData.
        /// </summary>
        public void UpdateHeroSkillBuffData(SkillTreeType treeType, herobuff heroBuff, bool isNew)
        {
            // Applies one buff change from one tree. New buffs are added; existing ones only get
            // their level set, and the indexer then requires the ID to already exist or it throws.
            if (treeType == SkillTreeType.SmallSkill)
            {
                if (isNew)
                {
                    var newBuff = new BuffData(heroBuff.buffid, heroBuff.lv);
                    // A new little-tree buff is keyed by its config ID, and an ID already present
                    // makes Add throw. The halo and talent placement matches InitHeroSkillData.
                    skillLittleData.BuffDataDic.Add(newBuff.buffObj.ID, newBuff);
                    if (newBuff.buffObj.buff_type == 2)
                    {
                        haloBuffDataDic.Add(newBuff.buffObj.ID, newBuff);
                    }
                    if (newBuff.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(newBuff.buffObj.ID, newBuff);
                    }
                }
                else
                {
                    // Updates the level in place on the shared BuffData, so any halo or talent
                    // dictionary holding the same instance sees the new level too.
                    skillLittleData.BuffDataDic[heroBuff.buffid].level = heroBuff.lv;
                }
            }
            else if (treeType == SkillTreeType.BigSkill)
            {
                if (isNew)
                {
                    var newBuff = new BuffData(heroBuff.buffid, heroBuff.lv);
                    skillBigData.BuffDataDic.Add(newBuff.buffObj.ID, newBuff);
                    if (newBuff.buffObj.buff_type == 2)
                    {
                        haloBuffDataDic.Add(newBuff.buffObj.ID, newBuff);
                    }
                    if (newBuff.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(newBuff.buffObj.ID, newBuff);
                    }
                }
                else
                {
                    // Big-tree level update. Like the little tree, it assumes the buff was added
                    // earlier.
                    skillBigData.BuffDataDic[heroBuff.buffid].level = heroBuff.lv;
                }
            }
            else if (treeType == SkillTreeType.Talent)
            {
                if (isNew)
                {
                    var newBuff = new BuffData(heroBuff.buffid, heroBuff.lv);
                    // A new talent-tree buff goes only to the halo or talent dictionary. Other
                    // types are logged and not stored.
                    if (newBuff.buffObj.buff_type == 2)
                    {
                        haloBuffDataDic.Add(newBuff.buffObj.ID, newBuff);
                    }
                    else if (newBuff.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(newBuff.buffObj.ID, newBuff);
                    }
                    else
                    {
                        SuperDebug.LogError("22 英雄身上天赋树中为什么会有普通类buff，请策划检查！！！！ " + newBuff.buffObj.ID);
                    }
                }
                else
                {
                    // Existing talent-tree buffs are looked for in the halo dictionary first, then
                    // in the talent dictionary. An ID in neither is logged.
                    if (haloBuffDataDic.ContainsKey(heroBuff.buffid))
                    {
                        haloBuffDataDic[heroBuff.buffid].level = heroBuff.lv;
                    }
                    else if (talentBuffDataDic.ContainsKey(heroBuff.buffid))
                    {
                        talentBuffDataDic[heroBuff.buffid].level = heroBuff.lv;
                    }
                    else
                    {
                        SuperDebug.LogError("为什么会去更新一个不存在的buff");
                    }
                }
            }
            // Reapplies all attribute-change lists after any change, so skill and buff attributes
            // follow the new levels.
            refreshSkillBuffChangeAttribute();
        }

        public override void initBattleData()
        {
            // The base reset runs first, and then the starting anger is set.
            base.initBattleData();
            // Default starting anger comes from the hero's PVE config value.
            _currentAnger = heroObj.hero_anger_pve;
            // In PVE battles the level's pve_hero_power overrides the hero value, so all heroes in
            // that level start with the same anger.
            if (BattleManager.Instance.BattleType == EBattleType.PVE)
            {
                _currentAnger = BattleManager.Instance.battlePanelModel.levelObj.pve_hero_power;
            }
        }

        /// <summary>
        /// 计算武将的战斗力(目前和武将界面的展示计算规则一致，策划说先这样，以后可能调整)
        /// </summary>
        public override int FightPower
        {
            get
            {
                // The estimate combines an attack side and a survival side. Every value below
                // comes from GetStaticAttribute, so battle buffs are excluded. Rates are stored as
                // percents and divided by 100 where they are used.
                var attackJiBaoRate = GetStaticAttribute(AttributeType.crit_rate);
                var attackGuaiJiJiaChengRate = GetStaticAttribute(AttributeType.offset_crit_rate);
                var attackJiBaoJiaChengRate = GetStaticAttribute(AttributeType.crit_intensity);
                var hpGuaiJiJiaChengRate = GetStaticAttribute(AttributeType.offset_block_rate);
                var hpGeDangRate = GetStaticAttribute(AttributeType.block_rate);
                var hpGeDangJiaChengRate = GetStaticAttribute(AttributeType.block_intensity);
                // The crit and block multipliers come from the global common row 1 and are turned
                // into factors, so crit_ratio 150 becomes 1.5.
                var jiBaoRate = StaticData.GetData<CommonObj>(1).crit_ratio / 100f;
                var geDangRate = StaticData.GetData<CommonObj>(1).block_ratio / 100f;
                var attackJiaChangRate = GetStaticAttribute(AttributeType.final_atk);
                var defenseJiaChangRate = GetStaticAttribute(AttributeType.final_def);
                var attackJiaChengRate = GetStaticAttribute(AttributeType.attack_addition_rate);
                var attackJiaChengValue = GetStaticAttribute(AttributeType.attack_addition_value);
                var defenseJiaChengRate = GetStaticAttribute(AttributeType.hurt_addition_rate);
                var defenseJiaChengValue = GetStaticAttribute(AttributeType.hurt_addition_value);
                var attackCommonSkillHarmRate = GetStaticAttribute(AttributeType.skill_common_up);
                var hpCommonSkillHarmRate = GetStaticAttribute(AttributeType.skill_common_down);
                var hpLittleSkillHarmRate = GetStaticAttribute(AttributeType.skill_little_down);
                var hpBigSkillHarmRate = GetStaticAttribute(AttributeType.skill_big_down);
                var attackLittleSkillHarmRate = GetStaticAttribute(AttributeType.skill_little_up);
                var attackBigSkillHarmRate = GetStaticAttribute(AttributeType.skill_big_up);
                var attackHoldRate = GetStaticAttribute(AttributeType.hold_rate);
                var attackHoldValue = GetStaticAttribute(AttributeType.hold_intensity);
                var hpNotHoldRate = GetStaticAttribute(AttributeType.anti_hold_rate);
                var attackLittleSkillRate = GetStaticAttribute(AttributeType.skill_little_rate);
                var attackLitSkillGetBloodRate = GetStaticAttribute(AttributeType.back_blood_rate);
                var firstHitAdd = GetStaticAttribute(AttributeType.action_first);

                // Global tuning values: firstly_ratio weights action_first, fighting_capacity
                // divides the final strength, and hp_add_power is added to the energy estimate.
                var starFirstHitValue = StaticData.GetData<CommonObj>(1).firstly_ratio;
                double fightPowerParsAllHero = StaticData.GetData<CommonObj>(1).fighting_capacity;
                // Converts raw career suppression bonuses into the same scale as the other attack
                // and defence rates. Both rate formulas below divide by it.
                var rate = heroObj.career_transform_harm_rate;
                var hpAddPower = StaticData.GetData<CommonObj>(1).hp_add_power;

                // Energy gained per common attack and per kill, used to estimate how often the big
                // skill fires.
                var energyAddByCommonSkill = skillCommonData.skillObj.atk_energy_change;
                var energyAdd = heroObj.kill_target_energy;

                //普攻伤害
                double commonAttack = 0;
                if (HasCommonSkillData)
                {
                    // Common attack share: skill rate, raised by common-skill bonuses, times
                    // rounds, times (1 + hold rate + anti-hold rate). For example, rate 100, bonus
                    // 10, 3 rounds and no hold gives 1.0 × 1.1 × 3 = 3.3.
                    commonAttack = skillCommonData.Attack_rate/100d*(1f + attackCommonSkillHarmRate/100f) * heroObj.career_round*
                                    (1 + attackHoldRate/100f + hpNotHoldRate/100f);
                }

                //小技能伤害
                double attackLittleSkillDamage = 0;
                if (HasSmallSkillData)
                {
                    // Little skill share: like the common attack but also weighted by its trigger
                    // chance. Rate 150, no bonus, 3 rounds and a 20% chance give 1.5 × 3 × 0.2 =
                    // 0.9.
                    attackLittleSkillDamage = skillLittleData.Attack_rate/100d*(1f + attackLittleSkillHarmRate/100f)*heroObj.career_round*
                                              attackLittleSkillRate/100f;
                }


                //小技能固定伤害
                double attackLittleSkillDamageValue = 0;
                if (HasSmallSkillData)
                {
                    // The little skill's flat damage is weighted later by rounds × trigger chance.
                    attackLittleSkillDamageValue = skillLittleData.Attack_value;
                }
                //大技能伤害 
                double bigSkillAttackDamage = 0;
                if (HasBigSkillData)
                {
                    // Big skill share: base adjustment plus per-level growth, times the big-skill
                    // bonus, times estimated energy over 1000. For example, energy 400 + 3×100 +
                    // 100×1 + 200 = 1000 gives a multiplier of 1.0.
                    bigSkillAttackDamage = (heroObj.skill_big_adjustment/100f + skillBigData.Level*skillBigData.skillObj.attack_rate_k/100f) *
                                           (1f + attackBigSkillHarmRate /100f) * (heroObj.hero_anger_pvp + heroObj.career_round * energyAddByCommonSkill + energyAdd * heroObj.kill_times + hpAddPower) / 1000f;
                }

                //大技能固定伤害
                double bigSkillAttackDamageValue = 0;
                var bigSkillAttackNum = 0;
                if (HasBigSkillData)
                {
                    bigSkillAttackDamageValue = skillBigData.Attack_value;
                    // The big skill's flat damage is multiplied by its target count and by the
                    // same energy-over-1000 factor in the damage sum.
                    bigSkillAttackNum = skillBigData.skillObj.target_num;
                }


                //必杀伤害（没有必杀时必杀伤害为0）
                //计算必杀伤害
                double holdAttackDamage = 0;
                if (HasHoldSkill)
                {
                    // Hold damage uses the hold skill's rate twice: once as a base scaled by
                    // rounds and hold rate, and again inside the hold-intensity multiplier. It
                    // stays 0 without a hold skill.
                    holdAttackDamage = skillHoldData.Attack_rate/100d*heroObj.career_round*attackHoldRate/100f*
                                       (skillHoldData.Attack_rate/100f + attackHoldValue/100f);
                }


                //攻击等于角色攻击和
                var attack = GetStaticAttribute(AttributeType.attack);
                //攻击暴击倍率
                var attackJiBaoRatePer = (1f + (attackJiBaoRate/100f)*(jiBaoRate + attackJiBaoJiaChengRate/100f - 1));
                //攻击破挡倍率
                var attackBlockRatePer = (1f + hpGuaiJiJiaChengRate/100f);
                //攻击成长倍率

                //这里的职业倍率提升代表的职业类型是进攻者的职业，所以读取角色的职业即可
                var add = TrainManager.Instance.GetSuppressAddAttributeByAttackerCareer(Career);

                // Growth multiplier: (1 + final_atk + attacker career suppression / rate) × (1 +
                // attack addition rate). With final_atk 10, suppression 0 and addition 20, this is
                // 1.1 × 1.2 = 1.32.
                var attackJiaChangRatePer = (1f + attackJiaChangRate/100f + add/100f/rate)*(1 + attackJiaChengRate/100f);
                //攻击*攻击暴击倍率*攻击成长倍率 = 角色真实攻击力
                //真实攻击力*对应技能倍率 = 技能的真实伤害
                //攻击力*攻击成长倍率 = 角色的真实攻击力(带成长值)
                //(攻击力*攻击成长倍率*攻击暴击倍率*攻击破挡倍率)*(攻击伤害倍率*轮次*（1+主技能伤害*概率）) 天赋光环等所有绝对的加乘百分比
                //主技能伤害*必杀等级倍数*必杀伤害倍率  技能绝对加成

                //计算总伤害 = 小技能固定伤害+小技能百分比伤害+大技能百分比 + 大技能固定伤害+必杀技百分比
                //天赋光环等绝对值加减成，技能绝对值伤害加成
                var attackDamage = attack*attackJiBaoRatePer*attackBlockRatePer*attackJiaChangRatePer*(commonAttack +
                                   attackLittleSkillDamage + bigSkillAttackDamage + holdAttackDamage)
                                   +
                                   attackJiaChengValue*heroObj.career_attack_times + bigSkillAttackDamageValue*bigSkillAttackNum*
                                   (heroObj.hero_anger_pvp + heroObj.career_round*energyAddByCommonSkill + energyAdd*heroObj.kill_times + hpAddPower)/1000f
                                   +
                                   attackLittleSkillDamageValue*(heroObj.career_round*attackLittleSkillRate/100f);

                // attackDamage, computed above, is attack × crit factor × block-break factor ×
                // growth × (sum of skill shares), plus the flat additions, floored. The crit
                // factor is 1 + critRate × (critRatio + intensity − 1). For example, 20%, 1.5 and
                // 10% give 1.12.
                attackDamage = Math.Floor(attackDamage);
                //生命值
                var maxHp = GetStaticAttribute(AttributeType.hp);
                //防御力
                var defense = GetStaticAttribute(AttributeType.defence);
                //被击攻击倍率
                var beAttackTimes = heroObj.career_be_hit_times;
                //计算角色有效血量  生命值 + 防御力*被击攻击倍率 = 角色没计算任何buff的有效血量
                //生命值 + 防御力*被击攻击倍率 = 角色没计算任何buff的有效血量
                //我们需要根据他的技能信息，强行对有效血量进行修正
                //受普通技能增伤，小技能增伤，大技能增伤。以及技能增伤格挡
                var hp = (maxHp + beAttackTimes*defense)/(1f - attackGuaiJiJiaChengRate/100f*(jiBaoRate - 1))/
                         (1f - hpGeDangRate/100f*(geDangRate + hpGeDangJiaChengRate/100f));

                //计算防御力减免百分比
                //这里的职业倍率提升代表的职业类型是防守者的职业，所以读取角色的职业即可
                var hpAdd = TrainManager.Instance.GetSuppressAddAttributeByDefencerCareer(Career);
                // Defence-side factor: (1 − final_def − defender suppression / rate) / (1 − hurt
                // addition rate). Effective HP is later divided by it, so stronger reduction
                // raises the survival side.
                var defenseJiaChangRatePer = (1 - defenseJiaChangRate/100f - hpAdd/100f/rate)/(1f - defenseJiaChengRate/100f);

                //计算常规技能被击伤害增强，1.0 - 技能减伤，因为是百分比，所以我们还需要做(（1 + 血量相关的增伤加成和光环buff加成）
                var roundHitTimesCommon = heroObj.career_skill_common_hit/100f/(1f - hpCommonSkillHarmRate/100f) *
                                          (1f + hpNotHoldRate/100f + attackHoldRate/100f);

                // Each hit factor is the career hit share divided by (1 − skill damage reduction).
                // A 20% reduction on a 50% share gives 0.5 / 0.8 = 0.625.
                var roundHitTimesSmall = heroObj.career_skill_little_hit/100f/(1f - hpLittleSkillHarmRate/100f);

                var roundHitTimesBig = heroObj.career_skill_big_hit/100f/(1f - hpBigSkillHarmRate/100f);


                //计算防御者承受的伤害
                var hpDamage = (hp/defenseJiaChangRatePer*(roundHitTimesCommon + roundHitTimesSmall + roundHitTimesBig) + defenseJiaChengValue*heroObj.career_attack_times) + attackDamage*attackLitSkillGetBloodRate/100f;

                // hpDamage is effective HP (hp plus defence × be-hit times, inflated by the
                // anti-crit and block divisors), scaled by the defence factor and the hit shares,
                // plus flat defence additions and lifesteal on attackDamage, then floored.
                hpDamage = Math.Floor(hpDamage);
                //计算出综合的战力进行计算，以起始先机加成后的强度为基准，乘以星级加成

                int tempFightPower = (int)(Math.Sqrt(attackDamage*hpDamage)/fightPowerParsAllHero + firstHitAdd*starFirstHitValue) + GetSkillFightPower() + GetEquipAwakeFightPower();
                // The result is the geometric mean of both sides over fighting_capacity, plus
                // action_first × firstly_ratio, truncated to int, plus skill and equip powers. For
                // example, √(4000×9000) = 6000, / 2 = 3000, + 10×5 = 3050, + skills.
                return tempFightPower;
            }
        }


        /// <summary>
        /// 按图鉴属性计算的武将战力
        /// </summary>
        /// <value>The album fight power.</value>
        public int AlbumFightPower
        {
            get
            {
                // Same formula as FightPower, but every attribute comes from
                // GetAlbumStaticAttribute. The only difference is that AlbumManager's per-hero
                // album bonus is left out of the role attributes.
                var attackJiBaoRate = GetAlbumStaticAttribute(AttributeType.crit_rate);
                var attackGuaiJiJiaChengRate = GetAlbumStaticAttribute(AttributeType.offset_crit_rate);
                var attackJiBaoJiaChengRate = GetAlbumStaticAttribute(AttributeType.crit_intensity);
                var hpGuaiJiJiaChengRate = GetAlbumStaticAttribute(AttributeType.offset_block_rate);
                var hpGeDangRate = GetAlbumStaticAttribute(AttributeType.block_rate);
                var hpGeDangJiaChengRate = GetAlbumStaticAttribute(AttributeType.block_intensity);
                var jiBaoRate = StaticData.GetData<CommonObj>(1).crit_ratio / 100f;
                var geDangRate = StaticData.GetData<CommonObj>(1).block_ratio / 100f;
                var attackJiaChangRate = GetAlbumStaticAttribute(AttributeType.final_atk);
                var defenseJiaChangRate = GetAlbumStaticAttribute(AttributeType.final_def);
                var attackJiaChengRate = GetAlbumStaticAttribute(AttributeType.attack_addition_rate);
                var attackJiaChengValue = GetAlbumStaticAttribute(AttributeType.attack_addition_value);
                var defenseJiaChengRate = GetAlbumStaticAttribute(AttributeType.hurt_addition_rate);
                var defenseJiaChengValue = GetAlbumStaticAttribute(AttributeType.hurt_addition_value);
                var attackCommonSkillHarmRate = GetAlbumStaticAttribute(AttributeType.skill_common_up);
                var hpCommonSkillHarmRate = GetAlbumStaticAttribute(AttributeType.skill_common_down);
                var hpLittleSkillHarmRate = GetAlbumStaticAttribute(AttributeType.skill_little_down);
                var hpBigSkillHarmRate = GetAlbumStaticAttribute(AttributeType.skill_big_down);
                var attackLittleSkillHarmRate = GetAlbumStaticAttribute(AttributeType.skill_little_up);
                var attackBigSkillHarmRate = GetAlbumStaticAttribute(AttributeType.skill_big_up);
                var attackHoldRate = GetAlbumStaticAttribute(AttributeType.hold_rate);
                var attackHoldValue = GetAlbumStaticAttribute(AttributeType.hold_intensity);
                var hpNotHoldRate = GetAlbumStaticAttribute(AttributeType.anti_hold_rate);
                var attackLittleSkillRate = GetAlbumStaticAttribute(AttributeType.skill_little_rate);
                var attackLitSkillGetBloodRate = GetAlbumStaticAttribute(AttributeType.back_blood_rate);
                var firstHitAdd = GetAlbumStaticAttribute(AttributeType.action_first);

                var starFirstHitValue = StaticData.GetData<CommonObj>(1).firstly_ratio;
                double fightPowerParsAllHero = StaticData.GetData<CommonObj>(1).fighting_capacity;
                var rate = heroObj.career_transform_harm_rate;
                var hpAddPower = StaticData.GetData<CommonObj>(1).hp_add_power;

                var energyAddByCommonSkill = skillCommonData.skillObj.atk_energy_change;
                var energyAdd = heroObj.kill_target_energy;

                //普攻伤害
                double commonAttack = 0;
                // The skill shares below match FightPower term for term. Only the attribute source
                // differs.
                if (HasCommonSkillData)
                {
                    commonAttack = skillCommonData.Attack_rate/100d*(1f + attackCommonSkillHarmRate/100f) * heroObj.career_round*
                                    (1 + attackHoldRate/100f + hpNotHoldRate/100f);
                }

                //小技能伤害
                double attackLittleSkillDamage = 0;
                if (HasSmallSkillData)
                {
                    attackLittleSkillDamage = skillLittleData.Attack_rate/100d*(1f + attackLittleSkillHarmRate/100f)*heroObj.career_round*
                                              attackLittleSkillRate/100f;
                }


                //小技能固定伤害
                double attackLittleSkillDamageValue = 0;
                if (HasSmallSkillData)
                {
                    attackLittleSkillDamageValue = skillLittleData.Attack_value;
                }
                //大技能伤害 
                double bigSkillAttackDamage = 0;
                if (HasBigSkillData)
                {
                    bigSkillAttackDamage = (heroObj.skill_big_adjustment/100f + skillBigData.Level*skillBigData.skillObj.attack_rate_k/100f) *
                                           (1f + attackBigSkillHarmRate /100f) * (heroObj.hero_anger_pvp + heroObj.career_round * energyAddByCommonSkill + energyAdd * heroObj.kill_times + hpAddPower) / 1000f;
                }

                //大技能固定伤害
                double bigSkillAttackDamageValue = 0;
                var bigSkillAttackNum = 0;
                if (HasBigSkillData)
                {
                    bigSkillAttackDamageValue = skillBigData.Attack_value;
                    bigSkillAttackNum = skillBigData.skillObj.target_num;
                }


                //必杀伤害（没有必杀时必杀伤害为0）
                //计算必杀伤害
                double holdAttackDamage = 0;
                if (HasHoldSkill)
                {
                    holdAttackDamage = skillHoldData.Attack_rate/100d*heroObj.career_round*attackHoldRate/100f*
                                       (skillHoldData.Attack_rate/100f + attackHoldValue/100f);
                }


                //攻击等于角色攻击和
                var attack = GetAlbumStaticAttribute(AttributeType.attack);
                //攻击暴击倍率
                var attackJiBaoRatePer = (1f + (attackJiBaoRate/100f)*(jiBaoRate + attackJiBaoJiaChengRate/100f - 1));
                //攻击破挡倍率
                var attackBlockRatePer = (1f + hpGuaiJiJiaChengRate/100f);
                //攻击成长倍率

                //这里的职业倍率提升代表的职业类型是进攻者的职业，所以读取角色的职业即可
                var add = TrainManager.Instance.GetSuppressAddAttributeByAttackerCareer(Career);

                var attackJiaChangRatePer = (1f + attackJiaChangRate/100f + add/100f/rate)*(1 + attackJiaChengRate/100f);
                //攻击*攻击暴击倍率*攻击成长倍率 = 角色真实攻击力
                //真实攻击力*对应技能倍率 = 技能的真实伤害
                //攻击力*攻击成长倍率 = 角色的真实攻击力(带成长值)
                //(攻击力*攻击成长倍率*攻击暴击倍率*攻击破挡倍率)*(攻击伤害倍率*轮次*（1+主技能伤害*概率）) 天赋光环等所有绝对的加乘百分比
                //主技能伤害*必杀等级倍数*必杀伤害倍率  技能绝对加成

                //计算总伤害 = 小技能固定伤害+小技能百分比伤害+大技能百分比 + 大技能固定伤害+必杀技百分比
                //天赋光环等绝对值加减成，技能绝对值伤害加成
                var attackDamage = attack*attackJiBaoRatePer*attackBlockRatePer*attackJiaChangRatePer*(commonAttack +
                                   attackLittleSkillDamage + bigSkillAttackDamage + holdAttackDamage)
                                   +
                                   attackJiaChengValue*heroObj.career_attack_times + bigSkillAttackDamageValue*bigSkillAttackNum*
                                   (heroObj.hero_anger_pvp + heroObj.career_round*energyAddByCommonSkill + energyAdd*heroObj.kill_times + hpAddPower)/1000f
                                   +
                                   attackLittleSkillDamageValue*(heroObj.career_round*attackLittleSkillRate/100f);

                // The attack side is floored before it is combined, just as in FightPower, so both
                // estimates truncate the same way.
                attackDamage = Math.Floor(attackDamage);
                //生命值
                var maxHp = GetAlbumStaticAttribute(AttributeType.hp);
                //防御力
                var defense = GetAlbumStaticAttribute(AttributeType.defence);
                //被击攻击倍率
                var beAttackTimes = heroObj.career_be_hit_times;
                //计算角色有效血量  生命值 + 防御力*被击攻击倍率 = 角色没计算任何buff的有效血量
                //生命值 + 防御力*被击攻击倍率 = 角色没计算任何buff的有效血量
                //我们需要根据他的技能信息，强行对有效血量进行修正
                //受普通技能增伤，小技能增伤，大技能增伤。以及技能增伤格挡
                var hp = (maxHp + beAttackTimes*defense)/(1f - attackGuaiJiJiaChengRate/100f*(jiBaoRate - 1))/
                         (1f - hpGeDangRate/100f*(geDangRate + hpGeDangJiaChengRate/100f));

                //计算防御力减免百分比
                //这里的职业倍率提升代表的职业类型是防守者的职业，所以读取角色的职业即可
                var hpAdd = TrainManager.Instance.GetSuppressAddAttributeByDefencerCareer(Career);
                // The suppression bonus here is also read from TrainManager for the defender
                // career, exactly as in FightPower.
                var defenseJiaChangRatePer = (1 - defenseJiaChangRate/100f - hpAdd/100f/rate)/(1f - defenseJiaChengRate/100f);

                //计算常规技能被击伤害增强，1.0 - 技能减伤，因为是百分比，所以我们还需要做(（1 + 血量相关的增伤加成和光环buff加成）
                var roundHitTimesCommon = heroObj.career_skill_common_hit/100f/(1f - hpCommonSkillHarmRate/100f) *
                                          (1f + hpNotHoldRate/100f + attackHoldRate/100f);

                var roundHitTimesSmall = heroObj.career_skill_little_hit/100f/(1f - hpLittleSkillHarmRate/100f);

                var roundHitTimesBig = heroObj.career_skill_big_hit/100f/(1f - hpBigSkillHarmRate/100f);


                //计算防御者承受的伤害
                var hpDamage = (hp/defenseJiaChangRatePer*(roundHitTimesCommon + roundHitTimesSmall + roundHitTimesBig) + defenseJiaChengValue*heroObj.career_attack_times) + attackDamage*attackLitSkillGetBloodRate/100f;

                hpDamage = Math.Floor(hpDamage);
                //计算出综合的战力进行计算，以起始先机加成后的强度为基准，乘以星级加成

                int tempFightPower = (int)(Math.Sqrt(attackDamage*hpDamage)/fightPowerParsAllHero + firstHitAdd*starFirstHitValue) + GetSkillFightPower() + GetEquipAwakeFightPower();
                // Skill power and exclusive-equip power are added unchanged, so they do not depend
                // on album attributes.
                return tempFightPower;
            }
        }


        /// <summary>
        /// Gets the fight power last.  获武将上次战力
        /// </summary>
        /// <value>The fight power last.</value>
        public int SaveFightPower
        {
            get
            {
                // Returns the last snapshot, not a fresh calculation.
                return _saveFightPower;
            }
        }

        /// <summary>
        /// Resets the fight power.
        /// </summary>
        public void ResetFightPower()
        {
            // Recomputes the full FightPower and stores it. Calling this after showing a change
            // keeps the next comparison relative to the new value.
            _saveFightPower = FightPower;
        }

        /// <summary>
        /// 技能的战斗力
        /// </summary>
        /// <returns>The skill fight power.</returns>
        protected virtual int GetSkillFightPower()
        {
            // A config-only hero has no learned skills or buffs, so it adds nothing.
            if (hasNoHeroLevel > 0)
                return 0;

            int buffsOfFightPower = 0;

            int count = heroInfoAll.skill.skillist.Count;
            for (var i = 0; i < count; i++)
            {
                var info = heroInfoAll.skill.skillist[i];
                // Each skill level and each buff level from the three server buff lists counts 20
                // points. Skills at levels 3 and 5 plus one buff at level 2 give (3 + 5 + 2) × 20
                // = 200.
                buffsOfFightPower = buffsOfFightPower + info.level*20;
            }

            if (heroInfoAll.smbuff != null)
            {
                int count1 = heroInfoAll.smbuff.bufflist.Count;
                for (int j = 0; j < count1; j++)
                {
                    var info = heroInfoAll.smbuff.bufflist[j];
                    buffsOfFightPower = buffsOfFightPower + info.lv*20;
                }
            }

            if (heroInfoAll.bsbuff != null)
            {
                int count2 = heroInfoAll.bsbuff.bufflist.Count;
                for (int j = 0; j < count2; j++)
                {
                    var info = heroInfoAll.bsbuff.bufflist[j];
                    buffsOfFightPower = buffsOfFightPower + info.lv*20;
                }
            }

            if (heroInfoAll.tfbuff != null)
            {
                int count3 = heroInfoAll.tfbuff.bufflist.Count;
                for (int j = 0; j < count3; j++)
                {
                    var info = heroInfoAll.tfbuff.bufflist[j];
                    buffsOfFightPower = buffsOfFightPower + info.lv*20;
                }
            }

            // Counts come from the server lists, not the built dictionaries, so a buff dropped in
            // InitHeroSkillData still adds power.
            return buffsOfFightPower;
        }

        /// <summary>
        /// 获取觉醒装备的战力
        /// </summary>
        /// <returns>The equip awake fight power.</returns>
        protected virtual int GetEquipAwakeFightPower()
        {
            // Delegates to EquipManager by config hero ID, so heroes sharing an ID share this
            // value.
            return EquipManager.Instance.GetExclusiveEquipFightPower(this.heroObj.ID);
        }

        public override double GetDynamicAttribute(AttributeType attributeType)
        {
            // An explicit override set on this role returns as is, skipping all buff and clamp
            // logic.
            if (_changePropertyValueDic.ContainsKey(attributeType))
            {
                return _changePropertyValueDic[attributeType];
            }
            var staticAttribute = GetStaticAttribute(attributeType);
            // Pre-battle static value plus the draw bonus form the base that all rate buffs
            // multiply.
            var drawAttributeValue = drawAttributeDic[attributeType];
            // Battle buff totals as [rate, flat]. The rate is used as a fraction, while the
            // team-talent and gene rates below are percents and are divided by 100.
            var temp = GetBattleBuffRateAndValue(attributeType);
            double teamTalentAttributeTempRate = 0;
            double teamTalentAttributeTempValue = 0;
            if (teamTalentAddAttributeTemporyDic.ContainsKey((int)attributeType))
            {
                teamTalentAttributeTempRate = teamTalentAddAttributeTemporyDic[(int)attributeType][0];
                teamTalentAttributeTempValue = teamTalentAddAttributeTemporyDic[(int)attributeType][1];
            }

            double geneAttributeTempRate = 0;
            double geneAttributeTempValue = 0;
            if (geneAddAttributeTemporyDic.ContainsKey((int)attributeType))
            {
                geneAttributeTempRate = geneAddAttributeTemporyDic[(int)attributeType][0];
                geneAttributeTempValue = geneAddAttributeTemporyDic[(int)attributeType][1];
            }
            // Worked example: static 1000, draw 0, buff rate 0.1, team rate 10, gene 0, flat 50
            // gives 1000 × 1.2 + 50 = 1250.
            var changedValue = (staticAttribute + drawAttributeValue) * (1 + temp[0] + teamTalentAttributeTempRate/100 + geneAttributeTempRate/100) + temp[1] + teamTalentAttributeTempValue + geneAttributeTempValue;
            AttributeTypeConfigObj attributeConfig = StaticData.GetData<AttributeTypeConfigObj>((int) attributeType);
            // Attributes whose config forbids negative values are clamped to 0. Others may go
            // below 0, for example reductions.
            if (changedValue < 0 && !attributeConfig.can_lt_0)
            {
                return 0;
            }
            return changedValue;
        }

        public override double GetStaticAttribute(AttributeType attributeType)
        {
            // The role attribute already holds base growth times all rate bonuses plus flat
            // bonuses.
            var roleValue = GetRoleAttribute(attributeType);

            // Equipment is added flat for every attribute type, after the rate bonuses, so
            // equipment values are not scaled by them.
            var equipValue = EquipManager.Instance.GetEquipPropertyWithType(heroObj.ID, attributeType);
            switch (attributeType)
            {
                case AttributeType.attack:
                    {
                        return roleValue + equipValue + QualityAttackValue;
                    }
                case AttributeType.defence:
                    {
                        return roleValue + equipValue + QualityDefenceValue;
                    }
                case AttributeType.hp:
                    {
                        // HP also gets the per-level SkillAbsoluteValue. Attack, defence and
                        // action_first each get their quality sub-level extras, and other types
                        // get only role plus equipment.
                        return roleValue + equipValue + QualityHpValue + SkillAbsoluteValue;
                    }
                case AttributeType.action_first:
                    {
                        return roleValue + equipValue + QualityActionFirstValue;
                    }
                default:
                    {
                        return roleValue + equipValue;
                    }
            }
        }

        public double GetAlbumStaticAttribute(AttributeType attributeType)
        {
            // Mirrors GetStaticAttribute exactly, but starts from GetAlbumRoleAttribute, so the
            // album bonus is excluded.
            var roleValue = GetAlbumRoleAttribute(attributeType);

            var equipValue = EquipManager.Instance.GetEquipPropertyWithType(heroObj.ID, attributeType);
            switch (attributeType)
            {
                case AttributeType.attack:
                    {
                        return roleValue + equipValue + QualityAttackValue;
                    }
                case AttributeType.defence:
                    {
                        return roleValue + equipValue + QualityDefenceValue;
                    }
                case AttributeType.hp:
                    {
                        return roleValue + equipValue + QualityHpValue + SkillAbsoluteValue;
                    }
                case AttributeType.action_first:
                    {
                        return roleValue + equipValue + QualityActionFirstValue;
                    }
                default:
                    {
                        return roleValue + equipValue;
                    }
            }
        }

        /// <summary>
        /// Same assembly as GetRoleAttribute without the AlbumManager term. Keep the two in step
        /// when adding a bonus source.
        /// </summary>
        public double GetAlbumRoleAttribute(AttributeType attributeType)
        {
            float starAttributeByCurrency = 0;
            if (attributeType == AttributeType.attack)
            {
                starAttributeByCurrency = AttackStarValue;
            }
            else if (attributeType == AttributeType.defence)
            {
                starAttributeByCurrency = DefenceStarValue;
            }
            else if (attributeType == AttributeType.hp)
            {
                starAttributeByCurrency = HpStarValue;
            }
            else if (attributeType == AttributeType.action_first)
            {
                starAttributeByCurrency = FirstActionStarValue;
            }

            // [rate, flat] pairs from each source. Rates are fractions that add to 1 in the final
            // multiply, and flats are added after it.
            double[] firstActionAttribute = FirstActionValueManager.Instance.GetFirstActionAddAttribute(heroObj.ID,attributeType);
            //巫女英灵加成
            int pos = EmbattleDataManager.Instance.GetPvePosByHeroId(heroObj.ID);
            // The team-talent bonus depends on the hero's PVE formation slot and career, so moving
            // the hero changes this value.
            double[] teamTalentAttribute = TrainManager.Instance.GetTeamTalentAddAttribute(pos, heroObj.career, attributeType);

            double martialTrainingRate = 0;
            // Despite the variable name, this value is summed into the flat total, not the rate.
            martialTrainingRate = MartialArtManager.Instance.GetMartialArtDataByType((int)attributeType);
            //觉醒技能
            double awakeSkillValue = 0.0;

            //++++++++++英灵被动技能加成begin
            double[] talentBuffAddAttribute = GetTalentBuffAttribute(attributeType);
            //++++英灵被动技能加成end
            var fateAwakeAdd = HeroFateDataManager.Instance.GetEnhaceByAttributeType(heroObj, attributeType);
            //++工会科技加成begin
            var guildResult = GuildManager.Instance.GetGuildSkillAddAttribute(attributeType);
            //++工会科技加成end16.2加暴击率

            //称号加成
            double[] titleAdd = new double[2];
            // Title bonuses apply only while the hero is in the formation. Permanent and worn
            // titles add together in each slot.
            if (EmbattleDataManager.Instance.HeroIsOn(heroObj.ID))
            {
                var titleForeverAdd = TitleDataManager.Instance.GetForeverTitleAddAttribute(attributeType);
                var titleWearAdd = TitleDataManager.Instance.GetWearTitleAddAttribute(attributeType);
                titleAdd[0] = titleForeverAdd[0] + titleWearAdd[0];
                titleAdd[1] = titleForeverAdd[1] + titleWearAdd[1];
            }

            // 星纹功效查看、背包的装备加成数值计算逻辑不一样 计算逻辑不统一 不知道为啥会这样
            // 鉴于这个问题一直在持续  我能做的只有尽量不扩大影响范围  其他地方不再调用这里 
            // 除非也出现这个问题 不然不再去做影响到其他地方的修改
            var starStoneResult = GetStarStoneAttribute((int)attributeType);

            var starGongMingResult = GetStarStoneGongMingAttribute((int)attributeType);

            double[] fashionValue = FashionManager.Instance.GetHeroFashionAttribute(heroObj.ID,attributeType);

            double[] geneAddAll = GetGeneAttributeAddAll(attributeType);
            // Every rate source is summed before multiplying, so bonuses stack additively rather
            // than compounding.
            var totalRate = fateAwakeAdd + teamTalentAttribute[0] + talentBuffAddAttribute[0] + firstActionAttribute[0] + titleAdd[0] + guildResult[0] + fashionValue[0] + geneAddAll[0] + starStoneResult[0] + starGongMingResult[0];
            var totalValue = starAttributeByCurrency + teamTalentAttribute[1] + talentBuffAddAttribute[1] + firstActionAttribute[1] + guildResult[1] + martialTrainingRate + awakeSkillValue + titleAdd[1] + fashionValue[1] + geneAddAll[1] + starStoneResult[1] + starGongMingResult[1];

            // Result = base growth × (1 + total rate) + total flat. Base 1000, rate 0.25 and flat
            // 80 give 1330.
            return GetHeroBaseAttribute(attributeType) * (1f + totalRate) + totalValue;
        }
        /// <summary>
        /// 英雄的等级加成属性
        /// </summary>
        protected double SkillAbsoluteValue
        {
            get
            {
                // Linear HP bonus per level. k 5, level 10 and b 20 give 70.
                return heroObj.skill_absolute_k * Level + heroObj.skill_absolute_b;
            }
        }

        /// <summary>
        /// 获取武将静态属性展示数据（向上取整）
        /// </summary>
        /// <returns>The static attribute show.</returns>
        public double GetStaticAttributeShow(AttributeType attributeType)
        {
            var value = GetStaticAttribute(attributeType);
            // Rounds up for display, so 120.2 shows as 121, while FightPower uses the unrounded
            // value.
            return Math.Ceiling(value);
        }

        /// <summary>
        /// 获取武将属性基础值
        /// </summary>
        /// <returns>The role attribute.</returns>
        public override double GetRoleAttribute(AttributeType attributeType)
        {
            // The flat star bonus exists only for attack, defence, hp and action_first. All other
            // types start at 0.
            float starAttributeByCurrency = 0;
            if (attributeType == AttributeType.attack)
            {
                starAttributeByCurrency = AttackStarValue;
            }
            else if (attributeType == AttributeType.defence)
            {
                starAttributeByCurrency = DefenceStarValue;
            }
            else if (attributeType == AttributeType.hp)
            {
                starAttributeByCurrency = HpStarValue;
            }
            else if (attributeType == AttributeType.action_first)
            {
                starAttributeByCurrency = FirstActionStarValue;
            }

            // The bonus sources match GetAlbumRoleAttribute one for one, plus the album term.
            double[] firstActionAttribute = FirstActionValueManager.Instance.GetFirstActionAddAttribute(heroObj.ID,attributeType);
            //巫女英灵加成
            int pos = EmbattleDataManager.Instance.GetPvePosByHeroId(heroObj.ID);
            double[] teamTalentAttribute = TrainManager.Instance.GetTeamTalentAddAttribute(pos, heroObj.career, attributeType);

            double martialTrainingRate = 0;
            martialTrainingRate = MartialArtManager.Instance.GetMartialArtDataByType((int)attributeType);
            //觉醒技能
            double awakeSkillValue = 0.0;

            //++++++++++英灵被动技能加成begin
            double[] talentBuffAddAttribute = GetTalentBuffAttribute(attributeType);
            //++++英灵被动技能加成end
            var fateAwakeAdd = HeroFateDataManager.Instance.GetEnhaceByAttributeType(heroObj, attributeType);
            //++工会科技加成begin
            var guildResult = GuildManager.Instance.GetGuildSkillAddAttribute(attributeType);
            //++工会科技加成end16.2加暴击率

            //称号加成
            double[] titleAdd = new double[2];
            // The formation check decides whether titles count, and it reads formation state at
            // call time.
            if (EmbattleDataManager.Instance.HeroIsOn(heroObj.ID))
            {
                var titleForeverAdd = TitleDataManager.Instance.GetForeverTitleAddAttribute(attributeType);
                var titleWearAdd = TitleDataManager.Instance.GetWearTitleAddAttribute(attributeType);
                titleAdd[0] = titleForeverAdd[0] + titleWearAdd[0];
                titleAdd[1] = titleForeverAdd[1] + titleWearAdd[1];
            }

            var starStoneResult = GetStarStoneAttribute((int)attributeType);

            var starGongMingResult = GetStarStoneGongMingAttribute((int)attributeType);

            double[] fashionValue = FashionManager.Instance.GetHeroFashionAttribute(heroObj.ID,attributeType);

            double[] geneAddAll = GetGeneAttributeAddAll(attributeType);
            //英雄图鉴属性加成
            double[] album = AlbumManager.Instance.GetAddPropertyByHeroId(heroObj.ID, attributeType);

            // The album bonus is the one extra term here. Removing it gives
            // GetAlbumRoleAttribute's result.
            var totalRate = fateAwakeAdd + teamTalentAttribute[0] + talentBuffAddAttribute[0] + firstActionAttribute[0] + titleAdd[0] + guildResult[0] + fashionValue[0] + geneAddAll[0] + album[0] + starStoneResult[0] + starGongMingResult[0];
            var totalValue = starAttributeByCurrency + teamTalentAttribute[1] + talentBuffAddAttribute[1] + firstActionAttribute[1] + guildResult[1] + martialTrainingRate + awakeSkillValue + titleAdd[1] + fashionValue[1] + geneAddAll[1] + album[1] + starStoneResult[1] + starGongMingResult[1];

            return GetHeroBaseAttribute(attributeType) * (1f + totalRate) + totalValue;
        }

        public double[] GetStarStoneGongMingAttribute(int attributeType)
        {
            // Returns [rate, flat] from the resonance effect. The flat part applies when the
            // effect's attribute_type equals the request.
            var attributeConfig = StaticData.GetData<AttributeTypeConfigObj>(attributeType);
            StarstoneFataObj star = this.GetStarStoneGongMingEffect();
            double[] result = new double[2];

            if (star != null && star.attribute_type == attributeType)
            {
                int value = star.attribute_data;
                result[1] = result[1] + value;
            }

            // When the config links a source attribute through is_value_b, that attribute's flat
            // resonance value divided by 100 becomes this attribute's rate. A linked flat of 15
            // gives rate 0.15.
            if (attributeConfig.is_value_b != 0)
            {
                var valueRate = GetStarStoneGongMingAttribute(attributeConfig.is_value_b);
                result[0] = result[0] + valueRate[1] / 100;
            }

            return result;
        }

        public double[] GetStarStoneAttribute(int attributeType)
        {
            var attributeConfig = StaticData.GetData<AttributeTypeConfigObj>(attributeType);
            // Stones never come back null, so the loop and the linked-rate step below always run,
            // even with no stones.
            List<MsgPb.Itemstone> stoneList = XingYunStones;
            double[] result = new double[2];


            if (stoneList != null)
            {
                for (int j = 0; j < stoneList.Count; j++)
                {
                    var stoneInfo = stoneList[j];    //内部封装的有主属性和副属性

                    var mainProtertyConfig = stoneInfo.GetStarStoneObj();
                    // A stone's main property adds its MainPropValue(0) when its config attribute
                    // matches the request.
                    if (mainProtertyConfig.attribute_type == attributeType)
                    {
                        float mainValue = stoneInfo.MainPropValue(0);
                        result[1] = result[1] + mainValue;
                    }
                    // Every sub-property whose type matches also adds its value. Several stones or
                    // props of the same type stack.
                    for (int i = 0; i < stoneInfo.props.Count; i++)
                    {
                        MsgPb.Itemprop config = stoneInfo.props[i];
                        var starstoneB = config.GetStarStoneBObj();
                        if (starstoneB.type == attributeType)
                        {
                            float value = config.SubPropValue();
                            result[1] = result[1] + value;
                        }
                    }
                }
                // Same linking rule as resonance: the flat total of the linked attribute / 100
                // becomes the rate. For example, 20 flat there gives 0.2 here.
                if (attributeConfig.is_value_b != 0)
                {
                    var valueRate = GetStarStoneAttribute(attributeConfig.is_value_b);
                    result[0] = result[0] + valueRate[1] / 100;
                }
            }

            return result;
        }

        public double GetHeroBaseAttribute(AttributeType attributeType)
        {
            // Attack, defence and hp grow with level, aptitude, star and quality. Every other type
            // reads its configured attribute directly.
            switch (attributeType)
            {
                case AttributeType.attack:
                    // LevelAttack × aptitude gain × (star growth + quality total). For example,
                    // 500 × 1.2 × (1.0 + 0.3) = 780.
                    return LevelAttack * AttackQualityRate * (AttackStarRate + QualityAttackRate);
                case AttributeType.defence:
                    return LevelDefence * DefenceQualityRate * (DefenceStarRate + QualityDefenceRate);
                case AttributeType.hp:
                    return LevelHp * HpQualityRate * (HpStarRate + QualityHpRate);
                default:
                    return heroObj.GetConfigAttribute(attributeType);
            }
        }

        #region 经过演算推导得到攻击，防御，血量的基础算法

        protected double LevelAttack
        {
            get
            {
                // Linear in Level: config base, plus k per level, plus offset b. Base 100, k 10,
                // level 30 and b 0 give 400.
                return heroObj.attack + heroObj.attack_k * Level + heroObj.attack_b;
            }
        }

        public float AttackQualityRate
        {
            get
            {
                // All three stats share the same aptitude gain.
                return heroObj.aptitude_gain;
            }
        }
        public float AttackStarRate
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 1;
                // Star growth comes from the HeroStarObj row for the current star. A config-only
                // hero uses neutral growth 1.
                HeroStarObj star = StaticData.GetData<HeroStarObj>(GetStarId());
                return star.growth_atk;
            }
        }
        public float AttackStarValue
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;
                HeroStarObj star = StaticData.GetData<HeroStarObj>(GetStarId());
                // Flat star attack, added in the role attribute's flat total rather than
                // multiplied.
                return star.star_atk_value;
            }
        }
        public double QualityAttackRate
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;

                // Quality attack rate is added to star growth in the base multiplier, so quality 0
                // rows still leave growth intact.
                QualityFameBigObj QualityFame = StaticData.GetData<QualityFameBigObj>(GetQualityId());
                return QualityFame.atk_total;

            }
        }
        public double QualityAttackValue
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;

                double value = 0;
                // Each sub-level row counts only when its level is above 0. Level 0 has no row
                // lookup, so unset sub-levels add nothing.
                if (heroInfoAll.hero.strLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetStrengthId());
                    value = value + quality.atk_total;
                }
                if (heroInfoAll.hero.inteLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetWisdomId());
                    value = value + quality.atk_total;
                }
                if (heroInfoAll.hero.agiLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetAgilityId());
                    value = value + quality.atk_total;
                }
                if (heroInfoAll.hero.balanLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetBalanceId());
                    value = value + quality.atk_total;
                }
                if (heroInfoAll.hero.sensLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetDexterousId());
                    value = value + quality.atk_total;
                }

                return value;
            }
        }

        protected double LevelDefence
        {
            get
            {
                // Defence follows the same linear formula with its own config fields.
                return heroObj.defance + heroObj.defance_k * Level + heroObj.defance_b;
            }
        }
        public float DefenceQualityRate
        {
            get
            {
                return heroObj.aptitude_gain;
            }
        }
        public float DefenceStarRate
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 1;
                // Defence star growth. A config-only hero gets 1, like attack.
                HeroStarObj star = StaticData.GetData<HeroStarObj>(GetStarId());
                return star.growth_def;
            }
        }
        public float DefenceStarValue
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;
                HeroStarObj star = StaticData.GetData<HeroStarObj>(GetStarId());
                return star.star_def_value;
            }
        }
        public double QualityDefenceRate
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;

                QualityFameBigObj QualityFame = StaticData.GetData<QualityFameBigObj>(GetQualityId());
                // The defence quality rate comes from the same big quality row as the attack rate.
                return QualityFame.def_total;

            }
        }
        public double QualityDefenceValue
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;

                double value = 0;
                if (heroInfoAll.hero.strLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetStrengthId());
                    // Sub-level defence values are summed exactly like the attack values.
                    value = value + quality.def_total;
                }
                if (heroInfoAll.hero.inteLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetWisdomId());
                    value = value + quality.def_total;
                }
                if (heroInfoAll.hero.agiLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetAgilityId());
                    value = value + quality.def_total;
                }
                if (heroInfoAll.hero.balanLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetBalanceId());
                    value = value + quality.def_total;
                }
                if (heroInfoAll.hero.sensLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetDexterousId());
                    value = value + quality.def_total;
                }

                return value;
            }
        }

        public override double getTotalHp()
        {
            // Total HP is the dynamic value, so HP buffs and draw bonuses change the cap used by
            // changeHp.
            return GetDynamicAttribute(AttributeType.hp);
        }


        protected double LevelHp
        {
            get
            {
                // HP uses the same linear level formula with hp, hp_k and hp_b.
                return heroObj.hp + heroObj.hp_k * Level + heroObj.hp_b;
            }
        }
        public float HpQualityRate
        {
            get
            {
                return heroObj.aptitude_gain;
            }
        }
        public float HpStarRate
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 1;

                // HP star growth, or 1 for a config-only hero.
                HeroStarObj star = StaticData.GetData<HeroStarObj>(GetStarId());
                return star.growth_hp;
            }
        }
        public float HpStarValue
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;

                HeroStarObj star = StaticData.GetData<HeroStarObj>(GetStarId());
                return star.star_hp_value;
            }
        }
        
        public float FirstActionStarValue
        {
            get
            {
                // Star action_first bonus, added flat for AttributeType.action_first in the role
                // attribute.
                if (hasNoHeroLevel > 0)
                    return 0;
                HeroStarObj star = StaticData.GetData<HeroStarObj>(GetStarId());
                return star.star_add_firstattack;
            }
        }
        public double QualityHpRate
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;

                QualityFameBigObj QualityFame = StaticData.GetData<QualityFameBigObj>(GetQualityId());
                // The HP quality rate joins HP star growth in the base multiplier.
                return QualityFame.hp_total;

            }
        }
        public double QualityHpValue
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;

                double value = 0;
                if (heroInfoAll.hero.strLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetStrengthId());
                    // The sub-level HP extras are summed here and added in GetStaticAttribute,
                    // after rate scaling.
                    value = value + quality.hp_total;
                }
                if (heroInfoAll.hero.inteLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetWisdomId());
                    value = value + quality.hp_total;
                }
                if (heroInfoAll.hero.agiLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetAgilityId());
                    value = value + quality.hp_total;
                }
                if (heroInfoAll.hero.balanLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetBalanceId());
                    value = value + quality.hp_total;
                }
                if (heroInfoAll.hero.sensLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetDexterousId());
                    value = value + quality.hp_total;
                }

                return value;
            }
        }
        public int QualityActionFirstValue
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;

                int value = 0;
                // Unlike attack, defence and hp, the big quality row also adds its firststrike_now
                // here, on top of the sub-level rows.
                QualityFameBigObj QualityFame = StaticData.GetData<QualityFameBigObj>(GetQualityId());
                value = value + QualityFame.firststrike_now;

                if (heroInfoAll.hero.strLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetStrengthId());
                    value = value + quality.firststrike_now;
                }
                if (heroInfoAll.hero.inteLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetWisdomId());
                    value = value + quality.firststrike_now;
                }
                if (heroInfoAll.hero.agiLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetAgilityId());
                    value = value + quality.firststrike_now;
                }
                if (heroInfoAll.hero.balanLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetBalanceId());
                    value = value + quality.firststrike_now;
                }
                if (heroInfoAll.hero.sensLevel > 0)
                {
                    var quality = StaticData.GetData<QualityFameSmallObj>(GetDexterousId());
                    value = value + quality.firststrike_now;
                }

                return value;
            }
        }
        public int StarActionFirst
        {
            get
            {
                if (hasNoHeroLevel > 0)
                    return 0;
                HeroStarObj star = StaticData.GetData<HeroStarObj>(GetStarId());
                // Reads the same star_add_firstattack field as FirstActionStarValue, but as an
                // int.
                return star.star_add_firstattack;
            }
        }

        #endregion

        /// <summary>
        /// 英雄是否可以放出小技能
        /// </summary>
        protected override bool canLittleSkill()
        {
            // Without a little skill, nothing is rolled.
            if (!HasSmallSkillData)
            {
                return false;
            }
            //音乐关不触发小技能
            if (BattleManager.Instance.battlePanelModel != null
                && BattleManager.Instance.battlePanelModel.levelObj != null && BattleManager.Instance.battlePanelModel.levelObj.chapter_id > 0)
            {
                // Chapter config is loaded only for levels that belong to a chapter.
                CustomeChapterObj chapterObj = StaticData.GetData<CustomeChapterObj>(BattleManager.Instance.battlePanelModel.levelObj.chapter_id);

                // Little skills are blocked when the level's chapter_by_achievement is 1 or 2 and
                // the chapter type is 1. Other levels fall through to the roll.
                if (1 <= BattleManager.Instance.battlePanelModel.levelObj.chapter_by_achievement &&
                    BattleManager.Instance.battlePanelModel.levelObj.chapter_by_achievement <= 2 && chapterObj.chapter_type == 1)
                {
                    return false;
                }
            }
            // Random.value lies in 0 to 1, so the roll is 0 to 100 and compared with the dynamic
            // trigger rate. A rate of 30 fires about 30% of the time, and a rate of 100 always
            // fires.
            var probability = UnityEngine.Random.value * 100;
            var attackLittleSkillRate = GetDynamicAttribute(AttributeType.skill_little_rate);
            if (probability <= attackLittleSkillRate)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// These overrides forward config fields unchanged, so they ignore progress and fashion.
        /// </summary>
        public override int Career { get { return heroObj.career; } }

        public override int Pai { get { return heroObj.pai; } }

        public override int Sex { get { return heroObj.sex; } }

        public override int Skill_Common { get { return heroObj.skill_common; } }

        public override int Skill_Little { get { return heroObj.skill_little; } }

        public override int Skill_Big { get { return heroObj.skill_big; } }

        public override int Skill_Hold { get { return heroObj.skill_hold; } }

        public override SkillObj Skill_Common_obj { get { return heroObj.skill_common_obj; } }

        public override SkillObj Skill_Little_obj { get { return heroObj.skill_little_obj; } }

        public override SkillObj Skill_Big_obj { get { return heroObj.skill_big_obj; } }

        public override SkillObj Skill_Hold_obj { get { return heroObj.skill_hold_obj; } }

        public override int Aptitude { get { return heroObj.aptitude; } }

        public override int KillTargetEnergy { get { return heroObj.kill_target_energy; } }

        public override int ID { get { return heroObj.ID; } }

        public override double GetTotalProtectHp()
        {
            // Sums remaining shield capacity over all absorb buffs, counting negative leftovers as
            // 0.
            double damageHp = 0;
            for (int i = 0; i < absorbDamageList.Count; i++)
            {
                int tempBuffValue = absorbDamageList[i].buffValue >= 0 ? absorbDamageList[i].buffValue : 0;
                damageHp = damageHp + tempBuffValue;
            }
            return damageHp;
        }

        public override double GetChangedHpRate(double damageHp)
        {
            // Only damage (negative values) is previewed. Heals and 0 return 0.
            if (damageHp >= 0)
                return 0;
            for (int i = 0; i < absorbDamageList.Count; i++)
            {
                var tempValue = damageHp;
                // Each shield absorbs in turn without being consumed. Damage −500 against shields
                // 200 and 100 becomes −300, then −200.
                damageHp = (tempValue + absorbDamageList[i].buffValue > 0) ? 0 : tempValue + absorbDamageList[i].buffValue;
            }
            double hp = getTotalHp();
            // If the hit would pass the remaining HP, the rate is capped at what is left. With
            // total 1000, current damage −900 and a hit of −200, it returns 0.1.
            if (_damageHp + damageHp < -hp)
                return (hp + _damageHp) / hp;

            // Otherwise returns the hit as a fraction of total HP, for example −200 / 1000 = 0.2.
            return -damageHp / hp;
        }

        public override bool changeHp(int damageHp, DamageType damageType)
        {
            var haveProtectHp = false;
            //治疗buff
            var cureAdd = GetDynamicAttribute(AttributeType.cure_rate);
            // Positive values are heals, scaled by the cure rate in percent. A heal of 200 with
            // cure 25 becomes 250, truncated to int.
            if (damageHp > 0)
            {
                damageHp = (int)((damageHp) * (100 + cureAdd) / 100);
            }
            //伤害类buff
            else
            {
                // Shields that drop to 0 or below are collected and removed after the loop, so the
                // list being indexed is not changed during the walk.
                List<BuffData> removeBuffList = new List<BuffData>();
                double oldHelathHp = GetTotalProtectHp();
                // Each shield takes the damage remaining before it. Damage −300 against shields
                // 200 and 150 leaves shield one at −100 (removed) and passes −100. Shield two ends
                // at 50, and the damage becomes 0.
                for (int i = 0; i < absorbDamageList.Count; i++)
                {
                    int tempValue = damageHp;
                    damageHp = (tempValue + absorbDamageList[i].buffValue <= 0) ? tempValue + absorbDamageList[i].buffValue : 0;
                    absorbDamageList[i].buffValue = absorbDamageList[i].buffValue + tempValue;
                    if (absorbDamageList[i].buffValue <= 0)
                    {
                        removeBuffList.Add(absorbDamageList[i]);
                    }
                }
                // Any existing shield marks the hit as protected and refreshes the shield display,
                // even when the absorbed amount is 0.
                if (absorbDamageList.Count > 0)
                {
                    haveProtectHp = true;
                    var flyEvent = new SuperEvent("REFRESH_PROTECT_HP");
                    flyEvent.data = new object[1];
                    flyEvent.data[0] = source;
                    SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, flyEvent);

                    double newHealthHp = GetTotalProtectHp();
                    // The shown number is the change in total shield capacity, so it is negative
                    // or zero.
                    int changeHealthHp = (int)(newHealthHp - oldHelathHp);
                    var role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
                    BattleDamageNumNewTool.Instance.GetDamageNum(source, changeHealthHp.ToString(),
                        2, 3, role.gameObject, false);
                }
                //任何伤害决绝的护盾移除
                for (int i = 0; i < removeBuffList.Count; i++)
                {
                    removeOneBuff(removeBuffList[i]);
                }
                removeBuffList.Clear();
            }
            // Accumulates damage as a negative total, kept between −totalHp and 0, so overheal
            // cannot raise HP above the cap.
            _damageHp += damageHp;
            _damageHp = (_damageHp > 0) ? 0 : _damageHp;
            double totalHp = getTotalHp();
            _damageHp = (-_damageHp > totalHp) ? -totalHp : _damageHp;

            //残血可被斩杀处理
            if (_damageHp == -totalHp)
            {
                // Hold, ReDamage and OutBlood damage cannot kill: an exact lethal result is moved
                // back to 1 HP left.
                if (damageType == DamageType.Hold || damageType == DamageType.ReDamage || damageType == DamageType.OutBlood)
                {
                    _damageHp = -totalHp + 1;
                }
            }

            // Listeners are notified after the clamp, so they read the final HP.
            var changeHpEvent = new SuperEvent("CHANGE_HP_NUM");
            changeHpEvent.data = new object[1];
            changeHpEvent.data[0] = source;
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, changeHpEvent);

            //刷新显示
            var roleObj = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
            // The role object may be absent, for example when no view exists for this index, so
            // the HP bar update is skipped.
            if (roleObj != null)
            {
                roleObj.showRoleHp();
            }
            // True means shields absorbed some or all of the hit.
            return haveProtectHp;
        }

        public override void changeAngerNum(int changeAngerNumber, bool needShowAngerChangeEffect, bool can2Big)
        {
            // Zero changes skip the effect, the events and the big-skill check.
            if (changeAngerNumber == 0)
            {
                return;
            }

            // Sealed roles cannot gain anger but can still lose it.
            if (changeAngerNumber > 0 && isSeal())
            {
                return;
            }

            //主动增加的怒气，受英雄怒气加成影响
            if (changeAngerNumber > 0)
            {
                // Gains are scaled by the energy_up_rate and gene percents and truncated. A gain
                // of 100 with 20 and 10 becomes 130.
                changeAngerNumber = (int)(changeAngerNumber * (1f + GetDynamicAttribute(AttributeType.energy_up_rate) / 100 + GetGeneAddAngerRate()/100));
            }

            if (needShowAngerChangeEffect)
            {
                BuffManager.Instance.playChangeAngerEffect(source, changeAngerNumber);
            }

            // Anger is kept between 0 and the global energy_max.
            _currentAnger = _currentAnger + changeAngerNumber;
            _currentAnger = _currentAnger >= 0 ? _currentAnger : 0;
            _currentAnger = _currentAnger <= StaticData.GetData<CommonObj>(1).energy_max ? _currentAnger : StaticData.GetData<CommonObj>(1).energy_max;

            var changeAngerEvent = new SuperEvent("CHANGE_ANGER_NUM");
            changeAngerEvent.data = new object[1];
            changeAngerEvent.data[0] = source;
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, changeAngerEvent);

            // Only with can2Big, full anger and an ongoing battle does the role prepare its big
            // skill.
            if (can2Big && _currentAnger >= StaticData.GetData<CommonObj>(1).energy_max &&
                BattleManager.Instance.battleProcessController.State == BattleState.BATTLING)
            {
                // Indexes below 6 act only on SideAttack 0 and also raise the head big-skill
                // event. Indexes 6 and up act on SideAttack 1 and only set preAttackType.
                if (source < 6 && BattleManager.Instance.battleProcessController.SideAttack == 0)
                {
                    //准备放技能
                    preAttackType = 2;
                    var showBigSkillEvent = new SuperEvent("SHOW_HEAD_BIG_SKILL");
                    showBigSkillEvent.data = new object[1];
                    showBigSkillEvent.data[0] = source;
                    SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, showBigSkillEvent);
                }
                else if (source >= 6 && BattleManager.Instance.battleProcessController.SideAttack == 1)
                {
                    //准备放技能
                    preAttackType = 2;
                }

            }
        }

        /// <summary>
        /// 副将的基因效果,英雄战斗词条
        /// </summary>
        protected virtual double GetGeneAddAngerRate()
        {
            // Virtual battles ignore this gene anger bonus.
            if (BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle)
            {
                    return 0;
            }

            if (source < 6)
            {
                double addAng = GetGeneEffectByType(GeneEffectType.hpLackExtraAngerRate);
                // The bonus applies only to indexes below 6 and only while current HP is at most
                // half the dynamic total. For example, 400 of 1000 qualifies.
                if (addAng > 0 && CurrentHp <= getTotalHp() * 0.5)
                {
                    return addAng;
                }
            }
            return 0;
        }

        public override bool CanBeHold { get { return heroObj.canBeHold; } }

        public override RoleType roleType { get { return RoleType.HERO; } }

        public override bool CanAttack { get { return heroObj.can_attack; } }

        public override void disposeData()
        {
        }

        #endregion

        public void SetHeroName(Text t)
        {
            // Looks up the quality row once, then delegates, so both overloads format names the
            // same way.
            QualityFameBigObj qualityFameBigObj = StaticData.GetData<QualityFameBigObj>(GetQualityId());
            SetHeroName(t, qualityFameBigObj);
        }


        public int GetQualityFameBig()
        {
           // Returns the aptitude color code that GetHeroName divides by 10 to pick the name
           // color.
           return heroObj.aptitude_color;
        }

        public void SetHeroName(Text t, QualityFameBigObj qualityFameBigObj)
        {
            // Sets rich text, so the target Text must support color tags to display properly.
            t.text = GetHeroName(qualityFameBigObj);
        }

        /// <summary>
        /// 获取武将名字
        /// </summary>
        /// <returns>英雄名字.</returns>
        /// <param name="value">Value.</param>
        public string GetHeroName(QualityFameBigObj value = null)
        {

            // Reuses the caller's quality row when one is given. Otherwise it looks up the current
            // one.
            QualityFameBigObj qualityFameBigObj = value != null ? value : StaticData.GetData<QualityFameBigObj>(GetQualityId());

            string name = TextCsv.Load(heroObj.name);
            string nameNum = string.Empty;


            // Only a positive quality_star adds the suffix, for example " +2". Star 0 shows the
            // plain name.
            if (qualityFameBigObj.quality_star > 0)
            {
                nameNum = " +" + qualityFameBigObj.quality_star;

            }



            var currentTColor = string.Empty;
            var currentStarNumColor=string.Empty;
            // Integer division picks the name color from the tens: 135 / 10 = 13 gives purple.
            // Codes outside 110 to 159 leave the color empty.
            if (heroObj.aptitude_color / 10 == 11)
            {
                currentTColor = ColorConst.GreenStr;
                
            }
            else if (heroObj.aptitude_color / 10 == 12)
            {
                currentTColor = ColorConst.BlueStr;
            }
            else if (heroObj.aptitude_color / 10 == 13)
            {
                currentTColor = ColorConst.PurpleStr;
            }
            else if (heroObj.aptitude_color / 10 == 14)
            {
                currentTColor = ColorConst.OrangeStr;
            }
            else if (heroObj.aptitude_color / 10 == 15)
            {
                currentTColor = ColorConst.RedStr;
            }
            // The suffix color comes from quality_colour 1 to 6. Other values leave it empty.
            if (qualityFameBigObj.quality_colour == 1)
            {
                currentStarNumColor = ColorConst.WhiteStr;
            }
            else if (qualityFameBigObj.quality_colour == 2)
            {
                currentStarNumColor = ColorConst.GreenStr;
            }
            else if (qualityFameBigObj.quality_colour == 3)
            {
                currentStarNumColor = ColorConst.BlueStr;
            }
            else if (qualityFameBigObj.quality_colour == 4)
            {
                currentStarNumColor = ColorConst.PurpleStr;
            }
            else if (qualityFameBigObj.quality_colour == 5)
            {
                currentStarNumColor = ColorConst.OrangeStr;

            }
            else if (qualityFameBigObj.quality_colour == 6)
            {
                currentStarNumColor = ColorConst.RedStr;

            }
            // Two color spans: the name in aptitude color and the star suffix in quality color.
            // The second span stays even when the suffix is empty.
            return "<color=" + currentTColor + ">" + name + "</color>" + "<color=" + currentStarNumColor + ">" + nameNum + "</color>";
        }

        public override ModelObj ModelObj
        {
            get
            {
                // Without fashion data, it logs and falls back to the config default fashion's
                // model.
                if (fashionData == null)
                {
                    FashionDebug.LogClientNomal("时装类还未初始化");
                    return FashionTools.GetHeroDefaultFashionFromConfig(ID).Model;
                }
                return fashionData.Model;
            }
        }

        public override float ModelScale
        {
            get
            {
                // The scale uses the same fallback, so model and scale always come from one
                // fashion source.
                if (fashionData == null)
                {
                    FashionDebug.LogClientNomal("时装类还未初始化");
                    return FashionTools.GetHeroDefaultFashionFromConfig(ID).ModelRate;
                }

                return fashionData.ModelRate;
            }
        }

        public override FashionData fashionData
        {
            get
            {
                return m_heroFashion;
            }
        }

        /// <summary>
        /// 设置英雄的时装
        /// </summary>
        /// <param name="data">Data.</param>
        public void SetFashionData(FashionData data)
        {
            // Overrides the current fashion until UpdateHeromsg refreshes it from FashionManager.
            m_heroFashion = data;
        }

        /// <summary>
        /// Gets the quality star number.
        /// 获取武将的星级
        /// </summary>
        /// <returns>The quality star number.</returns>
        public int GetQualityStarNum()
        {
            // Star count from the hero's current quality row.
            return StaticData.GetData<QualityFameBigObj>(GetQualityId()).quality_star;
        }

        /// <summary>
        /// Gets the quality star number.
        /// </summary>
        /// <returns>The quality star number.</returns>
        /// <param name="qualityID">Quality I.</param>
        public static int GetQualityStarNum(int qualityID)
        {
            // The static overload reads the same field for any quality row ID.
            return StaticData.GetData<QualityFameBigObj>(qualityID).quality_star;
        }

        /// <summary>
        /// Gets the quality star color.
        /// </summary>
        /// <returns>The quality star color.</returns>
        public int GetQualityStarColor()
        {
            // Quality color code, keyed 1 to 6 in _qualityColor.
            return StaticData.GetData<QualityFameBigObj>(GetQualityId()).quality_colour;
        }

        /// <summary>
        /// Gets the quality star color.
        /// </summary>
        /// <returns>The quality star color.</returns>
        /// <param name="qualityID">Quality I.</param>
        public static int GetQualityStarColor(int qualityID)
        {
            return StaticData.GetData<QualityFameBigObj>(qualityID).quality_colour;
        }

       public Color GetQualityStarColor1()
        {
            var type = GetQualityStarColor();

            // Unknown color codes fall back to white.
            if (_qualityColor.ContainsKey(type))
            {
                return _qualityColor[type];
            }
            return Color.white;
        }

        /// <summary>
        /// 获取英雄的基因效果
        /// </summary>
        /// <returns>The gene effect by type.</returns>
        /// <param name="geneEffectType">Gene effect type.</param>
        public override double GetGeneEffectByType(GeneEffectType geneEffectType)
        {
            // Gene effects come from HeroGeneManager by config hero ID.
            return HeroGeneManager.Instance.GetGeneEffectByType(ID, geneEffectType);
        }

        /// <summary>
        /// 获取英雄的基因的属性加成
        /// </summary>
        /// <returns>The gene attribute add all.</returns>
        /// <param name="attributeType">Attribute type.</param>
        public override double[] GetGeneAttributeAddAll(AttributeType attributeType)
        {
            // Returns [rate, flat] gene bonuses, summed into the role attributes with the other
            // sources.
            return HeroGeneManager.Instance.GetAttributeAddAll(ID, attributeType);
        }

        /// <summary>
        /// 获取基因对应强化数据
        /// </summary>
        public override int GetGeneMainType()
        {
            //第一类增幅增值
            int binggoId = heroObj.gene_type[0];
            GeneObj geneObj = StaticData.GetData<GeneObj>(binggoId);
            // Only the first gene entry is checked. Its gene_type counts only while its big gene
            // is open, and otherwise the result is 0.
            if (HeroGeneManager.Instance.CheckBigGeneLock(geneObj, this) == (int)GeneBigState.GeneBigState_Open)
            {
                return geneObj.gene_type;
            }
            return 0;
        }
    }
}
