/*
 * Shows one tier of the single-recharge reward list: up to three reward slots, a description, a
 * claims-left count and one of three states (claimed mark, go-to-recharge button or claim button).
 * Awake builds the slot item views from a shared prefab. SetData binds an AwardUnit, and InitCell
 * fills the slots, text and buttons from it. A claim click sends a request through
 * OperateActivityManager. On reply, the cell asks UIOADiamondRechargeManager to count the claim,
 * redraws the buttons and count, and opens the acquired-goods panel with the items the reply
 * lists.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using game.common;
using game.common.info.data;
using game.common.manager;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui;

namespace game.modules.operateactivity.oadiamondrecharge
{
	public class UIOADiamondRechargeCell : SuperListCell
	{
		[UIList("award_item_", 1, 3, false)]
		private List<Transform>	m_AwardPosList;
		[UIChild("Text_single_name")]
		private Text							m_DescText;
		[UIChild("btn_get")]
		private Button						m_GetBtn;
		[UIChild("btn_qw")]
		private Button						m_GotoBtn;
		[UIChild("Text_cishu_num")]
		private Text							m_LeftGetTimes;
		[UIChild("Image_got")]
		private GameObject				m_GotBtn;
		//按钮显示物体
		private GameObject				m_GetBtnObj;
		private GameObject				m_GotoBtnObj;
		private GameObject				m_LeftGetTimesObj;
		/// <summary>
		/// One slot view per award_item_ position; the view at index i sits under
		/// m_AwardPosList[i], is created in Awake and is destroyed in OnDestroy.
		/// </summary>
		private GameObject[]			m_AwardPreArray;
		/// <summary>
		/// The tier currently bound; it stays null until the first SetData.
		/// </summary>
		MsgPb.AwardUnit					m_Data;

		private void Awake()
		{
			this.InitAllChildren();
			m_AwardPreArray = new GameObject[m_AwardPosList.Count];
			m_GetBtn.onClick.AddListener(OnGetBtnClicked);
			m_GotoBtn.onClick.AddListener(OnGotoBtnClicked);
			m_GetBtnObj = m_GetBtn.gameObject;
			m_GotoBtnObj = m_GotoBtn.gameObject;
			m_LeftGetTimesObj = m_LeftGetTimes.gameObject;
			for (int i = 0; i < m_AwardPosList.Count; ++i)
			{
				if (m_AwardPreArray[i] == null)
				{
					m_AwardPreArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
					m_AwardPreArray[i].transform.SetParent(m_AwardPosList[i]);
					m_AwardPreArray[i].transform.localPosition = Vector3.zero;
					m_AwardPreArray[i].transform.localScale = Vector3.one;
					// The prefab's UIItem component is removed so that the UIItemHead added below
					// is what drives the slot's display.
					var itemScript = m_AwardPreArray[i].GetComponent<UIItem>();
					if (itemScript != null)
						Destroy(itemScript);
				}
				m_AwardPreArray[i].AddComponent<UIItemHead>();
				// Slots stay hidden until InitCell binds items to them.
				m_AwardPreArray[i].SetActive(false);
			}
		}

		private void OnDestroy()
		{
			for (var i = 0; i < m_AwardPreArray.Length; ++i)
			{
				Destroy(m_AwardPreArray[i]);
			}
		}

		public override bool SetData(object _data)
		{
			gameObject.SetActive(true);
			m_Data = _data as MsgPb.AwardUnit;
			InitCell();
			return base.SetData(_data);
		}

		private void InitCell()
		{
			int i = 0;
			for (; i < m_Data.items.Count; ++i)
			{
				m_AwardPreArray[i].SetActive(true);
				m_AwardPreArray[i].GetComponent<UIItemHead>().SetItemInfo(new ItemData(m_Data.items[i].item_id, m_Data.items[i].item_num), true);
			}
			// i continues from where the first loop stopped, so with 2 items, slots 0 and 1 are
			// shown and slot 2 is hidden.
			for (; i < m_AwardPreArray.Length; ++i)
			{
				if (m_AwardPreArray[i] == null)
					continue;
				m_AwardPreArray[i].SetActive(false);
			}
			m_DescText.text = m_Data.award_desc;
			SetCellBtnState();
			// The arguments are claims left and claims in total: with right 3 and award_state 1,
			// the text gets 2 and 3.
			m_LeftGetTimes.text = TextCsv.Load("Tips_operate_limit_06", m_Data.right - m_Data.award_state, m_Data.right);
		}

		/// <summary>
		/// 设置显示隐藏
		/// </summary>
		private void SetCellBtnState()
		{
			// Every indicator is reset first so that only the matching state below shows. If no
			// branch matches (award_state above left), only the count stays visible.
			m_LeftGetTimesObj.SetActive(true);
			m_GotBtn.SetActive(false);
			m_GetBtnObj.SetActive(false);
			m_GotoBtnObj.SetActive(false);

			// All possible claims are earned and used, e.g. right 3, left 3, award_state 3: the
			// got mark shows and the count is hidden.
			if (m_Data.right == m_Data.left && m_Data.award_state == m_Data.left)	//领取成功
			{
				m_GotBtn.SetActive(true);
				m_LeftGetTimesObj.SetActive(false);
				RedDotCreater.Instance.SetRedDotState(false, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
			}

			else if (m_Data.award_state == m_Data.left)	//前往
			{
				// Every claim earned so far is used but right still exceeds left, e.g. right 3,
				// left 2, award_state 2, so the player is offered the recharge view to earn more.
				m_GotoBtnObj.SetActive(true);
				RedDotCreater.Instance.SetRedDotState(false, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
			}

			else if (m_Data.award_state < m_Data.left)	//领取
			{
				// Unclaimed earnings remain, e.g. left 2 and award_state 1; this is the only state
				// that turns the red dot on.
				m_GetBtnObj.SetActive(true);
				RedDotCreater.Instance.SetRedDotState(true, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
			}
		}

		void OnGetBtnClicked()
		{
			// The clicked tier is kept, since the cell may be bound to another tier by the reply.
			int index = m_Data.index;
			OperateActivityManager.Instance.ReqGetOAItemAward(UIOADiamondRechargeManager.Instance.OAId, index, awardData => ResponseGetAward(awardData, index));
		}

		void OnGotoBtnClicked()
		{
			// Opens the recharge view through the wrapped-view route instead of claiming anything.
			WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView);
		}

		//领取成功的回调
		private void	ResponseGetAward(MsgPb.RetDynamicActivityGetAward awardData, int index)
		{
			// Increments award_state of the unit with this index in the manager's data and
			// recomputes the tab red dot; the lines below then reread m_Data for buttons and
			// count.
			UIOADiamondRechargeManager.Instance.GetAwardSuccess(index);
			SetCellBtnState();
			//更新数量
			m_LeftGetTimes.text = TextCsv.Load("Tips_operate_limit_06", m_Data.right - m_Data.award_state, m_Data.right);
			//打开包出窗口
			List<ItemData> goodsList = new List<ItemData>();
			int i = 0;
			ItemData item;
			// The popup lists the items carried in the reply, not the tier's configured items in
			// m_Data.
			for (i = 0; i < awardData.award.item_awards.Count; ++i)
			{
				item = new ItemData(awardData.award.item_awards[i].item_id, awardData.award.item_awards[i].num);
				goodsList.Add(item);
			}

			UIAcquireGoodsModel model = new UIAcquireGoodsModel();
			model.itemList = goodsList;
			model.dataType = DataType.ITEM;
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
		}
		
	}
}
