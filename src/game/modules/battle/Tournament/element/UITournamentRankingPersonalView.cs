/*
 * Personal tab of the ranking panel. OpenView toggles the tab and, when it is shown, fills the
 * player's own rank, the hint text and the user list from the ranking model. Clicking a row opens
 * the ranking detail panel for that user. The button closes the ranking alert and opens the award
 * panel with its personal tab selected.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.modules.battle.tournament.view;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.element
{
    /// <summary>
    /// 擂台审判排行-个人排行 view
    /// </summary>
    public class UITournamentRankingPersonalView : MonoBehaviour
    {
        [UIChild("Button_myself")]
        private GameObject Button_myself;//进入奖励结算界面

        [UIChild("Text_myself_ranking_num_own")]
        private Text Text_myself_ranking_num_own;//我的排行名次
        [UIChild("Panel_myself_list")]
        private SuperList Panel_myself_list;//玩家排行列表

        [UIChild("Panel_zwpm")]
        private GameObject Panel_zwpm;
        //个人排行界面
        [UIChild("Text_myself_ranking_hint")] private Text Text_myself_ranking_hint;
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(Button_myself).onClick = ClickHandler;
            // A row click passes the clicked cell's data object, which CellClickHandle reads as a
            // UserInfo.
            Panel_myself_list.CellClickHandle = CellClickHandle;
        }

        private void CellClickHandle(object obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var model = new UITournamentRankingDetailModel();
            // The as cast gives null if the row data is not a UserInfo; the detail panel opens
            // either way.
            model.userinfo = obj as MsgPb.UserInfo;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentLiftRankingDetail, model);
        }

        private void ClickHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentRanking);
            var model = new UITournamentAwardModel { TabType = AwardTab.Personal };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentAward, model);
        }

        public void OpenView(bool value, UITournamentRankingModel tm)
        {
            gameObject.SetActive(value);
            if (!value)
            {
                return;
            }
            // An ownerRanking of -1 means unranked: the UI_room_46 hint is shown and the rank
            // label shows UI_room_10. Otherwise the hint is hidden and the zero-based rank is
            // shown plus one.
            if (tm.ownerRanking != -1)
            {
                Text_myself_ranking_hint.gameObject.SetActive(false);
                Text_myself_ranking_num_own.text = (tm.ownerRanking + 1).ToString();
            }
            else
            {
                Text_myself_ranking_hint.gameObject.SetActive(true);
                Text_myself_ranking_hint.text = TextCsv.Load("UI_room_46");
                Text_myself_ranking_num_own.text = TextCsv.Load("UI_room_10");
            }

            Panel_myself_list.SetData(tm.rsr.userInfo);
            // The empty-state panel shows only when userInfo has no entries.
            Panel_zwpm.SetActive(tm.rsr.userInfo.Count == 0);
        }
    }
}
