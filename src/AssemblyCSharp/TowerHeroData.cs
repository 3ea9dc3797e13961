/*
 * Hero data for the tower trial that carries hp and anger between fights and adds tower bonuses to
 * attributes. SetTowerHeroData turns a remaining-hp percentage into a stored damage amount.
 * initBattleData runs the base setup and then copies that damage and the anger into the live
 * battle fields, so SetTowerHeroData must be called first. GetDynamicAttribute folds
 * TrialManager's per-hero tower bonus, as a rate and a flat value, into the attribute formula
 * alongside buffs, team talents and genes.
 */
using System;
using UnityEngine;
using game.data;
using game.common;
using game.modules.battle;
using MsgPb;

/// <summary>
/// Tower hero data.
/// </summary>
namespace AssemblyCSharp
{
    public class TowerHeroData : HeroData
    {
        private double _towerHeroDamageHp;
        private int _towerHeroAnger;
        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyCSharp.TowerHeroData"/> class.
        /// </summary>
        /// <param name="info">Info.</param>
        public TowerHeroData(HeroInfoAll info)
            : base(info)
        {
            // Uses the player's current fashion for this hero type.
            m_heroFashion = game.modules.fashion.FashionManager.Instance.GetHeroCurrentFashion(info.hero.typeID);
        }

        public void SetTowerHeroData(double hpRate, int angerNum)
        {
            // Damage is stored as a negative amount. With a total hp of 5000 and hpRate 60, this
            // gives floor(50 * -40) = -2000, which leaves 3000. An hpRate of 100 gives 0. The
            // total hp is read when this method is called.
            _towerHeroDamageHp = Math.Floor(getTotalHp() / 100.0 * (hpRate - 100));
            _towerHeroAnger = angerNum;
        }

        public override void initBattleData()
        {
            // The base runs first so these two assignments are the last values written. Without a
            // prior SetTowerHeroData call, both fields are 0.
            base.initBattleData();
            _damageHp = _towerHeroDamageHp;
            _currentAnger = _towerHeroAnger;
        }

        /// <summary>
        /// Gets the dynamic attribute.
        /// </summary>
        /// <returns>The dynamic attribute.</returns>
        /// <param name="attributeType">Attribute type.</param>
        public override double GetDynamicAttribute(AttributeType attributeType)
        {
            // A value set in _changePropertyValueDic replaces the whole calculation.
            if (_changePropertyValueDic.ContainsKey(attributeType))
            {
                return _changePropertyValueDic[attributeType];
            }
            double staticValue = GetStaticAttribute(attributeType);
            double equipValue = drawAttributeDic[attributeType];
            double[] buffDoubleValue = GetBattleBuffRateAndValue(attributeType);
            // Element 0 is a rate added as a fraction and element 1 is a flat value.
            double[] towerValue = TrialManager.Instance.GetTowerAddAttribute(heroObj.ID, attributeType);
            double[] teamTalentValue = new double[2];
            if (teamTalentAddAttributeTemporyDic.ContainsKey((int)attributeType))
            {
                teamTalentValue = teamTalentAddAttributeTemporyDic[(int)attributeType];
            }
            double[] geneAttributeValue = new double[2];
            if (geneAddAttributeTemporyDic.ContainsKey((int)attributeType))
            {
                geneAttributeValue = geneAddAttributeTemporyDic[(int)attributeType];
            }
            // Team talent and gene rates are divided by 100, while buff and tower rates are not.
            // Example: static 1000, equip 200, buff rate 0.1, tower rate 0.05 and talent rate 10
            // give 1200 * 1.25 = 1500, plus the flat values, rounded up.
            double curValue = Math.Ceiling((staticValue + equipValue) * (1 + buffDoubleValue[0] + towerValue[0] + teamTalentValue[0] / 100 + geneAttributeValue[0] / 100) + buffDoubleValue[1] + towerValue[1] + teamTalentValue[1] + geneAttributeValue[1]);
            AttributeTypeConfigObj attributeTypeConfigObj = StaticData.GetData<AttributeTypeConfigObj>((int)attributeType);
            // Negative results become 0 unless the attribute's config allows values below zero.
            if (curValue < 0 && !attributeTypeConfigObj.can_lt_0)
            {
                return 0;
            }
            return curValue;
        }

        public override double GetTowerAttributeAdd(AttributeType attributeType)
        {
            // Returns only the flat part of the tower bonus; the rate is ignored.
            return TrialManager.Instance.GetTowerAddAttribute(heroObj.ID, attributeType)[1];
        }
    }
}
