/*
 * Shows the reward items of one daily-pay box in a popup. Awake creates a goods prefab with a
 * UIItemHead under each icon root and hides the roots, and Open fills the first roots from the
 * model's item list. The close button closes the same dailyPayAward alert that UIOADailyBox opens.
 */
namespace game.modules.operateactivity.oadailypay
{
    using Assets.Scripts.lib.gameObjectFactory;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common.info.data;
    using game.common.ui.events;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class UIOADailyAward : ViewBase
    {
        /// <summary>
        /// Heads created in Awake, one per _rootlist entry at the same index.
        /// </summary>
        private List<UIItemHead> _itemList = new List<UIItemHead>();
        [UIChildAttribute("Btn_close_popup")]
        private GameObject _close;
        [UIListAttribute("Image_icon", 1, 3, false)]
        private List<GameObject> _rootlist;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this._close).onClick = new Action<GameObject>(this.OnCloseClick);
            for (int i = 0; i < this._rootlist.Count; i++)
            {
                GameObject item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                item.transform.SetParent(this._rootlist[i].transform, false);
                this._itemList.Add(item.AddComponent<UIItemHead>());
                this._rootlist[i].SetActive(false);
            }
        }

        private void OnCloseClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(0x34);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.dailyPayAward);
        }

        /// <summary>
        /// Expects a UIAcquireGoodsModel. Items beyond the root count are not shown, and roots past
        /// the item count are hidden; for example, two items light roots 0 and 1 only.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            UIAcquireGoodsModel model2 = model as UIAcquireGoodsModel;
            for (int i = 0; i < this._rootlist.Count; i++)
            {
                if (i < model2.itemList.Count)
                {
                    this._rootlist[i].SetActive(true);
                    this._itemList[i].SetItemInfo(model2.itemList[i], true, true);
                }
                else
                {
                    this._rootlist[i].SetActive(false);
                }
            }
            base.Open(model);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
