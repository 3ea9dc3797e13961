/*
 * Collects the kills of one volley and reports them once. The constructor records the fire time,
 * schedules a report one second later and listens for ARROW_KILL_MONSTER. Kills whose fire index
 * matches are stored, and a third kill triggers the report at once. The report sends the hits and
 * a bonus score to OAArrowManager, dispatches ARROW_S2V_SHOW_MULTI_KILL for display, and removes
 * this result from its ArrowPlayer.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// 射出一波子弹后的结果集
    /// </summary>
    public class ArrowFireResult
    {
        private Boolean m_isEnable;

        public List<HitMonsterResult> m_hitResult = new List<HitMonsterResult>();
        public Int64 m_timestampMSec;
        public Int32 Index { get; private set; }

        /// <summary>
        /// Id of the pending one-second delayed call, or -1 once it has been removed.
        /// </summary>
        int m_event = -1;
        int m_additionalScore;
        bool m_hasShowResult;
        ArrowPlayer m_arrowPlayer;

        public ArrowFireResult(Int64 _timestampMSec, Int32 _index, ArrowPlayer arrowPlayer)
        {
            m_isEnable = true;

            this.Index = _index;

            //每次发射箭矢时记录服务器时间戳
            m_timestampMSec = _timestampMSec;

            m_event = SuperTween.Instance.DelayCall(1f, Resule);

            EventBus.Instance.Add("ARROW_KILL_MONSTER", KillMonster);

            m_arrowPlayer = arrowPlayer;
        }

        private void KillMonster(SimpleEvent obj)
        {
            if (!m_isEnable)
            {
                return;
            }

            // The data layout matches the event raised in ArrowMonster.BeHit: fire index, monster
            // id, hit part, score and hit position.
            Int32 index = (Int32)obj.data[0];
            if (Index == index)
            {
                Int32 killMonsterId = (Int32)obj.data[1];
                ArrowHitMonsterPart hitPart = (ArrowHitMonsterPart)(Int32)obj.data[2];
                Int32 score = (Int32)obj.data[3];
                Vector3 hitPosition = (Vector3)obj.data[4];

                HitMonsterResult hitResult = new HitMonsterResult(Index, killMonsterId, hitPart, hitPosition, true, score);
                m_hitResult.Add(hitResult);

                // A volley has three arrows, so no kill can follow the third, and the timer is
                // cancelled.
                if (m_hitResult.Count == 3)
                {
                    if (m_event != -1)
                    {
                        SuperTween.Instance.Remove(m_event);
                        m_event = -1;
                    }

                    Resule();
                }
            }
        }
        
        private void Resule()
        {
            if (!m_isEnable)
            {
                return;
            }

            // Runs once, whether reached by the timer or by the third kill.
            if (m_hasShowResult)
            {
                return;
            }
            m_hasShowResult = true;

            Int32 hitScore = 0;
            for (int i = 0; i < m_hitResult.Count; i++)
            {
                if (m_hitResult[i].isKill)
                {
                    hitScore += m_hitResult[i].score;
                }
            }

            if (m_hitResult.Count > 0)
            {
                // Each kill's score is multiplied by the number of other kills. Scores of 10, 20
                // and 30 give 60 × 2 = 120 extra, while a single kill gives none. With no kills
                // the bonus stays 0.
                m_additionalScore = hitScore * (m_hitResult.Count - 1);
            }

            OAArrowManager.Instance.FireResult(m_timestampMSec, m_hitResult, m_additionalScore);
            m_timestampMSec = 0;

            //封装结果 然后派发给积分显示脚本
            DispatchFireResultEvent(m_hitResult, m_additionalScore);

            EventBus.Instance.Remove("ARROW_KILL_MONSTER", KillMonster);
            // The ArrowPlayer reference is cleared after the player removes this result.
            m_arrowPlayer.RemoveFireResult(Index);
            m_arrowPlayer = null;
        }

        private void DispatchFireResultEvent(List<HitMonsterResult> _hitResult, Int32 _additionalScore)
        {
            if (!m_isEnable)
            {
                return;
            }

            SimpleEvent se = new SimpleEvent("ARROW_S2V_SHOW_MULTI_KILL");
            se.data = new object[] { _hitResult, _additionalScore };
            EventBus.Instance.Dispatch(se);
        }

        public void Dispose()
        {
            if (!m_isEnable)
            {
                return;
            }

            m_isEnable = false;
            m_timestampMSec = 0;

            EventBus.Instance.Remove("ARROW_KILL_MONSTER", KillMonster);
            m_arrowPlayer = null;

            if (m_event != -1)
            {
                SuperTween.Instance.Remove(m_event);
                m_event = -1;
            }
        }
    }
}
