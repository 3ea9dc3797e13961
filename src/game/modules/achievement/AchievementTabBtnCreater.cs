/*
 * Builds the two rows of achievement tabs from the rank-sorted config list that AchievementView
 * supplies through Init. Buttons are pooled per kind and reused by position. Each show first hides
 * every pooled button and empties its TabController, then takes or instantiates buttons through
 * GetTabBtn, fills them and registers them with the controller keyed by type or subtype.
 * ShowBigTabBtn makes one tab per distinct achievement_type, and ShowSubTabBtn makes one per
 * config of a given type.
 */
using Assets.Scripts.utils;
using jalvonia.game.common.ui.tabButton;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using jalvonia.game.common.ui;
using game.common;

namespace game.modules.achievement
{
    public class AchievementTabBtnCreater : MonoBehaviour
    {
        [Header("大类型页签")]
        [SerializeField]
        AchievementTabBtn m_bigTabPrefab;
        TabController m_tabCtrlBig;
        [Header("子类型页签")]
        [SerializeField]
        AchievementTabBtn m_subTabPrefab;
        TabController m_tabCtrlSub;


        List<AchievementTabBtn> m_allBigTabBtn = new List<AchievementTabBtn>();
        List<AchievementTabBtn> m_allSubTabBtn = new List<AchievementTabBtn>();
        List<AchievementObj> m_subTypeConfigs = new List<AchievementObj>();

        int _nowShowBigType;

        void Awake()
        {
            this.InitAllChildren();
        }

        /// <summary>
        /// Must run before ShowSubTabBtn, because it supplies the controllers. It builds the big
        /// tabs right away.
        /// </summary>
        public void Init(TabController tabControllerBigType, TabController tabControllerSubType, List<AchievementObj> subTypeObjList)
        {
            m_tabCtrlBig = tabControllerBigType;
            m_tabCtrlSub = tabControllerSubType;
            m_subTypeConfigs = subTypeObjList;

            ShowBigTabBtn();

        }


        public void ShowBigTabBtn()
        {
            HideBigTabBtn();
            m_tabCtrlBig.RemoveAll();
            // Keeps one big tab per achievement_type, using the first config met for it in list
            // order.
            HashSet<int> hasAddSet = new HashSet<int>();
            AchievementTabBtn tabBtn;
            for (int i = 0; i < m_subTypeConfigs.Count; i++)
            {
                if (hasAddSet.Contains(m_subTypeConfigs[i].achievement_type))
                    continue;
                // Passes the config index i to GetTabBtn, not a count of tabs already added.
                tabBtn = GetTabBtn(i, AchievementTabType.BigType);
                tabBtn.Show(m_subTypeConfigs[i]);
                // The tab is keyed by achievement_type, the same value AchievementView passes to
                // SetToButton.
                m_tabCtrlBig.AddChild(tabBtn,m_subTypeConfigs[i].achievement_type);
                hasAddSet.Add(m_subTypeConfigs[i].achievement_type);
            }
        }


        public void ShowSubTabBtn(int bigType)
        {
            HideSubTabBtn();
            m_tabCtrlSub.RemoveAll();
            int counter = 0;
            AchievementTabBtn tabBtn;
            for (int i=0;i< m_subTypeConfigs.Count; i++)
            {

                if (m_subTypeConfigs[i].achievement_type == bigType)
                {
                    // counter gives consecutive pool slots, so three matching configs use slots 0,
                    // 1 and 2.
                    tabBtn = GetTabBtn(counter, AchievementTabType.SubType);
                    tabBtn.Show(m_subTypeConfigs[i]);
                    m_tabCtrlSub.AddChild(tabBtn, m_subTypeConfigs[i].achievement_subType);
                    counter++;
                }
                
            }
        }

        /// <summary>
        /// Reuses the pooled button at index when the pool holds more than index entries. Otherwise
        /// it instantiates a button, appends it and parents it under the matching controller, so
        /// the new button's list position is the current count.
        /// </summary>
        public AchievementTabBtn GetTabBtn(int index ,AchievementTabType tabType)
        {
            AchievementTabBtn tabBtn = null;
            switch (tabType)
            {
                case AchievementTabType.BigType:
                    if (m_allBigTabBtn.Count > index)
                    {
                        tabBtn = m_allBigTabBtn[index];
                    }
                    else
                    {
                        tabBtn = Instantiate(m_bigTabPrefab) as AchievementTabBtn;
                        m_allBigTabBtn.Add(tabBtn);
                        tabBtn.transform.SetParent(m_tabCtrlBig.transform,false);
                    }
                    break;
                case AchievementTabType.SubType:
                    if (m_allSubTabBtn.Count > index)
                    {
                        tabBtn = m_allSubTabBtn[index];
                    }
                    else
                    {
                        tabBtn = Instantiate(m_subTabPrefab) as AchievementTabBtn;
                        m_allSubTabBtn.Add(tabBtn);
                        tabBtn.transform.SetParent(m_tabCtrlSub.transform, false);
                    }
                    break;
            }
            return tabBtn;
        }

        void HideBigTabBtn()
        {
            // Hides every pooled button, including ones the next show will not use.
            for (int i=0;i< m_allBigTabBtn.Count; i++)
            {
                m_allBigTabBtn[i].Hide();
            }
        }

        void HideSubTabBtn()
        {

            for (int i = 0; i < m_allSubTabBtn.Count; i++)
            {
                m_allSubTabBtn[i].Hide();
            }
        }
    }
}
