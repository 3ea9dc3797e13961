/*
 * Builds hero data from a server snapshot of a hero, presumably one owned by another user since
 * gene lookups are keyed by its user id. The constructor stores the snapshot and resolves the
 * hero's static config from its type ID. It then fills an attribute dictionary, builds the four
 * skill slots and their buffs, and picks a fashion. Level, Star, quality and FightPower are read
 * straight from the snapshot on each call. Gene effects and gene attribute bonuses are fetched
 * from HeroOfflineGeneManager by owner user id and hero ID instead of being stored here.
 */
using System.Collections.Generic;
using game.common;
using game.data;
using game.modules.skill;
using MsgPb;
using UnityEngine;
using game.modules.fashion;
using jalvonia.game.common.manager;

namespace AssemblyCSharp
{
	public class ServerHeroData : HeroData
	{
		/// <summary>
		/// Snapshot behind every getter; it must be assigned before the init calls because both of
		/// them read it.
		/// </summary>
		private offlineHeroData heroInfo;
		/// <summary>
		/// Attribute values keyed by type, filled once from the snapshot's props list.
		/// </summary>
		private Dictionary<AttributeType,double> _staticAttributeDic = new Dictionary<AttributeType,double>();
		public ServerHeroData(offlineHeroData herodata):base()
		{
			heroInfo = herodata;
			userid = heroInfo.userid;
			heroObj = StaticData.GetData<HeroObj>(heroInfo.typeID);

			// Both init steps must run after heroObj is set, since the skill setup reads its
			// common and hold skill IDs.
			initStaticAttribute();
			initTeamCustomHeroSkillData();
			_buffList = new List<BuffData>();
			_buffDic = new Dictionary<int, List<BuffData>>();
            // A fashion value of 0 means the snapshot holds none, so the hero type's default
            // fashion from config is used.
            if (heroInfo.fashion == 0) {
                m_heroFashion = FashionTools.GetHeroDefaultFashionFromConfig(heroInfo.typeID);
            }
            else {
                m_heroFashion = new FashionData(heroInfo.fashion);
            }
		}

        public override int GetQuality()
        {
			return heroInfo.quality;
		}

        public override int Level
        {
            get
            {
                return heroInfo.level;
            }
        }

        public override int Star
        {
            get
            {
                return heroInfo.star;
            }
        }
		private void initStaticAttribute()
		{
			for (int i = 0; i < heroInfo.props.Count; i++) {
				// Dictionary.Add throws if the props list repeats a property type.
				_staticAttributeDic.Add((AttributeType)(heroInfo.props[i].proptype),heroInfo.props[i].value);
			}
		}
		
		private void initTeamCustomHeroSkillData()
		{
			skillCommonData = new SkillData(heroObj.skill_common,(int)SkillLv.Com);
			skillHoldData = new SkillData(heroObj.skill_hold,(int)SkillLv.Hold);
			skillLittleData = null;
			skillBigData = null;
			// Each listed skill is sorted by its config attack_type into the little or big slot. A
			// later entry of the same type replaces an earlier one, other types are ignored, and a
			// slot with no match stays null.
			int cnt = heroInfo.skill.skillist.Count;
			for (int i = 0;i<cnt;i++) { 
				heroskill heroSkillInfo = heroInfo.skill.skillist[i];
				SkillObj skillObj = StaticData.GetData<SkillObj>(heroSkillInfo.skillid);
				if(skillObj.attack_type == (int)SkillAttackType.little)
				{
					skillLittleData = new SkillData(skillObj.ID,heroSkillInfo.level);
				}
				else if(skillObj.attack_type == (int)SkillAttackType.big)
				{
					skillBigData = new SkillData(skillObj.ID,heroSkillInfo.level);
				}
			}

			// Buffs from smbuff are registered on the little skill and buffs from bsbuff on the
			// big skill. Each one is also added to the halo dictionary when its type is Aura, or
			// to the talent dictionary when it is Original.
			if(heroInfo.smbuff!=null)
			{
				int buffCnt = heroInfo.smbuff.bufflist.Count;
				for (int i = 0;i<buffCnt;i++) { 
					herobuff heroBuffInfo = heroInfo.smbuff.bufflist[i];
					BuffData buffData = new BuffData(heroBuffInfo.buffid,heroBuffInfo.lv);
					if(buffData.buffObj.buff_type == (int)BuffType.Aura)
					{
						haloBuffDataDic.Add(buffData.buffObj.ID,buffData);
					}
					
					if(buffData.buffObj.buff_type == (int)BuffType.Original)
					{
						talentBuffDataDic.Add(buffData.buffObj.ID,buffData);
					}
					skillLittleData.BuffDataDic.Add(buffData.buffObj.ID,buffData);
					
				}
			}
			
			if(heroInfo.bsbuff!=null)
			{
				int buffCnt = heroInfo.bsbuff.bufflist.Count;
				for (int i = 0;i<buffCnt;i++) { 
					herobuff heroBuffInfo = heroInfo.bsbuff.bufflist[i];
					BuffData buffData = new BuffData(heroBuffInfo.buffid,heroBuffInfo.lv);
					if(buffData.buffObj.buff_type == (int)BuffType.Aura)
					{
						haloBuffDataDic.Add(buffData.buffObj.ID,buffData);
					}
					
					if(buffData.buffObj.buff_type == (int)BuffType.Original)
					{
						talentBuffDataDic.Add(buffData.buffObj.ID,buffData);
					}
					skillBigData.BuffDataDic.Add(buffData.buffObj.ID,buffData);
				}
			}
			
			// Talent-tree buffs go only into the halo or talent dictionary; any other type is
			// logged as a config error and dropped.
			if(heroInfo.tfbuff!=null)
			{
				int buffCnt = heroInfo.tfbuff.bufflist.Count;
				for (int i = 0;i<buffCnt;i++) { 
					herobuff heroBuffInfo = heroInfo.tfbuff.bufflist[i];
					BuffData buffData = new BuffData(heroBuffInfo.buffid,heroBuffInfo.lv);
					if(buffData.buffObj.buff_type == (int)BuffType.Aura)
					{
						haloBuffDataDic.Add(buffData.buffObj.ID,buffData);
					}
					else if(buffData.buffObj.buff_type == (int)BuffType.Original)
					{
						talentBuffDataDic.Add(buffData.buffObj.ID,buffData);
					}
					else
					{
						SuperDebug.LogError("英雄身上天赋树中为什么会有普通类buff，请策划检查！！！！ "+buffData.buffObj.ID);
					}
				}
			}
			// Runs after all three buff lists are loaded, so it sees every buff added above.
			refreshSkillBuffChangeAttribute();

		}
		
		public override double GetStaticAttribute(AttributeType attributeType)
		{

			// An attribute type absent from the snapshot reads as 0.
			if (!_staticAttributeDic.ContainsKey (attributeType)) {
				return 0;
			}
			return _staticAttributeDic [attributeType];
		}
        public override int FightPower
        {
            get
            {
                return heroInfo.power;
            }
        }

        public override double GetGeneEffectByType(GeneEffectType geneEffectType){
            // Looked up per call by owner user id and hero ID, so the result follows whatever the
            // gene manager currently holds.
            return jalvonia.game.common.manager.HeroOfflineGeneManager.Instance.GetGeneEffectByType(userid, ID, geneEffectType);
        }
        
        public override double[] GetGeneAttributeAddAll(AttributeType attributeType){
            return jalvonia.game.common.manager.HeroOfflineGeneManager.Instance.GetAttributeAddAll(userid,ID,attributeType);
        }
	}
}
