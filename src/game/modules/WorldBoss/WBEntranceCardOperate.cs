/*
 * Drives the world boss label and effect on a daily activity card. SetData decides whether the
 * card is the unlocked, open world boss entry, then shows either an in-progress text with the
 * entrance effect or the daily fight window with the effect recycled. The bus event later toggles
 * only the effect, using the activity type stored by the last SetData.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using game.common.manager;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.WorldBoss
{
    public class WBEntranceCardOperate : MonoBehaviour
    {
        private DailyActivityType m_activityType;
        public Text m_textDesc;
        public GameObject m_goEffContainer;

        private void Awake()
        {
            m_textDesc.text = string.Empty;
            // Subscribed for the component's lifetime; removed in OnDestroy.
            EventBus.Instance.Add("WORLD_BOSS_IN_PROGRESS_CHANGE", WorldBossInProgressChange);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("WORLD_BOSS_IN_PROGRESS_CHANGE", WorldBossInProgressChange);
        }

        private void WorldBossInProgressChange(SimpleEvent obj)
        {
            if (m_activityType == DailyActivityType.WorldBoss && IsUnlocked())
            {
                // The event carries the new in-progress flag as its first data element.
                bool IsInProgress = (bool)obj.data[0];
                if (IsInProgress == true)
                {
                    if (m_goEffContainer != null)
                    {
                        WBEntranceEffectPool.GetEntranceEffect(m_goEffContainer, null);
                    }
                }
                else
                {
                    WBEntranceEffectPool.Recycle();
                }
            }
        }

        public void SetData(MainActivityItemData infoItem)
        {
            // dailyId is offset by one from the enum; e.g. dailyId 1 maps to enum value 0.
            m_activityType = (DailyActivityType)(infoItem.dailyId - 1);
            bool IsActive = m_activityType == DailyActivityType.WorldBoss && infoItem.isOpen && IsUnlocked();
            m_textDesc.gameObject.SetActive(IsActive);
            if (IsActive)
            {
                bool IsInProgress = WorldBossManager.Instance.State == WorldBossState.FightingNormal || WorldBossManager.Instance.State == WorldBossState.FightingRage;//是否开战
                if (IsInProgress)
                {
                    m_textDesc.text = TextCsv.Load("UI_daily_boss_45");
                    if (m_goEffContainer != null)
                    {
                        WBEntranceEffectPool.GetEntranceEffect(m_goEffContainer, null);
                    }
                }
                else
                {
                    WorldbossObj obj = WorldBossManager.Instance.Config;
                    // fight_time holds hour then minute; the end adds fight_limit_time minutes,
                    // which TimeSpan carries into hours, e.g. 20:30 plus 45 gives 21:15 and 23:30
                    // plus 60 wraps to 00:30 since Days is not shown.
                    System.TimeSpan startTiem = new System.TimeSpan(obj.fight_time[0], obj.fight_time[1], 0);
                    System.TimeSpan _end = new System.TimeSpan(obj.fight_time[0], obj.fight_time[1] + obj.fight_limit_time, 0);

                    m_textDesc.text = GetTimeString(startTiem.Hours) + ":" + GetTimeString(startTiem.Minutes) + "-" + GetTimeString(_end.Hours) + ":" + GetTimeString(_end.Minutes);
                    WBEntranceEffectPool.Recycle();
                }
            }
        }

        private string GetTimeString(int t)
        {
            // Pads single digits, e.g. 5 becomes 05.
            return t < 10 ? "0" + t : t.ToString();
        }

        private bool IsUnlocked()
        {
            // Unlocked once the player's level reaches the activity's open level.
            return UserManager.Instance.UserInfo.level >= DailyActivityManager.Instance.GetDailyOpenLevel(m_activityType);
        }
    }
}
