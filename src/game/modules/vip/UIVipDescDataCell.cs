/*
 * A list cell that shows one VIP description line: SetData receives a VipDescCellData, activates
 * the cell, toggles its frame image and sets the text, then defers to the base cell.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common.info.data;
using MsgPb;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using game.common;

namespace game.modules.vip
{
    public class UIVipDescDataCell : SuperListCell
    {
        [UIChild("Image_frame19_vip")]
        private GameObject m_DescImg;
        [UIChild("Text_list_vip")]
        private Text m_DescText;

        #region Unity Method Life Cycle

        private void Awake()
        {
            this.InitAllChildren();
        }

        #endregion

        public override bool SetData(object _data)
        {
            this.gameObject.SetActive(true);
            // SetData must be given a VipDescCellData; any other type reaches InitView as null.
            this.InitView(_data as VipDescCellData);
            return base.SetData(_data);
        }

        private void InitView(VipDescCellData data)
        {
            this.m_DescImg.SetActive(data.IsDisplayImage);
            this.m_DescText.text = data.DescText;
        }
    }
}
