/*
 * Displays one row of an operate-activity list. SetData takes an OAListCellData and writes its
 * title, description, progress text, progress slider and award list into the bound widgets. It
 * then shows at most one of the unfinished, can-get and already-got objects, the one matching the
 * row's state. Awake wires clicks on the can-get and unfinished objects to callbacks stored in the
 * data, each called with its own return index, so the owning page decides what a click does. Every
 * setter skips its widget when that widget isn't bound in the prefab.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace game.modules.operateActivity.OAPanleAndList
{
    /// <summary>
    /// 操作活动列表的cell脚本
    /// </summary>
    public class OAListCell : SuperListCell
    {
        /// <summary>
        /// Kept after SetData so later clicks and SetRedDot use the callbacks, indices and state of
        /// the row currently shown.
        /// </summary>
        protected OAListCellData m_data;

        [SerializeField, Header("标题")]
        protected Text m_textTitle;

        [SerializeField, Header("描述")]
        protected Text m_textDesc;

        [SerializeField, Header("进度")]
        protected Text m_textProgress;

        [SerializeField, Header("进度")]
        protected Slider m_sliderProgress;

        [SerializeField, Header("奖励")]
        protected SuperList m_superlistAwards;

        [SerializeField, Header("未达成")]
        protected GameObject m_goUnfinished;

        [SerializeField, Header("领奖")]
        protected GameObject m_goCanGet;

        [SerializeField, Header("已领奖")]
        protected GameObject m_goAlreadyGet;

        /// <summary>
        /// 标题
        /// </summary>
        protected string Title
        {
            set
            {
                if (m_textTitle != null)
                {
                    m_textTitle.text = value;
                }
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        protected string Desc
        {
            set
            {
                if (m_textDesc != null)
                {
                    m_textDesc.text = value;
                }
            }
        }

        /// <summary>
        /// 进度的文本
        /// </summary>
        protected string ProgressText
        {
            set
            {
                if (m_textProgress != null)
                {
                    m_textProgress.text = value;
                }
            }
        }

        /// <summary>
        /// 进度条
        /// </summary>
        protected float ProgressSlider
        {
            set
            {
                if (m_sliderProgress != null)
                {
                    m_sliderProgress.value = value;
                }
            }
        }

        /// <summary>
        /// 奖励
        /// </summary>
        protected List<object> Awards
        {
            set
            {
                if (m_superlistAwards != null)
                {
                    m_superlistAwards.SetData(value);
                }
            }
        }

        /// <summary>
        /// 未完成状态显示
        /// </summary>
        protected bool Unfinished
        {
            set
            {
                if (m_goUnfinished != null)
                {
                    m_goUnfinished.SetActive(value);
                }
            }
        }

        /// <summary>
        /// 可领取奖励
        /// </summary>
        protected bool CanGet
        {
            set
            {
                if (m_goCanGet != null)
                {
                    m_goCanGet.SetActive(value);
                }
            }
        }

        /// <summary>
        /// 已经领取奖励
        /// </summary>
        protected bool AlreadyGet
        {
            set
            {
                if (m_goAlreadyGet != null)
                {
                    m_goAlreadyGet.SetActive(value);
                }
            }
        }

        /// <summary>
        /// The handlers are attached once per cell object and read m_data at click time, so after a
        /// later SetData a click acts on the new row.
        /// </summary>
        protected virtual void Awake()
        {
            if (m_goCanGet != null)
            {
                game.modules.share.PointerClickComponent.Get(m_goCanGet).OnClick = OnClickGet;
            }

            if (m_goUnfinished != null)
            {
                game.modules.share.PointerClickComponent.Get(m_goUnfinished).OnClick = OnClickUnifished;
            }
        }

        /// <summary>
        /// 点击领取
        /// </summary>
        private void OnClickGet(GameObject obj)
        {
            if (m_data.onClickGet != null)
            {
                // Passes back the index the page stored in the data, which OAListPage sets to the
                // unit's server index rather than the row's position in the list.
                m_data.onClickGet(m_data.onClickGetReturnIndex);
            }
        }

        /// <summary>
        /// 点击未完成
        /// </summary>
        private void OnClickUnifished(GameObject obj)
        {
            if (m_data.onClickUnfinished != null)
            {
                m_data.onClickUnfinished(m_data.onClickUnfinishedReturnIndex);
            }
        }

        public override bool SetData(object _data)
        {
            m_data = _data as OAListCellData;
            if (m_data == null)
            {
                SuperDebug.LogErrorFormat("_data为空");
            }

            //UI赋值
            Title = m_data.title;
            Desc = m_data.desc;
            // Example: nowProgress 3 and maxProgress 10 give the text "3/10". The float cast on
            // the next line makes the slider 0.3 instead of the 0 that integer division would
            // give.
            ProgressText = m_data.nowProgress + "/" + m_data.maxProgress;
            ProgressSlider = (float)m_data.nowProgress / m_data.maxProgress;
            Awards = m_data.awardDatas;
            // All three flags compare against the same state, so at most one object is active. A
            // state outside the three leaves all of them hidden.
            Unfinished = m_data.state == EOAListCellState.UnFinish;
            CanGet = m_data.state == EOAListCellState.CanGet;
            AlreadyGet = m_data.state == EOAListCellState.AlreadyGet;

            // Runs after the state flags so the red dot follows the same state.
            SetRedDot();

            return base.SetData(_data);
        }

        protected virtual void SetRedDot()
        {
            if (m_goCanGet == null)
            {
                return;
            }

            // The red dot at the top right of the can-get object is on only while the reward can
            // be claimed, and is switched off when the cell is set to another state.
            RedDotCreater.Instance.SetRedDotState(m_data.state == EOAListCellState.CanGet,
                m_goCanGet, RedPosition.Top_Right, RedDotType.NormalRed);
        }
    }
}
