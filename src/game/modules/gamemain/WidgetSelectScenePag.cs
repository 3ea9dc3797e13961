/*
 * Tab page for picking the main scene. On activation it splits all scene records into unlocked and
 * locked lists, fills two tab controllers with widgets taken from a reusable pool, and preselects
 * the stored or first unlocked scene. Clicking an unlocked entry records its ID; confirming stores
 * it, loads that scene and returns to the previous panel.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.localData;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.tabButton;
using jalvonia.utils;
using game.common.config;
using game.common.ui.events;
using game.modules.share;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.gamemain
{
    public class WidgetSelectScenePag : TabPage
    {
        int m_selectMainSceneID;
        /// <summary>
        /// Scene in use, read from local account data when the unlocked list is built.
        /// </summary>
        int m_nowMainSceneID;

        [UIChild("Panel_model")]
        WidgetSelectSceneItem m_singlePrefab;

        [UIChild("Panel_unlock_coming")]
        GameObject m_singleComing;

        [UIChild("confirm_btn")]
        GameObject m_goConfirm;

        [UIChild("Panel_list_unlock")]
        TabController m_unlockTabController;
        [UIChild("Panel_list_lock")]
        TabController m_lockTabController;

        List<WidgetSelectSceneItem> m_itemPool;
        List<MainSceneObj> m_unlockItems;
        List<MainSceneObj> m_lockItems;

        /// <summary>
        /// Index of the last pool item handed out; ResetAll sets it to -1 so the next GetItem takes
        /// slot 0.
        /// </summary>
        int m_poolTop;
        GameObject m_poolParent;

        bool m_isLoading;

        void Awake()
        {
            this.InitAllChildren();

            m_itemPool = new List<WidgetSelectSceneItem>();
            m_unlockItems = new List<MainSceneObj>();
            m_lockItems = new List<MainSceneObj>();


            // Keeps the template from showing as an entry; its clones start inactive and are
            // switched on when used.
            m_singlePrefab.gameObject.SetActive(false);
            m_unlockTabController.OnButtonClicked += OnUnlockItemClick;
            PointerClickComponent.Get(m_goConfirm).OnClick = OnConfirm;

            // 项池
            m_poolParent = new GameObject("item pool");
            m_poolParent.transform.SetParent(transform, false);
            // Inactive so that items parked here by ResetAll stay out of view.
            m_poolParent.SetActive(false);
        }

        void OnConfirm(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            if (m_isLoading)
                return;

            // Only a positive selection that differs from the current scene triggers a load;
            // otherwise the panel just goes back.
            if (m_nowMainSceneID != m_selectMainSceneID && m_selectMainSceneID > 0)
            {
                // Stays set after the load finishes until the page is activated again, so further
                // confirms are ignored meanwhile.
                m_isLoading = true;
                LocalAccountServerData.SetInt("main_scene_id", m_selectMainSceneID);
                CommonUITool.ShowFlower(true);
                MainGamePool.Instance.GetMainScene(m_selectMainSceneID, delegate(GameObject go){
                    CommonUITool.ShowFlower(false);
                    MainGamePool.Instance.RecircleScene();
                    jalvonia.game.common.manager.DOAUIPanelManager.Instance.Back2Panel();
                });
            }
            else
            {
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.Back2Panel();
            }
        }

        void OnUnlockItemClick(int index)
        {
            // The clicked value is used both as the record key and as the selected scene ID; only
            // unlocked records are accepted.
            MainSceneObj mainSceneObj = StaticData.GetData<MainSceneObj>(index);
            if (mainSceneObj.isUnlock)
            {
                m_selectMainSceneID = index;
            }
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            // Every pooled item returns to the hidden parent first, so entries from a previous
            // activation never linger.
            ResetAll();

            m_unlockItems.Clear();
            m_lockItems.Clear();
            List<MainSceneObj> listAll = StaticData.GetList<MainSceneObj>();
            for (int i = 0; i < listAll.Count; i++)
            {
                if (listAll[i].isUnlock == true)
                {
                    m_unlockItems.Add(listAll[i]);
                }
                else
                {
                    m_lockItems.Add(listAll[i]);
                }
            }

            RefreshUnlockItem(m_unlockItems);
            RefreshLockItem(m_lockItems);
            m_isLoading = false;
        }

        void RefreshUnlockItem(List<MainSceneObj> list)
        {
            WidgetSelectSceneItem item;
            for (int i = 0; i < list.Count; i++)
            {
                item = GetItem(m_unlockTabController.gameObject);
                item.gameObject.SetActive(true);
                item.SetData(list[i],true);
                m_unlockTabController.AddChild(item, list[i].ID);
            }

            if(list.Count > 0)
            {
                // A stored 0 means nothing was saved yet; e.g. with unlocked IDs 3 and 5 and
                // nothing stored, scene 3 becomes current and its button is selected.
                m_nowMainSceneID = LocalAccountServerData.GetInt("main_scene_id", 0);
                if(m_nowMainSceneID == 0)
                {
                    m_nowMainSceneID = list[0].ID;
                }
                m_unlockTabController.SetToButton(m_nowMainSceneID);
            }
        }

        void RefreshLockItem(List<MainSceneObj> list)
        {
            // The coming-soon placeholder appears only when no scenes are locked; locked items are
            // not registered through AddChild, unlike unlocked ones.
            m_singleComing.SetActive(list.Count == 0);
            WidgetSelectSceneItem item;
            for (int i = 0; i < list.Count; i++)
            {
                item = GetItem(m_lockTabController.gameObject);
                item.gameObject.SetActive(true);
                item.SetData(list[i],false);
            }
        }

        public override void OnTabPageDeactive(int index)
        {
            base.OnTabPageDeactive(index);
        }

        WidgetSelectSceneItem GetItem(GameObject parent)
        {
            // Incrementing first makes reuse start at slot 0; e.g. with 3 pooled items and 5
            // needed, slots 0 to 2 are reused and two new clones are added.
            m_poolTop++;

            WidgetSelectSceneItem item;
            if (m_poolTop < m_itemPool.Count)
            {
                item = m_itemPool[m_poolTop];
            }
            else
            {
                item = GameObject.Instantiate< WidgetSelectSceneItem>(m_singlePrefab);
                m_itemPool.Add(item);
            }

            DisplayUtil.addChild(parent, item.gameObject);
            return item;
        }

        void ResetAll()
        {
            m_poolTop = -1;
            m_unlockTabController.RemoveAll();

            for (int i = 0; i < m_itemPool.Count; i++)
            {
                m_itemPool[i].gameObject.SetActive(false);
                m_itemPool[i].transform.SetParent(m_poolParent.transform);
            }
        }
    }
}
