/*
 * Runs the tab page for the daily-charge activity. Open asks OperateActivityManager for activity
 * info, and the callback ResponseOAInfo opens the page and loads the background. It then runs
 * InitData to cache the reply and derive the current unit and progress, and InitView to render the
 * text, progress bar, extra reward, buttons and red dots. The claim button sends one of two
 * requests depending on whether the final day is already claimed, and each success updates the
 * cached state and calls InitView again. A countdown timer closes the activity, and the daily
 * reset event requests fresh info.
 */
namespace game.modules.operateactivity.oadailypay
{
    using Assets.Scripts.lib.eventBus;
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.utils;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using game.common;
    using game.common.info;
    using game.common.info.data;
    using game.common.manager;
    using game.common.ui.events;
    using game.modules.operateActivity;
    using game.modules.Shop;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class UIOADailyPayView : OATabPageBase
    {
        /// <summary>
        /// Heads created in Awake, paired by index with _curAwardRootList.
        /// </summary>
        private List<UIItemHead> _curAwardList = new List<UIItemHead>();
        [UIListAttribute("Image_goods", 1, 3, false)]
        private List<GameObject> _curAwardRootList;
        /// <summary>
        /// Extra reward state taken from extra_param[3]; 1 enables its claim and red dot, and 2
        /// marks it claimed.
        /// </summary>
        private int _curExtraBoxState;
        private List<ItemData> _curItemDataList = new List<ItemData>();
        /// <summary>
        /// The unit shown in the main panel, chosen through extra_param[2]; OnGetBtnClick changes
        /// its award_state directly after a claim.
        /// </summary>
        private MsgPb.AwardUnit _curShowAwardInfo;
        private int _curShowAwardId = -1;
        [UIChildAttribute("Text_czzs")]
        private Text _curPayDiamondText;
        [UIChildAttribute("btn_cz")]
        private GameObject _czBtn;
        private int _dailyDiamondNum;
        [UIChildAttribute("eff_button_light")]
        private GameObject _extraEffect;
        [UIChildAttribute("Award")]
        private GameObject _extraAward;
        [UIChildAttribute("Image_gouxuan1")]
        private GameObject _extraAwardStatusImage;
        /// <summary>
        /// Number of units whose left equals right, counted in InitData for the progress bar.
        /// </summary>
        private int _finishDay;
        /// <summary>
        /// Reused for each claim result and handed to the acquire-goods panel model.
        /// </summary>
        private List<ItemData> _getItemDataList = new List<ItemData>();
        [UIChildAttribute("goalNum")]
        private Text _goalNum;
        [UIChildAttribute("Image_Dailyprepaid_bg1")]
        private GameObject _bg;
        private string _bgName = string.Empty;
        /// <summary>
        /// Extra reward head, created on the first InitView and kept afterwards.
        /// </summary>
        private UIItemHead _itemHead;
        [UIChildAttribute("Plane_lqjd")]
        private Slider _awardLineSlider;
        [UIListAttribute("Panel_libao", 1, 5, false)]
        private List<UIOADailyBox> _boxList;
        [UIChildAttribute("btn_lq")]
        private GameObject _lqBtn;
        [UIChildAttribute("Btn_ylq")]
        private GameObject _ylqBtn;
        private RetDynamicActivity _retDynamicActivity;
        [UIChildAttribute("Text_refresh_time")]
        private ShopRefreshTimer m_Timer;

        /// <summary>
        /// Handler for the daily reset event; requests fresh info through the same ResponseOAInfo
        /// path as Open.
        /// </summary>
        private void AgainResponeOAInfo(SimpleEvent se)
        {
            OperateActivityManager.Instance.ReqOAInfo(DynamicActivityId.DynamicActivity_Daycharge, new Action<RetDynamicActivity>(this.ResponseOAInfo));
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this._czBtn).onClick = new Action<GameObject>(this.OnCZBtnClick);
            UIEventListener.Get(this._lqBtn).onClick = new Action<GameObject>(this.OnGetBtnClick);
            this._awardLineSlider.value = 0f;
            for (int i = 0; i < this._curAwardRootList.Count; i++)
            {
                GameObject item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                item.transform.SetParent(this._curAwardRootList[i].transform, false);
                this._curAwardList.Add(item.AddComponent<UIItemHead>());
                this._curAwardRootList[i].SetActive(false);
            }
            // Subscribes in Awake so that a daily reset reloads this page.
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", new Action<SimpleEvent>(this.AgainResponeOAInfo));
        }

        /// <summary>
        /// Disposes the countdown after the base close.
        /// </summary>
        public override void Close()
        {
            base.Close();
            this.m_Timer.Dispose();
        }

