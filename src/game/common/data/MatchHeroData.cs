/*
 * Builds and runs a hero for tournament (3v3) battles on top of HeroData. The constructor makes
 * the hero from config tables at a fixed level, quality and star taken from RoomCommonObj row 1,
 * then reads its skills and buffs from three SkillModelObj point groups. Attributes are computed
 * in layers. GetRoleAttribute gives the base, star and talent values. GetStaticAttribute adds
 * equipment, scales by an ownership and fight-power multiplier, and adds a bonus from the
 * RoomSettlementObj row picked by the TourmamentScore setter. GetDynamicAttribute then applies
 * stolen or drawn amounts and battle buffs. addOnePvtBuff applies buff logic and writes buffadd,
 * bufect and buffdel records into SkillSeq lists. addOnePvpBuff replays buffs for display and
 * records the host or non-host outcome. State shared across these paths: _buffList/_buffDic,
 * _changePropertyValueDic, _buffChangePropertyDic, absorbDamageList and hasSameBuffBeforeList.
 */
using UnityEngine;
using game.data;
using System.Collections.Generic;
using MsgPb;
using game.common.data;
using game.common.tools;
using Assets.Scripts.lib.superFunction;
using game.modules.equip;
using game.modules.battle;
using AssemblyCSharp;
using game.modules.battle.buff;
using game.modules.battle.tournament.view;
using game.modules.fashion;
using game.CsvObj;

