/*
 * Tab page listing every VideoObj in static data whose is_avg_cg flag is set, one CGReviewItem per
 * entry. Items are clones of a hidden template and are pooled in m_list. Each activation first
 * hides all pooled items, then reuses them in order by position. It clones a new one only when
 * more videos match than the pool holds, so the pool only grows.
 */
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using jalvonia.utils;
using game.common;
using game.common.manager;
using game.common.ui.events;
using game.modules.gameMain;
using game.modules.loading;
using Assets.Scripts.lib.eventBus;
using game.modules.ladder;
using game.modules.user;
using game.modules.guild;
using game.modules.WorldBoss;
using game.modules.friend;
using game.modules.battle;

namespace game.modules.gameMain
{
    public class CGReviewPage : TabPage
    {
        [UIChild("Panel_model")]
        private CGReviewItem m_singleModel;

        [UIChild("Panel_container")]
        private GameObject m_goContainer;

        private List<CGReviewItem> m_list;

        protected void Awake()
        {
            this.InitAllChildren();

            m_list = new List<CGReviewItem>();
            // The template stays hidden so it never appears as an entry. Clones copy its inactive
            // state, which is why each item is activated explicitly before use.
            m_singleModel.gameObject.SetActive(false);
        }


        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            ResetAll();
            List<VideoObj> list = StaticData.GetList<VideoObj>();

            // count numbers only the matching videos. If the flags are [true, false, true], pool
            // slots 0 and 1 receive videos 0 and 2.
            int count = 0;
            CGReviewItem item;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].is_avg_cg)
                {
                    item = GetItem(count);
                    item.gameObject.SetActive(true);
                    item.SetData(list[i]);
                    count++;
                }
            }
        }

        private CGReviewItem GetItem(int index)
        {
            //有缓存直接读缓存
            if (index < m_list.Count)
            {
                return m_list[index];
            }

            // Reached only when index equals m_list.Count, because indices are requested in
            // increasing order from 0. Appending therefore keeps each slot's index equal to its
            // list position.
            CGReviewItem item = Instantiate(m_singleModel);
            m_list.Add(item);
            m_goContainer.addChild(item.gameObject);

            return item;
        }

        /// <summary>
        /// Hides items left over from a previous activation that matched more videos than match
        /// now.
        /// </summary>
        private void ResetAll()
        {
            for (int i = 0; i < m_list.Count; i++)
            {
                m_list[i].gameObject.SetActive(false);
            }
        }
    }
}
