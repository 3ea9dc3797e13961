/*
 * Shows a scrolling log of item drops. Open keeps only the awards whose time is not later than the
 * current server time, sorts them newest first, and switches between the empty-state text and the
 * scroll view. It then starts the LoadLogs coroutine, which fills pooled text rows. A new row is
 * created only when the pool is too small, and the coroutine waits one frame after each creation.
 * A shared version counter is raised by every load and by Back, so an older coroutine stops after
 * its next yield once a newer Open or a close has happened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using game.common;
using game.common.timer;
using game.common.tools;
using game.common.ui;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildTreasure.treasureInfo
{
    public class WGTreasureHuntLog : MonoBehaviour
    {

        [UIChild("Text_log")]
        WGTreasureHuntLogText m_textLogModel;

        [UIChild("Content")]
        RectTransform m_content;

        [UIChild("scrollview")]
        ScrollRect m_scrollView;

        [UIChild("text_empty")]
        GameObject m_textEmpty;

        /// <summary>
        /// Wraps an award so that List.Sort orders entries by descending time. CompareTo returns 1
        /// when the other entry is later, so an award at time 200 sorts ahead of one at time 100.
        /// </summary>
        private class UIItemAward : IComparable
        {
            public MsgPb.ItemAward ItemAward { get; set; }
            public int CompareTo(object obj)
            {
                var temp = obj as UIItemAward;
                // Equal times compare as equal, so entries with the same timestamp keep no fixed
                // order between sorts.
                if (temp.ItemAward.time > ItemAward.time)
                {
                    return 1;
                }
                else if (temp.ItemAward.time < ItemAward.time)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Row pool reused by index across opens; LoadLogs grows it as needed and trims it to the
        /// number of rows last shown.
        /// </summary>
        List<WGTreasureHuntLogText> m_showTexts = new List<WGTreasureHuntLogText>();

        /// <summary>
        /// Load generation counter. Each LoadLogs run takes the incremented value and Back also
        /// raises it, so any run holding an older value ends at its next yield.
        /// </summary>
        int m_loadVersion;

        public void Open(int leftTime, MsgPb.Award awards)
        {
            GuildDebug.LogServiceNomal(TimeUtils.GetTimeWithCommonUse_1(ServerTime.Instance.GetTime()));
            gameObject.SetActive(true);
            // Resets the content's y position to 0 so the list starts at the top on every open.
            m_content.transform.localPosition = new Vector3(m_content.transform.localPosition.x, 0f);
            // With no award data the rows are only hidden, not destroyed, so they stay in the pool
            // for the next non-null open.
            if (awards == null)
            {
                for (int i = 0; i < m_showTexts.Count; i++)
                {
                    m_showTexts[i].gameObject.SetActive(false);
                }
                m_textEmpty.SetActive(true);
                m_scrollView.gameObject.SetActive(false);
                return;
            }
            List<UIItemAward> allAwards = new List<UIItemAward>();

            for (int j = 0; j < awards.item_awards.Count; j++)
            {
                // Awards stamped later than the current server time are left out of this open.
                if (awards.item_awards[j].time > ServerTime.Instance.GetTime()) continue;
                UIItemAward uiItemAward = new UIItemAward();
                uiItemAward.ItemAward = awards.item_awards[j];
                allAwards.Add(uiItemAward);
            }
            allAwards.Sort();
            m_scrollView.gameObject.SetActive(allAwards.Count > 0);
            m_textEmpty.SetActive(allAwards.Count <= 0);
            // The coroutine runs under StartCoroutineManager rather than on this component, so
            // Back ends it through the version counter instead of StopCoroutine.
            StartCoroutineManager.Start(LoadLogs(allAwards));
        }

        private IEnumerator LoadLogs(List<UIItemAward> allAwards)
        {
            // Captures this run's generation for comparison after each yield.
            int version = ++m_loadVersion;
            for (int i = 0; i < allAwards.Count; i++)
            {
                WGTreasureHuntLogText text = null;
                if (i >= m_showTexts.Count)
                {
                    text = Instantiate(m_textLogModel);
                    text.transform.transform.SetParent(m_content.transform);
                    text.transform.localScale = Vector3.one;
                    text.transform.localPosition = Vector3.one;
                    m_showTexts.Add(text);
                    // Waits one frame after each newly created row. If Open or Back ran in the
                    // meantime, the version no longer matches and this run stops, leaving the
                    // later rows as they were. Reused rows do not yield, so they fill within the
                    // same frame.
                    yield return null;
                    if (version != m_loadVersion) yield break;
                }
                else
                {
                    text = m_showTexts[i];
                }
                text.gameObject.SetActive(true);
                ItemObj item = StaticData.GetData<ItemObj>(allAwards[i].ItemAward.item_id);
                string dropItemName = string.Format("[{0}]", TextCsv.Load(item.item_name));
                dropItemName = UICommonString.GetTextWithQualityColor((ItemQualityType)item.item_frame, dropItemName);
                // The first element of extra_param is the key into the drop log config, so each
                // award needs at least one extra_param.
                SocietyTreasureAreaPatrolDropLogObj dropCofig = StaticData.GetData<SocietyTreasureAreaPatrolDropLogObj>((int)allAwards[i].ItemAward.extra_param[0]);
                string finalContent = TextCsv.Load(dropCofig.type_log, dropItemName,
                                                    UICommonString.GetTextWithQualityColor((ItemQualityType)item.item_frame, allAwards[i].ItemAward.num.ToString()));
                m_showTexts[i].ShowText(allAwards[i].ItemAward.time, finalContent);
            }
            // Destroys the rows beyond the current count, walking from the end so that removals do
            // not shift the indexes still to be visited. For example, with 5 rows and 3 awards,
            // indexes 4 and 3 are removed.
            if (allAwards.Count < m_showTexts.Count)
            {
                for (int i = m_showTexts.Count - 1; i >= allAwards.Count; i--)
                {
                    Destroy(m_showTexts[i].gameObject);
                    m_showTexts.Remove(m_showTexts[i]);
                }
            }
        }

        public void Back()
        {
            // Raising the version makes any LoadLogs still running stop at its next yield.
            m_loadVersion++;
            gameObject.SetActive(false);
        }

        void Awake()
        {
            this.InitAllChildren();
            // The template row stays inactive; LoadLogs activates each clone itself.
            m_textLogModel.gameObject.SetActive(false);
        }
    }
}
