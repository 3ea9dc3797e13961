/*
 * List cell for one charge option. SetData activates the cell and fills the icon, price, bonus
 * text, diamond amount and recommendation marker from a ChargeCellData. A click anywhere on the
 * cell plays a sound and asks the SDK to charge that option's PayType.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.eventBus;

namespace game.modules.vip
{
    public class UIChargeDataCell : SuperListCell
    {
        [UIChildAttribute("Image_cz_picture")]
        private GameObject m_ItemIcon;
        [UIChildAttribute("Panel_first_cz")]
        private GameObject m_FirstChargeObj;
        [UIChildAttribute("Text_cz_khd_num")]
        private Text m_Diamond;
        [UIChildAttribute("Text_cz_costs")]
        private Text m_Rmb;
        [UIChildAttribute("Text_cz_miaoshu")]
        private Text m_Extra;
        [UIChildAttribute("Image_cz_tuijian")]
        private GameObject m_TuiJianObj;

        private ChargeCellData m_Data;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            OnCellClicked();
        }

        public override bool SetData(object dataObj)
        {
            gameObject.SetActive(true);
            m_Data = dataObj as ChargeCellData;
            this.InitData(m_Data);
            return base.SetData(dataObj);
        }

        private void InitData(ChargeCellData data)
        {
            TextureUtil.SetImageWithPng(m_ItemIcon, m_Data.iconName, GameUIPath.GoodsIcon);
            // The localized price template has its ￥ sign replaced by $ before the price is
            // formatted in.
            m_Rmb.text = string.Format(TextCsv.Load("UI_vip_10").Replace("￥","$"), data.Rmb);


            // additionIndex is the count of bonus purchases left. Zero or below clears the extra
            // text; otherwise the text shows the extra amount and that count.
            if (data.additionIndex <= 0)
            {
                m_Extra.text = string.Empty;
                SuperDebug.Log("首冲不翻倍");
            }
            else
            {
                m_Extra.text = TextCsv.Load("UI_vip_11", data.Extra, data.additionIndex);
                SuperDebug.Log("首冲翻倍");
            }
            m_Diamond.text = data.Diamond.ToString();

            // Recommended exactly when bonus purchases remain, as set by UIChargeView.
            m_TuiJianObj.SetActive(data.IsRecommend);
        }

        private void OnCellClicked()
        {
            RequestCharge();
        }

        private void RequestCharge()
        {
            SDKTCI.Instance.Charge(m_Data.PayType);
        }
    }

}
