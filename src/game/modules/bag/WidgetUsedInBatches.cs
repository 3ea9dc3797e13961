/*
 * Lets the player pick how many of a stacked bag item to use at once, and sends that count in a
 * REQ_USEITEM request. Setup stores the item and then either submits straight away for a single
 * item, or shows the panel with a counter driven by the min, max, add and subtract buttons. Each
 * counter change flows through OnNumChange into SelectNum and both count labels. The back-button
 * layer is hidden from Setup until the item is used or the panel closes, and OnUseItemSucceed or
 * OnUsePanelClose tells the owner how it ended.
 */
using UnityEngine;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common.info.data;
using game.common;
using game.modules.fashion;
using game.modules.guild;
using UnityEngine.UI;
using game.common.ui;
using game.common.ui.events;

namespace game.modules.bag
{
    public class WidgetUsedInBatches : MonoBehaviour
    {
        /// <summary>
        /// Cast from RetUseItem.retcode: 0 is Success, 1 is Failed, and other values hit the
        /// default branch.
        /// </summary>
        public enum UseItemRetCode
        {
            Success,
            Failed,
        }

        #region UI
        [UIChild("ui_item")]
        UIItem m_uiItem = null;
        [UIChild("btn_knapsack_use_min")]
        GameObject m_btnMin = null;
        [UIChild("btn_knapsack_use_max")]
        GameObject m_btnMax = null;
        [UIChild("btn_knapsack_use_add")]
        GameObject m_btnAdd = null;
        [UIChild("btn_knapsack_use_subtract")]
        GameObject m_btnSubtract = null;
        [UIChild("btn_sy3")]
        GameObject m_btnUse = null;
        [UIChild("btn_knapsack_sell_close")]
        GameObject m_btnClose = null;
        [UIChild("Image_knapsack_use_shade")]
        GameObject m_imageBg = null;

        [UIChild("Text_knapsack_use_num")]
        Text m_textShowCurrentSelectNum = null;
        /// <summary>
        /// Shows the chosen count against the stack size, formatted in the SelectNum setter.
        /// </summary>
        [UIChild("Text_knapsack_use_have_num")]
        Text m_textShowCurrentAndTotalNum = null;
        [UIChild("Text_knapsack_use_have")]
        Text m_textShow = null;
        #endregion

        CommonGetNumWithTime m_commonGetNumWithTime = null;

        /// <summary>
        /// Receivers get the reward list and the used item, then useAgain, beforeUseEndTime and the
        /// used count through params, in that order.
        /// </summary>
        public delegate void DOnUseItemSucceed(List<ItemData> extensionItem, ItemData itemData, params object[] others);
        public event DOnUseItemSucceed OnUseItemSucceed;

        public delegate void DOnUsePanelClose();
        public event DOnUsePanelClose OnUsePanelClose;

        public void Setup(ItemData itemData)
        {
            // m_itemData is set first because the SelectNum setter reads its num for the
            // count-over-total label.
            m_itemData = itemData; 
            SelectNum = itemData.num;

            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(false);

            // A stack of one skips the panel. The use goes out at once with a count of 1 and a
            // null sender, which RestoreAfterAutoUseFailed later checks.
            if (itemData.num == 1)
            {
                OnBtnUseClickedCallback(null);
            }
            else
            {
                gameObject.SetActive(true);
                m_uiItem.SetItemInfo(itemData);
                // For a stack of 6, the counter is armed with 1 and 6, and SelectNum already shows
                // 6.
                m_commonGetNumWithTime.Setup(1, itemData.num, itemData.num, true);
            }           
        }

        private ItemData m_itemData = null;
        private int m_selectNum = 0;

        private void Awake()
        {
            // Must come before the listener wiring below, which reads the [UIChild] fields.
            this.InitAllChildren();

            UIEventListener.Get(m_btnMin).onClick = OnBtnMinClickedCallback;
            UIEventListener.Get(m_btnMax).onClick = OnBtnMaxClickedCallback;
            UIEventListener.Get(m_btnAdd).onClick = OnBtnAddClickedCallback;
            UIEventListener.Get(m_btnAdd).onDown = OnBtnAddPressedCallback;
            UIEventListener.Get(m_btnAdd).onUp = OnBtnAddUpCallback;
            UIEventListener.Get(m_btnSubtract).onClick = OnBtnSubtractClickedCallback;
            UIEventListener.Get(m_btnSubtract).onDown = OnBtnSubtractPressedCallback;
            UIEventListener.Get(m_btnSubtract).onUp = OnBtnSubtractUpCallback;
            UIEventListener.Get(m_btnUse).onClick = OnBtnUseClickedCallback;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClickedCallback;
            UIEventListener.Get(m_imageBg).onClick = OnBtnCloseClickedCallback;

            // Set directly rather than through SelectNum, whose setter would read m_itemData
            // before any Setup.
            m_textShowCurrentSelectNum.text = "0";
            m_textShowCurrentAndTotalNum.text = "0";
            m_textShow.text = TextCsv.Load("UI_packet_testuse");


            m_commonGetNumWithTime = GetComponent<CommonGetNumWithTime>();
            m_commonGetNumWithTime.OnNumChange += OnNumChangeCallback;
        }

        private int SelectNum
        {
            get
            {
                return m_selectNum;
            }
            set
            {
                m_selectNum = value;

                m_textShowCurrentSelectNum.text = value.ToString();
                // For 3 chosen out of 10, this gives a rich-text string with 3 inside a color tag,
                // followed by /10.
                m_textShowCurrentAndTotalNum.text = "<color=#00FF02FF>" + value + "</color>/" + m_itemData.num;
            }
        }

