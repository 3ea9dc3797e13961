/*
 * Shows a choose-one panel for a bag item whose itemObj has type_big 4 and type_small 4. Setup
 * copies the item's moreSelectOneOptions into cell data, fills the option list and arms a quantity
 * counter at the full stack. Buttons and long presses drive CommonGetNumWithTime, whose
 * OnNumChange feeds SelectNum and the count text. Clicking a cell moves the highlight onto it, and
 * Use sends REQ_USEITEM with the chosen option's itemId. The back-button layer stays hidden while
 * the panel is open, and OnUseItemSucceed or OnMoreSelectOnePanelClose tells the owner how it
 * ended.
 */
using UnityEngine;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common.info.data;
using game.common;
using game.modules.email;
using game.modules.fashion;
using game.modules.guild;
using UnityEngine.UI;
using game.common.ui;
using game.common.ui.events;

namespace game.modules.bag
{
    public class WidgetMoreSelectOneUse : MonoBehaviour
    {
        /// <summary>
        /// Filled by casting the integer retcode of RetUseItem. 0 means Success, 1 means Failed,
        /// and any other value reaches the default branch of the reply switch.
        /// </summary>
        public enum UseItemRetCode
        {
            Success,
            Failed,
        }

        #region UI

        [UIChild("Panel_options")]
        MoreSelectOneList m_optionList = null;

        [UIChild("Image_select")]
        RectTransform m_rectTransSelect = null;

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

        #endregion

        /// <summary>
        /// Taken from this same GameObject in Awake. Min, Max, Add, Subtract and the long-press
        /// handlers all change the count through it rather than through SelectNum directly.
        /// </summary>
        CommonGetNumWithTime m_commonGetNumWithTime = null;

        /// <summary>
        /// Rebuilt on each Setup and handed to the list view. When Use is clicked, a cell's index
        /// is used to look up the chosen option in this list.
        /// </summary>
        List<EmailAttachmentCellData> m_options = new List<EmailAttachmentCellData>();

        /// <summary>
        /// Subscribers receive the reward list and the used item, then three extra values in order:
        /// useAgain, beforeUseEndTime and the used count.
        /// </summary>
        public delegate void DOnUseItemSucceed(List<ItemData> extensionItem, ItemData itemData, params object[] others);
        public event DOnUseItemSucceed OnUseItemSucceed;

        public delegate void DOnMoreSelectOnePanelClose();
        public event DOnMoreSelectOnePanelClose OnMoreSelectOnePanelClose;

        /// <summary>
        /// Must run after Awake, because it uses the counter, the list and the highlight fields
        /// that Awake prepares.
        /// </summary>
        public void Setup(ItemData itemData)
        {
            // 消耗背包红点
            BagTools.SetPropFirstRed(itemData.itemObj.ID,false);
            BagTools.RefreshBagRedDot();

            // Only type_big 4 together with type_small 4 goes on. For example, type_big 4 with
            // type_small 22 returns here with the panel unchanged, though the red-dot flag above
            // has already been cleared.
            if (itemData.itemObj.type_big != 4 || itemData.itemObj.type_small != 4)
            {
                return;
            }
            m_itemData = itemData;
            // The selection starts at the whole stack, so opening with 7 items shows 7.
            SelectNum = itemData.num;

            // Hidden for as long as the panel is open. The success branch and the close handler
            // turn it back on.
            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(false);

            gameObject.SetActive(true);

            m_options.Clear();

            for (int i = 0; i < itemData.itemObj.moreSelectOneOptions.Count; i++)
            {
                EmailAttachmentCellData temp = new EmailAttachmentCellData();
                temp.itemId = itemData.itemObj.moreSelectOneOptions[i].itemId;
                temp.count = itemData.itemObj.moreSelectOneOptions[i].count;
                m_options.Add(temp);
            }

            // Parks the highlight under the widget itself and hides it, so it doesn't stay on a
            // cell from an earlier Setup until a cell is picked again.
            m_rectTransSelect.SetParent(transform, false);
            m_rectTransSelect.anchoredPosition3D = Vector3.zero;
            m_rectTransSelect.gameObject.SetActive(false);

            m_optionList.SetData(m_options);

            // With no options the list stays empty and nothing is selected.
            if (m_options.Count > 0)
            {
                m_optionList.SelectItem(0);
            }

            // Arms the counter with 1 and the stack size. From then on its OnNumChange drives
            // SelectNum.
            m_commonGetNumWithTime.Setup(1, itemData.num, itemData.num, true);
        }

