/*
 * Ranking panel with two tabs, personal and guild, each backed by a subview component that Awake
 * adds to its panel. Open shows the season time and selects the model's starting tab. Each tab
 * switch updates the tab highlight objects and calls OpenView on both subviews, so exactly one is
 * told it is active. Every subview call receives the same model.
 */
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.utils;
using game.modules.battle.tournament.element;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.view
{
    public class UITournamentRankingView : ViewBase
    {
        #region UI组件配置

        [UIChild("Panel_myself")]
        private GameObject Panel_myself;

        [UIChild("Panel_guild")]
        private GameObject Panel_guild;

        [UIChild("Panel_ranking_myself")]
        private GameObject Panel_ranking_myself;

        [UIChild("Panel_ranking_myself_normal")]
        private GameObject Panel_ranking_myself_normal;

        [UIChild("Panel_ranking_myself_touch")]
        private GameObject Panel_ranking_myself_touch;

        [UIChild("Panel_ranking_guild")]
        private GameObject Panel_ranking_guild;

        [UIChild("Panel_ranking_guild_normal")]
        private GameObject Panel_ranking_guild_normal;

        [UIChild("Panel_ranking_guild_touch")]
        private GameObject Panel_ranking_guild_touch;

        [UIChild("Text_time")]
        private Text Text_time;

        #endregion UI组件配置

        /// <summary>
        /// Last selected tab; it starts as the enum's default value and persists between opens.
        /// </summary>
        private AwardTab _curAwardTab;

        private UITournamentRankingPersonalView _personalView;
        private UITournamentRankingGuildView _guildView;

        private UITournamentRankingModel _tm;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(Panel_ranking_myself).onClick = (GameObject obj) => { TabHandler(AwardTab.Personal); };
            UIEventListener.Get(Panel_ranking_guild).onClick = (GameObject obj) => { TabHandler(AwardTab.Guild); };
            // Subviews are added as components at runtime, so each panel holds one instance for
            // the life of this view.
            _personalView = Panel_myself.AddComponent<UITournamentRankingPersonalView>();
            _guildView = Panel_guild.AddComponent<UITournamentRankingGuildView>();
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            _tm = model as UITournamentRankingModel;
            Text_time.text = TextCsv.Load("UI_room_20", TournamentManager.Instance.GetSeasonTime());
            TabHandler(_tm.TabType);
        }

        /// <summary>
        /// Plays the button sound on every call, including the call from Open. The highlight
        /// objects change only when the tab differs from _curAwardTab; if the first requested tab
        /// equals the enum default, they keep their existing state.
        /// </summary>
        private void TabHandler(AwardTab ab)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (_curAwardTab != ab)
            {
                Panel_ranking_myself_normal.SetActive(ab != AwardTab.Personal);
                Panel_ranking_myself_touch.SetActive(ab == AwardTab.Personal);
                Panel_ranking_guild_normal.SetActive(ab != AwardTab.Guild);
                Panel_ranking_guild_touch.SetActive(ab == AwardTab.Guild);
            }

            // Both subviews are called every time: the selected one with true, the other with
            // false.
            _personalView.OpenView(ab == AwardTab.Personal, _tm);
            _guildView.OpenView(ab == AwardTab.Guild, _tm);
            _curAwardTab = ab;
        }
    }
}
