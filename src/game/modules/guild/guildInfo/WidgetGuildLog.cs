/*
 * Guild log tab that fetches log pages from the server and lists the entries grouped by day.
 * Activating the tab requests the current page. The reply is wrapped, sorted newest first, and
 * handed to a coroutine that clones one date title per new day and one text row per entry, a frame
 * apart. Scrolling near the bottom requests the next page, whose rows are appended below.
 * Deactivating destroys every row, resets paging and bumps a version number, so an unfinished
 * coroutine stops after its next frame.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.superGraphicRaycast;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildInfo
{
    public class WidgetGuildLog : jalvonia.game.common.ui.tabButton.TabPage
    {
        [UIChild("Panel_log_title")] private WidgetSingleLogTitle m_singleTitle;
        [UIChild("Panel_log_text")] private WidgetSingleLogText m_singleText;

        [UIChild("scroll_content")] private Transform m_scrollContent;
        [UIChild("Scroll View")] private ScrollRect m_scrollRect;

        private int m_currentPage;
        private int m_totalPage;
        /// <summary>
        /// Counts titles and text rows together; it is the divisor of the scroll threshold.
        /// </summary>
        private int m_logCount;

        /// <summary>
        /// Holds one date title per day key and keeps it across pages, so a later page for the same
        /// day adds rows without a second title.
        /// </summary>
        private Dictionary<string, WidgetSingleLogTitle> m_dictTitles =
            new Dictionary<string, WidgetSingleLogTitle>();

        /// <summary>
        /// Keyed by the same "yyyyMMdd" day string as m_dictTitles, so each day's entries sit under
        /// that day's single title.
        /// </summary>
        private Dictionary<string, List<WidgetSingleLogText>> m_dictLogs =
            new Dictionary<string, List<WidgetSingleLogText>>();

        private bool m_isLoading = false;
        /// <summary>
        /// Bumped on deactivate so a row-building coroutine from an earlier activation stops.
        /// </summary>
        private int m_loadVersion = 0;
        private int m_ContentRefresh = 3;
        
        private void Awake()
        {
            this.InitAllChildren();
            m_scrollRect.onValueChanged.AddListener(OnScrollValueChange);
        }

        private void Start()
        {
            // The templates stay hidden; only the clones made in LoadData are activated.
            m_singleText.gameObject.SetActive(false);
            m_singleTitle.gameObject.SetActive(false);
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            // m_currentPage is 0 on first activation and after each deactivation, so the tab
            // starts from the first page.
            RefreshLog(m_currentPage);
        }

        private void RefreshLog(int page)
        {
            GuildDebug.LogClientNomal("请求公会日志");
            MsgPb.ReqConsortiaLogger reqLog = new MsgPb.ReqConsortiaLogger();
            reqLog.page_nr = page;
            m_isLoading = true;
            GuildManager.Instance.ReqGuildLogger(reqLog, retCallback =>
            {
                GuildDebug.LogServiceNomal("请求公会日志返回结果：retcode = " + retCallback.retcode);
                if (retCallback.retcode != 0)
                {
                    // Code 1 gets the same alert the impeachment vote shows for its code 1; other
                    // failure codes return without an alert.
                    if (retCallback.retcode == 1)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    }

                    return;
                }

                // Paging state is taken from the reply rather than from the requested page.
                this.m_currentPage = retCallback.page_nr;
                this.m_totalPage = retCallback.total_page;
                List<UILogData> listData = new List<UILogData>();
                for (int i = 0; i < retCallback.items.Count; ++i)
                {
                    var config = retCallback.items[i];
                    UILogData data = new UILogData();
                    data.FormatText = config;
                    listData.Add(data);
                }

                // List.Sort is not stable, so entries with equal times can come out in any order.
                listData.Sort();
                StartCoroutineManager.Start(LoadData(listData));
            });
        }

        private IEnumerator LoadData(List<UILogData> listLogDatas)
        {
            SuperGraphicRaycast.SetIsOpen(false, "WidgetGuildLog->LoadData");
            // Captured version; a mismatch after a yield means the tab was deactivated in the
            // meantime.
            int version = m_loadVersion;

            for (int i = 0; i < listLogDatas.Count; i++)
            {
                MsgPb.FormatText item = listLogDatas[i].FormatText;
                GuildDebug.LogClientNomal(item.time.GetTimeWithCommonUse_1());
                // Day key includes the year, so the same month and day in different years get
                // separate titles.
                string strTime = item.time.GetTime().ToString("yyyyMMdd");
                GuildDebug.LogClientNomal(strTime);

                if (!m_dictTitles.ContainsKey(strTime))
                {
                    var title = Instantiate(m_singleTitle);
                    // Deactivation can happen during this frame wait, which is why the version is
                    // checked right after it.
                    yield return null;
                    if (version != m_loadVersion)
                    {
                        Destroy(title.gameObject);
                        // Uses break rather than yield break, so the raycast gate at the end still
                        // reopens.
                        break;
                    }
                    title.transform.SetParent(m_scrollContent.transform);
                    title.transform.localPosition = Vector3.zero;
                    title.transform.localScale = Vector3.one;
                    title.gameObject.SetActive(true);
                    title.Setup(item);
                    m_logCount++;
                    m_dictTitles.Add(strTime, title);
                }

                List<WidgetSingleLogText> listWidgetText;
                // Rows are parented in order, so a day's text rows follow its title, and rows from
                // a later page for the same day land after the earlier ones.
                if (m_dictLogs.ContainsKey(strTime))
                {
                    listWidgetText = m_dictLogs[strTime];
                }
                else
                {
                    listWidgetText = new List<WidgetSingleLogText>();
                    m_dictLogs.Add(strTime, listWidgetText);
                }

                var widgetText = Instantiate(m_singleText);
                yield return null;
                if (version != m_loadVersion)
                {
                    Destroy(widgetText.gameObject);
                    break;
                }
                widgetText.transform.SetParent(m_scrollContent.transform);
                widgetText.transform.localPosition = new Vector3(widgetText.transform.localPosition.x, widgetText.transform.localPosition.y, 0);
                widgetText.transform.localScale = Vector3.one;
                widgetText.gameObject.SetActive(true);
                widgetText.Setup(item);
                m_logCount++;
                listWidgetText.Add(widgetText);
            }

            // A stale coroutine leaves m_isLoading to the run that replaced it.
            if (version == m_loadVersion)
            {
                m_isLoading = false;
            }
            SuperGraphicRaycast.SetIsOpen(true, "WidgetGuildLog->LoadData");
        }

        public override void OnTabPageDeactive(int index)
        {
            foreach (var log in m_dictLogs)
            {
                for (int i = 0; i < log.Value.Count; i++)
                {
                    Destroy(log.Value[i].gameObject);
                }
            }

            foreach (var title in m_dictTitles)
            {
                Destroy(title.Value.gameObject);
            }

            m_dictTitles.Clear();
            m_dictLogs.Clear();
            // Bumping the version makes any running LoadData destroy its pending clone and stop
            // after its next frame.
            m_loadVersion++;
            m_currentPage = 0;
            m_totalPage = 0;
            m_logCount = 0;
            m_scrollContent.localPosition = Vector3.zero;
            base.OnTabPageDeactive(index);
        }

        private void OnScrollValueChange(Vector2 arg0)
        {
            if (m_isLoading)
            {
                return;
            }

            // Pages are zero-based, so the last page is total_page minus one.
            if (m_currentPage >= m_totalPage - 1)
            {
                return;
            }

            // Example: 2 titles and 20 rows give m_logCount 22, so the threshold is 3/22, about
            // 0.14 of normalized height from the bottom. With no rows the float division yields
            // infinity, and this check does not return.
            if (arg0.y > 1f * m_ContentRefresh / m_logCount)
            {
                return;
            }

            GuildDebug.LogClientNomal(arg0);
            // RefreshLog sets m_isLoading, so further scroll events are ignored until the new
            // page's rows are built.
            m_currentPage += 1;
            RefreshLog(m_currentPage);
        }

        /// <summary>
        /// Wraps a server log entry so the list can be ordered by time with List.Sort.
        /// </summary>
        private class UILogData : IComparable
        {
            public MsgPb.FormatText FormatText { get; set; }

            /// <summary>
            /// Returns 0 for equal times; a later time sorts first.
            /// </summary>
            public int CompareTo(object obj)
            {
                // Example: comparing an entry at time 100 with one at time 200 returns 1, which
                // places the later entry first.
                UILogData widget = obj as UILogData;
                if (widget.FormatText.time > this.FormatText.time)
                {
                    return 1;
                }

                if (widget.FormatText.time < this.FormatText.time)
                {
                    return -1;
                }

                return 0;
            }
        }
    }
}
