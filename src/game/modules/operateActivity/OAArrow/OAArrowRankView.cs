/*
 * A ranking dialog with tabs for the arrow activity. Open raises the manager's HasAlertView flag,
 * caches the monster configs, hides the list and selects the first tab. Each tab click in
 * OnTabBtnClicked hides the list again and requests the ranking. The reply goes to RefreshUI,
 * which fills the player's own stats from the manager and then rebuilds the list from the reply's
 * items.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.modules.share;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateActivity.OAArrow
{
    public class OAArrowRankView : ViewBase
    {
        [UIChild("btn_close")]
        private UnityEngine.GameObject m_btnClose;
        [UIChild("Text_score")]
        private Text m_textScore;
        [UIChild("Text_hit_rate")]
        private Text m_textHitRate;
        [UIChild("Text_headshot_rate")]
        private Text m_textHeadshotRate;
        [UIList("Text_monster_name_", 1, 3)]
        private List<Text> m_listMonsterName;
        [UIList("Text_monster_killCount_", 1, 3)]
        private List<Text> m_listMonsterKillCount;
        [UIChild("Text_pm_num")]
        private Text m_textRankMe;
        [UIChild("Panel_tabController")]
        private TabController m_tabController;
        [UIChild("Panel_superList")]
        private SuperList m_superList;

        /// <summary>
        /// A reused buffer, cleared and refilled on every ranking reply.
        /// </summary>
        private List<OAArrowRankCellData> m_cellDatas = new List<OAArrowRankCellData>();
        /// <summary>
        /// Set in Open; RefreshPanel matches it to the name and kill labels by position.
        /// </summary>
        private List<ActivityArrowMonsterObj> m_monsterConfigs;

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnClose).OnClick = OnClickClose;
            m_tabController.OnButtonClicked += OnTabBtnClicked;
        }

        private void OnClickClose(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            OAArrowManager.Instance.HasAlertView = true;
            m_monsterConfigs = OAArrowManager.Instance.MonsterConfigs;
            // Stays hidden until RefreshList shows it with fresh data.
            m_superList.gameObject.SetActive(false);
            m_tabController.SetToButton(0);
        }

        private void OnTabBtnClicked(int index)
        {
            m_superList.gameObject.SetActive(false);
            // The tab index is cast to ArrowRankType, and all is true only for AllServer. Tab 0
            // takes its count from RanklistObj row 11; any other tab takes it from the first
            // FriendObj row's limit_count.
            OAArrowManager.Instance.ReqArrowRank(new ReqArrowRank
            {
                all = (ArrowRankType)index == ArrowRankType.AllServer,
                offset = 0,
                count = index != 0 ? StaticData.GetList<FriendObj>()[0].limit_count : StaticData.GetData<RanklistObj>(11).client_display_count
            }, RefreshUI);
        }

        private void RefreshUI(RetArrowRank _ret)
        {
            RefreshPanel(_ret);
            RefreshList(_ret);
        }

        private void RefreshPanel(RetArrowRank _ret)
        {
            m_textScore.text = OAArrowManager.Instance.Score.ToString();
            // The hit rate is HitCount / FireTimes, and the headshot rate below is HeadshotCount /
            // HitCount. A zero divisor shows placeholder text instead of a rate.
            m_textHitRate.text = OAArrowManager.Instance.FireTimes == 0 ? TextCsv.Load("UI_Common_Text_212") : GetRateString((float)OAArrowManager.Instance.HitCount / OAArrowManager.Instance.FireTimes);
            m_textHeadshotRate.text = OAArrowManager.Instance.HitCount == 0 ? TextCsv.Load("UI_Common_Text_212") : GetRateString((float)OAArrowManager.Instance.HeadshotCount / OAArrowManager.Instance.HitCount);
            for(int i = 0; i < m_listMonsterName.Count; i++)
            {
                // When there are fewer monster configs than labels, the extra labels keep their
                // current text.
                if(m_monsterConfigs.Count <= i)
                {
                    break;
                }

                m_listMonsterName[i].text = TextCsv.Load("UI_Common_Text_211", TextCsv.Load(m_monsterConfigs[i].name));
            }
            for (int i = 0; i < m_listMonsterKillCount.Count; i++)
            {
                if (m_monsterConfigs.Count <= i)
                {
                    break;
                }

                // A monster whose ID is missing from KillCount shows "0".
                m_listMonsterKillCount[i].text = OAArrowManager.Instance.KillCount.ContainsKey(m_monsterConfigs[i].ID) ? OAArrowManager.Instance.KillCount[m_monsterConfigs[i].ID].ToString() : "0";
            }
            // A self_rank of -1 shows the placeholder text instead of a number.
            m_textRankMe.text = _ret.self_rank == -1 ? TextCsv.Load("UI_Common_Text_212") : _ret.self_rank.ToString();
        }

        private string GetRateString(float _rate)
        {
            // Truncates to two decimals. For 1/3: 0.3333 × 10000 = 3333.3, truncated to 3333,
            // divided by 100 gives 33.33, shown as "33.33%".
            return ((int)(_rate * 10000) / 100d).ToString() + "%";
        }

        private void RefreshList(RetArrowRank _ret)
        {
            m_cellDatas.Clear();
            // The index is the item's position in the reply; the rank shown is the server's rank
            // field.
            for (int i = 0; i < _ret.items.Count; i++)
            {
                OAArrowRankCellData _cellData = new OAArrowRankCellData();
                _cellData.index = i;
                _cellData.playerId = _ret.items[i].role_id;
                _cellData.headId = _ret.items[i].icon;
                _cellData.name = _ret.items[i].name;
                _cellData.vip = _ret.items[i].vip;
                _cellData.rank = _ret.items[i].rank;
                _cellData.score = _ret.items[i].score;
                m_cellDatas.Add(_cellData);
            }
            m_superList.SetData(m_cellDatas);
            m_superList.gameObject.SetActive(true);
        }

        public override void Close()
        {
            base.Close();
            // Clears the flag raised in Open.
            OAArrowManager.Instance.HasAlertView = false;
        }
    }
}
