/*
 * Shows the draw-card rule popup, with rule text and one row per rank award, both read from
 * OADrawCardManager.retptInfo. Row objects are pooled. Open takes rows from _itemPoolList before
 * creating new ones under _awardRoot. Close hides every used row and returns it to the pool, so
 * reopening reuses rows instead of creating more.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using game.common.manager;
using game.common.ui;
using game.common.ui.events;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using DEF_ACTIVITY = game.common.manager.OperateActivityManager;

namespace game.modules.operateactivity.oadrawcard
{
	/// <summary>
	/// UI o a draw card rule view.
	/// </summary>
	public class UIOADrawCardRuleView : ViewBase
	{
		[UIChild("Text_basic_single")]
		private UnityEngine.UI.Text _ruleText;

		[UIChild("Panel_rank")]
		private GameObject _awardRoot;

		[UIChild("btn_close")]
		private GameObject _closeBtn;

		/// <summary>
		/// Read again from the manager on each Open, so it matches the latest retptInfo when the
		/// popup opens.
		/// </summary>
		public RetptInfo _retptInfo;
		private List<UIOADrawCardRuleItem> _itemPoolList = new List<UIOADrawCardRuleItem>();
		private List<UIOADrawCardRuleItem> _itemUseList = new List<UIOADrawCardRuleItem>();

		private void Awake()
		{
			this.InitAllChildren();

			UIEventListener.Get(this._closeBtn).onClick = this.OnCloseClick;
		}

		private void OnCloseClick( GameObject go )
		{
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.oaDrawCardRule);
		}

		public override void Open(PanelModelBase model)
		{
			_retptInfo = OADrawCardManager.Instance.retptInfo;
			_ruleText.GetComponent<UnityEngine.UI.Text>().text = _retptInfo.text_desc;

			for (int i = 0; i < _retptInfo.rank_awards.Count; i++)
			{
				UIOADrawCardRuleItem item = null;
				// Takes a hidden row from the front of the pool and shows it again. A new row is
				// created only when the pool is empty.
				if (_itemPoolList.Count > 0)
				{
					item = _itemPoolList[0];
					_itemUseList.Add(item);
					_itemPoolList.RemoveAt(0);
					item.gameObject.SetActive(true);
				}
				else
				{
					GameObject obj = Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIOADrawCardRuleItem.prefab");
					item = obj.GetComponent<UIOADrawCardRuleItem>();
					DisplayUtil.addChild(_awardRoot, item.gameObject);
					_itemUseList.Add(item);
				}
				item.SetData(_retptInfo.rank_awards [i]);
			}

			base.Open(model);
		}

		private void Dispose()
		{
			// Rows are hidden and pooled, not destroyed. After this the pool holds every row
			// created so far.
			for (int i = 0; i < _itemUseList.Count; i++)
			{
				_itemUseList[i].gameObject.SetActive(false);
				_itemPoolList.Add(_itemUseList[i]);
			}
			_itemUseList.Clear();
		}

		public override void Close()
		{
			this.Dispose();
			base.Close();
		}
	}
}
