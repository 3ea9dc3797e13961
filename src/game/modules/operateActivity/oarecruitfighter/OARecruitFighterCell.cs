/*
 * List cell for one recruit-fighter award, showing its item icons, hero head, description and a
 * button chosen by award_state. Awake binds the UIChild fields, sizes an icon cache to the
 * award_item_ slots and hooks both buttons. SetData stores the AwardUnit and redraws the cell. The
 * get button requests the claim; on success the cell marks itself claimed, tells
 * OARecruitFighterManager, and opens the acquire-goods panel. The goto button jumps to the
 * function type held in the unit's left field.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.ui.events;
using game.modules.fashion;
using game.modules.operateActivity;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using jalvonia.game.common.ui;
namespace game.modules.operateactivity.oarecruitfighter
{
	public class OARecruitFighterCell : SuperListCell
	{
		[UIChild("btn_get")]
		private GameObject m_GetBtnObj=null;
		[UIChild("btn_qw")]
		private GameObject m_GotoBtnObj=null;
		[UIChild("Image_got")]
		private GameObject m_GotBtnObj=null;

		[UIChild("Text_single_name")]
		private Text m_DescText=null;
		[UIChild("Text_single_shuoming")]
		private Text m_ConditionTxt=null;
		[UIChild("Image_hero_icon")]
		private GameObject m_heroHead=null;
		[UIList("award_item_",1,3)]
		private List<Transform> m_AwardPosList=null;

		private EFuncUnlockType _funcType;

		// cache
		private GameObject[] m_AwardPreArray = null;
		private MsgPb.AwardUnit m_Data;

		private void Awake()
		{
			MonBehaviourExtension.InitAllChildren (this);
			m_AwardPreArray = new GameObject[m_AwardPosList.Count];

		    UIEventListener.Get(m_GetBtnObj).onClick = OnGetBtnClicked;
		    UIEventListener.Get(m_GotoBtnObj).onClick = OnGotoBtnClicked;
		}

		private void OnDestroy()
		{
			for (int i = 0; i < m_AwardPreArray.Length; i++)
			{
				Destroy (m_AwardPreArray [i]);
			}
		}

		public override bool SetData (object _data)
		{
			this.gameObject.SetActive (true);
			m_Data = _data as MsgPb.AwardUnit;
			InitCell ();
			return base.SetData (_data);
		}

		private void InitCell()
		{
			int i = 0;
			// The index carries into the second loop, which hides the unused slots; for example, 2
			// items and 3 slots leaves slot 2 inactive.
			for (; i < m_Data.items.Count; i++)
			{
				if (m_AwardPreArray [i] == null)
				{
					m_AwardPreArray [i] = GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);

					m_AwardPreArray [i].transform.SetParent (m_AwardPosList [i]);
					m_AwardPreArray [i].transform.localPosition = Vector3.zero;
					m_AwardPreArray [i].transform.localScale = Vector3.one;

					var itemPre = m_AwardPreArray [i].GetComponent<UIItem>();
					if (itemPre != null)
					{
						// The prefab's UIItem is removed, and a UIItemHead is added once and
						// reused on later SetData calls.
						Destroy (itemPre);
					}
				}
				m_AwardPreArray [i].SetActive (true);
				var item = m_AwardPreArray [i].GetComponent<UIItemHead> ();
				if (item == null)
				{
					item = m_AwardPreArray [i].AddComponent<UIItemHead> ();
				}
				item.SetItemInfo (new ItemData (m_Data.items [i].item_id, m_Data.items [i].item_num), true, true);
			}
			for (; i < m_AwardPreArray.Length; i++)
			{
				if (m_AwardPreArray [i] == null)
				{
					continue;
				}
				m_AwardPreArray [i].SetActive (false);
			}	
			TextureUtil.SetImageWithPng (m_heroHead,
				FashionTools.GetHeroDefaultFashionFromConfig (m_Data.right).HeadIcon, GameUIPath.GoodsIcon);
			
			// The text comes from the RecruitFighterObj row whose hero_id equals the unit's right
			// field, with award_desc as the fallback.
			var recruitcfg = StaticData.GetList<RecruitFighterObj> ().Find (r=>r.hero_id==m_Data.right);
			var str = recruitcfg == null ? m_Data.award_desc : TextCsv.Load (recruitcfg.desc_text);
			// The text is split at the first full-width '（'; for example, "Name（cond）" gives
			// "Name" and "（cond）". With no bracket, the whole string becomes the description and
			// the condition is empty.
			var index = str.IndexOf ('（');
			if (index < 0)
			{
				index = str.Length;
			}
			m_DescText.text = str.Substring (0, index);
			m_ConditionTxt.text = str.Substring (index);
			SetCellBtnState ();
		}

		private void SetCellBtnState()
		{
			// All three are hidden first, then one is shown by state; a state other than 0, 1 or 2
			// shows none.
			m_GetBtnObj.SetActive (false);
			m_GotBtnObj.SetActive (false);
			m_GotoBtnObj.SetActive (false);
			if (m_Data.award_state == 0)
			{// 前往获得
				m_GotoBtnObj.SetActive (true);
				// The red dot is tied to the get button and is on only in the claimable state.
				RedDotCreater.Instance.SetRedDotState (false, m_GetBtnObj, RedPosition.Top_Right);
			}
			else if (m_Data.award_state == 1)
			{// 领取
				m_GetBtnObj.SetActive (true);
				RedDotCreater.Instance.SetRedDotState (true, m_GetBtnObj, RedPosition.Top_Right, new Vector2 (-0.08f, -0.4f));
			}
			else if (m_Data.award_state == 2)
			{// 已领取
				m_GotBtnObj.SetActive (true);
				RedDotCreater.Instance.SetRedDotState (false, m_GetBtnObj, RedPosition.Top_Right);
			}
		}

		private void OnGetBtnClicked(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			OperateActivityManager.Instance.ReqGetOAItemAward(OARecruitFighterManager.Instance.OAId,
				m_Data.index, ResponseGetAward);
		}

		private void OnGotoBtnClicked(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			WrapViewManager.Instance.WrapView((EFuncUnlockType)m_Data.left);
		}


		private void ResponseGetAward(MsgPb.RetDynamicActivityGetAward awardData)
		{
			// A refused claim changes nothing; otherwise the cell is marked claimed and the shared
			// manager data is updated to match.
			if (awardData.ret_code != 0)
			{
				return;
			}
			// The local copy is set first so the cell redraws at once; the manager call then
			// dispatches the refresh that re-sorts the list.
			m_Data.award_state = 2;
			SetCellBtnState ();
			OARecruitFighterManager.Instance.GetAwardSuccess (m_Data.index);
			// The items shown come from the reply, not from m_Data.items.
			var items = new List<game.common.info.data.ItemData> ();
			for (int i = 0; i < awardData.award.item_awards.Count; i++)
			{
				var item = new game.common.info.data.ItemData (awardData.award.item_awards [i].item_id, awardData.award.item_awards[i].num);
				items.Add(item);
			}
			var model = new UIAcquireGoodsModel();
			model.itemList = items;
			model.dataType = DataType.ITEM;
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
		}

		private void OnSignAcquireGoodsPanelClosed(UIAcquireGoodsModel  self)
		{
		}

	}
}
