/*
 * Award panel with three tabs (integral, personal and guild), each backed by a sub-view component
 * that Awake adds to its panel. Open reads the starting tab from the UITournamentAwardModel.
 * Clicking a tab header routes to the same TabHandler, which switches the highlight images and
 * opens only the matching sub-view while closing the other two.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.modules.battle.Tournament.element;
using UnityEngine;

namespace game.modules.battle.tournament.view
{
    public class UITournamentAwardView : ViewBase
    {
        //积分奖励
        [UIChild("yeqian_jfjl")]
        private GameObject yeqian_jfjl;
        //个人奖励
        [UIChild("yeqian_grjl")]
        private GameObject yeqian_grjl;
        //联盟奖励
        [UIChild("yeqian_ghjl")]
        private GameObject yeqian_ghjl;

        [UIChild("yeqian_jfjl_normal")]
        private GameObject yeqian_jfjl_normal;
        [UIChild("yeqian_grjl_normal")]
        private GameObject yeqian_grjl_normal;
        [UIChild("yeqian_ghjl_normal")]
        private GameObject yeqian_ghjl_normal;

        [UIChild("yeqian_jfjl_touch")]
        private GameObject yeqian_jfjl_touch;
        [UIChild("yeqian_grjl_touch")]
        private GameObject yeqian_grjl_touch;
        [UIChild("yeqian_ghjl_touch")]
        private GameObject yeqian_ghjl_touch;

        //积分点击
        [UIChild("Panel_jfjl")]
        private GameObject Panel_jfjl;
        //个人排行点击
        [UIChild("Panel_grjl")]
        private GameObject Panel_grjl;
        //联盟排行点击
        [UIChild("Panel_ghjl")]
        private GameObject Panel_ghjl;

        UITournamentAwardModel _tam;  //传送进来的数
        /// <summary>
        /// The last tab passed to TabHandler; it holds the enum's default value until the first
        /// call.
        /// </summary>
        AwardTab _curAwardTab;

        UITournamentAwardIntegralView _integralView;
        UITournamentAwardPersonalView _personalView;
        UITournamentAwardGuildView _guildView;


        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(yeqian_jfjl).onClick = (obj => { TabHandler(AwardTab.Integral); });
            UIEventListener.Get(yeqian_grjl).onClick = (obj => { TabHandler(AwardTab.Personal); });
            UIEventListener.Get(yeqian_ghjl).onClick = (obj => { TabHandler(AwardTab.Guild); });

            // The sub-views are attached at runtime, one per content panel, and are driven only
            // through OpenView.
            _integralView = Panel_jfjl.AddComponent<UITournamentAwardIntegralView>();
            _personalView = Panel_grjl.AddComponent<UITournamentAwardPersonalView>();
            _guildView = Panel_ghjl.AddComponent<UITournamentAwardGuildView>();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _tam = model as UITournamentAwardModel;
            // A missing model or a model of the wrong type falls back to the personal tab, while a
            // model created without a tab uses its default integral tab.
            TabHandler(_tam != null ? _tam.TabType : AwardTab.Personal);
        }

        private void TabHandler(AwardTab ab)
        {
            // The click sound plays on every call, including the one made from Open.
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The highlight images change only when the tab differs from the stored one; the
            // sub-views below are re-opened on every call.
            if (_curAwardTab != ab)
            {
                yeqian_jfjl_normal.SetActive(ab != AwardTab.Integral);
                yeqian_jfjl_touch.SetActive(ab == AwardTab.Integral);
                yeqian_grjl_normal.SetActive(ab != AwardTab.Personal);
                yeqian_grjl_touch.SetActive(ab == AwardTab.Personal);
                yeqian_ghjl_normal.SetActive(ab != AwardTab.Guild);
                yeqian_ghjl_touch.SetActive(ab == AwardTab.Guild);
            }

            _integralView.OpenView(ab == AwardTab.Integral);
            _personalView.OpenView(ab == AwardTab.Personal);
            _guildView.OpenView(ab == AwardTab.Guild);
            // Stored last, so the next call compares against this tab.
            _curAwardTab = ab;
        }
    }
}
