/*
 * Switches between two player ranking sub-pages under one tab controller. Awake registers a
 * pre-click check and a click handler on the controller. InitData picks the starting tab and loads
 * it. After that, a click on a different tab stores its index in m_LastIndex and tells the
 * matching sub-view to load. A click on the tab already shown does nothing.
 */
using UnityEngine;
using jalvonia.game.common.ui.tabButton;
using MsgPb;
using game.modules.shop;

namespace game.modules.ranking
{
    public class UIPlayerRankingListView : MonoBehaviour
    {
        [UIChild("PageSubLabelCtrl")]
        private TabController m_PageLabelCtrl = null;

        [UIChild("list_wj_dj")]
        private UIPlayerDJSubView m_DJPanelView = null;

        [UIChild("list_wj_gdjsl")]
        private UIPlayerGDJSLSubView m_GDJSLPanelView = null;

        /// <summary>
        /// Index of the sub-page now shown. It is 0 until InitData or a click changes it.
        /// </summary>
        private int m_LastIndex;

        void Awake()
        {
            this.InitAllChildren();
            m_PageLabelCtrl.OnButtonClicked += OnSubPageLabelClicked;
            m_PageLabelCtrl.PreButtonClicked += OnSubPageClickCheck;
        }

        public void InitData(int pageLabelIdx)
        {
            // A negative pageLabelIdx keeps the last tab shown. For example, -1 after a visit to
            // tab 1 reopens tab 1.
            if (pageLabelIdx > -1)
            {
                m_LastIndex = pageLabelIdx;
            }
            UpdateSubPageInfo(m_LastIndex);
            // m_LastIndex is set before Reset, so any click callback for that same index stops at
            // the equality checks.
            m_PageLabelCtrl.DefaultIndex = m_LastIndex;
            m_PageLabelCtrl.Reset();
        }

        private bool OnSubPageClickCheck(int clickIdx)
        {
            // check same button is clicked.
            return clickIdx != m_LastIndex ? true : false;
        }

        private void UpdateSubPageInfo(int clickIdx)
        {
            // An index that matches neither case loads no sub-view, but it is still stored on the
            // manager below.
            switch ((RANKING_SUB_PAGE_LABEL_TYPE)clickIdx)
            {
                case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_DJ:
                    m_DJPanelView.InitView();
                    break;
                case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GDJSL:
                    m_GDJSLPanelView.InitView();
                    break;
            }
            UITotalRankingListManager.Instance.SubPageLabelType = clickIdx;
        }

        private void OnSubPageLabelClicked(int clickIdx)
        {
            // Show same page.
            if (m_LastIndex == clickIdx)
            {
                return;
            }
            m_LastIndex = clickIdx;

            UpdateSubPageInfo(clickIdx);
        }
    }
}
