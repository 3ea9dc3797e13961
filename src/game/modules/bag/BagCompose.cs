/*
 * Shows the fragment compose panel. Open takes the BagComposeModel and calls Setup, which reads
 * the compose config row for the item's compose_suoyin_id. Setup then parses the row's single
 * material entry and fills the icon, progress bar, count text and buttons. The compose button
 * sends a compose request; a successful reply closes the panel and passes the gained items to the
 * model's success callback once. The source button opens the resource jump view and re-runs Setup
 * with the refreshed bag count when that view returns.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using jalvonia.game.common.network;
using game.CsvObj;

namespace game.modules.bag
{
    public class BagComposeModel : PanelModelBase
    {
        /// <summary>
        /// item id 合成碎片成功
        /// </summary>
        public DOnItemComposeSucceed OnItemComposeSucceed;
        /// <summary>
        /// 点击的itemdata，即要合成碎片，类型是碎片，数量是碎片的数量
        /// </summary>
        public ItemData m_itemData;
        /// <summary>
        /// Receives the rewards from BagClassifyData.RewardResources; BagCompose passes null for
        /// itemData and no extra arguments.
        /// </summary>
        public delegate void DOnItemComposeSucceed(List<ItemData> extensionItem, ItemData itemData, params object[] other);
    }

    public class BagCompose : ViewBase
    {
        [UIChildAttribute("ui_item")]
        private UIItem m_uiItem;
        [UIChildAttribute("Panel_knapsack_compound_progress")]
        private Slider m_slider;
        [UIChildAttribute("Text_knapsack_compound_hit")]
        private Text m_textShowTransmuteTips;
        [UIChildAttribute("btn_knapsack_compound_close")]
        private GameObject m_btnClose;
        [UIChildAttribute("btn_hc")]
        private GameObject m_btnTransmute;
		[UIChildAttribute("btn_ly")]
		private GameObject m_btnMaterialComeFrom;
        [UIChildAttribute("Text_knapsack_compound_have_num")]
        private Text m_textShowCurrentNum;
		[UIChildAttribute("Text_knapsack_compound_have")]
		private Text m_showText;
        private ItemData m_itemData;
        private BagComposeModel m_model;
        /// <summary>
        /// Used only to turn the compose reply's use_chg into reward items.
        /// </summary>
        private BagClassifyData m_bagEphemeralData = new BagClassifyData();

        public void Setup(ItemData itemData)
        {
			// A missing config row, or a row with more than one material, logs an error and
			// returns before the panel is activated.
			ComposeObj config = StaticData.GetData<ComposeObj>(itemData.itemObj.compose_suoyin_id);
			if (config == null)
			{
				SuperDebug.LogError("配置表 compose 未找到ID为 " + itemData.itemObj.compose_suoyin_id + " 的配置！！！");
				return;
			}
			var composeDatas = ParseComposeNeedItem(config);
			if (composeDatas.Count > 1)
			{
				SuperDebug.LogError("配置表 compose ID为 " + itemData.itemObj.compose_suoyin_id + " 合成材料种类大于1种！！！");
				return;
			}


		    gameObject.SetActive(true);
		    // A fresh ItemData is built from id and count, so needNum can be stored without
		    // touching the caller's item.
		    m_itemData = new ItemData(itemData.itemid, itemData.num);
		    m_itemData.needNum = composeDatas[0].Num;
		    m_uiItem.SetItemInfo(itemData);
			m_textShowTransmuteTips.text = config.compose_beizhu;
		    // The float ratio is clamped at 1. Owning 45 of 30 needed gives 1.5, shown as a full
		    // bar, while 12 of 30 gives 0.4.
		    float progressNum = itemData.num*1f/composeDatas[0].Num;
		    if (progressNum > 1f)
		    {
		        m_slider.value = 1f;
		    }
		    else
		        m_slider.value = progressNum;
            // The count reads like 12/30 in red while short and turns green once enough are owned.
            // Exactly one of the compose and source buttons is shown.
            string tempStr = itemData.num + "/" + composeDatas[0].Num;
            m_textShowCurrentNum.text = itemData.num < composeDatas[0].Num ? "<color=#FF3434FF>" + tempStr + "</color>" : "<color=#00FF02FF>" + tempStr + "</color>";
			m_btnTransmute.gameObject.SetActive(itemData.num >= composeDatas[0].Num);
			m_btnMaterialComeFrom.gameObject.SetActive(itemData.num < composeDatas[0].Num);

		}

        private void Awake()
        {
            // InitAllChildren runs first because the listener lines below use the attributed
            // fields.
            MonBehaviourExtension.InitAllChildren(this);
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnTransmute).onClick = OnBtnTransmuteClicked;
			UIEventListener.Get (m_btnMaterialComeFrom).onClick = OnBtnMaterialComeFromClicked;
			m_showText.text = TextCsv.Load("UI_packet_testhas");
        }

	    public override void Open(PanelModelBase model)
	    {
	        base.Open(model);
            m_model = model as BagComposeModel;
            Setup(m_model.m_itemData);
	    }

        /// <summary>
        /// Each compose_star_id entry has the form "id%num", so "1001%30" becomes ID 1001 and Num
        /// 30. int.Parse throws on a malformed entry.
        /// </summary>
        public static List<ComposeData> ParseComposeNeedItem(ComposeObj configInfo)
        {
            List<ComposeData> returnDatas = new List<ComposeData>();
            string[] datas = configInfo.compose_star_id;
            for (int i = 0; i < datas.Length; i++)
            {
                string data = datas[i];
                string[] tmpData = data.Split('%');
                ComposeData cData = new ComposeData();
                cData.ID = int.Parse(tmpData[0]);
                cData.Num = int.Parse(tmpData[1]);
                returnDatas.Add(cData);
            }
            return returnDatas;
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnBtnTransmuteClicked(GameObject obj)
        {
            MsgPb.ReqComposeItem msg = new MsgPb.ReqComposeItem();
            msg.compose_id = m_itemData.itemObj.compose_suoyin_id;
		    DOAService.Instance.CallRemote(Command.REQ_COMPOSE_ITEM, msg, Command.RET_COMPOSE_ITEM, RetComposeItemCallback);
        }

        private void RetComposeItemCallback(byte[] obj)
        {
            MsgPb.RetComposeItem msg = ProtobufHelper.DeSerialize<MsgPb.RetComposeItem>(obj);
            if (msg == null)
            {
                SuperDebug.LogError("error compose item callback : obj = null");
                return;
            }
            switch ((ComposeItemRetCode)msg.retcode)
            {
                case ComposeItemRetCode.Success:
                    Back();
                    // The callback is cleared after one call, so a second success reply on the
                    // same model reaches no listener.
                    if(m_model.OnItemComposeSucceed != null)
                    {
                        m_model.OnItemComposeSucceed(m_bagEphemeralData.RewardResources(msg.use_chg), null);
                        m_model.OnItemComposeSucceed = null;
                    }
                    break;
                case ComposeItemRetCode.ErrorConfig:
                    SuperDebug.LogError("error compose item callback : error config");
                    break;
                case ComposeItemRetCode.MaterialInsufficient:
                    SuperDebug.LogError("error compose item callback : material insufficient");
                    break;
                case ComposeItemRetCode.CurrencyInsufficient:
                    SuperDebug.LogError("error compose item callback : currency insufficient");
                    break;
                default:
                    SuperDebug.LogError("error compose item callback : type of retcode not found:" + msg.retcode);
                    break;
            }
        }

	    /// <summary>
	    /// The values match the reply's retcode numbers; any other code goes to the default log
	    /// line.
	    /// </summary>
	    private enum ComposeItemRetCode
	    {
            Success = 0,
            ErrorConfig = 1,
            MaterialInsufficient = 2,
            CurrencyInsufficient = 3,
	    }

	    public class ComposeData
	    {
	        public int ID { get; set; }
	        public int Num { get; set; }
	    }

		private void OnBtnMaterialComeFromClicked(GameObject obj)//材料快速获得
		{
			// The jump view gets the item id, current count and needed count. Its close callback
			// reads the bag's current count for the same id and redraws through Setup.
			UIResourceJumpManager.Instance.OpenResourceJumpView(m_itemData.itemid, m_itemData.num,m_itemData.needNum,
				delegate()
				{
					ItemData tmpItemData =	jalvonia.game.common.manager.BagManager.Instance.GetItemDataByTid(m_itemData.itemid);
					m_itemData.num = tmpItemData.num;
					Setup (m_itemData);
				}
			);
		}
    }
}
