/*
 * Clickable chest on the beach festival box track. SetData stores the server AwardUnit and shows
 * it as closed, claimable (a red dot on the parent and a glow effect) or opened. Clicking packs
 * that unit into a BeachFestivalAwardModel and opens BeachFestivalAwardView, which reads the same
 * state to decide whether claiming is allowed. SetData has to run before the first click, because
 * the click reads _boxData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.common.ui.events;
using game.modules.operateactivity.oabeachestival;
using game.modules.operateactivity.oabeachfestival.model;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using Assets.Scripts.utils;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalBoxItem : MonoBehaviour
    {
        private AwardUnit _boxData;
        private GameObject _effObj;

        public BeachFestivalBoxItem()
        {

        }
        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(gameObject).onClick = onSelfClicked;

            // The glow child is looked up by name once and starts hidden.
            _effObj = transform.Find("eff_UIDWAWDSCPrefab_box").gameObject;
            _effObj.SetActive(false);
        }

        public void SetData(AwardUnit boxData)
        {
            _boxData = boxData;

            // State 1 is claimable, and any value other than 0 or 1 shows the opened chest. State
            // 0 only sets the closed image and leaves the red dot and effect as they are.
            if (_boxData.award_state == 0)
            {
                TextureUtil.SetImageWithPng(gameObject, "gold_chest", GameUIPath.GoodsIcon);
            }
            else if (_boxData.award_state == 1)
            {
                TextureUtil.SetImageWithPng(gameObject, "gold_chest", GameUIPath.GoodsIcon);
                RedDotCreater.Instance.ShowRedDot(gameObject.transform.parent.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);

                // The activeInHierarchy checks skip redundant SetActive calls when SetData is
                // called repeatedly.
                if (!_effObj.activeInHierarchy)
                {
                    _effObj.SetActive(true);
                }
            }
            else
            {
                TextureUtil.SetImageWithPng(gameObject, "gold_chest_touch", GameUIPath.GoodsIcon);
                RedDotCreater.Instance.HideRedDot(gameObject.transform.parent.gameObject, RedDotType.NormalRed);

                if (_effObj.activeInHierarchy)
                {
                    _effObj.SetActive(false);
                }
            }
        }

        void onSelfClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            List<game.common.info.data.ItemData> itemList = new List<game.common.info.data.ItemData>();
            for (int i = 0; i < _boxData.items.Count; i++)
            {
                itemList.Add(new game.common.info.data.ItemData(_boxData.items[i].item_id, _boxData.items[i].item_num));
            }

            BeachFestivalAwardModel model = new BeachFestivalAwardModel();
            model.Index = _boxData.index;
            // The unit's right field is passed as the cycle number shown in the award popup.
            model.CycleNum = _boxData.right;
            model.BoxState = _boxData.award_state;
            model.ItemDatas = itemList;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BeachFestivalAwardView, model);
        }
    }

}
