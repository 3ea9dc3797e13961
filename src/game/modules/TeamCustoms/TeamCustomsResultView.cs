/*
 * Runs the result panel with two reward boxes. The first box, index 0, is drawn at once. The
 * second box first shows a price prompt and checks the player's tickets. The price comes from the
 * first CloneAwardObj row whose hero_id equals RetTeamCloneData.cur_stage, and is 0 when no row
 * matches. A draw sends reqTeamDraw with the box index. On success, the reply opens that box,
 * lists the drawn items in the acquire-goods panel and locks the box. The panel can only be closed
 * after box 0 has been drawn, and Open resets that rule and both locks every time it is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.network;
using game.common;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.ui.model;
using game.modules.phpcount;
using game.modules.fashion;
using game.common.info.data;
using MsgPb;
using AssemblyCSharp;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsResultView : ViewBase
	{
		[UIChildAttribute("Text_hf_num")]
		private Text Text_hf_num;
		[UIChildAttribute("Image_click")]
		private GameObject Image_click;
		[UIListAttribute("Panel_baoxiang",1,2)]
		private List<GameObject> boxs;
		/// <summary>
		/// Set to true only by a successful draw of box 0; OnConfrimClick checks it before closing.
		/// </summary>
		private bool _canClose;
		private List<BoxAwardView> _boxAwardViews;
		/// <summary>
		/// One flag per box, true while it may still be drawn; cleared after a successful draw and
		/// set back to true in Open.
		/// </summary>
		private List<bool> _boxIsClick;

		public TeamCustomsResultView()
		{
		}

		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(this.Image_click).onClick = new Action<GameObject>(this.OnConfrimClick);
			this._boxAwardViews = new List<BoxAwardView>();
			this._boxIsClick = new List<bool>();
			for (int i = 0; i < 2; i++)
			{
				// Each lambda needs its own copy of the index; a captured loop variable would hold
				// 2 by the time any click fires.
				int temp = i;
				this._boxIsClick.Add(true);
				// Each box gets a new effect prefab instance with a BoxAwardView attached,
				// parented under the boxs slot with the same index, so both lists must line up.
				this._boxAwardViews.Add(GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_UICloneFinishPrefab_baoxiang.prefab").AddComponent<BoxAwardView>());
				this._boxAwardViews[i].gameObject.transform.SetParent(this.boxs[i].transform, false);
				UIEventListener.Get(this.boxs[temp]).onClick = ((GameObject go) => { this.OnBoxClick(temp); });
			}
		}

		private void OnBoxClick(int index)
		{
			if (!this._boxIsClick[index])
			{
				return;
			}
			// For the paid box, the ticket balance is checked against the price again just before
			// sending. For example, price 50 with 30 tickets shows Tips_clone_19 and sends no
			// request.
			Action callback = delegate
			{
				if (index > 0)
				{
					List<CloneAwardObj> list = StaticData.GetList<CloneAwardObj>();
					int num = 0;
					using (List<CloneAwardObj>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							CloneAwardObj cloneAwardObj = enumerator.Current;
							if (cloneAwardObj.hero_id == TeamCustomsManager.Instance.RetTeamCloneData.cur_stage)
							{
								num = cloneAwardObj.price;
								break;
							}
						}
					}
					if (num > UserManager.Instance.UserInfo.ticket)
					{
						AlertPup.Instance().AlertOfTextID("Tips_clone_19", new object[0]);
						return;
					}
				}
				reqTeamDraw reqTeamDraw = new reqTeamDraw();
				reqTeamDraw.index = index;
				// The reply handler gets the index captured here, so it knows which box was drawn.
				DOAService.Instance.CallRemote<reqTeamDraw>(Command.REQ_TEAM_DRAW, reqTeamDraw, Command.RET_TEAM_DRAW, delegate(byte[] obj)
				{
					RetTeamDrawHandler(obj, index);
				});
			};
			// Box 0 skips the price dialog and draws at once.
			if (index == 0)
			{
				callback();
				return;
			}
			List<CloneAwardObj> cloneAwards = StaticData.GetList<CloneAwardObj>();
			int price = 0;
			using (List<CloneAwardObj>.Enumerator enumerator = cloneAwards.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CloneAwardObj cloneAwardObj = enumerator.Current;
					if (cloneAwardObj.hero_id == TeamCustomsManager.Instance.RetTeamCloneData.cur_stage)
					{
						price = cloneAwardObj.price;
						break;
					}
				}
			}
			// The dialog text Tips_clone_23 is filled with the price, and callback is passed as
			// the action of the first button.
			CommonUITool.ShowCommonDialog("text_common_title", TextCsv.Load("Tips_clone_23", new object[]
			{
				price
			}), "UI_button_common_2", callback, true, "UI_button_common_3", null, null);
		}

		private void RetTeamDrawHandler(byte[] obj, int index)
		{
			retTeamDraw retTeamDraw = ProtobufHelper.DeSerialize<retTeamDraw>(obj);
			// retcode 0 is success. retcode 1 shows the same alert as the local ticket check, and
			// any other code shows Tips_clone_20.
			if (retTeamDraw.retcode == 0)
			{
				if (index > 0)
				{
					List<CloneAwardObj> list = StaticData.GetList<CloneAwardObj>();
					int num = 0;
					using (List<CloneAwardObj>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							CloneAwardObj cloneAwardObj = enumerator.Current;
							if (cloneAwardObj.hero_id == TeamCustomsManager.Instance.RetTeamCloneData.cur_stage)
							{
								num = cloneAwardObj.price;
								break;
							}
						}
					}
					// Records the paid draw's cost, using the same price lookup as the click
					// handler.
					PhpCountManager.Instance.DiamondCost(22, num);
				}
				// Locks this box so OnBoxClick ignores any further clicks on it.
				this._boxIsClick[index] = false;
				for (int i = 0; i < 2; i++)
				{
					// Only the drawn box plays its opening animation here; the other box stays
					// closed.
					if (i == index)
					{
						this._boxAwardViews[i].Open(i, null);
						List<ItemData> awardItems = new List<ItemData>();
						using (List<passAward>.Enumerator enumerator2 = retTeamDraw.item.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								passAward current = enumerator2.Current;
								ItemData item = new ItemData(current.itemid, current.itemnum);
								awardItems.Add(item);
							}
						}
						UIAcquireGoodsModel uIAcquireGoodsModel = new UIAcquireGoodsModel();
						uIAcquireGoodsModel.itemList = awardItems;
						uIAcquireGoodsModel.dataType = DataType.ITEM;
						DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uIAcquireGoodsModel);
					}
				}
				// Drawing only the paid box does not allow closing.
				if (index == 0)
				{
					this._canClose = true;
				}
			}
			else if (retTeamDraw.retcode == 1)
			{
				AlertPup.Instance().AlertOfTextID("Tips_clone_19", new object[0]);
			}
			else
			{
				AlertPup.Instance().AlertOfTextID("Tips_clone_20", new object[0]);
			}
		}

		private void OpenBox(int index)
		{
			for (int i = 0; i < 2; i++)
			{
				if (i != index)
				{
					this._boxAwardViews[i].Open(i, null);
				}
			}
		}

		private void OnConfrimClick(GameObject obj)
		{
			if (this._canClose)
			{
				DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamCustomsResultView);
				TeamCustomsManager.Instance.StartTeamCustoms(false);
			}
			else
			{
				AlertPup.Instance().AlertOfTextID("Tips_clone_24", new object[0]);
			}
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			// Resets the close rule, the box animations and the locks, so reopening the panel
			// starts a new draw.
			this._canClose = false;
			for (int i = 0; i < 2; i++)
			{
				this._boxAwardViews[i].Init();
				this._boxIsClick[i] = true;
			}
			List<CloneAwardObj> list = StaticData.GetList<CloneAwardObj>();
			int num = 0;
			using (List<CloneAwardObj>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CloneAwardObj cloneAwardObj = enumerator.Current;
					if (cloneAwardObj.hero_id == TeamCustomsManager.Instance.RetTeamCloneData.cur_stage)
					{
						num = cloneAwardObj.price;
						break;
					}
				}
			}
			// Shows the paid box's price, or 0 if no CloneAwardObj row matches cur_stage.
			this.Text_hf_num.text = num.ToString();
		}
	}
}
