/*
 * Shows the result of a star-stone roll, either one reward slot or a row of slots, and offers a
 * repeat roll of the same size or a confirm button. Open stores the result data, subscribes to the
 * effect-end event and starts the ShowResults coroutine, which reveals the rewards and then
 * enables the buttons. Both m_IsFinshDisplayItems and m_IsEffectEnd must be true, and the
 * manager's IsRollingStarStone must be false, before any button acts. A repeat button sends a
 * ReqDiamondBox, and ResponseDiamondBox either redraws this view in place through ResetResultInfo
 * or closes it and hands the response on by event.
 */
using System;

namespace game.modules.starstone.rollstarstone
{
    using Assets.Scripts.lib.eventBus;
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.lib.publicTools;
    using Assets.Scripts.game.common.ui;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.network;
    using game.common;
    using game.common.ui;
    using MsgPb;
    using System.Collections.Generic;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.UI;
    using utils;
    using game.common.info.data;

    public class UIRollStarStoneResultView : ViewBase
    {
        #region UI Field

        [UIList("eff_congratulations_background", 2, 6, false)]
        private List<GameObject> m_BgEffectList;

        [UIList("Image_goods", 1, 5, false)]
        private List<GameObject> m_ItemPosList;

        [UIChild("Panel_goods")]
        private GameObject m_FiveGoodsPanel;

        /// <summary>
        /// Bound to the same child name as m_FiveGoodsPanel, but typed as Animator; the same
        /// pattern pairs the description GameObject and Text fields below.
        /// </summary>
        [UIChild("Panel_goods")]
        private Animator m_FiveGoodsPanelAnim;

        [UIChild("Panel_one_good")]
        private GameObject m_OneGoodPanel;

        [UIChild("Image_good")]
        private GameObject m_OneItemPos;

        [UIChild("btn_zlsc")]
        private Button m_RepeatFiveBtn;

        [UIChild("btn_zlyc")]
        private Button m_RepeatOneBtn;

        [UIChild("btn_qd")]
        private Button m_ConfirmBtn;

        [UIChild("Panel_Btn")]
        private GameObject m_PanelBtn;

        [UIChild("Panel_diamond")]
        private GameObject m_DiamondPanel;

        [UIChild("Panel_gold")]
        private GameObject m_GoldPanel;

        [UIChild("Panel_db")]
        private GameObject m_DbPanel;

        [UIChild("Text_gold")]
        private Text m_GoldPriceText;

        [UIChild("Text_diamond")]
        private Text m_DiamondPriceText;

        [UIChild("Text_db")]
        private Text m_DbPriceText;

        [UIChild("Text_describe")]
        private GameObject m_DescTextObj;

        [UIChild("Text_describe_onetime")]
        private GameObject m_DescTextOnceObj;

        [UIChild("Text_describe")]
        private Text m_DescText;

        [UIChild("Text_describe_onetime")]
        private Text m_DescTextOnce;

        #endregion

        #region Fields

        /// <summary>
        /// Effect objects spawned by SetRollItemInfo for rewards with Frame 5 or more;
        /// ResetEffectObj destroys each one and empties the list, so it holds only the current
        /// round's effects.
        /// </summary>
        private List<GameObject> m_EffectObjList = new List<GameObject>();

        private GameObject[] m_ItemPrefArray;

        private Text[] m_ItemNameArray;

        private GameObject[] m_ItemsShowEffectArray;

        private Transform[] m_ItemsEffectPos;

        private GameObject m_OneItemPref;

        private Text m_OneItemName;

        private GameObject m_OneItemsShowEffect;

        private Transform m_OneItemEffectPos;

        /// <summary>
        /// Set once ShowResults has revealed every reward; cleared by Open and by ResetResultInfo
        /// so the buttons stay blocked during a redraw.
        /// </summary>
        private bool m_IsFinshDisplayItems;

        private RollStarStoneResultInfoData m_Data;

        /// <summary>
        /// Replaced in Awake by the token id from config row 1, so this initial value only lasts
        /// until Awake runs.
        /// </summary>
        private int m_TicketId = 4190005;

        private int m_OneGoldPrice;

        private int m_FiveGoldPrice;