namespace game.common.data
{
	public class MatchHeroData : HeroData
	{
        #region 3v3
        public bool IsAttack;//是否是出题方控制手
        public bool IsProcess;//是否正在选择技能
        /// <summary>
        /// Set only by the TourmamentScore setter and used as the RoomSettlementObj key for the
        /// attack, defence and hp bonuses in GetStaticAttribute. It stays 0 until the setter has
        /// run.
        /// </summary>
        private int _tournamentBaseScoreID = 0;//当前积分对应的RoomSettlementObj ID
        private int _tourmamentBaseScore = 0;
        public bool playerHasThisHero = false;//是否是玩家拥有的英雄
        public int heroFightPower = 0;//英雄战力
        /// <summary>
        /// Gets a buff ID whenever addOnePvtBuff's addOneBuffToBuffList call returns true. When
        /// IsHouseOwner() is true, addOnePvpBuff checks this list instead of adding to the buff
        /// list itself.
        /// </summary>
        public List<int> hasSameBuffBeforeList = new List<int>();//hasSameBuff
        /// <summary>
        /// 开局总积分<主机data>
        /// </summary>
        public int TourmamentScore
        {
            get { return _tourmamentBaseScore; }
            // Chooses the settlement row whose base_score bracket holds the score. The loop stops
            // at the first row with a base_score above value and takes the row before it; if no
            // row is higher, the last row stays. Example: rows at 0, 1000 and 2000 with value 1500
            // stop at index 2 and pick index 1; value 2500 keeps the last row. The rows must be in
            // ascending base_score order for this to work.
            set
            {
                _tourmamentBaseScore = value;
                List<RoomSettlementObj> roomSettlementObjList = StaticData.GetList<RoomSettlementObj>();
                _tournamentBaseScoreID = roomSettlementObjList[roomSettlementObjList.Count - 1].ID;
                for (int i = 0; i < roomSettlementObjList.Count; i++)
                {
                    if (value < roomSettlementObjList[i].base_score)
                    {
                        _tournamentBaseScoreID = roomSettlementObjList[i - 1].ID;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// When true, GetStaticAttribute adds the settlement row's attribute_ai/100 to the attack,
        /// defence and hp multipliers.
        /// </summary>
        public bool IsMonster { get; set; }
        #endregion
        #region init

        /// <summary>
        /// Creates a battle-only hero from its table ID, with no server hero record behind it.
        /// </summary>
        public MatchHeroData( int heroId )
		{
			heroObj=StaticData.GetData<HeroObj>( heroId );
			//英雄等级初始化
            HeroInfoAll h = new HeroInfoAll();
            // Level, quality and star come from RoomCommonObj row 1. All five stat levels (str,
            // inte, agi, balan, sens) are given the ladder quality value.
            Heromsg heromsg = new Heromsg();
            heromsg.typeID = heroId;
            heromsg.level = StaticData.GetData<RoomCommonObj>(1).ladder_hero_lv;
            heromsg.quality = StaticData.GetData<RoomCommonObj>(1).ladder_hero_quality;
            heromsg.star = StaticData.GetData<RoomCommonObj>(1).ladder_hero_star;
            heromsg.strLevel = StaticData.GetData<RoomCommonObj>(1).ladder_hero_quality;
            heromsg.inteLevel = StaticData.GetData<RoomCommonObj>(1).ladder_hero_quality;
            heromsg.agiLevel = StaticData.GetData<RoomCommonObj>(1).ladder_hero_quality;
            heromsg.balanLevel = StaticData.GetData<RoomCommonObj>(1).ladder_hero_quality;
            heromsg.sensLevel = StaticData.GetData<RoomCommonObj>(1).ladder_hero_quality;
            h.hero = heromsg;
            heroInfoAll = h;
			// Must run after heroObj is set, because initMaxSkill derives every skill model ID
			// from heroObj.ID.
			initMaxSkill ();
            
            _buffList = new List<BuffData>();
            _buffDic = new Dictionary<int, List<BuffData>>();

            // Display uses the hero's default fashion from config, not any owned outfit.
            m_heroFashion = FashionTools.GetHeroDefaultFashionFromConfig(heroId);
		}
		
        /// <summary>
        /// Resets battle state through the base class, then replaces the starting anger with the
        /// table's pvp value.
        /// </summary>
        public override void initBattleData()
        {
            base.initBattleData();
            _currentAnger = heroObj.hero_anger_pvp;
        }

		#endregion

        #region 战力的计算属性部分
        /// <summary>
        /// 获取单个属性的动态属性加成  所谓动态属性是指,最后会显示的属性,而静态属性是指只有我们系统计算能看到的属性
        /// </summary>
        /// <returns>The attribute.</returns>
        /// <param name="attributeType">Attribute type.</param>
       
        public override double GetDynamicAttribute(AttributeType attributeType)
        {

            // A subtype-28 buff pins the attribute outright. The stored value is returned as is,
            // and all static, floating and buff math below is skipped until removeOnePvtBuffLogic
            // drops the entry.
            if (_changePropertyValueDic.ContainsKey(attributeType))
                return _changePropertyValueDic[attributeType];

            double staticValue = GetStaticAttribute(attributeType);            
            // drawAttributeDic holds amounts moved between heroes by subtype-2 aura buffs in
            // addOnePvtBuff: added on the caster, subtracted on the target.
            double attributeFloating = drawAttributeDic[attributeType];
            double[] attributeAnger = GetBattleBuffRateAndValue(attributeType);
            // Rate and flat value come from battle buffs. Example: static 100, floating 10, rate
            // 0.2, flat 5 gives (110)*1.2+5 = 132.
            double value = (staticValue + attributeFloating) * (1 + attributeAnger[0]) + attributeAnger[1];
            AttributeTypeConfigObj attributeTypeConfig = StaticData.GetData<AttributeTypeConfigObj>((int)attributeType);
            // Negative results become 0 unless the attribute's config row sets can_lt_0.
            if (value < 0 && !attributeTypeConfig.can_lt_0)
                return 0;

            return value;
        }
        /// <summary>
        /// 获取单个属性的静态属性加成
        /// </summary>
        /// <returns>The attribute.</returns>
        /// <param name="attributeType">Attribute type.</param>
        public override double GetStaticAttribute(AttributeType attributeType)
        {
            // Starts from GetRoleAttribute (base, stars, talents) plus equipment. Only attack,
            // defence and hp are then scaled; action_first gets a flat quality bonus and every
            // other attribute is returned unscaled.
            double roleValue = GetRoleAttribute(attributeType);
            double equip = EquipManager.Instance.GetEquipPropertyWithType(this, attributeType);
            int roleHeroBaseValue = StaticData.GetData<RoomCommonObj>(1).attribute_hero;
            float maxPower = StaticData.GetData<RoomCommonObj>(1).power_max;
            double powerDevelopRate = (double)StaticData.GetData<RoomCommonObj>(1).attribute_develop / 100d;
            switch(attributeType)
            {
                case AttributeType.attack:
                    double addAttackFixed = 0;
                    if (TournamentManager.Instance.tournamentGameType == TournamentGameType.PowerInherit)
                    {
                        // In PowerInherit mode, RoomWayObj row 2 gives an extra percentage:
                        // param[0] for attack, param[1] for defence and param[2] for hp.
                        addAttackFixed = double.Parse(StaticData.GetData<RoomWayObj>(2).param[0]) / 100f;
                    }
                    double attackBaseScore = StaticData.GetData<RoomSettlementObj>(_tournamentBaseScoreID).attribute[0];
                    // Heroes the player owns get 1 plus the mode bonus, the hero base percentage
                    // and their fight power share of power_max times the develop rate. Other
                    // heroes use 1. Example: attribute_hero 10, power 5000 of max 10000, develop
                    // 50 gives 1 + 0.1 + 0.5*0.5 = 1.35.
                    double playerHeroPower = playerHasThisHero ? 1 + addAttackFixed + roleHeroBaseValue / 100d + (double)heroFightPower / maxPower * powerDevelopRate : 1;
                    double monsterAi = 0;
                    if (IsMonster == true)
                        monsterAi = StaticData.GetData<RoomSettlementObj>(_tournamentBaseScoreID).attribute_ai / 100d;
                    // The monster AI share is added to the multiplier, not multiplied with it. The
                    // settlement row's attribute[0] is then added as a flat bonus after scaling.
                    return (roleValue + equip + QualityAttackValue) * (playerHeroPower + monsterAi) + attackBaseScore;
                case AttributeType.defence:
                    double addDefenceFixed = 0;
                    if (TournamentManager.Instance.tournamentGameType == TournamentGameType.PowerInherit)
                    {
                        addDefenceFixed = double.Parse(StaticData.GetData<RoomWayObj>(2).param[1]) / 100f;
                    }
                    double defenceBaseScore = StaticData.GetData<RoomSettlementObj>(_tournamentBaseScoreID).attribute[1];
                    double playerHeroPowerDefence = playerHasThisHero ? 1 + addDefenceFixed + roleHeroBaseValue / 100d + (double)heroFightPower / maxPower * powerDevelopRate : 1;
                    double monsterDefenceAi = 0;
                    if (IsMonster == true)
                        monsterDefenceAi = StaticData.GetData<RoomSettlementObj>(_tournamentBaseScoreID).attribute_ai / 100d;
                    return (roleValue + equip + QualityDefenceValue) * (playerHeroPowerDefence + monsterDefenceAi) + defenceBaseScore;
                case AttributeType.hp:
                    double addHpFixed = 0;
                    if (TournamentManager.Instance.tournamentGameType == TournamentGameType.PowerInherit)
                    {
                        addHpFixed = double.Parse(StaticData.GetData<RoomWayObj>(2).param[2]) / 100f;
                    }
                    double hpBaseScore = StaticData.GetData<RoomSettlementObj>(_tournamentBaseScoreID).attribute[2];
                    double playerHeroPowerHp = playerHasThisHero ? 1 + addHpFixed + roleHeroBaseValue / 100d + (double)heroFightPower / maxPower * powerDevelopRate : 1;
                    double monsterHpAi = 0;
                    if (IsMonster == true)
                        monsterHpAi = StaticData.GetData<RoomSettlementObj>(_tournamentBaseScoreID).attribute_ai / 100d;
                    // Hp is the only scaled attribute that also includes SkillAbsoluteValue before
                    // the multiplier.
                    return (roleValue + equip + QualityHpValue + SkillAbsoluteValue) * (playerHeroPowerHp + monsterHpAi) + hpBaseScore;
                case AttributeType.action_first:
                    return roleValue + equip + QualityActionFirstValue;            
                default:
                    return roleValue + equip;
            }
        }


        /// <summary>
        /// Returns only the extra part that ownership and fight power add: the same multiplier as
        /// GetStaticAttribute without the leading 1, with no settlement bonus and no monster term,
        /// truncated to int. Unowned heroes and attributes other than attack, defence and hp give
        /// 0. Example: base 200 with a multiplier excess of 0.35 returns 70.
        /// </summary>
        public int GetAttributeAddValue(AttributeType attributeType)
        {
            double roleValue = GetRoleAttribute(attributeType);
            double equip = EquipManager.Instance.GetEquipPropertyWithType(this, attributeType);
            int roleHeroBaseValue = StaticData.GetData<RoomCommonObj>(1).attribute_hero;
            float maxPower = StaticData.GetData<RoomCommonObj>(1).power_max;
            double powerDevelopRate = (double)StaticData.GetData<RoomCommonObj>(1).attribute_develop / 100d; switch (attributeType)
            {
                case AttributeType.attack:
                    double addAttackFixed = 0;
                    if (TournamentManager.Instance.tournamentGameType == TournamentGameType.PowerInherit)
                    {
                       addAttackFixed =  double.Parse(StaticData.GetData<RoomWayObj>(2).param[0]) / 100f;
                    }
                    double playerHeroPower = playerHasThisHero ? addAttackFixed + roleHeroBaseValue / 100d + (double)heroFightPower / maxPower * powerDevelopRate : 0;
                    return (int)((roleValue + equip + QualityAttackValue) * playerHeroPower);
                case AttributeType.defence:
                    double addDefenceFixed = 0;
                    if (TournamentManager.Instance.tournamentGameType == TournamentGameType.PowerInherit)
                    {
                        addDefenceFixed = double.Parse(StaticData.GetData<RoomWayObj>(2).param[1]) / 100f;
                    }
                    double playerHeroPowerDefence = playerHasThisHero ? addDefenceFixed + roleHeroBaseValue / 100d + (double)heroFightPower / maxPower * powerDevelopRate : 0;
                    return (int)((roleValue + equip + QualityDefenceValue) * playerHeroPowerDefence);
                case AttributeType.hp:
                    double addHpFixed = 0;
                    if (TournamentManager.Instance.tournamentGameType == TournamentGameType.PowerInherit)
                    {
                        addHpFixed = double.Parse(StaticData.GetData<RoomWayObj>(2).param[2]) / 100f;
                    }
                    double playerHeroPowerHp = playerHasThisHero ? addHpFixed + roleHeroBaseValue / 100d + (double)heroFightPower / maxPower * powerDevelopRate : 0;
                    return (int)((roleValue + equip + QualityHpValue + SkillAbsoluteValue) * playerHeroPowerHp);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// 获取英雄单个属性的基础值+巴魂+勇气之泉+升星+升级,与buff无关
        /// </summary>
        /// <returns>The role attribute.</returns>
        /// <param name="attributeType">Attribute type.</param>
        public override double GetRoleAttribute(AttributeType attributeType)
        {
            // Only attack, defence, hp and action_first have a star bonus; every other attribute
            // starts from 0.
            float starValue = 0;//起始给个锚点
            if (attributeType == AttributeType.attack)
            {
                starValue = AttackStarValue;
            }
            else if (attributeType == AttributeType.defence)
            {
                starValue = DefenceStarValue;
            }
            else if (attributeType == AttributeType.hp)
            {
                starValue = HpStarValue;
            }
            else if (attributeType == AttributeType.action_first)
            {
                starValue = FirstActionStarValue;
            }
            
            // The talent array gives a proportional rate in slot 0 and a flat amount in slot 1.
            double[] talentArr = GetTalentBuffAttribute(attributeType);
            double proportion = talentArr[0];
            double default_value = starValue + talentArr[1];
            double heroBaseAttribute = GetHeroBaseAttribute(attributeType);
            // Example: base 100, talent rate 0.1, talent flat 5 and star 20 give 100*1.1+25 = 135.
            return heroBaseAttribute * (1 + proportion) + default_value;
        }
        #endregion

        #region skill

        /// <summary>
        /// Model IDs come from heroObj.ID/100 plus 1, 2 or 3 for the big skill, little skill and
        /// talent groups. Example: hero 10101 reads models 102, 103 and 104. Each point_group entry
        /// is split on '%': field 1 marks a skill (1) or a buff, field 2 is the ID and field 3 the
        /// level.
        /// </summary>
        private void initMaxSkill()
		{
			skillCommonData=new SkillData(heroObj.skill_common,1);
            skillHoldData = new SkillData(heroObj.skill_hold,1);
            // Cleared first so that a group with no skill entry leaves the slot null instead of
            // keeping an older value.
            skillLittleData = null;
            skillBigData = null;
			
			int skillBigId=heroObj.ID/100+1;
			SkillModelObj skillBigModelObj=StaticData.GetData<SkillModelObj>(skillBigId);
			
			for(int i=0;i<skillBigModelObj.point_group.Length;i++)
			{
				string group=skillBigModelObj.point_group[i];
				string[] arr=group.Split(new char[]{'%'});
				int isSkill=int.Parse(arr[1]);
				int skillId=int.Parse(arr[2]);
				int skillLevel=int.Parse(arr[3]);
				
				// The skill entry must come before the group's buff entries. Buffs are attached to
				// skillBigData.BuffDataDic, which is still null until the skill entry has been
				// read.
				if(isSkill==1)
				{
					skillBigData=new SkillData(skillId,skillLevel);
				}
				else
				{
					BuffData buffData=new BuffData(skillId,skillLevel);

                    if (buffData.buffObj.buff_type == 2)//halobuff
                    {
                        // Dictionary.Add throws on a repeated key. The halo and talent
                        // dictionaries are shared across all three groups, so a buff ID must not
                        // appear twice in them.
                        haloBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }
                    else if (buffData.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }

					// Every buff in the group is attached to the skill, whether or not it was also
					// put in the halo or talent dictionary.
					skillBigData.BuffDataDic.Add(buffData.buffObj.ID,buffData);
				}
			}
			
			
			int skillLittleId=heroObj.ID/100+2;
			SkillModelObj skillLittleModelObj=StaticData.GetData<SkillModelObj>(skillLittleId);
			
			for(int i=0;i<skillLittleModelObj.point_group.Length;i++)
			{
				string group=skillLittleModelObj.point_group[i];
				string[] arr=group.Split(new char[]{'%'});
				int isSkill=int.Parse(arr[1]);
				int skillId=int.Parse(arr[2]);
				int skillLevel=int.Parse(arr[3]);
				
				if(isSkill==1)
				{
					skillLittleData=new SkillData(skillId,skillLevel);
				}
				else
				{
					BuffData buffData=new BuffData(skillId,skillLevel);
                    if (buffData.buffObj.buff_type == 2)//halobuff
                    {
                        haloBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }
                    else if (buffData.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }

                    skillLittleData.BuffDataDic.Add(buffData.buffObj.ID, buffData);
                }
			}

            // The talent group is expected to hold only halo (2) or talent (3) buffs. Skill
            // entries and other buff types are logged and not stored anywhere.
            int skillTalaentId = heroObj.ID / 100 + 3;
            SkillModelObj skillTalentModelObj = StaticData.GetData<SkillModelObj>(skillTalaentId);

            for (int i = 0; i < skillTalentModelObj.point_group.Length; i++)
            {
                string group = skillTalentModelObj.point_group[i];
                SuperDebug.Log("point_group : " + skillTalentModelObj.point_group[i]);
                string[] arr = group.Split(new char[] { '%' });
                int isSkill = int.Parse(arr[1]);
                int skillId = int.Parse(arr[2]);
                int skillLevel = int.Parse(arr[3]);

                if (isSkill == 1)
                {
                    SuperDebug.LogError("天赋树中不应该有技能");
                }
                else
                {
                    BuffData buffData = new BuffData(skillId, skillLevel);
                    if (buffData.buffObj.buff_type == 2)//halobuff
                    {
                        haloBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }
                    else if (buffData.buffObj.buff_type == 3)
                    {
                        talentBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }
                    else
                    {
                        SuperDebug.LogError("英雄身上天赋树中为什么会有普通类buff，请策划检查！！！！ " + buffData.buffObj.ID);
                    }
                }
            }  

            //初始化英雄天赋技能对属性的影响

            refreshSkillBuffChangeAttribute();
		}
        /// <summary>
        /// 获取技能战力
        /// </summary>
        /// <returns></returns>
        protected override int GetSkillFightPower()
        {
            // Sums level*20 over every entry in the three groups, skills and buffs alike. The
            // model IDs are the same +1, +2 and +3 used by initMaxSkill. Example: entries at
            // levels 2, 3 and 1 give 120.
            int fightPower = 0;
            int skillLittleId = heroObj.ID / 100 + 1;
            SkillModelObj skillLittleModelObj = StaticData.GetData<SkillModelObj>(skillLittleId);
            for (int i = 0; i < skillLittleModelObj.point_group.Length; i++)
            {
                string group = skillLittleModelObj.point_group[i];
                string[] arr = group.Split(new char[] { '%' });
                int skilLevel = int.Parse(arr[3]);
                fightPower += skilLevel * 20;//所有技能的等级*20
            }

            int skillBigId = heroObj.ID / 100 + 2;
            SkillModelObj skillBigModelObj = StaticData.GetData<SkillModelObj>(skillBigId);   
            for (int i = 0; i < skillBigModelObj.point_group.Length; i++)
            {
                string group = skillBigModelObj.point_group[i];
                string[] arr = group.Split(new char[] { '%' });
                int skilLevel = int.Parse(arr[3]);
                fightPower += skilLevel * 20;//所有技能的等级*20
            }

            int skillTalaentId = heroObj.ID / 100 + 3;
            SkillModelObj skillTalentModelObj = StaticData.GetData<SkillModelObj>(skillTalaentId);
            for (int i = 0; i < skillTalentModelObj.point_group.Length; i++)
            {
                string group = skillTalentModelObj.point_group[i];
                string[] arr = group.Split(new char[] { '%' });
                int skilLevel = int.Parse(arr[3]);
                fightPower += skilLevel * 20;//所有技能的等级*20
            }
          
            return fightPower;
        }
        #endregion
      

        #region buff
        /// <summary>
        /// Applies one buff to this hero and writes what happened into skillSeq. Each subtype
        /// branch below is tested on its own, so only the branch matching the buff's subtype does
        /// anything.
        /// </summary>
        public void addOnePvtBuff(BuffData buffData, SkillSeq skillSeq, BuffHappenTime buffHappenTime)
        {
            // Dead heroes take no buffs and produce no sequence records.
            if (hasNoHp)
                return;//已死亡
            bool addToBuffList = addOneBuffToBuffList(buffData);
            if (addToBuffList)
            {
                // Remembered so that the host side can later mark the same buff as added in
                // addOnePvpBuff.
                hasSameBuffBeforeList.Add(buffData.buffObj.ID);
            }

            // A subtype-10 buff with zero rounds is still kept in the buff list but writes no
            // sequence records.
            if (buffData.buffObj.buff_subType == 10)
            { 
                if(buffData.buffObj.round_num == 0)
                    return;
            }

            List<buffadd> skillBuffAdd = null;
            List<bufect> skillBufEct = null;
            List<buffdel> skillBuffDel = null;

            // Happen time 0 writes into the pre lists; any other value writes into the back lists.
            if ((int)buffHappenTime == 0)
            {
                skillBuffAdd = skillSeq.buf_pre;
                skillBufEct = skillSeq.eft_pre;
                skillBuffDel = skillSeq.bufdel_pre;
            }
            else
            {
                skillBuffAdd = skillSeq.buf_back;
                skillBufEct = skillSeq.eft_back;
                skillBuffDel = skillSeq.bufdel_back;
            }

            //17 吸收伤害
            if (buffData.buffObj.buff_subType != 17)
            {
                buffadd buffAdd = new buffadd();
                buffAdd.targetid = source;
                buffAdd.bufid = buffData.buffObj.ID;
                // Subtype 17 is left out here because its branch below writes its own buffadd that
                // also carries the shield value.
                skillBuffAdd.Add(buffAdd);   
            }
            
            //7 中毒并伤害，无视护盾，属于状态效果，并且并不依赖于具体怒气、效果等等  
            if (buffData.buffObj.buff_subType == 7)
            {
                //自身固定数据无法改变，必须在添加时决定
                int value = (int)buffData.attack_value;
                // The poison amount is fixed from attack_value when the buff is added, not
                // recalculated later.
                bufect bufEct = new bufect();
                bufEct.targetid = source;
                bufEct.buffid = buffData.buffObj.ID;
                bufEct.value_type = 18;//近似的固定生命值模式 模拟方式可以改变
                bufEct.value = value;

       

                skillBufEct.Add(bufEct);
            }
            //2：加光环buff_Aura 光环
            if (buffData.buffObj.buff_subType == 2)
            {
                // param[0] is the attribute, param[1] a percentage of the target's static value
                // and param[2] a flat amount.
                int attributeType = (int)buffData.param[0];
                double prValue = buffData.param[1];
                double fix_Value = buffData.param[2];

                BaseRoleData sourceRole = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                BaseRoleData targetRole = BattleRoleDataManager.Instance.getRoleData(source);
                // Example: target static attack 200, 10% and 3 flat gives ceil(23) = 23. This
                // amount is added to the caster's drawAttributeDic and taken from this hero's, and
                // GetDynamicAttribute reads both.
                double changeNum = System.Math.Ceiling(targetRole.GetStaticAttribute((AttributeType)attributeType) * prValue / 100 + fix_Value);
                sourceRole.drawAttributeDic[(AttributeType)attributeType] += changeNum;
                targetRole.drawAttributeDic[(AttributeType)attributeType] -= changeNum;
            }
            //23：复制怒气类型buff 属于状态效果，并且并不依赖于具体怒气、效果等等 
            if (buffData.buffObj.buff_subType == 23)
            {
                // Moves param[0] anger: one record gives it to the caster and a second takes the
                // same amount from this hero.
                int angerNum = (int)buffData.param[0];

                bufect bufEct = new bufect();
                bufEct.targetid = buffData.source;
                bufEct.buffid = buffData.buffObj.ID;
                bufEct.value_type = 18;
                bufEct.value = angerNum;
                skillBufEct.Add(bufEct);

                bufect bufEct1 = new bufect();
                bufEct1.targetid = source;
                bufEct1.buffid = buffData.buffObj.ID;
                bufEct1.value_type = 18;
                bufEct1.value = angerNum * -1;
                skillBufEct.Add(bufEct1);
            }

            //吸血类型buff:11
            if (buffData.buffObj.buff_subType == 11)
            {
                double maxHp = BattleRoleDataManager.Instance.getRoleData(buffData.source).getTotalHp();
                // Heals this hero by a share of the caster's total hp, split over target_num.
                // Example: 3000 hp over 3 targets at 10% gives ceil(100) = 100.
                int recoverValue = (int)System.Math.Ceiling((double)maxHp / buffData.buffObj.target_num * (double)buffData.param[0] / 100);

                bufect bufEct = new bufect();
                bufEct.targetid = source;
                bufEct.buffid = buffData.buffObj.ID;
                bufEct.value_type = 3;
                bufEct.value = recoverValue;

                skillBufEct.Add(bufEct);
            }

            #region /驱散效果
            //驱散某种类型的BUFF
            if (buffData.buffObj.buff_subType == 13)
            {
                // The filters are param[0] for benefit class, param[1] for subtype and param[2]
                // for control state (1 removes only control buffs, 2 only non-control buffs). A 0
                // in a filter means it accepts anything. Matches are collected first and removed
                // afterwards.
                List<BuffData> removeList = new List<BuffData>();
                int length = BuffList.Count;
                for (int i = 0; i < length; i++)
                {
                    bool isRemove = true;
                    int classType = (int)buffData.param[0];
                    int subType = (int)buffData.param[1];
                    int disType = (int)buffData.param[2];
                    if (classType != 0 && classType != BuffList[i].buffObj.benefit_type)
                    {
                        isRemove = false;
                    }
                    if (subType != 0 && subType != BuffList[i].buffObj.buff_subType)
                    {
                        isRemove = false;
                    }
                    if (disType != 0)
                    {
                        if ((disType == 1 && !BuffList[i].buffObj.is_control_buff) || (disType == 2 && BuffList[i].buffObj.is_control_buff))
                        {
                            isRemove = false;
                        }
                    }
                    if (isRemove)
                    { removeList.Add(BuffList[i]); }
                }

                //先移除Buff 后添加Buff
                int currentLength = removeList.Count;
                for (int i = 0; i < currentLength; i++)
                {
                    // Removal records always go to bufdel_back, whatever the happen time.
                    // removeOnePvtBuff clears the subtype's property entries and queues the
                    // buffdel; it does not change _buffList.
                    removeOnePvtBuff(removeList[i], skillSeq.bufdel_back);
                }

                removeList.Clear();
            }
            #endregion
            //14：添加子buffs
            if (buffData.buffObj.buff_subType == 14) //添加buff 
            {
                for (int i = 0; i < buffData.param.Length; i++)
                {
                    // Each param is a child buff ID, created at the parent's level with the
                    // parent's caster.
                    BuffData tempBuff = new BuffData((int)buffData.param[i], buffData.level);
                    tempBuff.source = buffData.source;
                    tempBuff.leftRound = tempBuff.Round_num;  //刚释放技能不会减回合数
                    BaseRoleData tempBuffSource = BattleRoleDataManager.Instance.getRoleData(tempBuff.source);
                    BaseRoleData tempBuffTarget = BattleRoleDataManager.Instance.getRoleData(source);
                    // A child is only applied if its condition passes for the caster and this
                    // hero. It then goes through this same method recursively with the same
                    // sequence and happen time.
                    if (CommonTool.ConditionSuccess(tempBuff.buffObj.condition_id, tempBuffSource, tempBuffTarget))
                    {
                        addOnePvtBuff(tempBuff, skillSeq, buffHappenTime);
                    }

                }
            }

            //17 吸收伤害
            if (buffData.buffObj.buff_subType == 17)
            {
                // A positive param[0] makes the shield a percentage of this hero's total hp;
                // otherwise param[1] is a flat value. Example: 4000 hp at 25% gives a 1000-point
                // shield.
                double percent = buffData.param[0];
                if (percent > 0)
                {
                    buffData.buffValue = (int)(getTotalHp() * percent / 100);
                }
                else
                {
                    buffData.buffValue = (int)(buffData.param[1]);
                }
                // CaculateAddDamageNum uses the shields in absorbDamageList to soak damage, in
                // list order.
                absorbDamageList.Add(buffData);

                buffadd buffAdd = new buffadd();
                buffAdd.targetid = source;
                buffAdd.bufid = buffData.buffObj.ID;
                buffAdd.value_type = 3;
                buffAdd.value = buffData.buffValue;

                // Same pre/back choice as above, made again here because the shield record is
                // written directly to skillSeq.
                if ((int)buffHappenTime == 0)
                {
                    skillSeq.buf_pre.Add(buffAdd);
                }
                else
                {
                    skillSeq.buf_back.Add(buffAdd);
                }
            }

            //27 ：封印眩晕类型的出手类型buff
            if (buffData.buffObj.buff_subType == 27)
            {
                // Takes a snapshot of the caster's static attack when the buff is added; later
                // changes to the caster's attack do not update it.
                buffData.buffValue = (int)AssemblyCSharp.BattleRoleDataManager.Instance.getRoleData(buffData.source).GetStaticAttribute(AttributeType.attack);
            }

            //19: 添加怒气反制类型buff
            if (buffData.buffObj.buff_subType == 19)
            {
                buffData.buffValue = (int)AssemblyCSharp.BattleRoleDataManager.Instance.getRoleData(buffData.source).GetStaticAttribute(AttributeType.attack);
            }
            //降低当前血量类型  
            if (buffData.buffObj.buff_subType == 8)
            {
                // Takes param[1] percent of the caster's dynamic attribute param[0], plus
                // param[2], truncated and made negative. Example: attack 500, 20% and 10 gives
                // -110 hp.
                BaseRoleData attacker = AssemblyCSharp.BattleRoleDataManager.Instance.getRoleData(buffData.source);
                int CurrentChangeHp = -1 * (int)(attacker.GetDynamicAttribute((AttributeType)(int)buffData.param[0]) * buffData.param[1] / 100 + buffData.param[2]);
                bufect bufEct = new bufect();
                bufEct.targetid = source;
                bufEct.buffid = buffData.buffObj.ID;
                bufEct.value_type = 3;
                bufEct.value = CurrentChangeHp;
                skillBufEct.Add(bufEct);
            }

            //28: 属性区间 用于抵消 预知未来和普通技能的差值类型
            if (buffData.buffObj.buff_subType == 28)
            {
                // Assigning by key means a later subtype-28 buff on the same attribute overwrites
                // the earlier one.
                _changePropertyValueDic[(AttributeType)(int)buffData.param[0]] = buffData.param[1];
            }

            //26: 属性区间 叠加需要加入 移除  添加目标效果
            if (buffData.buffObj.buff_subType == 26)
            {
                // Stored as [attribute, 0, amount], where the amount is param[1] plus param[2] per
                // debuff, raised to at least param[3]. Example: 10 + 5*2 debuffs = 20, against a
                // floor of 15, stays 20. Only the first entry per buff ID is stored; adding the
                // buff again does not recompute it.
                double[] paramArr = new double[3];
                paramArr[0] = buffData.param[0];
                paramArr[1] = 0;
                int debuffNum = getDebuffNum();
                paramArr[2] = ((buffData.param[1] + buffData.param[2] * debuffNum) < buffData.param[3]) ? buffData.param[3] : (buffData.param[1] + buffData.param[2] * debuffNum);
                if (!_buffChangePropertyDic.ContainsKey(buffData.buffObj.ID))
                {
                    _buffChangePropertyDic.Add(buffData.buffObj.ID, paramArr);
                }
            }
            //25: 条件类属性 7本体 max  min  条件BUFF
            if (buffData.buffObj.buff_subType == 25)
            {
                double[] paramArr = new double[3];
                paramArr[0] = buffData.param[0];
                // The condition in param[3] chooses the pair param[4]/param[5] when it passes, and
                // param[1]/param[2] otherwise.
                ConditionObj conditionObj = StaticData.GetData<ConditionObj>((int)buffData.param[3]);
                BaseRoleData tempBuffSource = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                BaseRoleData tempBuffTarget = BattleRoleDataManager.Instance.getRoleData(source);
                if (conditionObj.ConditionSuccess(tempBuffSource, tempBuffTarget))
                {
                    paramArr[1] = buffData.param[4];
                    paramArr[2] = buffData.param[5];
                }
                else
                {
                    paramArr[1] = buffData.param[1];
                    paramArr[2] = buffData.param[2];
                }

                if (!_buffChangePropertyDic.ContainsKey(buffData.buffObj.ID))
                {
                    _buffChangePropertyDic.Add(buffData.buffObj.ID, paramArr);
                }
            }

            //29: 属性区间*对方小技能次数
            if (buffData.buffObj.buff_subType == 29)
            {
                double[] paramArr = new double[3];
                // This subtype reads the attribute from param[1], unlike 25 and 26, which use
                // param[0].
                paramArr[0] = buffData.param[1];

                int times = 0;
                // When the caster index is below 6, mode 1 reads the right side's little-skill
                // count and mode 2 the left side's; for index 6 and up it is the other way round.
                // Any other mode adds both counts.
                if (buffData.param[0] == 1)
                {
                    //施法者
                    if (buffData.source < 6)
                    {
                        times = BattleManager.Instance.preRightSideLittleSkillNum;
                    }
                    else
                    {
                        times = BattleManager.Instance.preLeftSideLittleSkillNum;
                    }

                }
                else if (buffData.param[0] == 2) //小技能施放者和接手者对换
                {
                    if (buffData.source < 6)
                    {
                        times = BattleManager.Instance.preLeftSideLittleSkillNum;
                    }
                    else
                    {
                        times = BattleManager.Instance.preRightSideLittleSkillNum;
                    }
                }
                else //所有小技能施放顺序
                {
                    times = BattleManager.Instance.preLeftSideLittleSkillNum + BattleManager.Instance.preRightSideLittleSkillNum;
                }

                paramArr[1] = 0;
                // Example: param[2] 5, param[3] 2 and 3 little skills give 11.
                paramArr[2] = buffData.param[2] + buffData.param[3] * times;

                if (!_buffChangePropertyDic.ContainsKey(buffData.buffObj.ID))
                {
                    _buffChangePropertyDic.Add(buffData.buffObj.ID, paramArr);
                }
            }
            //15: 可驱散持续性回血类型的BUFF 正常持续型数据处理
            if (buffData.buffObj.buff_subType == 15)
            {
                // The heal is based on static max hp, not on dynamic hp. Example: 2000 hp at 5%
                // gives 100.
                double curMAx = GetStaticAttribute(AttributeType.hp);
                int value = (int)(curMAx * buffData.param[0] / 100);
                bufect bufEct = new bufect();
                bufEct.targetid = source;
                bufEct.buffid = buffData.buffObj.ID;
                bufEct.value_type = 3;
                bufEct.value = value;
                skillBufEct.Add(bufEct);
            }
        }

        public override void addOneBuff(BuffData buffData)
        {
            // In this class buffs go through the pvt and pvp methods; this base entry point only
            // logs an error.
            SuperDebug.LogError("addOneBuff 天梯报错");
        }

        public override void removeOneBuff(BuffData buffData)
		{
            SuperDebug.LogError("removeOneBuff 天梯报错");
		}
        /// <summary>
        /// 通过pvp移除BUFF
        /// </summary>
        /// <param name="buffId"></param>
        public override void removeOnePvpBuff(int buffId)
        {
            // Removes only the first buff with this ID. It returns right after the removal, so the
            // count taken before the list shrank is never used again.
            int currentLength = _buffList.Count;
            for (int i = 0; i < currentLength; i++)
            {
                BuffData buffData = _buffList[i];
                if (buffData.buffObj.ID == buffId)
                {
                    _buffList.Remove(buffData);
                    _buffDic[buffData.buffObj.buff_subType].Remove(buffData);
                    removeOneBuffArt(buffData);
                    removeOnePvpBuffLogic(buffData);
                    return;
                }
            }
        }

        /// <summary>
        /// Clears the buff's property entries and queues a buffdel for this hero in the given list.
        /// Callers choose which list gets it.
        /// </summary>
        public void removeOnePvtBuff(BuffData buffData, List<buffdel> buffdel_list)
        {
            removeOnePvtBuffLogic(buffData);

            buffdel buffDel = new buffdel();
            buffDel.targetid = source;
            buffDel.bufid = buffData.buffObj.ID;
            buffdel_list.Add(buffDel);
        }

        //回合前持续时间减少
        public void updateBuffStatusPre(BtHalfSeq halfSeq)
        {
            // Handles buffs that count down before the round (close_occasion 1);
            // updateBuffStatusLast handles close_occasion 2. When a countdown reaches 0,
            // BuffContinue can renew the buff to its full rounds; otherwise removal waits until
            // the scan has finished.
            if (hasNoHp)//已死亡
                return;

            List<BuffData> removeBufferList = new List<BuffData>();
            foreach (BuffData item in _buffList)
            {
                if (item.buffObj.close_occasion == 1)
                {
                    item.leftRound--;
                    if (item.leftRound <= 0)
                    {
                        //这里也需要加入移除buff之前的判定 照应2016 2.01决策会议
                        if (BuffTool.BuffContinue(item))
                        {
                            item.leftRound = item.Round_num;
                        }
                        else
                        {
                            removeBufferList.Add(item);
                        }
                    }
                }
            }

            foreach (BuffData item in removeBufferList)
            {
                removeOnePvtBuff(item, halfSeq.bufdel);
            }
        }
        //回合后持续时间减少
        public void updateBuffStatusLast(BtHalfSeq halfSeq)
        {
            if (hasNoHp)//已死亡
                return;

            List<BuffData> removeBufferList = new List<BuffData>();
            foreach (BuffData item in _buffList)
            {
                if (item.buffObj.close_occasion == 2)
                {
                    item.leftRound--;
                    if (item.leftRound <= 0)
                    {
                        //这里也需要加入移除buff之前的判定 照应2016 2.01决策会议
                        if (BuffTool.BuffContinue(item))
                        {
                            item.leftRound = item.Round_num;
                        }
                        else
                        {
                            removeBufferList.Add(item);
                        }
                    }
                }
            }

            foreach (BuffData item in removeBufferList)
            {
                removeOnePvtBuff(item, halfSeq.bufdel);
            }
        }

        public void removeOnePvtBuffLogic(BuffData buffData)
        {
            //28: 属性区间 用于抵消 预知未来和普通技能的差值类型
            if (buffData.buffObj.buff_subType == 28)
            {
                _changePropertyValueDic.Remove((AttributeType)(int)buffData.param[0]);
            }

            //26: 属性区间 叠加需要加入 移除
            if (buffData.buffObj.buff_subType == 26)
            {
                _buffChangePropertyDic.Remove(buffData.buffObj.ID);
            }

            //25: 属性区间 7本体 max  min  条件BUFF
            if (buffData.buffObj.buff_subType == 25)
            {
                _buffChangePropertyDic.Remove(buffData.buffObj.ID);
            }

            //29: 属性区间*对方小技能次数
            if (buffData.buffObj.buff_subType == 29)
            {
                _buffChangePropertyDic.Remove(buffData.buffObj.ID);
            }
        }

        #region  ////10怒气修正类型buff 怒气类型BUFF初始都是开始释放型buff 怒气是实时以，与技能释放回合封印，毒加伤害的方式不同
        public void HandlerZeroRoundBuffDelete()
        {
            // Drops every buff whose rounds have run out from both _buffList and _buffDic. No
            // buffdel record is written and no removal art or logic runs. Matches are collected
            // first so the list is not changed while it is being scanned.
            List<BuffData> list = new List<BuffData>();
            for (int i = 0; i < _buffList.Count; i++)
            {
                if (_buffList[i].leftRound <= 0)
                {
                    list.Add(_buffList[i]);
                }
            }

            for (int i = 0; i < list.Count; i++)
            {
                _buffList.Remove(list[i]);
                _buffDic[list[i].buffObj.buff_subType].Remove(list[i]);
            }
        }
        #endregion

        /// <summary>
        /// 加上buff的逻辑与画面
        /// </summary>
        /// <param name="buffData"></param>
        public override void addOnePvpBuff(BuffData buffData)
        {
            if (hasNoHp)//已死亡
                return;
            // When IsHouseOwner() is false this side adds the buff itself. Otherwise it reuses the
            // result recorded by addOnePvtBuff in hasSameBuffBeforeList.
            bool addToBuffList = false;
            if (game.modules.battle.tournament.view.TournamentManager.Instance.IsHouseOwner() == false)//是出题方
            {
                addToBuffList = addOneBuffToBuffList(buffData);
            }
            else
            {
                addToBuffList = hasSameBuffBeforeList.Contains(buffData.buffObj.ID);//hasSameBuff
            }
            addOneBuffArt(buffData, addToBuffList);
            addOnePvpBuffLogic(buffData);
        }

        /// <summary>
        /// 增加一个单个BUFF的
        /// </summary>
        /// <param name="buffData"></param>
        public override void addOnePvpBuffLogic(BuffData buffData)
        {

            // The subtype-17 branch of addOnePvtBuff also puts shields into absorbDamageList; here
            // a shield is added only when IsHouseOwner() is false. Either way the protect-hp
            // display is refreshed.
            if (buffData.buffObj.buff_subType == 17)
            {
                if (game.modules.battle.tournament.view.TournamentManager.Instance.IsHouseOwner() == false)//出题方
                {
                    absorbDamageList.Add(buffData);
                }
                SuperEvent superEvent = new SuperEvent("REFRESH_PROTECT_HP");
                superEvent.data = new object[1] { source };
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
            }
        }
        /// <summary>
        /// 这个函数中引入了一个随机函数，还有两个不一定需要的参数，是不是可以进行一次重构，让函数更加的精炼和减少不必要的验证
        /// </summary>
        /// <param name="buffHappenTime"></param>
        /// <param name="targetHeroData"></param>
        /// <param name="skillSeq"></param>
        public override void handleSubBuff(BuffHappenTime buffHappenTime, BaseRoleData targetHeroData, SkillSeq skillSeq)
        {
            // The count is read once, so buffs added to _buffList during this loop are not scanned
            // in this pass. Subtype-12 buffs name a child buff in param[0], and the child is
            // applied only when its happen_type matches the current time.
            int currentLength = _buffList.Count;
            for (int i = 0; i < currentLength; i++)
            {
                BuffData item = _buffList[i];
                if (item.buffObj.buff_subType == 12)
                {
                    //这里要小心如果同一时刻添加多个子buff 这个BUFF的父BUFF会难以消除的              
                    int currentIntValue = (int)buffHappenTime;
                    BuffObj childBuff = StaticData.GetData<BuffObj>((int)item.param[0]);
                    //获取需要要添加Buff的对象
                    if (childBuff.happen_type == currentIntValue)
                    {
                        MatchHeroData toAddBuffHeroData = null;
                        // target_type 1 sends the child to the hit target, but only if that target
                        // is a MatchHeroData (the cast gives null otherwise). target_type 3 sends
                        // it to this hero. Any other type, or a failed BuffWork check, skips the
                        // child.
                        if (childBuff.target_type == 1)
                        {
                            toAddBuffHeroData = targetHeroData as MatchHeroData;
                        }
                        else if (childBuff.target_type == 3)
                        {
                            toAddBuffHeroData = this;//意味着施放者自己给自己加buff
                        }

                        BuffData buffData = new BuffData(childBuff, item.level);
                        //这里面有一个随机的验证，随机到了才给BUFF，这种应该放在BUFF真正生效处理的地方，这边不随机，下面和这个流程相似的方法也无需随机验证
                        if (toAddBuffHeroData!=null &&BuffTool.BuffWork(buffData, item.level, this, targetHeroData))
                        {
                            buffData.source = source;
                            buffData.leftRound = buffData.Round_num;  //刚释放技能不会减回合数
                            toAddBuffHeroData.addOnePvtBuff(buffData, skillSeq, buffHappenTime);
                        }
                    }
                }
            }
        }


        public override bool changeHp(int damageHp, DamageType damageType)
        {
            // _damageHp builds up as a value of 0 or less. Healing past full is cut back to 0, and
            // damage is capped at the total hp.
            _damageHp += damageHp;
            _damageHp = (_damageHp > 0) ? 0 : _damageHp;//消除溢出伤害

            double totalHp = getTotalHp();
            _damageHp = (-_damageHp > totalHp) ? -totalHp : _damageHp;
            // Example: total 1000 with -300 and then -800 stacks to -1100, which is capped at
            // -1000. For Hold, ReDamage or OutBlood damage it becomes -999, leaving 1 hp.
            if (_damageHp == -totalHp)
            {
                //以下伤害类型不会致死，保留1点血
                if (damageType == DamageType.Hold || damageType == DamageType.ReDamage || damageType == DamageType.OutBlood)
                {
                    _damageHp = -totalHp + 1;
                }
            }

            SuperEvent superEvent = new SuperEvent("CHANGE_HP_NUM");
            superEvent.data = new object[1] { source };
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);

            BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
            if (battleRole != null)
            {
                battleRole.showRoleHp();
            }

            // Always returns false, whatever the result.
            return false;
        }
        /// <summary>
        /// 增加怒气，可根据是否改变怒气类型参数判定其是否显示
        /// </summary>
        /// <param name="changeAngerNum"></param>
        /// <param name="needShowAngerChangeEffect"></param>
        /// <param name="can2Big"></param>
        public override void changeAngerNum(int changeAngerNum, bool needShowAngerChangeEffect, bool can2Big)
        {

            if (needShowAngerChangeEffect)
            {
                BuffManager.Instance.playChangeAngerEffect(source, changeAngerNum);
            }

            // Anger is kept between 0 and the energy_max value from CommonObj row 1.
            _currentAnger += changeAngerNum;
            _currentAnger = (_currentAnger >= 0) ? _currentAnger : 0;
            _currentAnger = (_currentAnger <= StaticData.GetData<CommonObj>(1).energy_max) ? _currentAnger : StaticData.GetData<CommonObj>(1).energy_max;

            SuperEvent superEvent = new SuperEvent("CHANGE_ANGER_NUM");
            superEvent.data = new object[1] { source };
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
            // The big-skill prompt appears only when can2Big is set, anger is full, the battle is
            // in the Battle state, the hero's index is below 6 and SideAttack is 0. preAttackType
            // is then set to 2.
            if (can2Big && _currentAnger >= StaticData.GetData<CommonObj>(1).energy_max && BattleManager.Instance.battleProcessController.State == BattleProcessState.Battle && source < 6 /*伤害目标角色下标值*/ && BattleManager.Instance.battleProcessController.SideAttack == 0)
            {
                preAttackType = 2;
                superEvent = new SuperEvent("SHOW_HEAD_BIG_SKILL");
                superEvent.data = new object[1] { source };
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
            }
        }
        /// <summary>
        /// 获得实际增加的怒气值
        /// </summary>
        /// <param name="changeAngerNumber"></param>
        /// <returns></returns>
        public int CaculateAddAgnerNum(int changeAngerNumber)
        {
            // Losses and zero give 0, so this only handles gains. A sealed hero gains nothing.
            // Example: 40 anger at energy_up_rate 25 gives 50.
            if (changeAngerNumber > 0)
            {
                if (isSeal())//被封印的话是不会获得怒气的
                {
                    return 0;
                }
                changeAngerNumber = (int)(changeAngerNumber * (1 + GetDynamicAttribute(AttributeType.energy_up_rate) / 100));
                return changeAngerNumber;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// 计算实际所受伤害
        /// </summary>
        /// <param name="damageHp">The damage hp.</param>
        /// <param name="effectObj">计算免疫BUFF之类的Effect.</param>
        public void CaculateAddDamageNum(int damageHp, MsgPb.effect effectObj, SkillSeq skillSeq)
        {
            double curCureRate = GetDynamicAttribute(AttributeType.cure_rate);

            // A value of 0 or more is healing, scaled by cure_rate. Example: 100 at cure_rate 20
            // gives 120.
            if (damageHp >= 0)
            {
                damageHp = (int)(damageHp * (100 + curCureRate) / 100);
            }
            else
            {
                double totalProtectHp = GetTotalProtectHp();
                // Shields are used in list order, and each one writes a buffchg record. Example:
                // -300 against a 200 shield leaves -100, records 0 and queues that shield's
                // removal. A following 500 shield then absorbs the rest, damage becomes 0 and the
                // record shows 400 left. The stored buffValue is not changed here.
                for (int i = 0; i < absorbDamageList.Count; i++)
                {
                    int tempDamage = damageHp;
                    buffchg buffChgObj = new buffchg();
                    buffChgObj.targetid = source;
                    buffChgObj.bufid = absorbDamageList[i].buffObj.ID;
                    buffChgObj.value_type = 3;
                    if (tempDamage + absorbDamageList[i].buffValue > 0)
                    {
                        damageHp = 0;
                        buffChgObj.value_chg = tempDamage + absorbDamageList[i].buffValue;
                    }
                    else
                    {
                        damageHp = tempDamage + absorbDamageList[i].buffValue;
                        buffChgObj.value_chg = 0;
                    }
                    effectObj.abdmg.Add(buffChgObj);
                    if (absorbDamageList[i].buffValue + tempDamage <= 0)
                    {
                        buffdel buffdel1 = new buffdel();
                        buffdel1.targetid = source;
                        buffdel1.bufid = absorbDamageList[i].buffObj.ID;
                        skillSeq.bufdel_back.Add(buffdel1);
                    }
                }
            }
            // The final amount after shields is written to the effect as hp_dec.
            effectObj.hp_dec = damageHp;
        }

        /// <summary>
        /// 处理训示类buff   死亡复活回血,死亡免疫类型的buff
        /// </summary>
        public override void handleDeadBuff() { }

        /// <summary>
        /// 是否已死亡
        /// </summary>
        public override bool hasNoHp
        {
            // A hero with CurrentHp of 0 or below counts as dead. addOnePvtBuff, addOnePvpBuff and
            // the countdown methods skip dead heroes.
            get { if (CurrentHp <= 0) { return true; } else { return false; } }
        }
        #endregion

        /// <summary>
        /// 所有光环类型的BUFF
        /// </summary>
        public override void initHaloBuff()//光环类型的buff
        {
            foreach (BuffData item in haloBuffDataDic.Values)
            {
                // Halo buffs whose happen_type is HaloBuff are skipped here; only the other halo
                // buffs are spread.
                if (item.buffObj.happen_type != (int)BuffHappenTime.HaloBuff)
                {
                    item.leftRound = item.Round_num;
                    item.source = source;
                    // Targets are chosen from this hero, the buff and the currently selected
                    // enemy. compute_start buffs are skipped for every target, so they are never
                    // spread by this method.
                    List<BaseRoleData> targetList = BuffTool.FilterBuffTargetList(this, item, game.modules.battle.BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy);
                    int currentLength = targetList.Count;
                    for (int i = 0; i < currentLength; i++)
                    {
                        if (item.buffObj.compute_start)
                        {
                            continue;
                        }
                        targetList[i].addOneHaloBuff(item);
                    }
                }
            }
        }        
	}
}
