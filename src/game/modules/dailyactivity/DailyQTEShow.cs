/*
 * Controls the life of one QTE prompt for the drift activity. Show takes a birth animation from
 * the pool; when the animation ends, it is returned and a button is taken and opened. Once the
 * button reports it is open, BeginTouch passes the data and TouchCallback to the subscriber.
 * Outside guide mode, a timer of Duration seconds also starts and reports failure if no touch
 * comes first. TouchCallback either raises the game-over event and stops, or scores the touch,
 * plays a sound and shows an evaluation, after which Stop releases everything. A null m_data marks
 * a stopped instance, and each later callback checks it before acting.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superTween;

namespace game.modules.DailyActivity
{
    public class DailyQTEShow
    {
        public enum QTEStatusType //控件的状态
        {
            Default = -1,
            Close = 0,
            Open = 1,
            CanClick = 2,
            Clicked = 3,
        }

        //评价的积分配置
        private Dictionary<EvaluationType, Dictionary<float, int>> IntegralCofig;
        //控件相关的
        private DailyDriftQTEView m_button;
        private DailyDriftQTEPool m_pool;
        private DailyDriftQTEAnim m_anim;
        private DailyDriftEvaluation m_evaluation;
        //数据
        private QTEData m_data;
        private int TweenID;

        public DailyQTEShow(DailyDriftQTEPool pool, QTEData data)
        {
            m_pool = pool;
            m_data = data;
        }

        /// <summary>
        /// 结束前加分
        /// </summary>
        public event Action<int> IntegralEvent;

        /// <summary>
        /// 玩家点击后的时间和成功与否
        /// </summary>
        public event Action<QTEData, Action<bool, float>> BeginTouch;


        /// <summary>
        /// 失败结束
        /// </summary>
        public event Action IsGameOverEvent;

        /// <summary>
        /// 重置或者结束
        /// </summary>
        public void Stop()
        {
            // Each pooled widget still held is reset and dropped, and the events are cleared so
            // that subscribers stop hearing from this prompt.
            if (m_button != null)
            {
                m_button.NeedReset();
                m_button = null;
            }

            if (m_anim != null)
            {
                m_anim.NeedReset();
                m_anim = null;
            }

            if (m_evaluation != null)
            {
                m_evaluation.NeedReset();
                m_evaluation = null;
            }

            if (m_pool != null)
            {
                m_pool = null;
            }
            // Clearing m_data is what makes animation, timer and button callbacks that arrive
            // later do nothing.
            m_data = null;

            BeginTouch = null;
            IntegralEvent = null;
            IsGameOverEvent = null;
            TweenID = 0;
        }

        public void Show()
        {
            if (m_anim == null)
            {
                m_anim = m_pool.GetQTEAnim;
                m_anim.transform.localPosition = m_data.Position;
            }
            // The animation is reset before the button is taken, so on this path only one pooled
            // widget is in use at a time.
            m_anim.ShowBorn(() =>
            {
                if (null == m_data)
                    return;

                m_anim.NeedReset();
                m_anim = null;
                ShowButton();
            });
        }

        private void ShowButton()
        {
            if (m_button == null)
            {
                m_button = m_pool.GetQTEButton;
                m_button.transform.localPosition = m_data.Position;
            }
            m_button.SetQteType(m_data.TouchType);
            m_button.ButtonOpenEvent += onButtonOpenCallback;//按钮的打开状态 的回调
            m_button.SetQteStatus(DailyDriftQTEView.QTEStatusType.Open);
        }
        /// <summary>
        /// 按钮显示成功的回调
        /// </summary>
        private void onButtonOpenCallback(DailyDriftQTEView button)
        {
            // The handler unsubscribes first, so it runs at most once for each subscription made
            // in ShowButton.
            button.ButtonOpenEvent -= onButtonOpenCallback;

            if (null == m_data)
                return;
            if (BeginTouch != null)
                BeginTouch(m_data, TouchCallback);

            //计时
            if (!m_data.NeedGuide)//不是新手引导的时候走的时间流程
            {
                // The timeout calls TouchCallback with failure, which ends the QTE as missed.
                TweenID = SuperTween.Instance.DelayCall(m_data.Duration, () =>//结束和失败结束
                {
                    TouchCallback(false, 0f);
                });//计时
                this.m_button.SetQteStatus(DailyDriftQTEView.QTEStatusType.CanClick);
                this.m_button.SetClickTime(m_data.Duration);//QT开始时间
            }
        }

        private void TouchCallback(bool isTrue, float touchTime)//时间
        {
            // This cancels the pending timeout. A touch that arrives after a timeout finds m_data
            // null and returns.
            SuperTween.Instance.Remove(TweenID);

            if (null == m_data)
                return;

            if (!isTrue)
            {
                if (IsGameOverEvent != null)
                    IsGameOverEvent();
                Stop();
            }
            else//成功计算分数
            {
                // The score depends on how early the touch comes within the window, measured as a
                // fraction of Duration.
                float tempVal = touchTime/m_data.Duration;//点击时间

                int integral = DailyDriftView.IntegralList[DailyDriftView.IntegralList.Length - 1];
                EvaluationType type = EvaluationType.General;

                // The first TimeQuantum threshold above the fraction picks both the points and the
                // evaluation type by index; with no match, the last points and General remain.
                // With thresholds 0.25, 0.5 and 0.75, a touch 0.3 s into a 1 s window matches
                // index 1.
                for (int i = 0; i < DailyDriftView.TimeQuantum.Length; i++)
                {
                    if (tempVal < DailyDriftView.TimeQuantum[i])
                    {
                        integral = DailyDriftView.IntegralList[i];
                        type = (EvaluationType) i;
                        break;
                    }
                }

                if (IntegralEvent != null)
                    IntegralEvent(integral);


                switch (type)
                {
                    case EvaluationType.Perfect://完美
                        SoundPlay.Instance.PlayEffectByID(103);
                        break;
                    case EvaluationType.VeryGood://很好
                        SoundPlay.Instance.PlayEffectByID(104);
                        break;
                    case EvaluationType.Good: //好
                        SoundPlay.Instance.PlayEffectByID(105);
                        break;
                    case EvaluationType.General: //普通
                        SoundPlay.Instance.PlayEffectByID(106);
                        break;
                }


                if (m_evaluation == null)
                {
                    m_evaluation = m_pool.GetEvaluation;
                    m_evaluation.transform.localPosition = m_data.Position;
                }
                // Stop runs only from the evaluation's completion callback, after the evaluation
                // has been reset.
                m_evaluation.ShowEvaluation(type, integral, (DailyDriftEvaluation eva) =>
                {
                    if (null == m_data)
                        return;

                    m_evaluation.NeedReset();
                    m_evaluation = null;
                
                    Stop();
                });
                // Both this callback and Stop may release the button; whichever runs second finds
                // m_button null or m_data null and skips the release.
                m_button.ButtonClickedEvent += onButtonClickedCallback;
                m_button.SetQteStatus(DailyDriftQTEView.QTEStatusType.Clicked);

            }
        }

        private void onButtonClickedCallback(DailyDriftQTEView button)
        {
            button.ButtonClickedEvent -= onButtonClickedCallback;

            if (null == m_data)
                return;

            this.m_button.NeedReset();
            this.m_button = null;

        }
    }
}