        private int m_OneDiamondPrice;

        private int m_FiveDiamondPrice;

        private GameObject m_CurrentShowBgEffectObj;

        /// <summary>
        /// Set by ReceiveEffectEnd, or by ShowResults on a repeat roll; Back and Close clear it,
        /// ResetResultInfo does not.
        /// </summary>
        private bool m_IsEffectEnd;

        /// <summary>
        /// True after a repeat roll succeeds with retcode 0; it makes ShowResults mark the effect
        /// as ended itself instead of waiting for ReceiveEffectEnd. Only Open resets it.
        /// </summary>
        private bool m_IsRepeat;

        /// <summary>
        /// Reward entries with this item id count as star points in SetRollItemInfo and are skipped
        /// when showing items or scanning frames.
        /// </summary>
        private readonly int m_StarStoneCurrencyId = 5250001;

        #endregion

        #region Methods

        private void Awake()
        {
            // Must run first, because the loop below reads m_ItemPosList and the other tagged
            // fields.
            MonBehaviourExtension.InitAllChildren(this);

            // Per-slot arrays share this length, so index i in each refers to the same slot;
            // ShowResults indexes them by award position, so a result must not have more awards
            // than there are slots.
            int len = m_ItemPosList.Count;
            m_ItemPrefArray = new GameObject[len];
            m_ItemNameArray = new Text[len];
            m_ItemsShowEffectArray = new GameObject[len];
            m_ItemsEffectPos = new Transform[len];

            for (int i = 0; i < len; ++i)
            {
                // Each slot gets its own item prefab under its EffectRoot child, starting hidden
                // until ShowResults reveals it.
                m_ItemPrefArray[i] = this.CreateItemPrefab(PublicTools.FindChild(m_ItemPosList[i], "EffectRoot").transform);
                if (m_ItemPrefArray[i].GetComponent<UIItemHead>() == null) m_ItemPrefArray[i].AddComponent<UIItemHead>();
                m_ItemPrefArray[i].SetActive(false);

                m_ItemNameArray[i] = PublicTools.FindChild(m_ItemPosList[i], "Text_goods").GetComponent<Text>();

                m_ItemsShowEffectArray[i] = PublicTools.FindChild(m_ItemPosList[i], "eff_ty_gezi_lingqu");
                m_ItemsShowEffectArray[i].SetActive(false);
                m_ItemsEffectPos[i] = PublicTools.FindChild(m_ItemPosList[i], "Effect_pos").transform;
            }

            // The single-result slot is built the same way as the row slots, from m_OneItemPos.
            m_OneItemPref = this.CreateItemPrefab(PublicTools.FindChild(m_OneItemPos, "EffectRoot").transform);
            if (m_OneItemPref.GetComponent<UIItemHead>() == null) m_OneItemPref.AddComponent<UIItemHead>();
            m_OneItemPref.SetActive(false);

            m_OneItemsShowEffect = PublicTools.FindChild(m_OneItemPos, "eff_ty_gezi_lingqu");
            m_OneItemsShowEffect.SetActive(false);

            m_OneItemName = PublicTools.FindChild(m_OneItemPos, "Text_goods").GetComponent<Text>();

            m_OneItemEffectPos = PublicTools.FindChild(m_OneItemPos, "Effect_pos").transform;

            m_ConfirmBtn.onClick.AddListener(OnComfirmBtnClicked);
            m_RepeatOneBtn.onClick.AddListener(OnRepeatOneBtnClicked);
            m_RepeatFiveBtn.onClick.AddListener(OnRepeatFiveBtnClicked);

            // Prices and the ticket id come from config row 1 and are read once here;
            // UpdateParamsState only formats them into the price labels.
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            m_OneGoldPrice = commonObj.star_open_box_price02;
            m_FiveGoldPrice = commonObj.star_ten_open_box02;
            m_OneDiamondPrice = commonObj.star_open_box_price01;
            m_FiveDiamondPrice = commonObj.star_ten_open_box01;
            m_TicketId = commonObj.star_box_token_id;
        }

