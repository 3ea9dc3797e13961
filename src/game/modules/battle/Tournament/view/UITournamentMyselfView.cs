/*
 * Fills the player's tournament record panel with win/loss text, a tier name styled with colors
 * from the settlement data, and seven tier items whose state depends on the current level.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.effect;
using game.modules.battle.Tournament.element;
using UnityEngine.UI;
using System.Collections.Generic;



namespace game.modules.battle.tournament.view
{
	public class UITournamentMyselfView : ViewBase
	{
		[UIChild("Text_fight_record_num")]
		private UnityEngine.UI.Text Text_fight_record_num;//胜场败场

		[UIChild("name_duwei")]
		private UnityEngine.UI.Text name_duwei;

		/// <summary>
		/// Same child as name_duwei, read as a Gradient component so Open can set its bottom color;
		/// the next field reads the same child as an Outline.
		/// </summary>
		[UIChild("name_duwei")]
		private Assets.Scripts.lib.effect.Gradient name_duwei_g;

		[UIChild("name_duwei")]
		private Outline name_duwei_o;

		[UIList("panel_direction_normal",1,6,false)]
		private List<UnityEngine.GameObject> panel_direction_normal;
		[UIList("panel_direction_touch",1,6,false)]
		private List<UnityEngine.GameObject> panel_direction_touch;

		[UIList("Panel_duan_",1,7,false)]
		private List<UnityEngine.GameObject> Panel_duan_List;//7个段位界面

		/// <summary>
		/// One item per Panel_duan_ entry, in list order, built in Awake.
		/// </summary>
		private List<TournamentDanItemView> _itemList;

		public UITournamentMyselfView()
		{

		}

		private void Awake()
		{

			this.InitAllChildren();

			_itemList = new List<TournamentDanItemView>();
			for (int i = 0; i < 7; i++)
			{
				TournamentDanItemView item = Panel_duan_List[i].AddComponent<TournamentDanItemView>();
				// Item 0 gets no arrows, and item i uses the arrow objects at i-1, so six arrow
				// pairs sit between seven items.
				if (i > 0)
				{
					item.arrows = panel_direction_touch [i- 1];
					item.arrowsNormal = panel_direction_normal[i-1];
				}
				_itemList.Add(item);
			}

		}
			

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			Text_fight_record_num.text = TextCsv.Load("UI_room_7", TournamentManager.Instance.TournamentInfo.wincnt, TournamentManager.Instance.TournamentInfo.losecnt);
			name_duwei.text = TextCsv.Load(TournamentManager.Instance.GetRoomSettlement().name);
			name_duwei_g.bottomColor = TournamentManager.Instance.GetRoomSettlement().bottom_color.HexToColor();
			name_duwei_o.effectColor = TournamentManager.Instance.GetRoomSettlement().outline_color.HexToColor();

			// Tiers are numbered from 1. With level 3 and smallLevel 2, tiers 1 and 2 get
			// SetData(3,false,true), tier 3 gets (2,true,true), and tiers 4 to 7 get
			// (0,false,false).
			for (int i = 1; i <= 7; i++)
			{
				if (TournamentManager.Instance.TournamentInfo.level > i)
				{
					_itemList[i-1].SetData(3,false,true);
				}
				if (TournamentManager.Instance.TournamentInfo.level == i)
				{
					_itemList[i-1].SetData(TournamentManager.Instance.TournamentInfo.smallLevel,true,true);
				}
				if (TournamentManager.Instance.TournamentInfo.level < i)
				{
					// With level 0 no tier takes the branches above, so tier 1 alone gets true as
					// its second argument.
					if (TournamentManager.Instance.TournamentInfo.level == 0 && i == 1)
					{
						_itemList[i-1].SetData(0,true,false);
					}
					else
					{
						_itemList[i-1].SetData(0,false,false);
					}
				}
			}

		}

	}
}
