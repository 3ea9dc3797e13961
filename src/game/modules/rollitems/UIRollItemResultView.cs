/*
 * Shows the outcome of a single or ten-item roll and lets the player confirm it or roll again.
 * Open stores the RollInfoData, switches between the single and ten-item layouts, and picks a
 * background effect and frame colour from the highest item Frame among the awards. A coroutine
 * then reveals the items. A single roll shows at once; a ten-item roll shows one award per
 * interval. While revealing, it adds item 4140001 into the fate point count. The buttons stay
 * locked until that coroutine ends. Repeat buttons clear the view and send a server request, and
 * the response handler closes this view and passes the result on through EventBus.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using jalvonia.game.common.network;
using MsgPb;
using utils;

namespace game.modules.rollitems
{
    /// <summary>
    /// 滚动物品显示物品的界面
    /// </summary>
    public class UIRollItemResultView : ViewBase
    {
        #region UI-Property
        /// <summary>
        /// Root of the whole result layout: InitView turns it on and ResetInfo turns it off.
        /// </summary>
        [UIChild("UIRollItemsPrefab")]
        private GameObject m_UIRootObj;
        /// <summary>
        /// ShowBgEffect indexes this list with maxFrame - 2, so Frame 2 uses the first entry and
        /// each higher frame the next one.
        /// </summary>
        [UIList("eff_congratulations_background", 2, 6, false)]
        private List<GameObject> m_BgEffectList;

        [UIChild("Panel_goods_one")]
        private GameObject m_OneItemObj;
        [UIChild("Image_goods_pos")]
        private GameObject m_OneItemPos;
        [UIChild("eff_ty_gezi_lingqu")]
        private GameObject m_OneItemsShowEffect; //显示一个物品的特效
        [UIChild("Effect_pos")]
        private Transform m_OneItemEffectPos; //特效的位置

        [UIChild("Panel_goods_ten")]
        private GameObject m_TenItemsObj;
        /// <summary>
        /// Index i here matches award i, m_ItemPrefObjArray[i], m_TenItemsShowEffectList[i] and
        /// m_TenItemsEffPosList[i] in the ten-item path.
        /// </summary>
        [UIList("Image_goods_pos", 1, 10, false)]
        private List<GameObject> m_TenItemsPosList;
        [UIList("eff_ty_gezi_lingqu", 1, 10, false)]
        private List<GameObject> m_TenItemsShowEffectList; //显示10个物品的特效
        [UIList("Effect_pos", 1, 10, false)]
        private List<Transform> m_TenItemsEffPosList;


        [UIChild("btn_qd")]
        private Button m_ConfirmBtn;
        [UIChild("btn_zlyc")]
        private Button m_RepeatOneBtn;
        [UIChild("btn_zlsc")]
        private Button m_RepeatTenBtn;

        [UIChild("Text_card_diamond_num")]
        private Text m_NeedDiamondNum;
        [UIChild("Text_fate_point_num")]
        private Text m_GetFatePointsNum;

        [UIChild("Image_zhezhao")]
        private GameObject m_Mask;

        [UIChild("Panel_card_diamond_num")]
        private GameObject m_DiamondPanel;
        [UIChild("Panel_card_jz_num")]
        private GameObject m_JZPanel;
        [UIChild("Text_card_jz_num")]
        private Text m_JZNumText; //消耗兑换券的数量

        [UIChild("Text_remaiderTimes")]
        private Text m_RemainderTimesText;
        
        [UIChild("Image_goods_frame28")]
        private Image m_BgFrame1;
        [UIChild("Image_goods_frame28_2")]
        private Image m_BgFrame2;
        #endregion

        //静态数据
        private RollInfoData m_Data;

        /// <summary>
        /// Created the first time a single roll is shown, then kept and reused by later opens.
        /// ResetInfo and UpdateParamsState only hide it.
        /// </summary>
        private GameObject m_ItemPrefObj; //单抽时的预制

        /// <summary>
        /// Slots are created lazily, one per award index, and reused across opens like
        /// m_ItemPrefObj.
        /// </summary>
        private GameObject[] m_ItemPrefObjArray; //十连抽时的预制
        /// <summary>
        /// Holds the effects spawned by SetRollItemInfo for items with Frame 5 or more. Unlike the
        /// item prefabs, these are destroyed in ResetEffectObj on every reset.
        /// </summary>
        private List<GameObject> m_EffectObjList = new List<GameObject>(); //品阶变化上的特效

        /// <summary>
        /// Set false in Open and true only when ShowRollItemResults finishes. CheckIsEffectPlayEnd
        /// reads it first.
        /// </summary>
        private bool m_IsFinshDisplayItems;

        //当前显示的背景光效
        private GameObject m_CurrentShowBgEffectObj;
        /// <summary>
        /// Five colours, alpha 0.54, indexed with maxFrame - 2 like m_BgEffectList, so they cover
        /// Frame values 2 through 6.
        /// </summary>
        private List<Color> m_BgFrameColorList;

        public UIRollItemResultView()
        {
            
        }

        void Awake()
        {
            // Runs first because every following line in Awake uses the attributed child fields.
            this.InitAllChildren();
            m_ConfirmBtn.onClick.AddListener(OnComfirmBtnClicked);
            m_RepeatOneBtn.onClick.AddListener(OnRepeatOneBtnClicked);
            m_RepeatTenBtn.onClick.AddListener(OnRepeatTenBtnClicked);
            // Sized for the ten position slots of the ten-item layout.
            m_ItemPrefObjArray = new GameObject[10];
            m_JZPanel.SetActive(false);
            // Starts with every reveal effect hidden; the coroutine switches them on one by one.
            HideItemsShowEffect();

            m_BgFrameColorList = new List<Color>()
            {
                new Color(0f, 1f, 0.53f, 0.54f),
                new Color(0f, 0.47f, 1f, 0.54f),
                new Color(0.88f, 0.17f, 1f, 0.54f),
                new Color(1f, 0.467f, 0f, 0.54f),
                new Color(1f, 0.196f, 0.12f, 0.54f),
            };
        }

        public override void Open(PanelModelBase model)
        {
            // The flag is cleared before InitView so button clicks stay gated until the new reveal
            // completes.
            m_Data = model as RollInfoData;
            m_IsFinshDisplayItems = false;
            InitView(m_Data);
            base.Open(model);
        }

        public override void Back()
        {
            // ResetInfo reads m_Data.IsOneTime, so Back and Close expect Open to have set m_Data
            // first.
            ResetInfo();
            base.Back();
        }
        public override void Close()
        {
            ResetInfo();
            base.Close();
        }

        #region 重置数据
        /// <summary>
        /// 清理特效物体
        /// </summary>
        private void ResetEffectObj()
        {
            for (int i = 0; i < m_EffectObjList.Count; ++i)
            {
                // These effects were created per roll, so they are destroyed rather than pooled.
                GameObject.Destroy(m_EffectObjList[i]);
            }
            m_EffectObjList.Clear();
            // The background effect belongs to m_BgEffectList and is reused, so it is only hidden.
            if (m_CurrentShowBgEffectObj != null)
            {
                m_CurrentShowBgEffectObj.SetActive(false);
            }
        }

        /// <summary>
        /// 隐藏显示物品时的特效
        /// </summary>
        private void HideItemsShowEffect()
        {
            m_OneItemsShowEffect.SetActive(false);
            for (int i = 0; i < m_TenItemsShowEffectList.Count; ++i)
            {
                m_TenItemsShowEffectList[i].SetActive(false);
            }
        }

        /// <summary>
        /// 重置界面
        /// </summary>
        private void ResetInfo()
        {
            // Only the layout of the current mode is hidden here. Leftover item prefabs are hidden
            // later, by UpdateParamsState on the next open.
            ResetEffectObj();
            HideItemsShowEffect();
            if (m_Data.IsOneTime)
            {
                m_OneItemObj.SetActive(false);
                GameObject itemNameObj = PublicTools.FindChild(m_OneItemPos, "Text_goods");
                if (itemNameObj != null)
                {
                    itemNameObj.SetActive(false);
                }
            }
            else
            {
                m_TenItemsObj.SetActive(false);
                for (int i = 0; i < m_TenItemsPosList.Count; ++i)
                {
                    GameObject itemNameObj = PublicTools.FindChild(m_TenItemsPosList[i], "Text_goods");
                    if (itemNameObj != null)
                    {
                        itemNameObj.SetActive(false);
                    }
                    // Walks m_TenItemsShowEffectList with the count of m_TenItemsPosList, so both
                    // lists must be the same length.
                    m_TenItemsShowEffectList[i].SetActive(false);
                }
            }
            m_UIRootObj.SetActive(false);
        }
        #endregion

        #region 刷新界面
        /// <summary>
        /// 刷新界面显示
        /// </summary>
        /// <param name="data"></param>
        private void InitView(RollInfoData data)
        {
            // The order matters: show the root and choose the layout, pick the background, lock
            // the buttons, then start the reveal. The reveal runs through StartCoroutineManager,
            // not this component's own StartCoroutine.
            m_UIRootObj.SetActive(true);
            UpdateParamsState(data.IsOneTime);
            ShowBgEffect(data);
            SetBtnsState(false);
            StartCoroutineManager.Start(ShowRollItemResults(data));
        }

        /// <summary>
        /// maxFrame starts at 2, so items with a lower Frame still use the Frame 2 effect. For
        /// example, award frames 3, 5 and 4 give maxFrame 5 and index 3, the fourth effect and
        /// colour (1, 0.467, 0, 0.54). A single roll looks only at award[0].
        /// </summary>
        private void ShowBgEffect(RollInfoData data)
        {
            //1、根据获得的物品信息来判定 播放哪一个背景光效
            //获得的物品可能时不同品阶的物品，以品阶最高为准
            int maxFrame = 2;
            if (data.IsOneTime)
            {
                Award award = data.ItemInfo.award[0];
                for (int j = 0; j < award.item_awards.Count; ++j)
                {
                    int tid = award.item_awards[j].item_id;
                    int num = award.item_awards[j].num;
                    //4140001是欢乐值
                    if (tid == 4140001)
                    {
                        continue;
                    }
                    ItemData itemData = new ItemData(tid, num);
                    if (itemData.Frame > maxFrame)
                    {
                        maxFrame = itemData.Frame;
                    }
                }
            }
            else
            {
                for (int i = 0; i < data.ItemInfo.award.Count; ++i)
                {
                    Award award = data.ItemInfo.award[i];
                    for (int j = 0; j < award.item_awards.Count; ++j)
                    {
                        int tid = award.item_awards[j].item_id;
                        int num = award.item_awards[j].num;
                        //4140001是欢乐值
                        if (tid == 4140001)
                        {
                            continue;
                        }
                        ItemData itemData = new ItemData(tid, num);
                        if (itemData.Frame > maxFrame)
                        {
                            maxFrame = itemData.Frame;
                        }
                    }
                }
            }

            // The same index picks both the effect and the frame colour, so the two lists must
            // stay parallel.
            m_CurrentShowBgEffectObj = m_BgEffectList[maxFrame - 2];
            m_BgFrame1.color = m_BgFrameColorList[maxFrame - 2];
            m_BgFrame2.color = m_BgFrameColorList[maxFrame - 2];
            m_CurrentShowBgEffectObj.SetActive(true);
        }

        /// <summary>
        /// fatePoints is passed by ref through every SetRollItemInfo call, so the displayed number
        /// is a running total over all awards. The buttons unlock only after the last award is
        /// shown.
        /// </summary>
        private IEnumerator ShowRollItemResults(RollInfoData data)
        {
            int fatePoints = 0; //命运点
            if (data.IsOneTime) //单抽
            {
                if (m_ItemPrefObj == null)
                {
                    // The loaded prefab is placed under the slot with position and scale reset, so
                    // it sits exactly on the slot.
                    m_ItemPrefObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                    m_ItemPrefObj.transform.SetParent(m_OneItemPos.transform);
                    m_ItemPrefObj.transform.localPosition = Vector3.zero;
                    m_ItemPrefObj.transform.localScale = Vector3.one;
                }
                m_ItemPrefObj.SetActive(true);
                SetRollItemInfo(m_ItemPrefObj, data.ItemInfo.award[0], m_OneItemEffectPos,ref fatePoints);
                SoundPlay.Instance.PlayEffectByID(113);
                //显示一个的时候播放收获的特效
                m_OneItemsShowEffect.SetActive(true);
                //显示获得的命运点数量
                m_GetFatePointsNum.text = fatePoints.ToString();
            }
            else //十连抽 按间隔依次显示
            {
                for (int i = 0; i < data.ItemInfo.award.Count; ++i)
                {
                    // The wait comes before each award, so even the first item appears only after
                    // one DisplayItemInterval. With ten awards at 0.2, the last one shows after
                    // about 2 seconds.
                    yield return Yielders.WaitForSeconds(m_Data.DisplayItemInterval);
                    if (m_ItemPrefObjArray[i] == null)
                    {
                        m_ItemPrefObjArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                        m_ItemPrefObjArray[i].transform.SetParent(m_TenItemsPosList[i].transform);
                        m_ItemPrefObjArray[i].transform.localPosition = Vector3.zero;
                        m_ItemPrefObjArray[i].transform.localScale = Vector3.one;
                    }
                    m_ItemPrefObjArray[i].SetActive(true);
                    // Each award gets its own effect anchor, so high-frame effects line up with
                    // their slot.
                    SetRollItemInfo(m_ItemPrefObjArray[i], data.ItemInfo.award[i], m_TenItemsEffPosList[i], ref fatePoints);
                    SoundPlay.Instance.PlayEffectByID(113);
                    //显示一个的时候播放收获的特效
                    m_TenItemsShowEffectList[i].SetActive(true);
                    //显示获得的命运点数量
                    m_GetFatePointsNum.text = fatePoints.ToString();
                }
            }
            // The flag is set only after the loop, so CheckIsEffectPlayEnd returns true from here
            // on.
            m_IsFinshDisplayItems = true;
            SetBtnsState(true);
        }

        /// <summary>
        /// 根据参数设置按钮的点击状态
        /// </summary>
        /// <param name="canBeClicked"></param>
        private void SetBtnsState(bool canBeClicked)
        {
            m_RepeatOneBtn.interactable = canBeClicked;
            m_RepeatTenBtn.interactable = canBeClicked;
            m_ConfirmBtn.interactable = canBeClicked;
        }

        /// <summary>
        /// Each entry of one Award is handled in turn. Item 4140001 adds its num to fatePoints;
        /// every other entry is written onto the same UIItemHead of itemPosObj. If an Award holds
        /// several such items, the head ends up showing the last one, but a high-frame effect is
        /// spawned for each.
        /// </summary>
        private void SetRollItemInfo(GameObject itemPosObj, Award award, Transform effParent, ref int fatePoints)
        {
            for (int i = 0; i < award.item_awards.Count; ++i)
            {
                int tid = award.item_awards[i].item_id;
                int num = award.item_awards[i].num;
                //4140001是欢乐值
                if (tid == 4140001)
                {
                    fatePoints += num;
                    continue;
                }
                ItemData itemData = new ItemData(tid, num);
                UIItemHead itemHead = itemPosObj.GetComponent<UIItemHead>();
                if (itemHead == null)
                {
                    // The UIItemHead is added on first use and then reused, since the prefab
                    // objects persist across opens.
                    itemHead = itemPosObj.AddComponent<UIItemHead>();
                }
                itemHead.SetItemInfo(itemData, 0, true,true,true);
                //高品阶物品显示背景特效
                if (itemData.Frame >= 5)
                {
                    // Frame exactly 5 uses eff_icon_gezi_4 and any Frame above 5 uses
                    // eff_icon_gezi_5; Frame below 5 spawns nothing.
                    GameObject effectObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/" + (itemData.Frame <= 5 ? "eff_icon_gezi_4.prefab" : "eff_icon_gezi_5.prefab"), null, true);
                    // Passing false keeps the local transform, which is then set to zero offset
                    // and 0.8 scale under the anchor.
                    effectObj.transform.SetParent(effParent, false);
                    effectObj.transform.localPosition = Vector3.zero;
                    effectObj.transform.localScale = Vector3.one * 0.8f;
                    // Recorded so ResetEffectObj can destroy it when the view resets.
                    m_EffectObjList.Add(effectObj);
                }
            }
        }

        /// <summary>
        /// 更新大匣子道具状态
        /// </summary>
        /// <param name="isOnce"></param>
        private void UpdateParamsState(bool isOnce)
        {
            // The count of bag item 4190003 decides the cost panel. A single roll needs at least 1
            // and a ten-item roll at least 10, the > 9 check. For example, holding 7 in ten mode
            // shows the diamond panel with the ten_open_box price. Holding 12 shows "12/10" on the
            // ticket panel.
            ItemData itemData = BagManager.Instance.GetItemDataByTid(4190003);
            if (isOnce)
            {
                //单抽
                m_OneItemObj.SetActive(true);
                m_TenItemsObj.SetActive(false);
                m_RepeatOneBtn.gameObject.SetActive(true);
                m_RepeatTenBtn.gameObject.SetActive(false);
                if (itemData != null && itemData.num > 0)
                {
                    //高级兑换卷满足需求，消耗品换卷
                    m_DiamondPanel.SetActive(false);
                    // m_JZPanel.activeSelf set here later tells the repeat handlers whether to use
                    // the ticket or the diamond roll type.
                    m_JZPanel.SetActive(true);
                    m_JZNumText.text = itemData.num + "/" + 1;
                }
                else
                {
                    //钻石兑换
                    m_DiamondPanel.SetActive(true);
                    // The prices come from the CommonObj static data entry with id 1.
                    m_NeedDiamondNum.text = StaticData.GetData<CommonObj>(1).open_box_price.ToString();
                    m_JZPanel.SetActive(false);
                }
                //转盘的时候没有物品名称
                GameObject itemNameObj = PublicTools.FindChild(m_OneItemPos, "Text_goods");
                if (itemNameObj != null)
                {
                    itemNameObj.SetActive(false);
                }
                // The previous roll's item is hidden until the coroutine shows it again with new
                // data.
                if (m_ItemPrefObj != null)
                {
                    m_ItemPrefObj.SetActive(false);
                }
            }
            else
            {
                //十连抽
                m_OneItemObj.SetActive(false);
                m_TenItemsObj.SetActive(true);
                m_RepeatOneBtn.gameObject.SetActive(false);
                m_RepeatTenBtn.gameObject.SetActive(true);
                if (itemData != null && itemData.num > 9)
                {
                    //高级兑换卷满足需求，消耗品换卷
                    m_DiamondPanel.SetActive(false);
                    m_JZPanel.SetActive(true);
                    m_JZNumText.text = itemData.num + "/" + 10;
                }
                else
                {
                    //钻石兑换
                    m_DiamondPanel.SetActive(true);
                    m_NeedDiamondNum.text = StaticData.GetData<CommonObj>(1).ten_open_box.ToString();
                    m_JZPanel.SetActive(false);
                }
                
                for (int i = 0; i < m_TenItemsPosList.Count; ++i)
                {
                    GameObject itemNameObj = PublicTools.FindChild(m_TenItemsPosList[i], "Text_goods");
                    if (itemNameObj != null)
                    {
                        itemNameObj.SetActive(false);
                    }
                    // Slots not used by the current roll stay hidden, because only award indexes
                    // are reactivated in the coroutine.
                    if (m_ItemPrefObjArray[i] != null)
                    {
                        m_ItemPrefObjArray[i].SetActive(false);
                    }
                }
            }
        }
        #endregion

        #region message or protocol handler
        private void OnMaskClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            EventBus.Instance.Dispatch(UIRollEvent.CLOSE_ROLL_RESULT_VIEW);
            Back();
        }

        /// <summary>
        /// 点击确认按钮
        /// </summary>
        private void OnComfirmBtnClicked()
        {
            // Buttons are non-interactable until the reveal ends, so this check is a second gate
            // on top of interactable.
            if (CheckIsEffectPlayEnd()) //条件满足则返回
            {
                // It dispatches the close event before Back, so listeners learn of the close
                // before this view resets itself.
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                EventBus.Instance.Dispatch(UIRollEvent.CLOSE_ROLL_RESULT_VIEW);
                Back();
            }
        }

        /// <summary>
        /// 点击重复抽取当前单个道具
        /// </summary>
        private void OnRepeatOneBtnClicked()
        {
            if (CheckIsEffectPlayEnd())
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                // The roll type is stored on the manager before the request, so the result of the
                // next roll can be told apart as a ticket or diamond roll.
                if (m_JZPanel.activeSelf)
                {
                    UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_TicketOne;
                }
                else
                {
                    UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondOne;
                }
                // The same cost source, ticket or diamond, is used as the one shown in the panel.
                RequestDiamondBox(1);
            }
        }

        /// <summary>
        /// 点击重复抽取当前10个道具
        /// </summary>
        private void OnRepeatTenBtnClicked()
        {
            if (CheckIsEffectPlayEnd())
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                if (m_JZPanel.activeSelf)
                {
                    UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_TicketTen;
                }
                else
                {
                    UIRollItemManager.Instance.CurrentRollType = UIRollItemManager.ENUM_ROLL_TYPE.E_Roll_DiamondTen;
                }
                RequestDiamondBox(10);
            }
        }

        /// <summary>
        /// Returns true once items are fully shown, or if no background effect has been chosen yet.
        /// Otherwise it returns false only while the active background effect's Animator layer 0
        /// has not reached normalizedTime 1.
        /// </summary>
        private bool CheckIsEffectPlayEnd()
        {
            if (m_IsFinshDisplayItems)
            {
                return true;
            }
            //防止数据未获取时点击到按钮
            if (m_CurrentShowBgEffectObj == null)
            {
                return true;
            }
            else if (m_CurrentShowBgEffectObj.activeSelf) //判断播放时间
            {
                // The background effect objects are expected to carry an Animator; layer 0 state
                // 1.0 means one full play of the clip.
                if (m_CurrentShowBgEffectObj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime < 1.00f)
                {
                    //动画播放中
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 通信协议
        /// <summary>
        /// 请求抽物品
        /// </summary>
        /// <param name="times"></param>
        private void RequestDiamondBox(int times)
        {
            // The view is cleared before the request, so nothing stale is shown while waiting for
            // RET_DIAMOND_BOX.
            ResetInfo();
            ReqDiamondBox msg = new ReqDiamondBox();
            msg.times = times;
            // ResponseDiamondBox is passed as the callback for the RET_DIAMOND_BOX reply.
            DOAService.Instance.CallRemote(Command.REQ_DIAMOND_BOX, msg, Command.RET_DIAMOND_BOX, ResponseDiamondBox);
        }

        /// <summary>
        /// 监听协议
        /// </summary>
        /// <param name="msg"></param>
        private void ResponseDiamondBox(byte[] msg)
        {
            // Back runs before the reply is read, so this view closes on every return code,
            // including unhandled ones.
            Back();
            RetDiamondBox message = ProtobufHelper.DeSerialize<RetDiamondBox>(msg);
            switch (message.retcode)
            {
                case (int)ENUM_RETCODE.RC_RET_SUCCESS:
                    //展示数据
                    SimpleEvent se = new SimpleEvent(UIRollEvent.START_ROLL_FROM_RESULT_VIEW);
                    se.data = new object[] { message };
                    EventBus.Instance.Dispatch(se);
                    break;
                case (int)ENUM_RETCODE.RC_NICKOVER:
                    // The two error codes show their text before the close event is sent.
                    AlertPup.Instance().AlertOfTextID("Tips_clone_19");
                    EventBus.Instance.Dispatch(UIRollEvent.CLOSE_ROLL_RESULT_VIEW);
                    break;
                case (int)ENUM_RETCODE.RC_NOMONEY:
                    AlertPup.Instance().AlertOfTextID("UI_niudan_gold_tips1");
                    EventBus.Instance.Dispatch(UIRollEvent.CLOSE_ROLL_RESULT_VIEW);
                    break;
                // Other return codes show nothing and send no event; only the earlier Back has
                // taken effect.
                default:
                    break;
            }
        }
        #endregion
    }
}
