/*
 * Guild tab of the ranking panel. OpenView shows or hides the tab and, when it is shown, fills the
 * own-rank label and the guild list from the ranking model. The button closes the ranking alert
 * and opens the award panel with its guild tab selected.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.modules.battle.tournament.view;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.element
{
    //结局审判联盟排行
    public class UITournamentRankingGuildView : MonoBehaviour
    {
        [UIChild("Button_guild")]
        private GameObject Button_guild;
        [UIChild("Panel_guild_list")]
        private SuperList Panel_guild_list;//联盟列表
        [UIChild("Text_guild_ranking_num_own")]
        private Text Text_guild_ranking_num_own;//排名数值
        [UIChild("Panel_zwpm")]
        private GameObject Panel_zwpm;
        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(Button_guild).onClick = ClickHandler;
        }

        private void ClickHandler(GameObject obj)
        {
            // The ranking alert is closed first, then the award panel is opened with the Guild tab
            // preselected.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentRanking);
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var model = new UITournamentAwardModel { TabType = AwardTab.Guild };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentAward, model);
        }

        public void OpenView(bool value,UITournamentRankingModel tm)
        {
            gameObject.SetActive(value);
            if (!value)
            {
                return;
            }

            // A guildRanking of -1 means unranked and shows the UI_room_10 text. Otherwise the
            // zero-based rank is shown plus one, so 0 displays "1".
            if (tm.guildRanking != -1)
            {
                Text_guild_ranking_num_own.text = (tm.guildRanking + 1).ToString();
            }
            else
            {
                Text_guild_ranking_num_own.text = TextCsv.Load("UI_room_10");
            }
            Panel_guild_list.SetData(tm.rsr.consortiaInfo);
            // The empty-state panel shows only when the returned guild list has no entries.
            Panel_zwpm.SetActive(tm.rsr.consortiaInfo.Count == 0);
        }
    }
}
