/*
 * Paged list of guild rank rows built from a hidden template row. Init clones ShowLine rows under
 * the scroll content, and Setup fills them from one page of server items and updates the page
 * label. The arrow buttons move the zero-based page index and raise ReqChangePage. The owner then
 * requests that page and calls Setup again. Row clicks are forwarded through ReqOpenDetailUI.
 */
using System.Collections.Generic;
using DG.Tweening;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildRank
{
    public class WidgetRankList : MonoBehaviour
    {
        [UIChild("page_num")]
        private Text m_textPage;
        [UIChild("page_left")]
        private GameObject m_btnPageLeft;
        [UIChild("page_right")]
        private GameObject m_btnPageRight;
        [UIChild("scroll_content")]
        private RectTransform m_scrollContent;

        [UIChild("single_model")]
        private WidgetSingleRankInfo m_modelInfo;

        private List<WidgetSingleRankInfo> m_listAllInfo = new List<WidgetSingleRankInfo>();
        /// <summary>
        /// Number of rows Init creates; items in a page beyond this count are not shown.
        /// </summary>
        [SerializeField]
        private int ShowLine = 10;

        private int m_currentPage;
        private int m_maxPage;
        public delegate void DReqChangePage(int pageIndex);
        public event DReqChangePage ReqChangePage;

        public event WidgetSingleRankInfo.DOnSingleInfoClicked ReqOpenDetailUI;

        public void Setup(List<MsgPb.ConsortiaRankItem> guildInfos, int currentPage, int maxPage)
        {
            // m_maxPage must be set before CurrentPage, because the setter reads it to build the
            // label.
            m_maxPage = maxPage;
            if (maxPage == 0)
            {
                CurrentPage = 0;
            }else
            {
                CurrentPage = currentPage;
            }
            
            var datas = ListGuildData.GetGuildRankDatas(guildInfos);

            // Rows are reused, not rebuilt: rows with data are shown and filled, and the rest are
            // hidden.
            for (int i = 0; i < m_listAllInfo.Count; i++)
            {
                if (i < datas.Count)
                {
                    m_listAllInfo[i].gameObject.SetActive(true);
                    m_listAllInfo[i].Setup(datas[i]);
                }
                else
                {
                    m_listAllInfo[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Can be called again, since existing clones are destroyed first. Each clone copies the
        /// template's scale and local position after being reparented.
        /// </summary>
        public void Init()
        {
            if (m_listAllInfo.Count > 0)
            {
                foreach (var VARIABLE in m_listAllInfo)
                {
                    GameObject.Destroy(VARIABLE.gameObject);
                }
                m_listAllInfo.Clear();
            }
            for (int i = 0; i < ShowLine; i++)
            {
                var info = GameObject.Instantiate(m_modelInfo);
                info.transform.SetParent(m_scrollContent);
                info.transform.localScale = m_modelInfo.transform.localScale;
                info.transform.localPosition = m_modelInfo.transform.localPosition;
                info.OnSingleInfoClicked += OnSingleInfoClickedCallback;
                m_listAllInfo.Add(info);
            }
        }

        private int CurrentPage
        {
            
            set
            {
                m_currentPage = value;
                // Shows the one-based page over the total; for example, value 2 with 5 pages gives
                // 3/5. With no pages it shows 1/1.
                m_textPage.text = m_maxPage != 0 ? (value + 1) + "/" + m_maxPage : "1/1";
            }
        }

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnPageLeft).onClick = OnBtnPageLeftClicked;
            UIEventListener.Get(m_btnPageRight).onClick = OnBtnPageRightClicked;

            m_modelInfo.gameObject.SetActive(false);
        }

        void Start()
        {
            m_modelInfo.gameObject.SetActive(false);
        }

        void PageTurningToNum()
        {
            if (ReqChangePage != null)
            {
                ReqChangePage(m_currentPage);
            }
        }

        /// <summary>
        /// Stops at page 0. The index changes here, but the label only updates when Setup runs with
        /// the reply.
        /// </summary>
        void OnBtnPageLeftClicked(GameObject obj)
        {
            if(m_currentPage<=0) return;
            SoundPlay.Instance.PlayEffectByID(5);
            m_currentPage--;
            PageTurningToNum();
        }
        void OnBtnPageRightClicked(GameObject obj)
        {
            // Stops at the last page, m_maxPage - 1. With m_maxPage 0 the check 0 >= -1 also
            // blocks moving right.
            if (m_currentPage >= m_maxPage - 1) return;
            SoundPlay.Instance.PlayEffectByID(5);
            m_currentPage++;
            PageTurningToNum();
        }

        void OnSingleInfoClickedCallback(GuildData guildData)
        {
            if (ReqOpenDetailUI != null)
            {
                ReqOpenDetailUI(guildData);
            }
        }
    }
}