        public override void Open(PanelModelBase model)
        {
            // ResetInfo, called from Back and Close, dereferences m_Data, so the view must be
            // opened with a RollStarStoneResultInfoData before it is closed.
            m_Data = model as RollStarStoneResultInfoData;
            m_IsFinshDisplayItems = false;
            m_IsRepeat = false;

            m_OneGoodPanel.SetActive(m_Data.IsOneTime);
            m_FiveGoodsPanel.SetActive(!m_Data.IsOneTime);

            this.InitView();

            base.Open(model);
        }

        public override void Back()
        {
            // Unsubscribes the handler added in InitView so a later open does not register it
            // twice; Close does the same.
            EventBus.Instance.Remove(UIRollStarStoneManager.UPDATE_ROLL_STARSTONE_EFFECT_END, this.ReceiveEffectEnd);
            m_IsEffectEnd = false;
            this.ResetInfo();
            base.Back();
        }

        public override void Close()
        {
            EventBus.Instance.Remove(UIRollStarStoneManager.UPDATE_ROLL_STARSTONE_EFFECT_END, this.ReceiveEffectEnd);
            m_IsEffectEnd = false;
            this.ResetInfo();
            base.Close();
        }

        private void InitView()
        {
            // Paired with the Remove calls in Back and Close; each Open adds the handler again.
            EventBus.Instance.Add(UIRollStarStoneManager.UPDATE_ROLL_STARSTONE_EFFECT_END, this.ReceiveEffectEnd);

            this.ShowBgEffect();
            this.UpdateParamsState(m_Data.IsOneTime);
            // Buttons and the button panel stay unusable until ShowResults finishes and the
            // effect-end state is reached.
            SetBtnsState(false);
            m_PanelBtn.SetActive(false);
            StartCoroutineManager.Start(this.ShowResults());
        }

