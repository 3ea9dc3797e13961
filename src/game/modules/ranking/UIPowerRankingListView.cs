/*
 * Switches between three power ranking sub-pages under one tab controller. Awake registers a
 * pre-click check and a click handler. InitData chooses the starting tab and loads its sub-view.
 * After that, only a click on a different tab updates m_LastIndex and loads the matching sub-view.
 * Each load also records the index on the ranking manager as SubPageLabelType.
 */
using UnityEngine;
using jalvonia.game.common.ui.tabButton;
using game.common;

namespace game.modules.ranking
{
    public class UIPowerRankingListView : MonoBehaviour
    {
        [UIChild("PageSubLabelCtrl")]
        private TabController m_PageLabelCtrl = null;
        [UIChild("list_zdl_xd")]
        private UIPowerXDSubView m_XDPanelView = null;
        [UIChild("list_zdl_qy")]
        private UIPowerQYSubView m_QYPanelView = null;
        [UIChild("list_zdl_gdj")]
        private UIPowerGDJSubView m_GDJPanelView = null;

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
            // A negative pageLabelIdx reopens the last tab shown. For example, -1 after tab 2 was
            // shown loads tab 2 again.
            if (pageLabelIdx > -1)
            {
                m_LastIndex = pageLabelIdx;
            }
            UpdateSubPageInfo(m_LastIndex);
            // m_LastIndex is already set, so any click callback for this same index stops at the
            // equality checks.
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
            // Each case calls that sub-view's InitView, which sends a new server request. An index
            // that matches no case loads nothing but is still stored below.
            switch ((RANKING_SUB_PAGE_LABEL_TYPE)clickIdx)
            {
                case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_XD:
                    m_XDPanelView.InitView();
                    break;
                case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_QY:
                    m_QYPanelView.InitView();
                    break;
                case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GDJ:
                    m_GDJPanelView.InitView();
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