        private ItemData m_itemData = null;
        private int m_selectNum = 0;

        private EmailAttachmentCell m_nowSelectItem;

        private void Awake()
        {
            // Must come before the listener wiring below, which reads the [UIChild] fields.
            this.InitAllChildren();

            UIEventListener.Get(m_btnMin).onClick = OnBtnMinClickedCallback;
            UIEventListener.Get(m_btnMax).onClick = OnBtnMaxClickedCallback;
            UIEventListener.Get(m_btnAdd).onClick = OnBtnAddClickedCallback;
            // Holding Add or Subtract turns the counter's repeat on in one direction until onUp
            // turns it off. A plain click steps by one through onClick.
            UIEventListener.Get(m_btnAdd).onDown = OnBtnAddPressedCallback;
            UIEventListener.Get(m_btnAdd).onUp = OnBtnAddUpCallback;
            UIEventListener.Get(m_btnSubtract).onClick = OnBtnSubtractClickedCallback;
            UIEventListener.Get(m_btnSubtract).onDown = OnBtnSubtractPressedCallback;
            UIEventListener.Get(m_btnSubtract).onUp = OnBtnSubtractUpCallback;
            UIEventListener.Get(m_btnUse).onClick = OnBtnUseClickedCallback;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClickedCallback;
            // Tapping the shade behind the panel closes it the same way as the close button.
            UIEventListener.Get(m_imageBg).onClick = OnBtnCloseClickedCallback;

            m_optionList.OnCellClicked = OnCellClicked;
            
            // Placeholder until Setup assigns the real count through SelectNum.
            m_textShowCurrentSelectNum.text = "0";
            
            m_commonGetNumWithTime = GetComponent<CommonGetNumWithTime>();
            m_commonGetNumWithTime.OnNumChange += OnNumChangeCallback;
        }

        private void OnCellClicked(EmailAttachmentCell cell)
        {
            NowSelectItem = cell;
        }

