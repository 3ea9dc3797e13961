/*
 * Builds a hero record for guided play from static config instead of server data. The constructor
 * loads the hero config and wraps a hero message with fixed level, quality, star and attribute
 * levels. It then sets up skills, empty buff collections and the default fashion from config.
 * Skills come from two skill model entries derived from the hero ID.
 */
using UnityEngine;
using game.data;
using System.Collections.Generic;
using game.modules.fashion;
using System;

namespace game.common.data
{
    public class GuideHeroData : HeroData
    {

        public GuideHeroData(int heroId):base()
        {
            heroObj = StaticData.GetData<HeroObj>(heroId);

            MsgPb.HeroInfoAll heroAll = new MsgPb.HeroInfoAll();
            MsgPb.Heromsg hero = new MsgPb.Heromsg();
            hero.typeID = heroId;
            hero.level = 80;
            hero.quality = 25;
            hero.star = 7;
            hero.strLevel = 25;
            hero.inteLevel = 25;
            hero.agiLevel = 25;
            hero.balanLevel = 25;
            hero.sensLevel = 25;
            heroAll.hero = hero;
            this.heroInfoAll = heroAll;
            // Must run after heroObj is assigned above, since skill setup reads its skill IDs and
            // ID.
            initGuideSkill();


            _buffList = new List<BuffData>();
            _buffDic = new Dictionary<int, List<BuffData>>();

            m_heroFashion = FashionTools.GetHeroDefaultFashionFromConfig(heroId);
        }


        void initGuideSkill()
        {
            // Common and hold skills are fixed at level 1, whatever the hero level set above.
            skillCommonData = new SkillData(heroObj.skill_common,1);
            skillHoldData = new SkillData(heroObj.skill_hold, 1);

            skillLittleData = null;
            skillBigData = null;

            // Integer division drops the last two digits, e.g. ID 10203 gives 102 + 1 = 103 for
            // the big-skill model.
            int id = heroObj.ID/100 + 1;
            SkillModelObj skillModel = StaticData.GetData<SkillModelObj>(id);
            for (int i = 0; i < skillModel.point_group.Length; i++)
            {
                string pointGroupStr = skillModel.point_group[i];
                // Uses fields 1 to 3 as family type, skill ID and level; an entry with fewer than
                // four fields throws.
                string[] pointGroup = pointGroupStr.Split('%');
                int famliyType = int.Parse(pointGroup[1]);
                int skillID = int.Parse(pointGroup[2]);
                int skillLevel = int.Parse(pointGroup[3]);
                // If several entries have type 1 the last wins; if none does, skillBigData stays
                // null.
                if (famliyType == 1)
                {
                    skillBigData = new SkillData(skillID, skillLevel);
                }
            }

            // The +2 model (103 + 1 = 104 in the example above) supplies the little skill the same
            // way.
            int id1 = heroObj.ID / 100 + 2;
            SkillModelObj skillModel1 = StaticData.GetData<SkillModelObj>(id1);
            for (int i = 0; i < skillModel1.point_group.Length; i++)
            {
                string pointGroupStr = skillModel1.point_group[i];
                string[] pointGroup = pointGroupStr.Split('%');
                int famliyType = int.Parse(pointGroup[1]);
                int skillID = int.Parse(pointGroup[2]);
                int skillLevel = int.Parse(pointGroup[3]);
                if (famliyType == 1)
                {
                    skillLittleData = new SkillData(skillID, skillLevel);
                }
            }
        }

        public override double GetStaticAttribute(AttributeType attributeType)
        {
            return heroObj.GetConfigAttribute(attributeType);
        }


    }
}