        private void OnBtnMinClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum = 1;
        }

        private void OnBtnMaxClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Max is the whole stack, read from the item given to Setup.
            m_commonGetNumWithTime.CurrentNum = m_itemData.num;
        }

        private void OnBtnAddClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum += 1;
        }

        /// <summary>
        /// While held, the counter repeats in the add direction until onUp turns it off. The
        /// separate onClick step adds one.
        /// </summary>
        private void OnBtnAddPressedCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = true;
            m_commonGetNumWithTime.NumAdd = true;
        }

        private void OnBtnAddUpCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }

        private void OnBtnSubtractClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum -= 1;
        }

        private void OnBtnSubtractPressedCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = true;
            m_commonGetNumWithTime.NumAdd = false;
        }

        private void OnBtnSubtractUpCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }

        /// <summary>
        /// Also reached from Setup with a null obj when the stack holds one item, so it runs even
        /// when the panel was never shown.
        /// </summary>
        private void OnBtnUseClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            bool useAgain = false;
            int beforeUseEndTime = 0;

            if (m_itemData.itemObj.type_big == 4)
            {
                if (m_itemData.itemObj.type_small == 22 ||
                    m_itemData.itemObj.type_small == 26)
                {
                    HeroFashionObj heroFashionObj = StaticData.GetData<HeroFashionObj>(m_itemData.itemObj.use_result);
                    // A refusal here also restores the back button and raises OnUsePanelClose, on
                    // both the one-item path and the panel path.
                    if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(heroFashionObj.hero_id))
                    {
                        HeroObj heroOjb = StaticData.GetData<HeroObj>(heroFashionObj.hero_id);
                        AlertPup.Instance().AlertOfTextID("Tips_herofashion_time_02", TextCsv.Load(heroOjb.name));
                        DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
                        if (OnUsePanelClose != null)
                        {
                            OnUsePanelClose();
                        }
                        return;
                    }
                    //已经拥有此时装了,先读出改时装，才能获得此时装原有的过期时间
                    if (FashionManager.Instance.DictAllFashion.ContainsKey(heroFashionObj.ID))
                    {
                        useAgain = true;
                        FashionData fashionData = FashionManager.Instance.GetFashion(heroFashionObj.ID);
                        beforeUseEndTime = fashionData.EndTime;
                    }
                }
            }

            MsgPb.ReqUseItem reqUseItem = new MsgPb.ReqUseItem();

            MsgPb.Iteminfo iteminfo = new MsgPb.Iteminfo();
            iteminfo.uid = m_itemData.uid;
            // The count sent is SelectNum: 1 on the one-item path, otherwise whatever the counter
            // last reported.
            iteminfo.num = SelectNum;

            reqUseItem.item_info.Add(iteminfo);

            reqUseItem.use_uid = true;

            // The reply is handled later. obj is captured so the handler can tell the one-item
            // path from a button click.
            DOAService.Instance.CallRemote(Command.REQ_USEITEM, reqUseItem, Command.RET_USEITEM, bytes =>
            {
                MsgPb.RetUseItem retUseItem = ProtobufHelper.DeSerialize<MsgPb.RetUseItem>(bytes);

                if (retUseItem == null)
                {
                    SuperDebug.LogError("error use item callback : obj = null");
                    // A reply that can't be read is handled like a failure.
                    RestoreAfterAutoUseFailed(obj);
                    return;
                }

                // On failure the panel stays as it is; on the auto-use path the back button is restored and close is notified.
                switch ((UseItemRetCode)retUseItem.retcode)
                {
                    case UseItemRetCode.Success:
                        {
                            // On success both paths restore the back button and hide the panel,
                            // then hand the rewards from use_chg to OnUseItemSucceed.
                            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);

                            gameObject.SetActive(false);

                            if (OnUseItemSucceed != null)
                            {
                                OnUseItemSucceed(m_bagEphemeralData.RewardResources(retUseItem.use_chg), m_itemData, useAgain, beforeUseEndTime, SelectNum);
                            }
                        }
                        break;
                    case UseItemRetCode.Failed:
                        SuperDebug.LogError("error use item callback : failed");
                        RestoreAfterAutoUseFailed(obj);
                        break;
                    default:
                        SuperDebug.LogError("error use item callback : type of retcode not found:" + retUseItem.retcode);
                        RestoreAfterAutoUseFailed(obj);
                        break;
                }
            });
        }

        private void OnBtnCloseClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
         
            // Closing never contacts the server. The owner hears of it through OnUsePanelClose
            // before the panel hides.
            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);

            if (OnUsePanelClose != null)
            {
                OnUsePanelClose();
            }

            gameObject.SetActive(false);
        }

        // The auto-use path passes a null sender and never shows the panel.
        private void RestoreAfterAutoUseFailed(GameObject obj)
        {
            // A non-null sender means the click came from the visible panel, so nothing is
            // restored and the panel stays open after the logged error.
            if (obj != null)
            {
                return;
            }
            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
            if (OnUsePanelClose != null)
            {
                OnUsePanelClose();
            }
        }

        private void OnNumChangeCallback(int currentNum)
        {
            SelectNum = currentNum;
        }

        /// <summary>
        /// Converts use_chg into the reward ItemData list passed to OnUseItemSucceed.
        /// </summary>
        private BagClassifyData m_bagEphemeralData = new BagClassifyData();
    }
}