        /// <summary>
        /// Writing this also refreshes the count label, so the label matches the value that Use
        /// sends.
        /// </summary>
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
            }
        }

        private EmailAttachmentCell NowSelectItem
        {
            get
            {
                return m_nowSelectItem;
            }
            set
            {
                m_nowSelectItem = value;
                // Moves the single highlight object under the clicked cell and centres it there.
                // It is made visible the first time any cell is chosen.
                m_rectTransSelect.SetParent(value.transform, false);
                m_rectTransSelect.anchoredPosition3D = Vector3.zero;

                if (!m_rectTransSelect.gameObject.activeSelf)
                {
                    m_rectTransSelect.gameObject.SetActive(true);
                }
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
            // Max is the whole stack held in m_itemData, so Setup must have run.
            m_commonGetNumWithTime.CurrentNum = m_itemData.num;
        }

        private void OnBtnAddClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum += 1;
        }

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

        private void OnBtnUseClickedCallback(GameObject obj)
        {
            bool useAgain = false;
            int beforeUseEndTime = 0;

            // The hero-fashion checks read the fashion entry named by use_result. With no matching
            // hero the use is refused with a tip. An owned fashion sets useAgain and keeps its old
            // EndTime for the success event.
            if (m_itemData.itemObj.type_big == 4)
            {
                if (m_itemData.itemObj.type_small == 22 ||
                    m_itemData.itemObj.type_small == 26)
                {
                    HeroFashionObj heroFashionObj = StaticData.GetData<HeroFashionObj>(m_itemData.itemObj.use_result);
                    if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(heroFashionObj.hero_id))
                    {
                        HeroObj heroOjb = StaticData.GetData<HeroObj>(heroFashionObj.hero_id);
                        AlertPup.Instance().AlertOfTextID("Tips_herofashion_time_02", TextCsv.Load(heroOjb.name));
                        return;
                    }
                    //已经拥有此时装了,先读出改时装，才能获得此时装原有的过期时间
                    if (FashionManager.Instance.DictAllFashion.ContainsKey(heroFashionObj.ID))
                    {
                        useAgain = true;
                        FashionData fashionData = FashionManager.Instance.GetFashion(heroFashionObj.ID);
                        beforeUseEndTime = fashionData.EndTime;

                        // A type_small 22 item for an owned fashion whose EndTime is 0 is refused
                        // with an alert instead of being sent.
                        if (fashionData.EndTime == 0 && m_itemData.itemObj.type_small == 22)
                        {
                            AlertPup.Instance().Alert(GuildTextConst.FashionText4);
                            return;
                        }
                    }
                }
            }

            MsgPb.ReqUseItem reqUseItem = new MsgPb.ReqUseItem();

            MsgPb.Iteminfo iteminfo = new MsgPb.Iteminfo();
            iteminfo.uid = m_itemData.uid;
            // The count comes from SelectNum, which mirrors the counter, not from the stack size.
            iteminfo.num = SelectNum;

            // The chosen option's itemId goes into param, found by the selected cell's index in
            // m_options. A cell must already be selected.
            iteminfo.param.Add(m_options[NowSelectItem.index].itemId);

            reqUseItem.item_info.Add(iteminfo);

            reqUseItem.use_uid = true;

            // The reply handler runs later, once RET_USEITEM arrives. It reads SelectNum at that
            // time, while useAgain and beforeUseEndTime were fixed at click time.
            DOAService.Instance.CallRemote(Command.REQ_USEITEM, reqUseItem, Command.RET_USEITEM, bytes =>
            {
                MsgPb.RetUseItem retUseItem = ProtobufHelper.DeSerialize<MsgPb.RetUseItem>(bytes);

                if (retUseItem == null)
                {
                    SuperDebug.LogError("error use item callback : obj = null");
                    return;
                }

                // On Failed or an unknown code only an error is logged, and the panel stays open
                // with its current selection.
                switch ((UseItemRetCode)retUseItem.retcode)
                {
                    case UseItemRetCode.Success:
                        {
                            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);

                            // The panel hides before OnUseItemSucceed fires, and the event is
                            // raised only if something has subscribed.
                            gameObject.SetActive(false);

                            if (OnUseItemSucceed != null)
                            {
                                // RewardResources turns use_chg into the ItemData list. useAgain,
                                // beforeUseEndTime and SelectNum travel as the params values.
                                OnUseItemSucceed(m_bagEphemeralData.RewardResources(retUseItem.use_chg), m_itemData, useAgain, beforeUseEndTime, SelectNum);
                            }
                        }
                        break;
                    case UseItemRetCode.Failed:
                        SuperDebug.LogError("error use item callback : failed");
                        break;
                    default:
                        SuperDebug.LogError("error use item callback : type of retcode not found:" + retUseItem.retcode);
                        break;
                }
            });
        }

        private void OnBtnCloseClickedCallback(GameObject obj)
        {
            // Closing raises OnMoreSelectOnePanelClose before hiding, and nothing is sent to the
            // server.
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);

            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);

            if (OnMoreSelectOnePanelClose != null)
            {
                OnMoreSelectOnePanelClose();
            }

            gameObject.SetActive(false);
        }

        private void OnNumChangeCallback(int currentNum)
        {
            SelectNum = currentNum;
        }

        /// <summary>
        /// Used only to turn a reply's use_chg into the reward items for the success event.
        /// </summary>
        private BagClassifyData m_bagEphemeralData = new BagClassifyData();
    }
}
