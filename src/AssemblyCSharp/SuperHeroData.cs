/*
 * Builds a hero at a fixed configured build for virtual battles instead of from player progress.
 * The constructor fills a Heromsg from the eight values of CommonObj 1's virtual_battle_heroQ,
 * then initMaxSkill loads skills and buffs from three SkillModelObj trees whose ids are heroObj.ID
 * / 100 plus 1, 2 and 3. Each point_group entry is split on '%': index 1 is the point type, 2 the
 * skill or buff id and 3 its level. Levels come straight from the tree config. GetSkillFightPower
 * walks the same three trees and scores 20 per level of every point.
 */
using System;
using UnityEngine;
using game.data;
using MsgPb;
using System.Collections.Generic;
using game.common;

/// <summary>
/// Super hero data.
/// </summary>
namespace AssemblyCSharp
{
    public class SuperHeroData : HeroData
    {
        public SuperHeroData(int heroId)
        {
            // heroObj must be set before initMaxSkill runs, because that method reads heroObj.ID
            // and the skill ids from it.
            heroObj = StaticData.GetData<HeroObj>(heroId);

            HeroInfoAll heroInfoAllTemp = new HeroInfoAll();
            Heromsg heroMsgTemp = new Heromsg();
            // Indices 0 through 7 are read below, so this config array needs at least eight
            // entries.
            int[] fixedData = StaticData.GetData<CommonObj>(1).virtual_battle_heroQ;
            heroMsgTemp.typeID = heroId;
            heroMsgTemp.level = fixedData[0];
            heroMsgTemp.quality = fixedData[1];
            heroMsgTemp.star = fixedData[2];
            heroMsgTemp.strLevel = fixedData[3];
            heroMsgTemp.inteLevel = fixedData[4];
            heroMsgTemp.agiLevel = fixedData[5];
            heroMsgTemp.balanLevel = fixedData[6];
            heroMsgTemp.sensLevel = fixedData[7];

            heroInfoAllTemp.hero = heroMsgTemp;
            heroInfoAll = heroInfoAllTemp;
            initMaxSkill();
            _buffList = new List<BuffData>();
            _buffDic = new Dictionary<int, List<BuffData>>();
            // Takes the default fashion from config for this hero type, not the player's current
            // fashion.
            m_heroFashion = game.modules.fashion.FashionTools.GetHeroDefaultFashionFromConfig(heroId);
        }

