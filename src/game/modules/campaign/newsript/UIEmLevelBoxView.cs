/*
 * Shows the rewards for one level and lets the player claim them. There are two reward sets: a
 * first-clear box and a three-star award. Open stores the LevelBoxModel, fills the reward slots
 * from CampaignDataManager and sets each claim button from the level's resmiss state. A claim
 * button sends a request to the server. When the reply reports success, the view runs the model's
 * callback, opens the acquire-goods panel with the same reward list and re-applies the button
 * states. Awake must run before Open, because it builds the item views that InitView fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using utils;
using MsgPb;

namespace game.modules.campaign.newsript
{
    public class UIEmLevelBoxView : ViewBase
    {
        [UIChild("Btn_close")]
        private GameObject _closeBtn;

        [UIChild("close")]
        private GameObject _allCloseBtn;

        /// <summary>
        /// One root per first-clear reward slot. Awake puts exactly one goods item under each root,
        /// so _firstGoodList[i] always belongs to _firstGoodRootList[i].
        /// </summary>
        [UIList("Good_first_", 1, 4)]
        private List<GameObject> _firstGoodRootList;

        private List<UIItemHead> _firstGoodList = new List<UIItemHead>();

        [UIList("Good_3star_", 1, 4)]
        private List<GameObject> _3starGoodRootList;

        private List<UIItemHead> _3starGoodList = new List<UIItemHead>();

        [UIChild("btn_level_lq_3tar")]
        private GameObject _3starGetBtn;

        [UIChild("btn_level_lq_first")]
        private GameObject _firstGetBtn;

        [UIChild("ylq_3star")]
        private GameObject _3starAlreadyBtn;

        [UIChild("ylq_first")]
        private GameObject _firslreadyBtn;

        /// <summary>
        /// Filled by InitView for the current level. After a successful claim the same list goes to
        /// the acquire-goods panel, so the player sees the items shown in the slots.
        /// </summary>
        private List<ItemData> starAwardList;

        private List<ItemData> firstAwardList;

        private LevelBoxModel _model;

        private void Awake()
        {
            // Fills the UIChild and UIList fields. Every later line in Awake reads them, so this
            // call has to come first.
            this.InitAllChildren();
            // Makes one goods item per slot root. SetParent with false keeps the prefab's local
            // layout under the root instead of its world position.
            for (int i = 0; i < this._firstGoodRootList.Count; i++)
            {
                GameObject goodObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                this._firstGoodList.Add(goodObj.AddComponent<UIItemHead>());
                goodObj.transform.SetParent(this._firstGoodRootList[i].transform, false);
            }
            for (int j = 0; j < this._3starGoodRootList.Count; j++)
            {
                GameObject goodObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                this._3starGoodList.Add(goodObj.AddComponent<UIItemHead>());
                goodObj.transform.SetParent(this._3starGoodRootList[j].transform, false);
            }
            UiUtils.SetGaryMaskMaterial(this._3starGetBtn, false);
            UiUtils.SetGaryMaskMaterial(this._firstGetBtn, false);
            UIEventListener.Get(this._closeBtn).onClick = new Action<GameObject>(this.OnClose);
            UIEventListener.Get(this._allCloseBtn).onClick = new Action<GameObject>(this.OnClose);
            UIEventListener.Get(this._firstGetBtn).onClick = new Action<GameObject>(this.GetFirstAwardBtn);
            UIEventListener.Get(this._3starGetBtn).onClick = new Action<GameObject>(this.GetStarAwardBtn);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        public override void Open(PanelModelBase model)
        {
            // The model must be a LevelBoxModel. The "as" cast gives null for any other type, and
            // InitView would then fail on _model.levelId.
            this._model = (model as LevelBoxModel);
            // The view is filled before base.Open runs, so the panel appears with its final
            // content.
            this.InitView();
            base.Open(model);
        }

        private void InitView()
        {
            // Both reward lists are looked up by the level id. The star list comes from the
            // em-level table and the first-clear list from the general level table.
            this.starAwardList = CampaignDataManager.Instance.emlevelStarAwardDic[this._model.levelId];
            this.firstAwardList = CampaignDataManager.Instance.levelAwardDic[this._model.levelId];
            // Shows one slot per reward and hides the rest. For example, with 4 roots and 2
            // rewards, slots 0 and 1 are filled and shown, and slots 2 and 3 are hidden. Rewards
            // beyond the number of roots are not shown.
            for (int i = 0; i < this._firstGoodRootList.Count; i++)
            {
                if (i < this.firstAwardList.Count)
                {
                    this._firstGoodRootList[i].SetActive(true);
                    this._firstGoodList[i].SetItemInfo(this.firstAwardList[i], true, true);
                }
                else
                {
                    this._firstGoodRootList[i].SetActive(false);
                }
            }
            for (int j = 0; j < this._3starGoodRootList.Count; j++)
            {
                if (j < this.starAwardList.Count)
                {
                    this._3starGoodRootList[j].SetActive(true);
                    this._3starGoodList[j].SetItemInfo(this.starAwardList[j], true, true);
                }
                else
                {
                    this._3starGoodRootList[j].SetActive(false);
                }
            }
            this.ShowBtn();
        }

        /// <summary>
        /// Sets the claim buttons from _model.resmiss. Each button is in one of three states:
        /// clickable, greyed and non-clickable, or replaced by its "already claimed" marker.
        /// </summary>
        private void ShowBtn()
        {
            // With no resmiss state, both buttons are shown greyed. Disabling the Button and its
            // raycast target stops clicks as well as changing the look.
            if (this._model.resmiss == null)
            {
                this._3starGetBtn.SetActive(true);
                this._firstGetBtn.SetActive(true);
                this._firslreadyBtn.SetActive(false);
                this._3starAlreadyBtn.SetActive(false);
                UiUtils.SetGaryMask(this._3starGetBtn, 1);
                UiUtils.SetGaryMask(this._firstGetBtn, 1);
                this._3starGetBtn.GetComponent<Button>().enabled = false;
                this._3starGetBtn.GetComponent<Image>().raycastTarget = false;
                this._firstGetBtn.GetComponent<Button>().enabled = false;
                this._firstGetBtn.GetComponent<Image>().raycastTarget = false;
                return;
            }
            // A box_opened value of 0 makes the first-clear button clickable and 1 shows the
            // claimed marker. Any other value leaves the first-clear objects as they were.
            if (this._model.resmiss.box_opened == 0)
            {
                this._firstGetBtn.SetActive(true);
                this._firslreadyBtn.SetActive(false);
                this._firstGetBtn.GetComponent<Button>().enabled = true;
                this._firstGetBtn.GetComponent<Image>().raycastTarget = true;
                UiUtils.SetGaryMask(this._firstGetBtn, 0);
            }
            else if (this._model.resmiss.box_opened == 1)
            {
                this._firstGetBtn.SetActive(false);
                this._firslreadyBtn.SetActive(true);
            }
            // The three-star award is claimable only while it is unclaimed (night_award_state 0)
            // and star_num is exactly 3. With 2 stars the next branch shows the button greyed
            // instead.
            if (this._model.resmiss.night_award_state == 0 && this._model.resmiss.star_num == 3)
            {
                this._3starGetBtn.SetActive(true);
                this._3starAlreadyBtn.SetActive(false);
                this._3starGetBtn.GetComponent<Button>().enabled = true;
                this._3starGetBtn.GetComponent<Image>().raycastTarget = true;
                UiUtils.SetGaryMask(this._3starGetBtn, 0);
                return;
            }
            if (this._model.resmiss.night_award_state == 0 && this._model.resmiss.star_num != 3)
            {
                this._3starGetBtn.SetActive(true);
                this._3starAlreadyBtn.SetActive(false);
                this._3starGetBtn.GetComponent<Button>().enabled = false;
                this._3starGetBtn.GetComponent<Image>().raycastTarget = false;
                UiUtils.SetGaryMask(this._3starGetBtn, 1);
                return;
            }
            // Reached when night_award_state is not 0. The claim button is hidden and the claimed
            // marker is shown.
            this._3starGetBtn.SetActive(false);
            this._3starAlreadyBtn.SetActive(true);
        }

        private void GetStarAwardBtn(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The request carries only the level id. The reply arrives on RET_NIGHTWARE_AWARD and
            // goes to SGetStarAwardBtn.
            reqNightWareAward reqNightWareAward = new reqNightWareAward();
            reqNightWareAward.missid = this._model.levelId;
            DOAService.Instance.CallRemote<reqNightWareAward>(Command.REQ_NIGHTWARE_AWARD, reqNightWareAward, Command.RET_NIGHTWARE_AWARD, new Action<byte[]>(this.SGetStarAwardBtn));
        }

        private void SGetStarAwardBtn(byte[] data)
        {
            retNightWareAward retNightWareAward = ProtobufHelper.DeSerialize<retNightWareAward>(data);
            // A ret_code of 0 means success. The callback runs before the panel opens, then
            // ShowBtn re-reads resmiss. The buttons change only if resmiss now holds new values.
            if (retNightWareAward.ret_code == 0)
            {
                UIAcquireGoodsModel uIAcquireGoodsModel = new UIAcquireGoodsModel();
                uIAcquireGoodsModel.itemList = this.starAwardList;
                uIAcquireGoodsModel.dataType = DataType.ITEM;
                if (this._model.starGetAction != null)
                {
                    this._model.starGetAction();
                }
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uIAcquireGoodsModel);
                this.ShowBtn();
                SuperDebug.Log("领取成功");
                return;
            }
            // A ret_code of 1 only logs a message. Every other nonzero code logs the raw code. In
            // both cases the panel and the buttons stay as they are.
            if (retNightWareAward.ret_code == 1)
            {
                SuperDebug.Log("只有噩梦关卡才可以领取三星奖励");
                return;
            }
            SuperDebug.Log(retNightWareAward.ret_code);
        }

        private void GetFirstAwardBtn(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            reqMissBoxAward reqMissBoxAward = new reqMissBoxAward();
            reqMissBoxAward.missid = this._model.levelId;
            // Same pattern as the star claim, using the mission-box command pair. SGetAwardBtn
            // handles the reply.
            DOAService.Instance.CallRemote<reqMissBoxAward>(Command.REQ_GET_MISS_BOX, reqMissBoxAward, Command.RET_GET_MISS_BOX, new Action<byte[]>(this.SGetAwardBtn));
        }

        private void SGetAwardBtn(byte[] data)
        {
            retMissBoxAward retMissBoxAward = ProtobufHelper.DeSerialize<retMissBoxAward>(data);
            // The field is named retcode here, not ret_code. A value of 0 runs FirstGetAction,
            // shows the first-clear rewards and refreshes the buttons. A value of 1 and any other
            // value only log a message.
            if (retMissBoxAward.retcode == 0)
            {
                UIAcquireGoodsModel uIAcquireGoodsModel = new UIAcquireGoodsModel();
                uIAcquireGoodsModel.itemList = this.firstAwardList;
                uIAcquireGoodsModel.dataType = DataType.ITEM;
                if (this._model.FirstGetAction != null)
                {
                    this._model.FirstGetAction();
                }
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uIAcquireGoodsModel);
                this.ShowBtn();
                SuperDebug.Log("领取成功");
                return;
            }
            if (retMissBoxAward.retcode == 1)
            {
                SuperDebug.Log("已经领取");
                return;
            }
            SuperDebug.Log("不能领取");
        }

        private void OnClose(GameObject go)
        {
            // Both close controls end up here and close this panel through the alert path.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.emLevelBoxView);
        }
    }
}
