/*
 * Open subscribes to tab-switch, red-point and open-state events, builds the tab row and selects a
 * tab; Close removes the same subscriptions and tears down every loaded page. Tabs are plain
 * objects, rebuilt wholesale from the static activity table whenever the set of open activities
 * may have changed. A page is a prefab loaded asynchronously through GameObjectFactory on its
 * first selection and then cached per activity in m_pages, so switching back reopens it instead of
 * reloading it. m_curOAId names the selected activity and is read by the load callback, ReTop and
 * the open-state handler.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.utils;
using game.common.manager;
using game.modules.share;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateActivity
{
    /// <summary>
    /// The operate-activity centre (ModuleVoAssemble.OAView): one tab per activity of the centre
    /// (OperateActivityObj rows shown in it, in activity_rank_id order) that is enabled for the
    /// player, and the page of the selected one (its activity_page_prefab, an OATabPageBase). It
    /// opens on OAViewManager.CurOAId, or the first tab; tab red points follow the pages' and the
    /// server's, and tabs come and go with the activities.
    /// </summary>
    public class UIOperateActivityView : ViewBase
    {
        /// <summary>
        /// For an activity_page_prefab of X the load path is Assets/Prefabs/GUI/X.prefab; the same
        /// string is kept on the page so Close can release it from the factory.
        /// </summary>
        private const string PagePathFormat = "Assets/Prefabs/GUI/{0}.prefab";

        [UIChild("Panel_tab_list")]
        private GameObject m_tabList;
        [UIChild("Panel_page")]
        private GameObject m_pageRoot;
        [UIChild("Btn_close")]
        private GameObject m_btnClose;

        private readonly List<OperateActivityObj> m_tabObjs = new List<OperateActivityObj>();
        private readonly Dictionary<DynamicActivityId, GameObject> m_tabs = new Dictionary<DynamicActivityId, GameObject>();
        /// <summary>
        /// Pages survive tab switches, where they are only closed; they are destroyed only in
        /// Close.
        /// </summary>
        private readonly Dictionary<DynamicActivityId, OATabPageBase> m_pages = new Dictionary<DynamicActivityId, OATabPageBase>();
        private DynamicActivityId m_curOAId = DynamicActivityId.DynamicActivity_min;

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnClose).OnClick = go =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                Back();
            };
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Each Add here is paired with a Remove in Close; two red-point events share one
            // handler, as do two open-state events.
            EventBus.Instance.Add(OAConst.OA_VIEW_SWITCH_TAB, OnSwitchTab);
            EventBus.Instance.Add(OAConst.OA_VIEW_TAB_BUTTON_RED_DOT_CHANGE, OnRedDotChange);
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE", OnRedDotChange);
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnOpenStateChange);
            EventBus.Instance.Add(OAConst.OA_VIEW_ACTIVITY_STATE_CHANGE, OnOpenStateChange);
            // Tabs must exist first, since SelectTab only accepts an id that has a tab.
            RefreshTabs();
            SelectTab(OAViewManager.Instance.CurOAId);
        }

        public override void Close()
        {
            EventBus.Instance.Remove(OAConst.OA_VIEW_SWITCH_TAB, OnSwitchTab);
            EventBus.Instance.Remove(OAConst.OA_VIEW_TAB_BUTTON_RED_DOT_CHANGE, OnRedDotChange);
            EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE", OnRedDotChange);
            EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnOpenStateChange);
            EventBus.Instance.Remove(OAConst.OA_VIEW_ACTIVITY_STATE_CHANGE, OnOpenStateChange);
            // Each cached page is closed, disposed, released from the factory by its stored path
            // and destroyed; the map is then cleared, so the next Open loads pages afresh.
            foreach (var page in m_pages.Values)
            {
                page.Close();
                page.Dispose();
                GameObjectFactory.Instance.DisposeGameObjectByPath(page.path);
                Destroy(page.gameObject);
            }
            m_pages.Clear();
            m_curOAId = DynamicActivityId.DynamicActivity_min;
            base.Close();
        }

        public override void ReTop()
        {
            base.ReTop();
            OATabPageBase page;
            if (m_pages.TryGetValue(m_curOAId, out page))
            {
                page.ReTop();
            }
        }

        /// <summary>
        /// Rebuilds the tab buttons from the enabled activities of the centre.
        /// </summary>
        private void RefreshTabs()
        {
            m_tabObjs.Clear();
            List<OperateActivityObj> list = StaticData.GetList<OperateActivityObj>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].activity_is_show_to_OA_view && OAViewManager.Instance.CheckFinalEnable((DynamicActivityId)list[i].ID))
                {
                    m_tabObjs.Add(list[i]);
                }
            }
            // Lower activity_rank_id comes first, e.g. ranks 3, 1, 2 give tabs in order 1, 2, 3;
            // List.Sort is not stable, so rows of equal rank have no fixed order.
            m_tabObjs.Sort((a, b) => a.activity_rank_id.CompareTo(b.activity_rank_id));

            // Every tab is destroyed and recreated, so an activity that is no longer enabled loses
            // its tab; its cached page, if any, stays in m_pages.
            foreach (var tab in m_tabs.Values)
            {
                Destroy(tab);
            }
            m_tabs.Clear();
            for (int i = 0; i < m_tabObjs.Count; i++)
            {
                OperateActivityObj obj = m_tabObjs[i];
                DynamicActivityId oAId = (DynamicActivityId)obj.ID;
                var tab = new GameObject("tab_" + obj.ID, typeof(RectTransform));
                tab.transform.SetParent(m_tabList.transform, false);
                tab.AddComponent<Text>().text = TextCsv.Load(obj.activity_name);
                PointerClickComponent.Get(tab).OnClick = go =>
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                    SelectTab(oAId);
                };
                m_tabs[oAId] = tab;
                RefreshRedDot(oAId);
            }
        }

        private void RefreshRedDot(DynamicActivityId oAId)
        {
            GameObject tab;
            if (m_tabs.TryGetValue(oAId, out tab))
            {
                RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(oAId), tab, RedPosition.Top_Right, RedDotType.NormalRed);
            }
        }

        /// <summary>
        /// Shows the activity's page, the first tab's when it has no tab.
        /// </summary>
        private void SelectTab(DynamicActivityId oAId)
        {
            // An id without a tab falls back to the first tab; with no tabs at all nothing
            // changes, including m_curOAId.
            if (!m_tabs.ContainsKey(oAId))
            {
                if (m_tabObjs.Count == 0)
                {
                    return;
                }
                oAId = (DynamicActivityId)m_tabObjs[0].ID;
            }
            if (oAId == m_curOAId && m_pages.ContainsKey(oAId))
            {
                return;
            }
            OATabPageBase current;
            if (m_pages.TryGetValue(m_curOAId, out current))
            {
                current.Close();
            }
            // The id is switched before any load starts, so a load callback can tell whether its
            // activity is still the selected one.
            m_curOAId = oAId;

            OATabPageBase page;
            if (m_pages.TryGetValue(oAId, out page))
            {
                page.Open(oAId);
                return;
            }
            OperateActivityObj obj = StaticData.GetData<OperateActivityObj>((int)oAId);
            string path = string.Format(PagePathFormat, obj.activity_page_prefab);
            GameObjectFactory.Instance.GetGameObject(path, go =>
            {
                page = go.GetComponent<OATabPageBase>();
                // Also dropped when ModuleVoAssemble.OAView.State is no longer 1 by the time the
                // load finishes; a dropped page is destroyed, not cached.
                if (page == null || ModuleVoAssemble.OAView.State != 1)
                {
                    Destroy(go);
                    return;
                }
                go.transform.SetParent(m_pageRoot.transform, false);
                page.path = path;
                page.Init();
                m_pages[oAId] = page;
                // If another tab was chosen during the load, the page is cached but closed:
                // selecting A, then B before A arrives, leaves A cached and closed.
                if (m_curOAId == oAId)
                {
                    page.Open(oAId);
                }
                else
                {
                    page.Close();
                }
            });
        }

        private void OnSwitchTab(SimpleEvent se)
        {
            SelectTab((DynamicActivityId)se.data[0]);
        }

        /// <summary>
        /// data: activity id as int, red flag.
        /// </summary>
        private void OnRedDotChange(SimpleEvent se)
        {
            GameObject tab;
            // data[0] must be a boxed int and data[1] a boxed bool; ids without a tab are ignored.
            if (m_tabs.TryGetValue((DynamicActivityId)(int)se.data[0], out tab))
            {
                RedDotCreater.Instance.SetRedDotState((bool)se.data[1], tab, RedPosition.Top_Right, RedDotType.NormalRed);
            }
        }

        private void OnOpenStateChange(SimpleEvent se)
        {
            RefreshTabs();
            // When the selected activity lost its tab, SelectTab falls back to the first tab and
            // closes the old page on the way.
            if (!m_tabs.ContainsKey(m_curOAId))
            {
                SelectTab(DynamicActivityId.DynamicActivity_min);
            }
        }
    }
}
