/*
 * Builds and refreshes a three-tab team talent screen. Each tab loads one TeamTalentDevelopObj
 * from static data by its id in ids and lays it out as a root icon plus one row per child talent.
 * Refresh first returns every icon view and row view to two pools. It then redraws the counters,
 * the tab states and the coloured line for curIndex, and rebuilds the tree from pooled views or
 * new prefab instances. Tab clicks and Open go through ActionTab, which sets curIndex and
 * curTeamObj before Refresh reads them. A level-up event from any icon runs CallBack, which
 * updates the screen without rebuilding it.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.common.manager;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using AssemblyCSharp;
using utils;
    namespace game.modules.team
    {
        public class TeamFlairView : ViewBase
        {
            /// <summary>
            /// One entry per tab, built in Awake; the array index is the same tab index that
            /// curIndex and ActionTab use.
            /// </summary>
            private TeamTabBtnView[] btns;

            const int TabNum = 3;
            /// <summary>
            /// Static-data ids for the tabs by index; Awake reads only the first TabNum entries,
            /// and a tab whose id is not positive gets no click handler.
            /// </summary>
            public static int[] ids = { 110, 220, 330 ,0};

            /// <summary>
            /// Selection effects in tab order (blue, purple, yellow); every tab button shares this
            /// list, and each turns on only the entry at its own stage.
            /// </summary>
            private List<GameObject> _effectList;
            /// <summary>
            /// Icon and row views in use now; Refresh moves them all into the pools below before
            /// building the new tree, so views are reused instead of instantiated again.
            /// </summary>
            private List<TeamAttrItemView> teamAttrList;
            private List<TeamAttrListView> teamPanelList;
            /// <summary>
            /// Idle views, deactivated and parented under this view's transform; they are taken
            /// from index 0 and refilled only by Refresh.
            /// </summary>
            private List<TeamAttrItemView> teamAttrListPool;
            private List<TeamAttrListView> teamPanelListPool;

            public const int MaxLv = 10;

            [UIChildAttribute("Button_cztf")]
            private GameObject Button_cztf;
            //规则按钮
            [UIChildAttribute("Button_question")]
            private GameObject Button_question;
            //底框
            [UIChildAttribute("Panel_dikuang")]
            private GameObject Panel_dikuang;
            //剩余团队培养点数量
            [UIChildAttribute("Text_number_canUse")]
            private Text Text_number_canUse;
            //已经使用的团队培养点数量
            [UIChildAttribute("Text_number_hasUse")]
            private Text Text_number_hasUse;
            //线蓝
            [UIChildAttribute("Image_line_blue")]
            private GameObject Image_line_blue;
            //线紫
            [UIChildAttribute("Image_line_purple")]
            private GameObject Image_line_purple;
            //线黄
            [UIChildAttribute("Image_line_yellow")]
            private GameObject Image_line_yellow;
            //中间content
            [UIChildAttribute("Content")]
            private GameObject Content;
            //特效蓝
            [UIChildAttribute("Image_eff_blue")]
            private GameObject Image_eff_blue;
            //特效紫
            [UIChildAttribute("Image_eff_purple")]
            private GameObject Image_eff_purple;
            //特效黄
            [UIChildAttribute("Image_eff_yellow")]
            private GameObject Image_eff_yellow;
            [UIChildAttribute("Panel_main")]
            private GameObject Panel_main;

            void Awake()
            {
                // Created before anything else so Refresh can iterate them even on its first call.
                teamAttrList = new List<TeamAttrItemView>();
                teamPanelList = new List<TeamAttrListView>();
                teamAttrListPool = new List<TeamAttrItemView>();
                teamPanelListPool = new List<TeamAttrListView>();

                // Must run before the effect list and the event hookups below, because nothing
                // else here assigns the UIChildAttribute fields they read.
                this.InitAllChildren();
                _effectList = new List<GameObject>() {Image_eff_blue,Image_eff_purple,Image_eff_yellow };
                btns = new TeamTabBtnView[TabNum];
                // All three tabs share the lock panel Panel_jstj and the effect list; only the
                // selected tab writes into them, through Show.
                btns[0] = new TeamTabBtnView(0, PublicTools.FindChild(gameObject, "Btn_zxqh"), PublicTools.FindChild(gameObject, "Panel_little_title_blue"), PublicTools.FindChild(gameObject, "Panel_jstj"), _effectList);
                btns[1] = new TeamTabBtnView(1, PublicTools.FindChild(gameObject, "Btn_zykz"), PublicTools.FindChild(gameObject, "Panel_little_title_purple"), PublicTools.FindChild(gameObject, "Panel_jstj"), _effectList);
                btns[2] = new TeamTabBtnView(2, PublicTools.FindChild(gameObject, "Btn_zyjh"), PublicTools.FindChild(gameObject, "Panel_little_title_yellow"), PublicTools.FindChild(gameObject, "Panel_jstj"), _effectList);

                for (int i = 0; i < TabNum; i++)
                {
                    btns[i].SetData(ids[i]);
                    if (ids[i] > 0)
                    {
                        // Copy of the loop counter for the lambda: capturing i directly would make
                        // every handler see its final value, 3.
                        int index = i;
                        UIEventListener.Get(btns[i].gameObject).onClick = (go) =>
                       {
                           ActionTab(index);
                       };
                    }
                }
                UIEventListener.Get(Button_cztf).onClick = OnResetClick;
                UIEventListener.Get(Button_question).onClick = OnQuestionClick;
            }

        /// <summary>
        /// Opens the rule panel with the text loaded for the rule_clan_talent key.
        /// </summary>
        private void OnQuestionClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                UIRuleModel model = new UIRuleModel();
                model.ruleStr = TextCsv.Load("rule_clan_talent");
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
            }

            void OnResetClick(GameObject gameObject)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

                TeamFlairResetViewModel model = new TeamFlairResetViewModel();
                // Passing Refresh as the callback lets the reset panel trigger a full rebuild of
                // the tree after it runs.
                model.CallBack = Refresh;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamFlairResetView, model);
            }

            /// <summary>
            /// Data and index of the shown tab; a null curTeamObj means nothing is shown yet, and
            /// Close restores that state.
            /// </summary>
            TeamTalentDevelopObj curTeamObj;
            int curIndex;
            /// <summary>
            /// Switches only when nothing is shown or another tab is picked, so clicking the active
            /// tab does not reload it or play the sound. Example: after Close sets curIndex to -1
            /// and clears curTeamObj, Open with TabIndex 1 passes the check, loads ids[1] and
            /// rebuilds.
            /// </summary>
            void ActionTab(int num)
            {
                if (curTeamObj == null || curIndex != num)
                {
                    SoundPlay.Instance.PlayEffectByID(5);

                    curIndex = num;
                    curTeamObj = StaticData.GetData<TeamTalentDevelopObj>(ids[num]);
                    Refresh();
                }

            }
            public override void Open(PanelModelBase model)
            {
                base.Open(model);
                // A null model opens the first tab.
                int index = model == null ? 0 : (model as TeamFlairViewModel).TabIndex;
                ActionTab(index);
            }
            public override void Close()
            {
                base.Close();
                curIndex = -1;
                curTeamObj = null;
            }

            /// <summary>
            /// Needs curTeamObj and curIndex set first, as ActionTab does. It recycles every view,
            /// then builds one root icon under Panel_main and one row under Content for each id in
            /// the root's talent_son, which CreateNextItem fills.
            /// </summary>
            public void Refresh()
            {
                foreach (TeamAttrItemView itemObj in teamAttrList)
                {
                    RectTransform rect = itemObj.gameObject.GetComponent<RectTransform>();
                    // Reparenting with worldPositionStays false and zeroing the anchored position
                    // resets the view before it sits idle in the pool.
                    itemObj.gameObject.transform.SetParent(transform, false);
                    rect.anchoredPosition = new Vector2(0, 0);
                    itemObj.gameObject.SetActive(false);
                    teamAttrListPool.Add(itemObj);
                }
                teamAttrList.Clear();
                foreach (TeamAttrListView panelObj in teamPanelList)
                {
                    panelObj.gameObject.transform.SetParent(transform, false);
                    panelObj.gameObject.SetActive(false);
                    teamPanelListPool.Add(panelObj);
                }
                teamPanelList.Clear();
                Text_number_canUse.text = UserManager.Instance.UserInfo.tlpt.ToString();
                // Index 0 and 1 pick state1 and state2; any other index, including 2, falls
                // through to state3 and the yellow line.
                if (curIndex == 0)
                {
                    Text_number_hasUse.text = game.common.manager.TrainManager.Instance.TlInfo.state1.ToString();
                    Image_line_blue.SetActive(true);
                    Image_line_purple.SetActive(false);
                    Image_line_yellow.SetActive(false);
                }
                else if (curIndex == 1)
                {
                    Text_number_hasUse.text = game.common.manager.TrainManager.Instance.TlInfo.state2.ToString();
                    Image_line_blue.SetActive(false);
                    Image_line_purple.SetActive(true);
                    Image_line_yellow.SetActive(false);
                }
                else
                {
                    Text_number_hasUse.text = game.common.manager.TrainManager.Instance.TlInfo.state3.ToString();
                    Image_line_blue.SetActive(false);
                    Image_line_purple.SetActive(false);
                    Image_line_yellow.SetActive(true);
                }
                for (int i = 0; i < 3; i++) btns[i].Show(i == curIndex);
                TeamAttrItemView teamView;
                // The root icon comes from the same pool as the icons inside the rows.
                if (teamAttrListPool.Count > 0)
                {
                    teamView = teamAttrListPool[0];
                    teamView.gameObject.SetActive(true);
                    teamAttrListPool.RemoveAt(0);
                }
                else
                {
                    GameObject attrGo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UITeamFlairIconPrefabNew.prefab");
                    teamView = new TeamAttrItemView(attrGo);
                    // The LevelUpSuc listener is added only when a view is created; pooled views
                    // keep the listener from that time, so reuse does not stack listeners.
                    SuperFunction.Instance.AddEventListener(teamView.gameObject, "LevelUpSuc", CallBack);
                }
                RectTransform teamRect = teamView.gameObject.GetComponent<RectTransform>();

                teamView.SetData(curTeamObj, null);
                teamAttrList.Add(teamView);
                teamRect.transform.SetParent(Panel_main.transform, false);

                // Example: a root whose talent_son is {a, b} gets two rows; the first holds a and
                // its first-child chain, the second holds b and its chain.
                for (int i = 0; i < teamView.teamObj.talent_son.Length; i++)
                {
                    TeamAttrListView go;
                    if (teamPanelListPool.Count > 0)
                    {
                        go = teamPanelListPool[0];
                        go.gameObject.SetActive(true);
                        teamPanelListPool.RemoveAt(0);
                    }
                    else
                    {
                        GameObject itemPanel = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UITeamFlairItemPrefabNew.prefab");
                        go = itemPanel.AddComponent<TeamAttrListView>();
    
                    }
                    RectTransform rect = go.gameObject.GetComponent<RectTransform>();

                    teamPanelList.Add(go);

                    CreateNextItem(teamView.teamObj.talent_son[i], go, 0);

                    rect.transform.SetParent(Content.transform, false);
                }

            }

            /// <summary>
            /// Runs when any icon sends LevelUpSuc. Each icon refreshes itself, and the point
            /// counters, line and tab lock states are redrawn, but the tree is not rebuilt, so the
            /// set of icons stays the same.
            /// </summary>
            private void CallBack(SuperEvent superEvent)
            {
                foreach (TeamAttrItemView itemObj in teamAttrList)
                {
                    itemObj.Refresh();
                }
                Text_number_canUse.text = UserManager.Instance.UserInfo.tlpt.ToString();
                if (curIndex == 0)
                {
                    Text_number_hasUse.text = game.common.manager.TrainManager.Instance.TlInfo.state1.ToString();
                    Image_line_blue.SetActive(true);
                    Image_line_purple.SetActive(false);
                    Image_line_yellow.SetActive(false);
                }
                else if (curIndex == 1)
                {
                    Text_number_hasUse.text = game.common.manager.TrainManager.Instance.TlInfo.state2.ToString();
                    Image_line_blue.SetActive(false);
                    Image_line_purple.SetActive(true);
                    Image_line_yellow.SetActive(false);
                }
                else
                {
                    Text_number_hasUse.text = game.common.manager.TrainManager.Instance.TlInfo.state3.ToString();
                    Image_line_blue.SetActive(false);
                    Image_line_purple.SetActive(false);
                    Image_line_yellow.SetActive(true);
                }
                for (int i = 0; i < 3; i++) btns[i].Show(i == curIndex);
            }

            /// <summary>
            /// Places talent tid in slot index of the row, then recurses on the first entry of its
            /// talent_son into slot index + 1; other children are not followed. A tid of zero or
            /// less ends the chain. Example: a with talent_son {c}, and c with none, puts a in
            /// items[0] and c in items[1], so the row's items and arrows arrays need one slot per
            /// step of the longest chain.
            /// </summary>
            private void CreateNextItem(int tid, TeamAttrListView listViewObj, int index)
            {
                if (tid > 0)
                {
                    TeamTalentDevelopObj data = StaticData.GetData<TeamTalentDevelopObj>(tid);
                    TeamAttrItemView teamView;
                    if (teamAttrListPool.Count > 0)
                    {
                        teamView = teamAttrListPool[0];
                        teamView.gameObject.SetActive(true);
                        teamAttrListPool.RemoveAt(0);
                    }
                    else
                    {
                        GameObject attrGo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UITeamFlairIconPrefabNew.prefab");
                        teamView = new TeamAttrItemView(attrGo);
                        SuperFunction.Instance.AddEventListener(teamView.gameObject, "LevelUpSuc", CallBack);
                    }
                    // Called at each step before recursing, so the talent_big of the last talent
                    // in the chain is the one the row keeps.
                    listViewObj.SetData(data.talent_big);
                    // Each icon in a row gets the arrow for its own slot, while the root icon gets
                    // null.
                    teamView.SetData(data, listViewObj.arrows[index]);
                    teamAttrList.Add(teamView);

                    teamView.gameObject.transform.SetParent(listViewObj.items[index].transform, false);
                    if (data.talent_son.Length > 0)
                    {
                        CreateNextItem(data.talent_son[0], listViewObj, index + 1);
                    }
                }


            }
        }
    }
