/*
 * A popup listing the player's friends for team invitation. Open expects a
 * TeamCustomsFriendViewModel whose tril holds the invite list returned for REQ_TEAM_INVITELIST.
 * From it, Open copies each friend's invite count into a cell before handing the cells to the
 * list.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.ui.events;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsFriendView : ViewBase
	{
		[UIChild("btn_close")]
		private GameObject btn_close;
		[UIChild("Panel_list")]
		private SuperList Panel_list;
		[UIChild("Text_ts")]
		private GameObject Text_ts;
		public TeamCustomsFriendView()
		{
		}

		void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(btn_close).onClick = OnCloseClick;
		}
		
		void OnCloseClick (GameObject obj)
		{
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamCustomsFriendView);
		}
		
		
		public override void Open (PanelModelBase model)
		{
			base.Open (model);
			teamcustoms.TeamCustomsFriendViewModel fmodel = model as teamcustoms.TeamCustomsFriendViewModel ;
			// Reads the friend group of the relation dictionary; cell order follows the
			// dictionary's values.
			List<MsgPb.RelationInfo> cellDatas = FriendDataManager.Instance.AllRelationDic [RelationshipType.RelationshipType_Friend].Values.ToList();
			List<teamcustoms.TeamCustomsFriendCellData> cells = new List<teamcustoms.TeamCustomsFriendCellData>();
			for (int i = 0; i < cellDatas.Count; i++) {
				teamcustoms.TeamCustomsFriendCellData t = new teamcustoms.TeamCustomsFriendCellData ();
				t.info = cellDatas[i];
				cells.Add (t);
				// Linear search of the invite list by user id; a friend with no entry keeps num 0.
				for (int j = 0; j < fmodel.tril.invilist.Count; j++) {
					if(t.info.extend_info.base_info.id == fmodel.tril.invilist[j].userid){
						t.num = fmodel.tril.invilist[j].num;
						break;
					}
				}
			}
			Panel_list.SetData<teamcustoms.TeamCustomsFriendCellData>(cells);
			// The hint text shows only when there are no friends to list.
			Text_ts.SetActive(cells.Count==0);
		}
	}
}