        /// <summary>
        /// extra_param[2] is a one-based position into units, so a value of 3 selects units[2]. A
        /// unit counts as finished when left equals right; for example, three matching units out of
        /// five give _finishDay 3.
        /// </summary>
        private void InitData(RetDynamicActivity data)
        {
            this._retDynamicActivity = data;
            this._finishDay = 0;
            this._curExtraBoxState = (int) data.extra_param[3];
            int index = ((int) data.extra_param[2]) - 1;
            this._curShowAwardId = data.units[index].index;
            this._curShowAwardInfo = data.units[index];
            for (int i = 0; i < data.units.Count; i++)
            {
                if (data.units[i].left == data.units[i].right)
                {
                    this._finishDay++;
                }
            }
        }

        /// <summary>
        /// Status text is chosen in order: target unreached, claimable, claimed but not last, last
        /// and claimed, and otherwise a fallback key.
        /// </summary>
        private void InitView()
        {
            this._goalNum.text = this._curShowAwardInfo.right.ToString();
            if (this._curShowAwardInfo.left != this._curShowAwardInfo.right)
            {
                // Passes left and the remaining amount; with left 60 and right 100 the arguments
                // are 60 and 40.
                this._curPayDiamondText.text = TextCsv.Load("UI_Common_Text_169", new object[] { this._curShowAwardInfo.left, this._curShowAwardInfo.right - this._curShowAwardInfo.left });
            }
            else if (this._curShowAwardInfo.award_state == 1)
            {
                this._curPayDiamondText.text = TextCsv.Load("UI_Common_Text_175", new object[0]);
            }
            else if ((this._curShowAwardInfo.index != this._retDynamicActivity.units.Count) && (this._curShowAwardInfo.award_state == 2))
            {
                this._curPayDiamondText.text = TextCsv.Load("UI_Common_Text_177", new object[0]);
            }
            else if ((this._curShowAwardInfo.index == this._retDynamicActivity.units.Count) && (this._curShowAwardInfo.award_state == 2))
            {
                // A unit whose index equals units.Count is treated as the final day, here and in
                // SetAward and OnGetBtnClick.
                this._curPayDiamondText.text = TextCsv.Load("UI_Common_Text_176", new object[0]);
            }
            else
            {
                this._curPayDiamondText.text = TextCsv.Load("UI_Common_Text_178", new object[0]);
            }
            if (this._curExtraBoxState == 2)
            {
                this._extraAwardStatusImage.SetActive(true);
            }
            else
            {
                this._extraAwardStatusImage.SetActive(false);
            }
            // Finished share of all units; for example, 3 of 5 gives 0.6. Dividing equal counts
            // gives exactly 1f, so the equality test below holds only when every unit is finished.
            this._awardLineSlider.value = this._finishDay * 1f / ((float) this._retDynamicActivity.units.Count);
            // The effect shows only when all units are finished and the extra reward is still
            // claimable.
            if (this._awardLineSlider.value.Equals(1f) && (this._curExtraBoxState == 1))
            {
                this._extraEffect.SetActive(true);
            }
            else
            {
                this._extraEffect.SetActive(false);
            }
            if (this._itemHead == null)
            {
                GameObject item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                item.transform.SetParent(this._extraAward.transform, false);
                this._itemHead = item.AddComponent<UIItemHead>();
            }
            // extra_param[0] and [1] give the extra reward's item id and count.
            ItemData itemdata = new ItemData((int) this._retDynamicActivity.extra_param[0], (int) this._retDynamicActivity.extra_param[1]);
            this._itemHead.SetItemInfo(itemdata, true, true);
            this.SetAward();
            this.UpateRedDot();
        }