        /*购买的英雄，在布阵之前可以是级别不足的英雄，关卡里面的英雄和怪物在布阵界面重新计算了实际的战力
         * 但是有些界面没有重新计算，所以会出现问题，所以要重新计算下，现在给出正确的（满级，满星，满潜，满技能）的英雄*/
        private void initMaxSkill()
        {
            // Common and hold skills are fixed at level 1. Little and big skills start as null and
            // are set only when a tree holds a skill point.
            skillCommonData = new SkillData(heroObj.skill_common, 1);
            skillHoldData = new SkillData(heroObj.skill_hold, 1);
            skillLittleData = null;
            skillBigData = null;
            //大招技能树
            int bigskillTreeLevel = heroObj.ID / 100 + 1;
            SkillModelObj skillByBigKindObj = StaticData.GetData<SkillModelObj>(bigskillTreeLevel);
            for (int i = 0; i < skillByBigKindObj.point_group.Length; i++)
            {
                string spGroup = skillByBigKindObj.point_group[i];
                string[] change = spGroup.Split('%');
                int type = int.Parse(change[1]);
                int pointId = int.Parse(change[2]);
                int level = int.Parse(change[3]);
                // A later skill point in the same tree replaces skillBigData, so the last one in
                // point_group wins.
                if (type == (int)POINT_TYPE.POINT_SKILL)
                {
                    skillBigData = new SkillData(pointId, level);
                }
                else
                {
                    BuffData tempBuffData = new BuffData(pointId, level);
                    if (tempBuffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_HALO)
                    {
                        // Dictionary.Add throws on a buff id that is already present, including an
                        // id repeated across the three trees.
                        haloBuffDataDic.Add(tempBuffData.buffObj.ID, tempBuffData);
                    }
                    if (tempBuffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_TALENT)
                    {
                        talentBuffDataDic.Add(tempBuffData.buffObj.ID, tempBuffData);
                    }
                    // Buff points are attached to skillBigData, so the tree's skill point must
                    // come earlier in point_group; until then skillBigData is null.
                    skillBigData.BuffDataDic.Add(tempBuffData.buffObj.ID, tempBuffData);
                }
            }
            //小技能和buff树
            int littleSkillAndBuffTreeLevel = heroObj.ID / 100 + 2;
            SkillModelObj littleSkillAndBuffKindObj = StaticData.GetData<SkillModelObj>(littleSkillAndBuffTreeLevel);
            for (int i = 0; i < littleSkillAndBuffKindObj.point_group.Length; i++)
            {
                string spGroup = littleSkillAndBuffKindObj.point_group[i];
                string[] change = spGroup.Split('%');
                int type = int.Parse(change[1]);
                int pointId = int.Parse(change[2]);
                int level = int.Parse(change[3]);
                if (type == (int)POINT_TYPE.POINT_SKILL)
                {
                    skillLittleData = new SkillData(pointId, level);
                }
                else
                {
                    BuffData tempBuffData = new BuffData(pointId, level);
                    if (tempBuffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_HALO)
                    {
                        haloBuffDataDic.Add(tempBuffData.buffObj.ID, tempBuffData);
                    }
                    if (tempBuffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_TALENT)
                    {
                        talentBuffDataDic.Add(tempBuffData.buffObj.ID, tempBuffData);
                    }
                    // Same rule as the big tree: the little skill point must precede any buff
                    // point in this tree.
                    skillLittleData.BuffDataDic.Add(tempBuffData.buffObj.ID, tempBuffData);
                }
            }
            //天赋树
            int bigBuffKindTreeLevel = heroObj.ID / 100 + 3;
            SkillModelObj skillByBigBuffKindObj = StaticData.GetData<SkillModelObj>(bigBuffKindTreeLevel);
            for (int i = 0; i < skillByBigBuffKindObj.point_group.Length; i++)
            {
                SuperDebug.Log("point_group : " + skillByBigBuffKindObj.point_group[i]);
                string spGroup = skillByBigBuffKindObj.point_group[i];
                string[] change = spGroup.Split('%');
                int type = int.Parse(change[1]);
                int pointId = int.Parse(change[2]);
                int level = int.Parse(change[3]);
                if (type == (int)POINT_TYPE.POINT_SKILL)
                {
                    SuperDebug.LogError("天赋树中不应该有技能");
                }
                else
                {
                    BuffData tempBuffData = new BuffData(pointId, level);
                    if (tempBuffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_HALO)
                    {
                        haloBuffDataDic.Add(tempBuffData.buffObj.ID, tempBuffData);
                    }
                    else if (tempBuffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_TALENT)
                    {
                        talentBuffDataDic.Add(tempBuffData.buffObj.ID, tempBuffData);
                    }
                    else
                    {
                        SuperDebug.LogError("英雄身上天赋树中为什么会有普通类buff，请策划检查！！！！ " + tempBuffData.buffObj.ID);
                    }
                }
            }
            // Called once all three trees have filled the skill and buff dictionaries.
            refreshSkillBuffChangeAttribute();
        }

        /// <summary>
        /// Scores every point in the three trees at 20 per level, whatever its type. For example,
        /// points at levels 3, 1 and 2 give 120. Only index 3 of each entry is parsed.
        /// </summary>
        protected override int GetSkillFightPower()
        {
            int skillFightPower = 0;
            int bigskillTreeLevel = heroObj.ID / 100 + 1;
            SkillModelObj skillByBigKindObj = StaticData.GetData<SkillModelObj>(bigskillTreeLevel);
            for (int i = 0; i < skillByBigKindObj.point_group.Length; i++)
            {
                string spGroup = skillByBigKindObj.point_group[i];
                string[] change = spGroup.Split('%');
                int level = int.Parse(change[3]);
                skillFightPower += level * 20;
            }
            int littleSkillAndBuffTreeLevel = heroObj.ID / 100 + 2;
            SkillModelObj littleSkillAndBuffKindObj = StaticData.GetData<SkillModelObj>(littleSkillAndBuffTreeLevel);
            for (int i = 0; i < littleSkillAndBuffKindObj.point_group.Length; i++)
            {
                string spGroup = littleSkillAndBuffKindObj.point_group[i];
                string[] change = spGroup.Split('%');
                int level = int.Parse(change[3]);
                skillFightPower += level * 20;
            }
            int bigBuffKindTreeLevel = heroObj.ID / 100 + 3;
            SkillModelObj skillByBigBuffKindObj = StaticData.GetData<SkillModelObj>(bigBuffKindTreeLevel);
            for (int i = 0; i < skillByBigBuffKindObj.point_group.Length; i++)
            {
                string spGroup = skillByBigBuffKindObj.point_group[i];
                string[] change = spGroup.Split('%');
                int level = int.Parse(change[3]);
                skillFightPower += level * 20;
            }
            return skillFightPower;
        }
    }
}
