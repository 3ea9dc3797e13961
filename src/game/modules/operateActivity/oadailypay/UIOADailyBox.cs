/*
 * Represents one day's box in the daily-pay progress row. SetData records the unit, picks the open
 * or closed image from its award state and copies its items, and a click opens the dailyPayAward
 * popup with those items.
 */
namespace game.modules.operateactivity.oadailypay
{
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.utils;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using game.common.info.data;
    using game.common.ui.events;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class UIOADailyBox : MonoBehaviour
    {
        [UIChildAttribute("Image_wdk")]
        private GameObject _boxCloseImage;
        [UIChildAttribute("Image_dk")]
        private GameObject _boxOpenImage;
        private NoDrawGraphic _click;
        private List<ItemData> _itemDataList = new List<ItemData>();
        private AwardUnit _unit;

        private void Awake()
        {
            this.InitAllChildren();
            this._click = base.GetComponent<NoDrawGraphic>();
            UIEventListener.Get(base.gameObject).onClick = new Action<GameObject>(this.OnClick);
        }

        private void OnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            // The model holds this list itself, not a copy, so a later SetData clears and refills
            // what the popup model refers to.
            model.itemList = this._itemDataList;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyPayAward, model);
        }

        public void SetData(AwardUnit unit, int curId, int extraStatus)
        {
            this._unit = unit;
            // Clicks stay enabled for every box except the one currently shown, unless the extra
            // box state is 2, which enables all of them.
            this._click.enabled = (unit.index != curId) || (extraStatus == 2);
            // State 2 shows the opened image; states 1 and 0 show the closed one; any other value
            // leaves both images as they were.
            if (unit.award_state == 2)
            {
                this._boxCloseImage.SetActive(false);
                this._boxOpenImage.SetActive(true);
            }
            else if (unit.award_state == 1)
            {
                this._boxCloseImage.SetActive(true);
                this._boxOpenImage.SetActive(false);
            }
            else if (unit.award_state == 0)
            {
                this._boxCloseImage.SetActive(true);
                this._boxOpenImage.SetActive(false);
            }
            this._itemDataList.Clear();
            for (int i = 0; i < unit.items.Count; i++)
            {
                this._itemDataList.Add(new ItemData(unit.items[i].item_id, unit.items[i].item_num));
            }
        }
    }
}