        private void OnCZBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, new object[0]);
        }

        /// <summary>
        /// Once the final day is claimed, the button claims the extra reward; otherwise it claims
        /// the current unit's reward, with -1 as the second argument. Each success updates only
        /// local state and redraws through InitView without requesting fresh info.
        /// </summary>
        private void OnGetBtnClick(GameObject go)
        {
            if ((this._curShowAwardInfo.index == this._retDynamicActivity.units.Count) && (this._curShowAwardInfo.award_state == 2))
            {
                ReqDayChargeGet req = new ReqDayChargeGet();
                OperateActivityManager.Instance.ReqGetOADailyPayExtraAward(req, delegate (RetDayChargeGet msg) {
                    if (msg.retcode == 0)
                    {
                        this._getItemDataList.Clear();
                        // The extra reward reply carries only an item id, so the count is 0.
                        ItemData item = new ItemData(msg.itemid, 0);
                        this._getItemDataList.Add(item);
                        this._curExtraBoxState = 2;
                        UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                        model.dataType = DataType.ITEM;
                        model.itemList = this._getItemDataList;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                        this.InitView();
                    }
                });
            }
            else
            {
                OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_Daycharge, -1, delegate (RetDynamicActivityGetAward data) {
                    if (data.ret_code == 0)
                    {
                        this._getItemDataList.Clear();
                        for (int i = 0; i < data.award.item_awards.Count; i++)
                        {
                            ItemData item = new ItemData(data.award.item_awards[i].item_id, data.award.item_awards[i].num);
                            this._getItemDataList.Add(item);
                        }
                        // Marks the shown unit claimed locally so that SetAward switches to
                        // _ylqBtn.
                        this._curShowAwardInfo.award_state = 2;
                        UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                        model.dataType = DataType.ITEM;
                        model.itemList = this._getItemDataList;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                        this.InitView();
                    }
                });
            }
        }

        public override void Open(DynamicActivityId oAId)
        {
            // The page opens only in ResponseOAInfo, after the reply arrives.
            OperateActivityManager.Instance.ReqOAInfo(oAId, new Action<RetDynamicActivity>(this.ResponseOAInfo));
        }

        private void ResponseOAInfo(RetDynamicActivity data)
        {
            // Opens with the daily-charge id whatever id was passed to Open.
            base.Open(DynamicActivityId.DynamicActivity_Daycharge);
            this._bgName = OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_Daycharge, true).specialUnit.backgroud;
            // Without a background name an error is logged and the image is made fully
            // transparent; otherwise the image turns opaque white once the texture has loaded.
            if (!string.IsNullOrEmpty(this._bgName))
            {
                TextureUtil.SetImageWithJpg(this._bg, this._bgName, GameUIPath.LoadBg, delegate {
                    this._bg.GetComponent<Image>().color = Color.white;
                });
            }
            else
            {
                SuperDebug.LogError("每日充值 背景图片为空！");
                this._bg.GetComponent<Image>().color = new UnityEngine.Color(1f, 1f, 1f, 0f);
            }
            this.InitData(data);
            this.InitView();
            // count_down feeds the refresh timer, whose callback closes this activity.
            this.m_Timer.InitTimer(data.count_down, delegate {
                OperateActivityManager.Instance.CloseOperateActivity(this.m_selfOAId);
            }, TimerShowFormot.DHHMMSS);
        }

        /// <summary>
        /// Fills the reward slots and the three buttons. Once the final day is claimed, it shows
        /// the extra reward item with count 0, plus _lqBtn while the extra state is 1 or _ylqBtn at
        /// 2. Other days show the unit's items, with _czBtn (which opens the charge view) while
        /// left differs from right at state 0, _lqBtn at state 1 and _ylqBtn at state 2.
        /// </summary>
        private void SetAward()
        {
            this._curItemDataList.Clear();
            if ((this._curShowAwardInfo.index == this._retDynamicActivity.units.Count) && (this._curShowAwardInfo.award_state == 2))
            {
                ItemData item = new ItemData((int) this._retDynamicActivity.extra_param[0], 0);
                this._curItemDataList.Add(item);
                if (this._curExtraBoxState == 1)
                {
                    this._ylqBtn.SetActive(false);
                    this._lqBtn.SetActive(true);
                    this._czBtn.SetActive(false);
                }
                else if (this._curExtraBoxState == 2)
                {
                    this._ylqBtn.SetActive(true);
                    this._lqBtn.SetActive(false);
                    this._czBtn.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < this._curShowAwardInfo.items.Count; i++)
                {
                    ItemData data = new ItemData(this._curShowAwardInfo.items[i].item_id, this._curShowAwardInfo.items[i].item_num);
                    this._curItemDataList.Add(data);
                }
                if ((this._curShowAwardInfo.left != this._curShowAwardInfo.right) && (this._curShowAwardInfo.award_state == 0))
                {
                    this._ylqBtn.SetActive(false);
                    this._lqBtn.SetActive(false);
                    this._czBtn.SetActive(true);
                }
                else if (this._curShowAwardInfo.award_state == 1)
                {
                    this._ylqBtn.SetActive(false);
                    this._lqBtn.SetActive(true);
                    this._czBtn.SetActive(false);
                }
                else if (this._curShowAwardInfo.award_state == 2)
                {
                    this._ylqBtn.SetActive(true);
                    this._lqBtn.SetActive(false);
                    this._czBtn.SetActive(false);
                }
            }
            // Pairs box j with units[j], passing the current unit id and extra state to each.
            for (int j = 0; j < this._retDynamicActivity.units.Count; j++)
            {
                this._boxList[j].SetData(this._retDynamicActivity.units[j], this._curShowAwardId, this._curExtraBoxState);
            }
            // Shows as many reward slots as there are items and hides the rest.
            for (int k = 0; k < this._curAwardRootList.Count; k++)
            {
                if (k < this._curItemDataList.Count)
                {
                    this._curAwardRootList[k].SetActive(true);
                    this._curAwardList[k].SetItemInfo(this._curItemDataList[k], true, true);
                }
                else
                {
                    this._curAwardRootList[k].SetActive(false);
                }
            }
        }

        /// <summary>
        /// The red dot shows when either the extra reward or the current unit is claimable (state
        /// 1), on both the tab button and the claim button.
        /// </summary>
        private void UpateRedDot()
        {
            bool redPoint = (this._curExtraBoxState == 1) || (this._curShowAwardInfo.award_state == 1);
            OAViewManager.Instance.SetTabBtnRedDotData(this.m_selfOAId, redPoint);
            RedDotCreater.Instance.SetRedDotState(redPoint, this._lqBtn, RedPosition.Top_Right, RedDotType.NormalRed);
        }
    }
}