        /// <summary>
        /// Picks which cost panel to show: gold rolls always show the gold price; otherwise the
        /// ticket panel wins when the bag holds enough tickets, else the diamond price. Example in
        /// five mode: 7 tickets shows "7/5" on the ticket panel, 3 tickets shows m_FiveDiamondPrice
        /// on the diamond panel.
        /// </summary>
        private void UpdateParamsState(bool isOnce)
        {
            // A null result means no ticket in the bag, which falls through to the diamond branch.
            ItemData ticketItem = BagManager.Instance.GetItemDataByTid(m_TicketId);
            if (isOnce)
            {
                m_OneGoodPanel.SetActive(true);
                m_FiveGoodsPanel.SetActive(false);
                m_RepeatOneBtn.gameObject.SetActive(true);
                m_RepeatFiveBtn.gameObject.SetActive(false);
                if (UIRollStarStoneManager.Instance.GetCurrentRollType() == UIRollStarStoneManager.ENUM_ROLL_STARSTONE_RES.E_GOLD)
                {
                    m_DiamondPanel.SetActive(false);
                    m_GoldPanel.SetActive(true);
                    m_DbPanel.SetActive(false);
                    m_GoldPriceText.text = m_OneGoldPrice.ToString();
                }
                else if (ticketItem != null && ticketItem.num > 0)
                {
                    m_DiamondPanel.SetActive(false);
                    m_GoldPanel.SetActive(false);
                    m_DbPanel.SetActive(true);

                    m_DbPriceText.text = ticketItem.num + "/1";
                }
                else
                {
                    m_DiamondPanel.SetActive(true);
                    m_GoldPanel.SetActive(false);
                    m_DbPanel.SetActive(false);
                    m_DiamondPriceText.text = m_OneDiamondPrice.ToString();
                }

                // Hides the slot until ShowResults fills and shows it, so stale rewards from a
                // previous round are not seen.
                m_OneItemName.gameObject.SetActive(false);
                if (m_OneItemPref != null) m_OneItemPref.SetActive(false);
            }
            else
            {
                m_OneGoodPanel.SetActive(false);
                m_FiveGoodsPanel.SetActive(true);
                m_RepeatOneBtn.gameObject.SetActive(false);
                m_RepeatFiveBtn.gameObject.SetActive(true);
                if (UIRollStarStoneManager.Instance.GetCurrentRollType() == UIRollStarStoneManager.ENUM_ROLL_STARSTONE_RES.E_GOLD)
                {
                    m_DiamondPanel.SetActive(false);
                    m_GoldPanel.SetActive(true);
                    m_DbPanel.SetActive(false);
                    m_GoldPriceText.text = m_FiveGoldPrice.ToString();
                }
                else if (ticketItem != null && ticketItem.num >= 5)
                {
                    m_GoldPanel.SetActive(false);
                    m_DiamondPanel.SetActive(false);
                    m_DbPanel.SetActive(true);

                    m_DbPriceText.text = ticketItem.num + "/5";
                }
                else
                {
                    m_DiamondPanel.SetActive(true);
                    m_GoldPanel.SetActive(false);
                    m_DbPanel.SetActive(false);
                    m_DiamondPriceText.text = m_FiveDiamondPrice.ToString();
                }

                for (int i = 0; i < m_ItemPosList.Count; i++)
                {
                    m_ItemNameArray[i].gameObject.SetActive(false);
                    if (m_ItemPrefArray[i] != null) m_ItemPrefArray[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Destroys the spawned high-frame effects from the previous display so they do not pile up
        /// across repeat rolls.
        /// </summary>
        private void ResetEffectObj()
        {
            for (int i = 0; i < m_EffectObjList.Count; i++)
            {
                GameObject.Destroy(m_EffectObjList[i]);
            }
            m_EffectObjList.Clear();

            if (m_CurrentShowBgEffectObj != null) m_CurrentShowBgEffectObj.SetActive(false);
        }

        private void HideItemsShowEffect()
        {
            m_OneItemsShowEffect.SetActive(false);
            for (int i = 0; i < m_ItemsShowEffectArray.Length; ++i)
            {
                m_ItemsShowEffectArray[i].SetActive(false);
            }
        }

        /// <summary>
        /// Clears the visible result: destroys spawned effects, hides the reveal effects and hides
        /// whichever panel and names m_Data.IsOneTime selected.
        /// </summary>
        private void ResetInfo()
        {
            this.ResetEffectObj();
            this.HideItemsShowEffect();

            if (m_Data.IsOneTime)
            {
                m_OneGoodPanel.SetActive(false);
                m_OneItemName.gameObject.SetActive(false);
            }
            else
            {
                m_FiveGoodsPanel.SetActive(false);
                for (int i = 0; i < m_ItemNameArray.Length; i++)
                {
                    m_ItemNameArray[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Scans every non-currency reward, building an ItemData for each, and keeps the highest
        /// Frame seen, starting from 2; single mode looks only at the first award.
        /// </summary>
        private void ShowBgEffect()
        {
            int maxFrame = 2;
            if (m_Data.IsOneTime)
            {
                Award awards = m_Data.ItemInfo.award[0];
                for (int j = 0; j < awards.item_awards.Count; j++)
                {
                    int itemTid = awards.item_awards[j].item_id;
                    int itemNum = awards.item_awards[j].num;
                    if (itemTid == m_StarStoneCurrencyId) continue;
                    ItemData item = new ItemData(itemTid, itemNum);
                    if (item.Frame > maxFrame) maxFrame = item.Frame;
                }
            }
            else
            {
                for (int i = 0; i < m_Data.ItemInfo.award.Count; i++)
                {
                    Award awards = m_Data.ItemInfo.award[i];
                    for (int j = 0; j < awards.item_awards.Count; j++)
                    {
                        int itemTid = awards.item_awards[j].item_id;
                        int itemNum = awards.item_awards[j].num;
                        if (itemTid == m_StarStoneCurrencyId) continue;
                        ItemData item = new ItemData(itemTid, itemNum);
                        if (item.Frame > maxFrame) maxFrame = item.Frame;
                    }
                }
            }
        }

        /// <summary>
        /// Single mode reveals its one reward at once; row mode waits DisplayItemInterval before
        /// each slot and once more after the last. Example: five awards at 0.05 seconds wait 6 ×
        /// 0.05 = 0.3 seconds before the buttons enable.
        /// </summary>
        IEnumerator ShowResults()
        {
            int starPoint = 0;
            if (m_Data.IsOneTime)
            {
                m_OneItemPref.SetActive(true);
                // starPoint collects the amount of every star-stone currency entry across the
                // revealed awards.
                this.SetRollItemInfo(m_OneItemPref, m_Data.ItemInfo.award[0], m_OneItemEffectPos, ref starPoint);

                SoundPlay.Instance.PlayEffectByID(113);

                m_OneItemsShowEffect.SetActive(true);
                m_OneItemName.gameObject.SetActive(true);

                // Gold rolls and other rolls use different description texts; row mode below makes
                // the same choice.
                if (UIRollStarStoneManager.Instance.GetCurrentRollType() == UIRollStarStoneManager.ENUM_ROLL_STARSTONE_RES.E_GOLD)
                    m_DescTextOnce.text = TextCsv.Load("starstone_rollbox_tips14");
                else
                    m_DescTextOnce.text = TextCsv.Load("starstone_rollbox_tips09");

                m_DescTextOnceObj.SetActive(true);
                m_DescTextObj.SetActive(false);
            }
            else
            {
                if (UIRollStarStoneManager.Instance.GetCurrentRollType() == UIRollStarStoneManager.ENUM_ROLL_STARSTONE_RES.E_GOLD)
                    m_DescText.text = TextCsv.Load("starstone_rollbox_tips14");
                else
                    m_DescText.text = TextCsv.Load("starstone_rollbox_tips10");

                m_DescTextOnceObj.SetActive(false);
                m_DescTextObj.SetActive(true);

                int itemNum = m_Data.ItemInfo.award.Count;
                for (int i = 0; i < itemNum; i++)
                {
                    // The wait comes before each reveal, so even the first slot appears only after
                    // one interval.
                    yield return Yielders.WaitForSeconds(m_Data.DisplayItemInterval);

                    m_ItemPrefArray[i].SetActive(true);
                    this.SetRollItemInfo(m_ItemPrefArray[i], m_Data.ItemInfo.award[i], m_ItemsEffectPos[i], ref starPoint);

                    SoundPlay.Instance.PlayEffectByID(113);

                    m_ItemsShowEffectArray[i].SetActive(true);
                    m_ItemNameArray[i].gameObject.SetActive(true);
                }

                yield return Yielders.WaitForSeconds(m_Data.DisplayItemInterval);
            }


            // Display is done, but CheckIsEffectPlayEnd also needs m_IsEffectEnd, which comes from
            // ReceiveEffectEnd or the repeat branch below.
            m_IsFinshDisplayItems = true;
            SetBtnsState(true);

            // Releases the roll lock so the button handlers no longer return early.
            UIRollStarStoneManager.Instance.IsRollingStarStone = false;

            if (m_IsRepeat)
            {
                //重复抽取
                m_IsEffectEnd = true;
                // On a repeat roll the panel is shown here rather than in ReceiveEffectEnd, so the
                // row of buttons returns once the new results are shown.
                m_PanelBtn.SetActive(true);

                this.CheckStarStoneNumbers();
            }
        }


        /// <summary>
        /// For each entry in the award, currency entries add their amount to starPoints and are
        /// skipped; every other entry is written into the same UIItemHead, so the last non-currency
        /// entry is the one left shown. Example: entries of 30 currency and one Frame-5 item add 30
        /// and show that item with a spawned effect.
        /// </summary>
        private void SetRollItemInfo(GameObject itemObj, Award award, Transform effParent, ref int starPoints)
        {
            for (int j = 0; j < award.item_awards.Count; j++)
            {
                int itemTid = award.item_awards[j].item_id;
                int itemNum = award.item_awards[j].num;
                if (itemTid == m_StarStoneCurrencyId)
                {
                    starPoints += itemNum;
                    continue;
                }

                ItemData item = new ItemData(itemTid, itemNum);
                UIItemHead head = itemObj.GetComponent<UIItemHead>();
                if (head == null) head = itemObj.AddComponent<UIItemHead>();
                head.SetItemInfo(item, 0, true, true, true);

                // Rewards with Frame 5 or higher get an extra effect under effParent; it is
                // tracked in m_EffectObjList so ResetEffectObj can destroy it.
                if (item.Frame >= 5)
                {
                    GameObject levelUpEffectObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_danka_02.prefab", null, true);
                    levelUpEffectObj.transform.SetParent(effParent.transform, false);
                    m_EffectObjList.Add(levelUpEffectObj);
                }
            }
        }

        private void SetBtnsState(bool canBeClicked)
        {
            m_RepeatOneBtn.interactable = canBeClicked;
            m_RepeatFiveBtn.interactable = canBeClicked;
            m_ConfirmBtn.interactable = canBeClicked;
        }

        /// <summary>
        /// SetParent keeps the world position, so the local position and scale are reset afterwards
        /// to place the prefab at the origin of its slot at unit size.
        /// </summary>
        private GameObject CreateItemPrefab(Transform parent)
        {
            var obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            obj.transform.SetParent(parent);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            return obj;
        }

        #endregion

        #region Events

        private void OnComfirmBtnClicked()
        {
            // Ignores clicks while a roll request is still awaiting its response.
            if (UIRollStarStoneManager.Instance.IsRollingStarStone) return;

            if (this.CheckIsEffectPlayEnd())
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

                EventBus.Instance.Dispatch(UIRollStarStoneManager.CLOSE_ROLL_STARSTONE_RESULT_VIEW);

                // Clears the roll lock before going back so the roll screen can start a new roll.
                UIRollStarStoneManager.Instance.IsRollingStarStone = false;
                this.Back();
            }
        }

        private void OnRepeatOneBtnClicked()
        {
            if (UIRollStarStoneManager.Instance.IsRollingStarStone) return;

            if (this.CheckIsEffectPlayEnd())
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                // The ticket panel being visible means UpdateParamsState found enough tickets, so
                // the repeat is charged in tickets; otherwise gold or diamond follows the current
                // roll resource.
                if (m_DbPanel.activeSelf)
                    UIRollStarStoneManager.Instance.CurrentRollType = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketOne;
                else
                {
                    if (UIRollStarStoneManager.Instance.GetCurrentRollType() == UIRollStarStoneManager.ENUM_ROLL_STARSTONE_RES.E_GOLD)
                        UIRollStarStoneManager.Instance.CurrentRollType = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_GoldOne;
                    else
                        UIRollStarStoneManager.Instance.CurrentRollType = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondOne;
                }
                // The manager turns the CurrentRollType set above into the request's type and
                // times.
                this.RequestDiamondBox();

                // Set after sending, so the button handlers return early until the response clears
                // it in ShowResults or an error branch.
                UIRollStarStoneManager.Instance.IsRollingStarStone = true;
            }
        }

        private void OnRepeatFiveBtnClicked()
        {
            if (UIRollStarStoneManager.Instance.IsRollingStarStone) return;

            if (this.CheckIsEffectPlayEnd())
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                // Same resource choice as the single repeat, with the five-roll types.
                if (m_DbPanel.activeSelf)
                    UIRollStarStoneManager.Instance.CurrentRollType = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketFive;
                else
                {
                    if (UIRollStarStoneManager.Instance.GetCurrentRollType() == UIRollStarStoneManager.ENUM_ROLL_STARSTONE_RES.E_GOLD)
                        UIRollStarStoneManager.Instance.CurrentRollType = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_GoldFive;
                    else
                        UIRollStarStoneManager.Instance.CurrentRollType = UIRollStarStoneManager.ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondFive;
                }
                this.RequestDiamondBox();

                UIRollStarStoneManager.Instance.IsRollingStarStone = true;
            }
        }

        /// <summary>
        /// True only when both the reveal and the effect-end state are done.
        /// </summary>
        private bool CheckIsEffectPlayEnd()
        {
            if (m_IsFinshDisplayItems && m_IsEffectEnd) return true;
            return false;
        }

        private void CheckStarStoneNumbers()
        {
            // The callback closes this view and broadcasts the close event; when it runs is up to
            // BagManager.
            BagManager.Instance.CheckTooManyStarStone(null, () =>
            {
                this.Back();
                EventBus.Instance.Dispatch(UIRollStarStoneManager.CLOSE_ROLL_STARSTONE_RESULT_VIEW);
            });
        }

        /// <summary>
        /// Effect-end handler from the event bus: marks the effect as done, shows the buttons and
        /// runs the star-stone count check.
        /// </summary>
        private void ReceiveEffectEnd(SimpleEvent se)
        {
            m_IsEffectEnd = true;
            m_PanelBtn.SetActive(true);

            this.CheckStarStoneNumbers();
        }

        #endregion

        #region Network

        private void RequestDiamondBox()
        {
            // Clears the current results before the request so old rewards and effects are not
            // shown while waiting.
            this.ResetInfo();
            m_DescTextObj.SetActive(false);
            m_DescTextOnceObj.SetActive(false);

            ReqDiamondBox req = new ReqDiamondBox();
            int rollType, rollTimes;
            UIRollStarStoneManager.Instance.GetRollTypeAndTimes(out rollType, out rollTimes);
            req.type = rollType;
            req.times = rollTimes;
            // The reply is handled by ResponseDiamondBox.
            DOAService.Instance.CallRemote(Command.REQ_DIAMOND_BOX, req, Command.RET_DIAMOND_BOX, ResponseDiamondBox);
        }

        private void ResponseDiamondBox(byte[] msg)
        {
            RetDiamondBox response = ProtobufHelper.DeSerialize<RetDiamondBox>(msg);
            switch (response.retcode)
            {
                case 0:
                    // A successful repeat keeps m_IsRepeat set, so the next ShowResults shows the
                    // buttons itself.
                    m_IsRepeat = true;
                    // A multi-award reply is redrawn in this view; a single-award reply closes it
                    // and passes the response to the roll screen through the START event.
                    if (response.award.Count > 1)
                    {
                        this.ResetResultInfo(response);
                    }
                    else
                    {
                        this.Back();
                        var se = new SimpleEvent(UIRollStarStoneManager.START_ROLL_STARSTONE_FROM_RESULT_VIEW);
                        se.data = new object[] { response };
                        EventBus.Instance.Dispatch(se);
                    }
                    break;
                // Retcodes 1 and 2 close the view, show a message and release the roll lock; any
                // other retcode matches no case and nothing is done.
                case 1:
                    this.Back();
                    // Gold rolls and other rolls show different shortage messages.
                    if (UIRollStarStoneManager.Instance.GetCurrentRollType() == UIRollStarStoneManager.ENUM_ROLL_STARSTONE_RES.E_GOLD)
                        AlertPup.Instance().AlertOfTextID("Tips_gold_lack_1");
                    else
                        AlertPup.Instance().AlertOfTextID("Tips_clone_19");

                    EventBus.Instance.Dispatch(UIRollStarStoneManager.CLOSE_ROLL_STARSTONE_RESULT_VIEW);
                    UIRollStarStoneManager.Instance.IsRollingStarStone = false;
                    break;
                case 2:
                    this.Back();
                    AlertPup.Instance().AlertOfTextID("UI_niudan_gold_tips1");
                    EventBus.Instance.Dispatch(UIRollStarStoneManager.CLOSE_ROLL_STARSTONE_RESULT_VIEW);
                    UIRollStarStoneManager.Instance.IsRollingStarStone = false;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds m_Data from the reply and repeats the InitView display steps without
        /// subscribing to the event again. m_IsEffectEnd is left true from the previous round, so
        /// once this display ends the buttons depend only on m_IsFinshDisplayItems and the roll
        /// lock.
        /// </summary>
        private void ResetResultInfo(RetDiamondBox response)
        {
            m_IsFinshDisplayItems = false;

            // update new param data
            RollStarStoneResultInfoData data = new RollStarStoneResultInfoData();
            data.ItemInfo = response;
            // Replies with one award or none are treated as single mode, though ResponseDiamondBox
            // only sends replies with more than one award here.
            data.IsOneTime = response.award.Count <= 1;
            // Repeat rounds use a fixed 0.05-second reveal step instead of the interval passed to
            // Open.
            data.DisplayItemInterval = 0.05f;
            m_Data = data;

            m_OneGoodPanel.SetActive(m_Data.IsOneTime);
            m_FiveGoodsPanel.SetActive(!m_Data.IsOneTime);

            this.ShowBgEffect();
            this.UpdateParamsState(m_Data.IsOneTime);
            this.SetBtnsState(false);
            m_PanelBtn.SetActive(false);
            StartCoroutineManager.Start(this.ShowResults());
        }
    }
}
