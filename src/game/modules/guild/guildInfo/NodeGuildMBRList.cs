/*
 * Builds a paged, scrolling list of guild member rows from server items. Setup with page 0 clears
 * the old rows; any other page is appended. A coroutine clones a hidden template row for each
 * item, one per frame, while the SuperGraphicRaycast gate is closed under a named key. Scrolling
 * near the bottom raises ReqChangePage with the next page index, so a listener can fetch that page
 * and pass it back through Setup. Row clicks are forwarded through OnWidgetSingleMBRClicked.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.superGraphicRaycast;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;

namespace game.modules.guild.guildInfo
{
    public class NodeGuildMBRList : MonoBehaviour
    {
        [UIChild("single_model")] private WidgetSingleMBR m_modelSingleMBR;
        [UIChild("scroll_content")] private RectTransform m_scrollContent;
        [UIChild("scrollview")] private ScrollRect m_scrollView;

        private int m_currentPage;
        private int m_totalPage;

        private List<WidgetSingleMBR> m_listMBRUIData = new List<WidgetSingleMBR>();
        private int m_listCount;
        /// <summary>
        /// Starts true so no page request can fire before the first Setup finishes building rows.
        /// </summary>
        private bool m_isLoading = true;
        /// <summary>
        /// Counts the rows of the current batch not yet built; loading ends when it reaches zero.
        /// </summary>
        private int m_surplusCount;
        /// <summary>
        /// Scroll threshold numerator: the next page is requested once the normalized vertical
        /// position falls to this value divided by the row count.
        /// </summary>
        private int m_ContentRefresh = 3;

        public event DReqChangePage ReqChangePage;
        public event DOnWidgetSingleMBRClicked OnWidgetSingleMBRClicked;

        private void Awake()
        {
            this.InitAllChildren();
            m_modelSingleMBR.gameObject.SetActive(false);
            m_scrollView.onValueChanged.AddListener(OnScrollValueChange);
        }

        public void Setup(List<MsgPb.ConsortiaMemberItem> items, int currentPage, int totalPage)
        {
            if (currentPage == 0)
            {
                ResetList();
            }

            this.m_totalPage = totalPage;
            this.m_currentPage = currentPage;

            List<GuildMBRData> dataList = GuildMBRData.GetMBRDataList(items);
            m_isLoading = true;
            StartCoroutineManager.Start(LoadData(dataList));
        }

        private IEnumerator LoadData(List<GuildMBRData> datas)
        {
            SuperGraphicRaycast.SetIsOpen(false, "GuildMemberListLoading");
            m_surplusCount = datas.Count;
            for (int index = 0; index < datas.Count; ++index)
            {
                WidgetSingleMBR singleMBR = Instantiate(m_modelSingleMBR);
                // Waiting a frame per clone spreads the instantiation cost over several frames
                // instead of stalling one.
                yield return null;
                singleMBR.gameObject.SetActive(true);
                singleMBR.transform.SetParent(m_scrollContent);
                singleMBR.transform.localPosition = m_modelSingleMBR.transform.localPosition;
                singleMBR.transform.localScale = m_modelSingleMBR.transform.localScale;
                singleMBR.OnSingleMBRClicked += OnSingleMBRClickedCallback;
                m_surplusCount--;
                if (m_surplusCount <= 0)
                {
                    m_isLoading = false;
                }
                m_listMBRUIData.Add(singleMBR);
                singleMBR.Setup(datas[index]);
                m_listCount++;
            }
            // The gate reopens only after the whole batch is built, so rows cannot be clicked
            // mid-load.
            SuperGraphicRaycast.SetIsOpen(true, "GuildMemberListLoading");
        }

        private void OnSingleMBRClickedCallback(GuildMBRData data)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("单条成员数据被点击 成员名称：" + data.Name);
            if (OnWidgetSingleMBRClicked != null)
            {
                OnWidgetSingleMBRClicked(data);
            }
        }

        public void ResetList()
        {
            this.m_currentPage = 0;
            this.m_totalPage = 0;
            m_listCount = 0;
            for (int i = 0; i < m_listMBRUIData.Count; i++)
            {
                Destroy(m_listMBRUIData[i].gameObject);
            }

            m_listMBRUIData.Clear();
        }

        private void OnScrollValueChange(Vector2 arg0)
        {
            if (m_isLoading)
            {
                return;
            }

            if (this.m_currentPage >= m_totalPage - 1)
            {
                return;
            }

            // ScrollRect's normalized y is 1 at the top and 0 at the bottom. With 30 rows the
            // threshold is 3/30 = 0.1, so the next page is asked for only within the bottom tenth.
            if (arg0.y > 1f * m_ContentRefresh / m_listCount)
            {
                return;
            }

            GuildDebug.LogClientNomal(arg0);

            // The page index advances even without a listener. m_isLoading is raised only when a
            // listener will handle the request, which blocks repeat requests until that batch is
            // built.
            m_currentPage += 1;
            if (this.ReqChangePage != null)
            {
                m_isLoading = true;
                this.ReqChangePage(m_currentPage);
            }
        }

        public delegate void DOnWidgetSingleMBRClicked(GuildMBRData data);

        public delegate void DReqChangePage(int pageIndex);
    }
}
