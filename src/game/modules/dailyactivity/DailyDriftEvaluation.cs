/*
 * Shows one of four evaluation texts with a number, then hides itself after a delayed call.
 * ShowEvaluation picks the child for the type, activates only that child, writes the number and
 * schedules the hide and the completion callback. NeedReset hides the object and raises
 * ResetEvent, which DailyDriftQTEPool uses to put it back into its pool. Awake starts the object
 * hidden.
 */
using System;
using UnityEngine;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using game.common.ui.events;
using jalvonia.game.common;

namespace game.modules.DailyActivity
{
    public class DailyDriftEvaluation : QTEBase
    {
        // 持续时间
        const float Duration = 1.0f;

        [UIChildAttribute("1perfect")]
        DailyDriftEvaluationText m_textPerfect;

        [UIChildAttribute("2verygood")]
        DailyDriftEvaluationText m_textVeryGood;

        [UIChildAttribute("3good")]
        DailyDriftEvaluationText m_textGood;

        [UIChildAttribute("4general")]
        DailyDriftEvaluationText m_textGeneral;

        public event Action<DailyDriftEvaluation> ResetEvent = null;

        public void ShowEvaluation(EvaluationType type, int num, Action<DailyDriftEvaluation> completeCallback)
        {
            // General is the fallback, so an EvaluationType outside the four cases still shows the
            // general text.
            DailyDriftEvaluationText model = m_textGeneral;

            switch (type)
            {
                case EvaluationType.Perfect:
                    model = m_textPerfect; break;
                case EvaluationType.VeryGood:
                    model = m_textVeryGood; break;
                case EvaluationType.Good:
                    model = m_textGood; break;
                case EvaluationType.General:
                    model = m_textGeneral; break;
            }

            // Each child's active state is set from whether it is the chosen one, so a text left
            // on by an earlier call is switched off.
            gameObject.SetActive(true);

            m_textPerfect.gameObject.SetActive(model == m_textPerfect);
            m_textVeryGood.gameObject.SetActive(model == m_textVeryGood);
            m_textGood.gameObject.SetActive(model == m_textGood);
            m_textGeneral.gameObject.SetActive(model == m_textGeneral);

            model.SetNum(num);

            // The delayed hide does not raise ResetEvent; the object goes back to the pool only
            // when NeedReset is called.
            SuperTween.Instance.DelayCall(1,
                () =>
                {
                    gameObject.SetActive(false);
                    if (completeCallback != null)
                    {
                        completeCallback(this);
                    }
                });
        }

        public void NeedReset()
        {
            gameObject.SetActive(false);
            if (ResetEvent != null)
            {
                ResetEvent(this);
            }
        }

        void Awake()
        {
            this.InitAllChildren();
            gameObject.SetActive(false);
        }
    }
}
