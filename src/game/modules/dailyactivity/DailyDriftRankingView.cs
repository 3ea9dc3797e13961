/*
 * Shows the drift ranking from the RetSlideRank reply carried in the panel model. Open fills the
 * player's own rank and points, and passes rank_data to the list, which builds one row per entry.
 * The close button returns through Back.
 */
using game.common;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.game.modules.DailyActivity;
using AssemblyCSharp;

namespace game.modules.DailyActivity
{
    public class DailyDriftRankingView : ViewBase
    {
        private DailyDriftRankingViewModel _dailyDriftRankingViewModel;
        [UIChildAttribute("Text_ranking_grade_num")]
        private Text Text_ranking_grade_num;
        [UIChildAttribute("Text_ranking_integral_num")]
        private Text Text_ranking_integral_num;
        [UIChildAttribute("Panel_list")]
        private SuperList Panel_list;
        [UIChildAttribute("btn_close")]
        private GameObject _btnClose;
        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(_btnClose).onClick = (GameObject go) =>
            {
                this.Back();
            };
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _dailyDriftRankingViewModel = model as DailyDriftRankingViewModel;

            // A rank_self of 0 means the player is not on the board and shows the unranked text;
            // any other value, e.g. 5, is put into the rank format text.
            if (_dailyDriftRankingViewModel.rsr.rank_self == 0)
            {
                Text_ranking_grade_num.text = TextCsv.Load("UI_pvp_weishangbang");
            }
            else
            {
                Text_ranking_grade_num.text = TextCsv.Load("UI_pvp_rule6", _dailyDriftRankingViewModel.rsr.rank_self);
            }
            
            Text_ranking_integral_num.text = _dailyDriftRankingViewModel.rsr.pt.ToString();

            // Each element of rank_data becomes one list row.
            Panel_list.SetData(_dailyDriftRankingViewModel.rsr.rank_data);
        }
    }
    public class DailyDriftRankingViewModel : PanelModelBase
    {
        /// <summary>
        /// Filled from the deserialized ranking reply before the panel is opened.
        /// </summary>
        public RetSlideRank rsr;
    }

}
