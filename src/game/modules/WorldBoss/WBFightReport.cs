/*
 * Turns world boss battle reports into danmaku lines. Each time the object is enabled it
 * subscribes to the report response and requests a report; every response is filtered, compared
 * with the previous list, and only entries not already seen are queued as text. The response list
 * then becomes the baseline for the next comparison, alongside entries the client adds itself with
 * index -1.
 */
using Assets.Scripts.lib.eventBus;
using System.Collections.Generic;
using UnityEngine;
using WorldBoss;

namespace game.modules.WorldBoss
{
    public class WBFightReport : MonoBehaviour
    {
        [UIChild("Panel_danmakuSubtitlesList")]
        private DanmakuSubtitlesList m_danmakuSubtitlesList;
        /// <summary>
        /// Last known report entries, used to tell new entries from ones already shown.
        /// </summary>
        private List<ReportItem> m_nowReportlist = new List<ReportItem>();

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void OnEnable()
        {
            EventBus.Instance.Add("WORLD_BOSS_S2C_RESP_BATTLE_REPORT", RespReport);
            ReqBattleReport reqBattleReport = new ReqBattleReport();
            WorldBossManager.Instance.ReqBattleReport(reqBattleReport);
        }

        private void OnDisable()
        {
            EventBus.Instance.Remove("WORLD_BOSS_S2C_RESP_BATTLE_REPORT", RespReport);
        }

        private void RespReport(SimpleEvent obj)
        {
            RespBattleReport _ret = (RespBattleReport)obj.data[0];
            RefreshUI(_ret);
        }

        private void RefreshUI(RespBattleReport _ret)
        {
            // Drops zero-damage entries in place; i-- rechecks the slot that RemoveAt just shifted
            // down.
            for (int i = 0; i < _ret.items.Count; i++)
            {
                if (_ret.items[i].damage == 0)
                {
                    _ret.items.RemoveAt(i);
                    i--;
                }
            }
            // Reversed before diffing, so new entries are queued in reversed server order.
            _ret.items.Reverse();
            List<ReportItem> newInfoItemList = new List<ReportItem>();
            newInfoItemList = GetNewReportItem(_ret.items);
            // The filtered response replaces the baseline, including any client-added entries,
            // after the diff has used them.
            m_nowReportlist = _ret.items;
            string bossName = TextCsv.Load(StaticData.GetData<WorldbossMonsterObj>(WorldBossManager.Instance.BossID).normal_name);
            List<object> danmakulist = new List<object>();
            for (int i = 0; i < newInfoItemList.Count; i++)
            {
                string danmaku =
                    TextCsv.Load("UI_daily_boss_2", newInfoItemList[i].name, bossName, newInfoItemList[i].damage);
                danmakulist.Add(danmaku);
            }
            m_danmakuSubtitlesList.AddData(danmakulist);
        }

        private List<ReportItem> GetNewReportItem(List<ReportItem> _list)
        {
            List<ReportItem> itemlist = new List<ReportItem>();
            for (int i = 0; i < _list.Count; i++)
            {
                if (IsNewReport(_list[i]))
                {
                    itemlist.Add(_list[i]);
                }
            }
            return itemlist;
        }

        private bool IsNewReport(ReportItem _item)
        {
            for (int i = 0; i < m_nowReportlist.Count; i++)
            {
                if (IsSame(_item, m_nowReportlist[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsSame(ReportItem _itemA, ReportItem _itemB)
        {
            //1.id==-1,走除名称&伤害的通道,
            //2.id!=-1,必须根据id进行判断
            if (_itemA.index == -1 || _itemB.index == -1)
            {
                if (_itemA.name == _itemB.name && _itemA.damage == _itemB.damage)
                {
                    return true;
                }
                return false;
            }
            // Entries without index -1 match by index alone.
            if (_itemA.index == _itemB.index)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 客户端模拟显示新纪录
        /// </summary>
        public void ClientAddNewReport(int _damage, string _name)
        {
            // A report already listed by name and damage is ignored, so repeated calls add it
            // once.
            for (int i = 0; i < m_nowReportlist.Count; i++)
            {
                if (m_nowReportlist[i].name == _name && m_nowReportlist[i].damage == _damage)
                {
                    return;
                }
            }
            ReportItem item = new ReportItem();
            item.damage = _damage;
            item.name = _name;
            // Index -1 makes later server entries match it by name and damage instead of by index.
            item.index = -1;
            m_nowReportlist.Insert(0, item);
            // While inactive the entry is only recorded, so a matching server entry arriving later
            // is not shown either.
            if (isActiveAndEnabled)
            {
                string bossName = TextCsv.Load(StaticData.GetData<WorldbossMonsterObj>(WorldBossManager.Instance.BossID).normal_name);
                string danmaku =
                             TextCsv.Load("UI_daily_boss_2", _name, bossName, _damage);
                m_danmakuSubtitlesList.AddData(danmaku);
            }
        }

        public void Show()
        {
            m_danmakuSubtitlesList.Show();
        }

        public void Hide()
        {
            m_danmakuSubtitlesList.Hide();
        }
    }
}
