/*
 * Fills the quality-upgrade panel for one piece of equipment: current and next quality names, up
 * to two attribute rows with current and next percentages, the currencies the upgrade costs, and
 * either the upgrade button or a hero-level tip. SetData does all of the filling and calls
 * SetCoinType to add the special coin cost, if any, before gold. Because it clears its currency
 * collections first, SetData can run again at any time. The resource-change listener set up in
 * Awake calls it again with the stored m_equipData when the equip view's State is 1.
 */
using System.Collections.Generic;
using game.common;
using game.common.ui;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.data;
using game.modules.guild;
using game.modules.Shop;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.equip
{
    public class NodeAdvancedMax : NodeUpgradeQuality
    {
        /// <summary>
        /// Icon slots for the cost currencies; slot i shows m_listCurrency[i], and the loop in
        /// SetData reads m_textCurrencys with the same index.
        /// </summary>
        [UIList("Image_equip_quality_currency_",1,2,false)]
        private List<Image> m_imgCurrencys;

        [UIList("Text_equip_quality_currency_", 1, 2, false)]
        private List<Text> m_textCurrencys;

        /// <summary>
        /// Cost per currency, looked up by the entries of m_listCurrency when the cost texts are
        /// written.
        /// </summary>
        private Dictionary<CurrencyType, int> m_needCurrencys = new Dictionary<CurrencyType, int>();
        /// <summary>
        /// Display order of the cost currencies: the special coin from SetCoinType first, then
        /// gold.
        /// </summary>
        private List<CurrencyType> m_listCurrency = new List<CurrencyType>();

        [UIChild("Image_arrow_gj4")]
        private GameObject m_arrow1;

        [UIChild("Text_equip_quality_high_gj")]
        private Text m_textAttrName1;

        [UIChild("Text_equip_quality_high_gj_num")]
        private Text m_textCurrentAttribute1;

        [UIChild("Text_equip_up_gj_num4")]
        private Text m_textAddAttribute1;

        [UIChild("Image_arrow_gj4_2")]
        private GameObject m_arrow2;

        [UIChild("Text_equip_quality_high_gj_2")]
        private Text m_textAttrName2;

        [UIChild("Text_equip_quality_high_gj_num_2")]
        private Text m_textCurrentAttribute2;

        [UIChild("Text_equip_up_gj_num4_2")]
        private Text m_textAddAttribute2;

        [UIChild("comp_property2")]
        private GameObject m_compProperty2;

        [UIChild("Text_lv")]
        private Text m_textTips;

        [UIChild("Text_equip_quality_high_pz_num1")]
        private Text m_textCurrentColor;

        [UIChild("Text_equip_quality_high_pz_num2")]
        private Text m_textNextColor;

        [UIChild("btn_equip_quality_high_sp")]
        private GameObject m_btnUpgradeQuality;

        [UIChild("Text_slb_num")]
        private Text m_texthaveCoinNum;

        [UIChild("Image_slb_icon")]
        private GameObject m_imgtHaveCoinIcon;

        [UIChild("Text_slb_hint")]
        private Text m_textCoinIntruduce;

        [UIChild("Image_pz")]
        private GameObject Image_pz;

        [UIChild("Image_gj")]
        private GameObject Image_gj;

        [UIChild("Image_sm")]
        private GameObject Image_sm;

        public override void Active(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        /// <summary>
        /// m_equipData is stored before any early return, so OnCurrencyChgCallback can always pass
        /// it back in.
        /// </summary>
        public override void SetData(EquipData equipData)
        {
            m_equipData = equipData;
            if ((int)equipData.Type <= 3 && equipData.Type == EEquipType.Exclusive)
                return;

            var qualityObjNow = StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId);
            m_textCurrentColor.text = UICommonString.GetTextWithQualityColor((ItemQualityType)qualityObjNow.quality_colour, EquipCommonUse.GetQualityName(qualityObjNow));
            m_textAttrName1.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)equipData.EquipObj.attribute_type[0]);
            TextureUtil.SetImageWithPng(Image_gj, EquipCommonUse.GetAttributeIconName(equipData.EquipObj.attribute_type[0]));
            // The property value is shown as a percentage, with "%" appended to the raw number.
            var number = EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 0);
            m_textCurrentAttribute1.text = number+"%";

            // At the top quality the arrow and the next-value text are hidden. The return further
            // down then skips the next quality, the costs and the button, so those widgets keep
            // whatever they last showed.
            m_arrow1.SetActive(!qualityObjNow.lv_max);
            m_textAddAttribute1.gameObject.SetActive(!qualityObjNow.lv_max);
            
            // The second attribute row is shown only when the equipment has more than one
            // property, and index 1 of attribute_type is read only in that case.
            var needTwoLine = EquipCommonUse.GetEquipPropertyLenth(equipData) > 1;
            m_compProperty2.SetActive(needTwoLine);
            if (needTwoLine)
            {
                m_textAttrName2.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)equipData.EquipObj.attribute_type[1]);
                m_arrow2.SetActive(!qualityObjNow.lv_max);
                number = EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 1);
                m_textCurrentAttribute2.text = number+"%";
                m_textAddAttribute2.gameObject.SetActive(!qualityObjNow.lv_max);
                TextureUtil.SetImageWithPng(Image_sm, EquipCommonUse.GetAttributeIconName(equipData.EquipObj.attribute_type[1]));
          
            }
            
            if (qualityObjNow.lv_max)
                return;

            // The next quality is read from the record whose id is one above the current one.
            var qualityObjNext = StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId + 1);
            m_textNextColor.text = UICommonString.GetTextWithQualityColor((ItemQualityType)qualityObjNext.quality_colour, EquipCommonUse.GetQualityName(qualityObjNext));
            // The preview values come from a new EquipData built from MsgData and moved to its
            // next quality, not from m_equipData.
            var equipNext = new EquipData(equipData.MsgData);
            equipNext.SetNextQuality();
            number = EquipTools.GetNomalEquipProperty(equipNext, equipNext.Level, 0);
            m_textAddAttribute1.text = number + "%";
            if (needTwoLine)
            {
                number = EquipTools.GetNomalEquipProperty(equipNext, equipNext.Level, 1);
                m_textAddAttribute2.text = number + "%";
            }
            // Both collections must be emptied on every refresh, because Dictionary.Add throws on
            // a duplicate key and SetData runs again on every resource change.
            m_needCurrencys.Clear();
            m_listCurrency.Clear();

            // SetCoinType runs before gold is added, so any tower or arena coin takes slot 0 and
            // gold takes the next slot. For example, consume_tower_coin 50 and consume_gold 1000
            // give slot 0 = tower coin 50 and slot 1 = gold 1000.
            SetCoinType(qualityObjNow);
            if (qualityObjNow.consume_gold > 0)
            {
                m_needCurrencys.Add(CurrencyType.CT_GOLD, qualityObjNow.consume_gold);
                m_listCurrency.Add(CurrencyType.CT_GOLD);
            }

            // Slots past the number of needed currencies are hidden. For example, a gold-only cost
            // shows slot 0 with gold and hides slot 1.
            for (int i = 0; i < m_imgCurrencys.Count; i++)
            {
                // The callback below runs when the image has loaded. It needs its own copy of the
                // index, because a C# for loop shares one i across all iterations.
                var j = i;
                m_imgCurrencys[j].gameObject.SetActive(j < m_listCurrency.Count);
                m_textCurrencys[j].gameObject.SetActive(j < m_listCurrency.Count);
                if (j < m_listCurrency.Count)
                {
                    TextureUtil.SetImageWithPng(m_imgCurrencys[j].gameObject, UICommonString.GetCurrencyIconName(m_listCurrency[j]), GameUIPath.Common, delegate
                    {
                        m_imgCurrencys[j].SetNativeSize();
                    });
                    // Only gold goes through SetCurrencyColor; the other currencies show the plain
                    // required amount.
                    if (m_listCurrency[j] == CurrencyType.CT_GOLD)
                    {
                        m_textCurrencys[j].text = EquipCommonUse.SetCurrencyColor(m_listCurrency[j], m_needCurrencys[m_listCurrency[j]]);
                    }
                    else
                    {
                        m_textCurrencys[j].text = m_needCurrencys[m_listCurrency[j]] + "";
                    }
                }
            }
            data.HeroData heroData = HeroDataManager.Instance.HeroDataDic[m_equipData.HeroId];
            // The tip and the button never show together. For example, upgrade_condition 30 with
            // hero level 25 shows the level tip and hides the button, while hero level 30 hides
            // the tip and shows the button.
            m_textTips.gameObject.SetActive(qualityObjNow.upgrade_condition > heroData.Level);
            m_btnUpgradeQuality.SetActive(qualityObjNow.upgrade_condition <= heroData.Level);
            if(qualityObjNow.upgrade_condition > heroData.Level)
            {
                m_textTips.text = TextCsv.Load("UI_equipment_quality_lvlimit01", new object[] { qualityObjNow.upgrade_condition });
            }
        }
        /// <summary>
        /// Adds at most one special coin: the tower coin is checked first and the arena coin only
        /// when the tower cost is 0. When both are 0 nothing is added, and the owned-coin text,
        /// icon and hint are left unchanged.
        /// </summary>
        private void SetCoinType(EquipmentQualityObj qualityObjNow)
        {
            if (qualityObjNow.consume_tower_coin > 0)
            {
                m_needCurrencys.Add(CurrencyType.CT_TOWER_COIN, qualityObjNow.consume_tower_coin);
                m_listCurrency.Add(CurrencyType.CT_TOWER_COIN);
                var haveTowerCoin = ShopTool.GetCurrencyCount(CurrencyType.CT_TOWER_COIN);
                string haveNum = haveTowerCoin.ToString();
                // The owned count is wrapped in a red color tag when it does not cover the
                // required cost.
                if (GuildCommonUse.CheckCurrencyIsEnough(CurrencyType.CT_TOWER_COIN, qualityObjNow.consume_tower_coin) == false)
                {
                    haveNum = "<color='red'>" + haveTowerCoin + "</color>";
                }
                m_texthaveCoinNum.text = haveNum;
                TextureUtil.SetImageWithPng(m_imgtHaveCoinIcon.gameObject, UICommonString.GetCurrencyIconName(CurrencyType.CT_TOWER_COIN));
                m_textCoinIntruduce.text = TextCsv.Load("UI_equipment_quality_tips_2", new object[] { });
            }
            else if (qualityObjNow.consume_ladder_coin > 0)
            {
                m_needCurrencys.Add(CurrencyType.CT_ARENA_COIN, qualityObjNow.consume_ladder_coin);
                m_listCurrency.Add(CurrencyType.CT_ARENA_COIN);
                var haveLadderCount = ShopTool.GetCurrencyCount(CurrencyType.CT_ARENA_COIN);
                string haveNum = haveLadderCount.ToString();
                if (GuildCommonUse.CheckCurrencyIsEnough(CurrencyType.CT_ARENA_COIN, qualityObjNow.consume_ladder_coin) == false)
                {
                    haveNum = "<color='red'>" + haveLadderCount + "</color>";
                }
                m_texthaveCoinNum.text = haveNum;
                TextureUtil.SetImageWithPng(m_imgtHaveCoinIcon.gameObject, UICommonString.GetCurrencyIconName(CurrencyType.CT_ARENA_COIN));
                m_textCoinIntruduce.text = TextCsv.Load("UI_equipment_quality_tips_1", new object[] { });
            }
        }
        protected void Awake()
        {
            // InitAllChildren must run first so that m_btnUpgradeQuality is bound before a click
            // listener is attached to it.
            this.InitAllChildren();
            game.common.ui.events.UIEventListener.Get(m_btnUpgradeQuality).onClick = OnBtnUpgradeQualityClicked;
            // This subscription is paired with the Remove in OnDestroy, so that a destroyed panel
            // is no longer called back.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", OnCurrencyChgCallback);
        }

        protected void OnDestroy()
        {
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", OnCurrencyChgCallback);
        }

        private void OnCurrencyChgCallback(SimpleEvent obj)
        {
            // Refreshes only while the equip view's State is 1 and after SetData has stored
            // equipment at least once.
            if (ModuleVoAssemble.equipView.State != 1)
                return;
            if (m_equipData == null)
                return;

            SetData(m_equipData);
        }
    }
}
