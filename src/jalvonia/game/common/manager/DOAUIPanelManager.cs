/*
 * Keeps the game's UI panels as a stack of main panels, each with an ordered list of alert panels
 * above it, plus constant overlay panels. Opening runs OpenPanel, then LoadPanel (fetch resources
 * or reuse the cached instance), then ModifyStack (hide or close the current main panel and record
 * the new one), then LoadPanelOk (place, open and tween in). Closing runs ClosePanel or the
 * ClosePanelGC coroutine, after which SetPanelState sets overlays for the new top from
 * GetLastPanel. Every path keeps _stack, _alertDictionary, _alertInDic, _cachePrefabs and
 * OpenPanelVO.State in step, and raycasts are blocked during loads, alert tweens and GC passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.assetBundleManager;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.materialFactoty;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.textureFactory;
using garnoNor.Fx;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.modules.loading;
using UnityEngine;
using utils;

namespace jalvonia.game.common.manager {
    public class DOAUIPanelManager {
        /// <summary>
        /// Asset paths of the alert enter and exit clips; PreloadConst loads both and adds a use
        /// count to each, and TweenInAlert attaches them to an alert the first time it animates.
        /// </summary>
        const string inpath = "Assets/Prefabs/AnimationClip/UEanimations/tipbox_in.anim";
        const string outpath = "Assets/Prefabs/AnimationClip/UEanimations/tipbox_out.anim";
        /// <summary>
        /// Clip names used as keys in the Animation component; TweenInAlert checks them so each
        /// clip is attached only once per GameObject.
        /// </summary>
        const string inName = "tipbox_in";
        const string outName = "tipbox_out";

        /// <summary>
        /// OpenPanelVO.State values: 0 closed, 1 open.
        /// </summary>
        public enum DOAPanelState
        {
            IsClose = 0,
            IsOpen = 1,
        }

        /// <summary>
        /// Main (TypePanel) panels in open order; the last entry is the fallback top once the
        /// current main panel is closed. A panel that is hidden with retain stays in the list with
        /// State 0.
        /// </summary>
        private readonly List<OpenPanelVO> _stack = new List<OpenPanelVO>();
        /// <summary>
        /// Constant overlay instances created once by LoadConst and looked up by ShowConst,
        /// HideConst and ShowResourceConst; they are never added to _stack.
        /// </summary>
        private readonly Dictionary<OpenPanelVO, GameObject> _constPrefabs = new Dictionary<OpenPanelVO, GameObject>();
        /// <summary>
        /// Live instance of each opened panel; an entry is removed and destroyed only when its
        /// DisposeType is 1, so reopening otherwise reuses the same GameObject.
        /// </summary>
        private readonly Dictionary<OpenPanelVO, GameObject> _cachePrefabs = new Dictionary<OpenPanelVO, GameObject>();//同样的预设只能有一份
        private OpenPanelVO _curMainOpenPanelVo;
        /// <summary>
        /// Maps each main panel to its alerts in open order; the last element is the topmost panel,
        /// and that order also drives the layer depth and the blur index.
        /// </summary>
        private Dictionary<OpenPanelVO, List<OpenPanelVO>> _alertDictionary = new Dictionary<OpenPanelVO, List<OpenPanelVO>>();
        /// <summary>
        /// Reverse lookup from an alert to the exact list in _alertDictionary that holds it, so
        /// RemovePanelToStack can detach an alert without knowing its owner.
        /// </summary>
        private Dictionary<OpenPanelVO, List<OpenPanelVO>> _alertInDic = new Dictionary<OpenPanelVO, List<OpenPanelVO>>();
        /// <summary>
        /// Alerts whose enter tween is still running; the close and hide paths check it to drop the
        /// stop listener and re-enable raycasts that the tween disabled.
        /// </summary>
        private List<GameObject> _tweeningObj = new List<GameObject>();

        public OpenPanelVO CurMainOpenPanelVo {
            get { return _curMainOpenPanelVo; }
        }

        public Dictionary<OpenPanelVO, List<OpenPanelVO>> AlertDictionary {
            get { return _alertDictionary; }
        }
         
        private static DOAUIPanelManager _instance;

        /// <summary>
        /// Created on first access and shared by every caller; Clear resets its bookkeeping but
        /// keeps the same instance.
        /// </summary>
        public static DOAUIPanelManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DOAUIPanelManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// True only when the current main panel has at least one alert with State 1; with no main
        /// panel or no entry in the dictionary it returns false.
        /// </summary>
        public bool CheckHasAlert()
        {
            if (_curMainOpenPanelVo==null)
            {
                return false;
            }
            var result = false;
            if (_alertDictionary.ContainsKey(_curMainOpenPanelVo))
            {
                List<OpenPanelVO> alertList = _alertDictionary[_curMainOpenPanelVo];
                foreach (OpenPanelVO openPanelVO in alertList)
                {
                    if (openPanelVO.State==1)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Forgets every tracked panel and overlay without closing, hiding or destroying their
        /// GameObjects and without touching _tweeningObj.
        /// </summary>
        public void Clear()
        {
            _stack.Clear();
            _constPrefabs.Clear();
            _cachePrefabs.Clear();
            _curMainOpenPanelVo = null;
            _alertDictionary.Clear();
            _alertInDic.Clear();
        }

        /// <summary>
        /// Subscribes RefreshRedHot to the REFRESH_RED_DOT bus event; each call adds the handler
        /// again.
        /// </summary>
        public void AddRedHotEvent() {
            EventBus.Instance.Add("REFRESH_RED_DOT", RefreshRedHot);
        }

        /// <summary>
        /// Asks the current main panel and every alert recorded under it to redraw their red dots.
        /// Each VO must have an instance in _cachePrefabs, or the indexer throws.
        /// </summary>
        void RefreshRedHot(SimpleEvent obj) {
            if (this._curMainOpenPanelVo!=null)
            {
                GameObject mainPanelObj = _cachePrefabs[_curMainOpenPanelVo];
                ViewBase MainView = mainPanelObj.GetComponent<ViewBase>();
                MainView.ShowRedDot();

                if (_alertDictionary.ContainsKey(_curMainOpenPanelVo))
                {
                    foreach (OpenPanelVO alertvo in _alertDictionary[_curMainOpenPanelVo])
                    {
                        GameObject alertPanelObj = _cachePrefabs[alertvo];
                        ViewBase alertView = alertPanelObj.GetComponent<ViewBase>();
                        alertView.ShowRedDot();
                    }
                }
            }
           

        }
        
        /// <summary>
        /// Defaults isRetainAtfer to true, so the current main panel is hidden and kept on the
        /// stack instead of closed.
        /// </summary>
        public void OpenPanel(OpenPanelVO vo, PanelModelBase model = null)
        {
            OpenPanel(vo, model, true);
        }

        public void OpenPanel(OpenPanelVO vo, PanelModelBase model, bool isRetainAtfer) {
            // A panel that is already open is ignored, so a double open request loads nothing and
            // leaves the stack unchanged.
            if (vo.State == 1) { return; }
            LoadPanel(vo, model, isRetainAtfer);
        }

        /// <summary>
        /// Delegates to the top panel's own Back handler and changes no stack state here.
        /// </summary>
        public void Back2Panel() {
            OpenPanelVO last = GetLastPanel();
            GameObject lastObj = _cachePrefabs[last];
            ViewBase view = lastObj.GetComponent<ViewBase>();
            view.Back();
        }

        /// <summary>
        /// Closes the topmost panel, which is the last alert of the current main panel, or the main
        /// panel when it has none.
        /// </summary>
        public void BackPanel() {
            OpenPanelVO openPanelVo = GetLastPanel();
            // Runs after the close. Closing a main panel clears _curMainOpenPanelVo, so
            // GetLastPanel then falls back to the top of _stack; a State of 0 there means it was
            // hidden by a retained open and must be shown again. Closing an alert leaves the main
            // panel current, so GetLastPanel gives the next alert or the main panel itself, which
            // is still open.
            Action childCallback = () => {
                openPanelVo = GetLastPanel();
                if (openPanelVo.State == 0) {
                    if (openPanelVo.PopUpType == LayerType.TypePanel) {
                        _curMainOpenPanelVo = openPanelVo;
                    }
                    ShowPanel(openPanelVo);
                } else if (openPanelVo.PopUpType == LayerType.TypePanel) {
                    _curMainOpenPanelVo = openPanelVo;
                }
                // The top is read again because ShowPanel may have re-shown alerts of the restored
                // main panel, and overlays and ReTop must target the real top.
                openPanelVo = GetLastPanel();
                SetPanelState(openPanelVo);
                NotifyRetop(openPanelVo);
            };
            // Panels that want the GC transition close in a coroutine that fires the callback when
            // it ends; otherwise the close and the callback run synchronously.
            if (openPanelVo.ShowGCView) {
                StartCoroutineManager.Start(ClosePanelGC(openPanelVo, childCallback));
            }
            else
            {
                ClosePanel(openPanelVo);
                childCallback();
            }
        }

        /// <summary>
        /// Resolves the topmost panel in this order: the last alert of the current main panel, the
        /// current main panel, the last entry of _stack, or null when all are empty.
        /// </summary>
        public OpenPanelVO GetLastPanel() {
            OpenPanelVO last = null;
            if (_curMainOpenPanelVo != null) {
                if (_alertDictionary.ContainsKey(_curMainOpenPanelVo) && _alertDictionary[_curMainOpenPanelVo].Count > 0) {
                    last = _alertDictionary[_curMainOpenPanelVo][_alertDictionary[_curMainOpenPanelVo].Count - 1];
                } else {
                    last = (_curMainOpenPanelVo);
                }
            } else if (_stack.Count > 0) {
                last = _stack[_stack.Count - 1];
            }
            return last;
        }

        /// <summary>
        /// Constant overlays are checked first, so a VO in both maps returns its constant instance;
        /// null means no instance has been created yet.
        /// </summary>
        public GameObject GetViewByVo(OpenPanelVO vo)
        {
            if (_constPrefabs.ContainsKey(vo))
            {
                return _constPrefabs[vo];
            }
            if (_cachePrefabs.ContainsKey(vo))
            {
                return _cachePrefabs[vo];
            }
            return null;
        }

        /// <summary>
        /// Calls ReTop on the panel's view when it is cached and has a ViewBase component, so a
        /// panel that is uncovered again can refresh itself.
        /// </summary>
        void NotifyRetop(OpenPanelVO vo) {
            if (_cachePrefabs.ContainsKey(vo)) {
                GameObject go = _cachePrefabs[vo];
                if (go != null) {
                    ViewBase @base = go.GetComponent<ViewBase>();
                    if (@base != null) {
                        @base.ReTop();
                    }
                } 
            }
        }

        /// <summary>
        /// Only alerts may be closed here; a main panel throws, since closing it would leave its
        /// alerts without an owner. After the close, the new top gets its overlays and ReTop.
        /// </summary>
        public void CloseAlert(OpenPanelVO vo) {
            if (vo.PopUpType == LayerType.TypePanel)
            {
                throw new Exception("不能关闭一级面板!!!!!" + vo.MainModuleResPath);
            }
            ClosePanel(vo);
            OpenPanelVO last = GetLastPanel();
            SetPanelState(last);
            NotifyRetop(last);
        }

        /// <summary>
        /// ClosePanel removes each alert from this same list through RemovePanelToStack, so taking
        /// element 0 until Count reaches 0 ends the loop. Example: with alerts [A, B], A is closed
        /// first and then B.
        /// </summary>
        public void CloseAllAlert() {
            if (_alertDictionary.ContainsKey(_curMainOpenPanelVo)) {
                while (_alertDictionary[_curMainOpenPanelVo].Count > 0) {
                    ClosePanel(_alertDictionary[_curMainOpenPanelVo][0]);
                }
            }
            OpenPanelVO last = GetLastPanel();
            SetPanelState(last);
            NotifyRetop(last);
        }

        /// <summary>
        /// Closes a panel behind the CommonGC overlay when NeedGC is 2, and with a plain
        /// view.Close() when it is anything else. It then applies the dispose rule and invokes the
        /// callback, so callers continue only after the timed steps end.
        /// </summary>
        private IEnumerator ClosePanelGC(OpenPanelVO vo,Action callback) {
            GameObject panelGo = _cachePrefabs[vo];
            ViewBase view = panelGo.GetComponent<ViewBase>();
            if (vo.NeedGC == 2) {
                // Raycasts stay off for the whole transition, about 0.5 seconds of waits, so no
                // input reaches panels while the overlay covers the screen and memory is freed.
                SuperGraphicRaycast.SetIsOpen(false, "DOAUIPanelMananger->ClosePanelGC");
                SuperRaycast.SetIsOpen(false, "DOAUIPanelMananger->ClosePanelGC");
                DOALayerManager.Instance.CommonGC.SetActive(true);
                yield return Yielders.WaitForSeconds(0.3f);
                panelGo.SetActive(false);
                // If the alert's enter tween had not finished, its InEnd will never fire once the
                // panel is inactive, so the listener is removed and raycasts are reopened here.
                if (_tweeningObj.Contains(panelGo)) {
                    _tweeningObj.Remove(panelGo);
                    SuperFunction.Instance.RemoveEventListener(panelGo, "stop", InEnd);
                    SuperGraphicRaycast.SetIsOpen(true, "DOAUIPanelMananger->ClosePanelGC");
                    SuperRaycast.SetIsOpen(true, "DOAUIPanelMananger->ClosePanelGC");
                }
                vo.State = 0;
                RemovePanelToStack(vo);
                view.Close();
                // The short waits after Close let the closed view settle before GCSomething, and
                // let the GC finish before the overlay is hidden.
                yield return Yielders.WaitForSeconds(0.1f);
                GCSomething();
                yield return Yielders.WaitForSeconds(0.1f);
                DOALayerManager.Instance.CommonGC.SetActive(false);
                SuperGraphicRaycast.SetIsOpen(true, "DOAUIPanelMananger->ClosePanelGC" + panelGo.name);
                SuperRaycast.SetIsOpen(true, "DOAUIPanelMananger->ClosePanelGC" + panelGo.name);
            } else {
                view.Close();
            }
            // With DisposeType 1 the instance is destroyed and each resource path's use count is
            // lowered, so the next OpenPanel loads and instantiates it again.
            if (vo.DisposeType == 1) {
                _cachePrefabs.Remove(vo);
                UnityEngine.Object.Destroy(panelGo);
                foreach (string path in vo.ResPathList) {
                    GameObjectFactory.Instance.dic[path].DelUseNum();
                }
            }
            if (callback != null) {
                callback();
            }
            yield return null;
        }

        /// <summary>
        /// 关闭一个面板
        /// </summary>
        /// <param name="vo"></param>
        private void ClosePanel(OpenPanelVO vo) {
            // Deactivates the panel, sets State to 0 and removes it from the stack structures
            // before closing the view. For a main panel, RemovePanelToStack also closes all its
            // alerts and clears _curMainOpenPanelVo. It throws if the VO has no cached instance.
            GameObject go = _cachePrefabs[vo];
            ViewBase view = go.GetComponent<ViewBase>();
            go.SetActive(false);
            // Closing an alert mid-tween would leave raycasts off for good because its stop event
            // never arrives, so the tween is cancelled and raycasts are reopened here.
            if (_tweeningObj.Contains(go)) {
                _tweeningObj.Remove(go);
                SuperFunction.Instance.RemoveEventListener(go, "stop", InEnd);
                SuperGraphicRaycast.SetIsOpen(true, "DOAUIPanelMananger->TweenInAlert" + go.name);
                SuperRaycast.SetIsOpen(true, "DOAUIPanelMananger->TweenInAlert" + go.name);
            }
            vo.State = 0;
            RemovePanelToStack(vo);
            view.Close();
            // NeedGC 2 runs the GC after the close, while NeedGC 1 runs it before opening, in
            // ShowPanel and LoadPanelOk.
            if (vo.NeedGC == 2) {
                GCSomething();
            }
            if (vo.DisposeType == 1) {
                _cachePrefabs.Remove(vo);
                UnityEngine.Object.Destroy(go);
                foreach (String path in vo.ResPathList) {
                    GameObjectFactory.Instance.dic[path].DelUseNum();
                }
            }
        }

        /// <summary>
        /// 显示一个面板
        /// </summary>
        /// <param name="vo"></param>
        private void ShowPanel(OpenPanelVO vo) {
            // Brings back a panel that HidePanel left in the cache. Its resource paths are
            // requested again, with graphic raycasts off until the callback makes it active and
            // restores State 1.
            GameObject panelGo = _cachePrefabs[vo];
            ViewBase view = panelGo.GetComponent<ViewBase>();
            Action<GameObject[]> loadOkCallback = delegate(GameObject[] go) {
                SuperGraphicRaycast.SetIsOpen(true, "DOAUIPanelManager->LoadPanel");
                if (vo.NeedGC == 1) {
                    GCSomething();
                }
                // A re-shown main panel becomes current before its alerts are shown, so later
                // GetLastPanel and SetPanelState calls resolve against it.
                if (vo.PopUpType == LayerType.TypePanel) {
                    _curMainOpenPanelVo = vo;
                }
                panelGo.SetActive(true);
                vo.State = 1;
                view.Show();

                // Alerts hidden together with their main panel are re-shown in their stored order;
                // each one calls ShowPanel and so requests its own resources.
                if (vo.PopUpType == LayerType.TypePanel)
                {
                    if (_alertDictionary.ContainsKey(vo))
                    {
                        foreach (OpenPanelVO alertVo in _alertDictionary[vo])
                        {
                            ShowPanel(alertVo);
                        }
                    }
                }
            };
            SuperGraphicRaycast.SetIsOpen(false, "DOAUIPanelManager->LoadPanel");
            GameObjectFactory.Instance.GetGameObjects(vo.ResPathList, loadOkCallback, false);
        }

        /// <summary>
        /// 隐藏一个面板
        /// </summary>
        /// <param name="vo"></param>
        private void HidePanel(OpenPanelVO vo) {
            // Like ClosePanel but keeps the panel in _stack, _alertDictionary and _cachePrefabs
            // and calls view.Hide, so ShowPanel can restore the same instance and its alerts.
            GameObject go = _cachePrefabs[vo];
            ViewBase view = go.GetComponent<ViewBase>();
            go.SetActive(false);
            if (_tweeningObj.Contains(go)) {
                _tweeningObj.Remove(go);
                SuperFunction.Instance.RemoveEventListener(go, "stop", InEnd);
                SuperGraphicRaycast.SetIsOpen(true, "DOAUIPanelMananger->TweenInAlert" + go.name);
                SuperRaycast.SetIsOpen(true, "DOAUIPanelMananger->TweenInAlert" + go.name);
            }
            vo.State = 0;
            view.Hide();

            // Only a main panel cascades to its alerts; an alert hides just itself.
            if (vo.PopUpType == LayerType.TypePanel) {
                if (_alertDictionary.ContainsKey(vo)) {
                    foreach (OpenPanelVO alertVo in _alertDictionary[vo]) {
                        HidePanel(alertVo);
                    }
                }
            }
        }

        //---------------------------------------------------------------------------------------常量面板

        public void LoadConst() {
            // Instantiates each constant overlay, leaves all except FpsShow inactive and parents
            // them to their layers. Each GetGameObject call makes an instance whether or not the
            // VO is already registered, but only the first instance per VO is kept and parented.
            GameObject go;
            go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.MainResource.MainModuleResPath);
            go.SetActive(false);
            if (!_constPrefabs.ContainsKey(ModuleVoAssemble.MainResource))
            {
                _constPrefabs.Add(ModuleVoAssemble.MainResource, go);
                go.transform.SetParent(DOALayerManager.Instance.MainResouce.transform, false);
            }
            go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.Comeback.MainModuleResPath);
            go.SetActive(false);
            if (!_constPrefabs.ContainsKey(ModuleVoAssemble.Comeback)) {
                _constPrefabs.Add(ModuleVoAssemble.Comeback, go);
                go.transform.SetParent(DOALayerManager.Instance.BackButtonLayer.transform, false);
            }
            go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.Mask.MainModuleResPath);
            // SetParent with worldPositionStays false keeps local values, so this z of 500 still
            // holds relative to the AlertLayer parent.
            go.transform.localPosition = new Vector3(0, 0, 500);
            go.SetActive(false);
            if (!_constPrefabs.ContainsKey(ModuleVoAssemble.Mask)) {
                _constPrefabs.Add(ModuleVoAssemble.Mask, go);
                go.transform.SetParent(DOALayerManager.Instance.AlertLayer.transform, false);
            }
            go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.BlurBg.MainModuleResPath);
            go.SetActive(false);
            if (!_constPrefabs.ContainsKey(ModuleVoAssemble.BlurBg))
            {
                _constPrefabs.Add(ModuleVoAssemble.BlurBg, go);
                go.transform.SetParent(DOALayerManager.Instance.AlertLayer.transform, false);
            }
            go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.ServiceLoading.MainModuleResPath);
            go.SetActive(false);
            if (!_constPrefabs.ContainsKey(ModuleVoAssemble.ServiceLoading))
            {
                _constPrefabs.Add(ModuleVoAssemble.ServiceLoading, go);
                go.transform.SetParent(DOALayerManager.Instance.ServerLayer.transform, false);
            }
            go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.ReconnectPanel.MainModuleResPath);
            go.SetActive(false);
            if (!_constPrefabs.ContainsKey(ModuleVoAssemble.ReconnectPanel))
            {
                _constPrefabs.Add(ModuleVoAssemble.ReconnectPanel, go);
                go.transform.SetParent(DOALayerManager.Instance.ServerLayer.transform, false);
            }
            go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.FlowerLoading.MainModuleResPath);
            go.SetActive(false);
            if (!_constPrefabs.ContainsKey(ModuleVoAssemble.FlowerLoading)) {
                _constPrefabs.Add(ModuleVoAssemble.FlowerLoading, go);
                go.transform.SetParent(DOALayerManager.Instance.ServerLayer.transform, false);
            }
            go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.FightPowerChangePanel.MainModuleResPath);
            go.SetActive(false);
            if (!_constPrefabs.ContainsKey(ModuleVoAssemble.FightPowerChangePanel))
            {
                _constPrefabs.Add(ModuleVoAssemble.FightPowerChangePanel, go);
                go.transform.SetParent(DOALayerManager.Instance.FightPowerLayer.transform, false);
            }

                go = GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.FpsShow.MainModuleResPath);
	        go.SetActive(true);
	        if (!_constPrefabs.ContainsKey(ModuleVoAssemble.FpsShow))
	        {
		        _constPrefabs.Add(ModuleVoAssemble.FpsShow, go);
		        go.transform.SetParent(DOALayerManager.Instance.ServerLayer.transform, false);
	        }
        }

        /// <summary>
        /// Counts down one completion per asset request and calls callBack when the count hits
        /// zero. There are 12 requests, ten GameObject loads and two animation clips, so the
        /// counter starts at 12 and callBack runs once after the twelfth callback.
        /// </summary>
        public void PreloadConst(Action callBack) {
            int loadnum = 12;
            Action loadNumOk = () => {
               loadnum--;
                if (loadnum==0)
                {
                    callBack();
                }
            };
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.MainResource.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.Comeback.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.Mask.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.BlurBg.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.ServiceLoading.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.ReconnectPanel.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.FlowerLoading.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.FpsShow.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.GameMain.MainModuleResPath, go => loadNumOk(), false);
            GameObjectFactory.Instance.GetGameObject(ModuleVoAssemble.FightPowerChangePanel.MainModuleResPath, go => loadNumOk(), false);

            // The use count added to each clip is never lowered here, so GCSomething's factory
            // Dispose should not release the alert tween clips.
            AnimationClipFactory.Instance.GetAnimationClip(inpath,(AnimationClip clip)=> {
                AnimationClipFactory.Instance.AddUseNum(inpath);
                loadNumOk();
            });
            AnimationClipFactory.Instance.GetAnimationClip(outpath, (AnimationClip clip) => {
                AnimationClipFactory.Instance.AddUseNum(outpath);
                loadNumOk();
            });
        }

        //---------------------------------------------------------------------------------------

        /// <summary>
        /// 将打开的面板添加到堆栈中
        /// </summary>
        private void AddPanelToStack(OpenPanelVO vo) {
            // A main panel is first removed, which closes its alerts and drops its list, then
            // pushed to the top, made current and given an empty alert list. So reopening a panel
            // already in the stack moves it up with no alerts.
            if (vo.PopUpType == LayerType.TypePanel) {
                RemovePanelToStack(vo);
                _stack.Add(vo);
                _curMainOpenPanelVo = vo;
                if (!_alertDictionary.ContainsKey(_curMainOpenPanelVo)) {
                    _alertDictionary.Add(_curMainOpenPanelVo, new List<OpenPanelVO>());
                }
            } else {
                // An alert is appended to the current main panel's list and recorded in
                // _alertInDic. The prior RemovePanelToStack drops any stale entry, so
                // Dictionary.Add does not throw on a repeat.
                if (!_alertDictionary.ContainsKey(_curMainOpenPanelVo)) {
                    _alertDictionary.Add(_curMainOpenPanelVo, new List<OpenPanelVO>());
                }
                RemovePanelToStack(vo);
                _alertDictionary[_curMainOpenPanelVo].Add(vo);
                _alertInDic.Add(vo, _alertDictionary[_curMainOpenPanelVo]);
            }
        }

        /// <summary>
        /// Removing a main panel only acts when it is in _stack. It closes its alerts, forgets the
        /// panel and its alert list, and clears _curMainOpenPanelVo. Removing an alert detaches it
        /// from whichever list _alertInDic says holds it.
        /// </summary>
        private void RemovePanelToStack(OpenPanelVO vo) {
            if (vo.PopUpType == LayerType.TypePanel) {
                if (_stack.Contains(vo)) {
                    if (_alertDictionary.ContainsKey(vo)) {
                        // ClosePanel on an alert calls back into this method for that alert, which
                        // shrinks the list, so the while loop ends after each alert is closed
                        // once.
                        while (_alertDictionary[vo].Count > 0) {
                            ClosePanel(_alertDictionary[vo][0]);
                        }
                    }
                    _stack.Remove(vo);
                    _alertDictionary.Remove(vo);
                    _curMainOpenPanelVo = null;
                }
            } else {
                if (_alertInDic.ContainsKey(vo)) {
                    _alertInDic[vo].Remove(vo);
                    _alertInDic.Remove(vo);
                }
            }
        }

        /// <summary>
        /// 加载面板
        /// </summary>
        private void LoadPanel(OpenPanelVO vo, PanelModelBase model, bool isRetainAtfer) {
            // Graphic raycasts stay off from the load request until this callback; the stack
            // change and the open then follow in order.
            Action<GameObject[]> loadOkCallback = delegate(GameObject[] go) {
                SuperGraphicRaycast.SetIsOpen(true, "DOAUIPanelManager->LoadPanel");
                Action loadOkChildCallback = () => {
                    LoadPanelOk(vo, model);
                };
                ModifyStack(vo, isRetainAtfer, loadOkChildCallback);
            };
            SuperGraphicRaycast.SetIsOpen(false, "DOAUIPanelManager->LoadPanel");
            // A cached panel skips the resource fetch, and the callback runs at once with a null
            // array that it does not read.
            if (!_cachePrefabs.ContainsKey(vo)) {
                GameObjectFactory.Instance.GetGameObjects(vo.ResPathList, loadOkCallback, false);
            } else {
                loadOkCallback(null);
            }
        }

        /// <summary>
        /// Runs after ModifyStack has updated the stack. It reuses or creates the instance, and
        /// when the model names a video it plays that first and shows the panel afterwards.
        /// </summary>
        private void LoadPanelOk(OpenPanelVO vo, PanelModelBase model) {
            GameObject panelGo;
            if (vo.NeedGC == 1) {
                GCSomething();
            }
            if (!_cachePrefabs.ContainsKey(vo)) {
                panelGo = GameObjectFactory.Instance.GetGameObject(vo.MainModuleResPath);
                _cachePrefabs.Add(vo, panelGo);
            } else {
                panelGo = _cachePrefabs[vo];
            }
            var childLoadOkCallback = new Action(() => {
                SetPanelState(vo);
                ViewBase view = panelGo.GetComponent<ViewBase>();
                panelGo.SetActive(true);
                // Layer depth for an alert is the size of its owner's alert list, which already
                // includes it. Example: the first alert gets 1 and the third gets 3, while a main
                // panel gets 0.
                DOALayerManager.Instance.AddObjectToLayer(panelGo, vo.PopUpType, !_alertInDic.ContainsKey(vo) ? 0 : _alertInDic[vo].Count);
                vo.State = 1;
                view.Open(model);
                // Only alerts that allow animation get the enter tween, which blocks raycasts
                // until InEnd.
                if (vo.PopUpType == LayerType.TypeAlert && !vo.IsNoneAnimation) {
                    TweenInAlert(panelGo);
                }
            });
            if (model != null && !string.IsNullOrEmpty(model.VideoMask)) {

                Handheld.PlayFullScreenMovie(
                    model.VideoMask,
                    Color.black,
                    FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);  //播放视频   视频结束播放时 会禁用UI.
                StartCoroutineManager.Start(AfterPlayMoive(childLoadOkCallback));

            } else {
                childLoadOkCallback();
            }
        }

        /// <summary>
        /// Waits two end-of-frame yields before running the callback, and the caller shows the
        /// panel only after this.
        /// </summary>
        private IEnumerator AfterPlayMoive(Action callBack) {
            yield return Yielders.EndOfFrame;   //防止刷出东西;
            yield return Yielders.EndOfFrame;   //防止刷出东西;
            if (callBack != null) {
                callBack();
            }
        }

        /// <summary>
        /// Applies the overlays for the given top panel: alert blur, the resource bar or none, the
        /// blur background, and the back button.
        /// </summary>
        private void SetPanelState(OpenPanelVO vo) {
            DOALayerManager.Instance.AlertBlur(vo.IsBlur);
            if (vo.ResourceType != 0) {
                ShowResourceConst(ModuleVoAssemble.MainResource,vo.ResourceType,vo.canClick);
            }
            else {
                HideConst(ModuleVoAssemble.MainResource);
            }
            
            var index = -1;
            // The blur background goes under the topmost alert that wants it, found by scanning
            // from the end. Example: for alerts [A blur, B, C blur, D] the index is 2. The two
            // excluded VOs never take this blur.
            if (vo!=ModuleVoAssemble.drawCardShowHero&&vo!=ModuleVoAssemble.LitreStarSucceed&&_alertDictionary.ContainsKey(_curMainOpenPanelVo)) {
                for (int i = _alertDictionary[_curMainOpenPanelVo].Count - 1; i >= 0; i--) {
                    if (_alertDictionary[_curMainOpenPanelVo][i].IsAlertBlur) {
                        index = i;
                        break;
                    }
                }
            }

            // Reads _curMainOpenPanelVo.MainModuleResPath, so this log throws when no main panel
            // is current.
            SuperDebug.Log(" blur+++++++++ : " + index + " _curMainOpenPanelVo : " + _curMainOpenPanelVo.MainModuleResPath);

            if (index != -1) {
                // ShowConst renders the blur image before it is placed at the chosen alert index
                // on the layer.
                DOALayerManager.Instance.AddBlurToLayer(ShowConst(ModuleVoAssemble.BlurBg), index);
            } else {
                HideConst(ModuleVoAssemble.BlurBg);
            }
            if (vo.IsBack) {
                ShowConst(ModuleVoAssemble.Comeback);
            } else {
                HideConst(ModuleVoAssemble.Comeback);
            }
        }

        /// <summary>
        /// 修改打开面板的堆栈
        /// </summary>
        /// <param name="vo"></param>
        /// <param name="isRetainAtfer"></param>
        /// <param name="callBack"></param>
        private void ModifyStack(OpenPanelVO vo, bool isRetainAtfer, Action callBack) {
            // Replaces or covers the current main panel before the new one is recorded, then
            // invokes callBack. The callBack runs at once, or after the GC close in the coroutine
            // branch.
            if (vo.PopUpType == LayerType.TypePanel) {
                if (_curMainOpenPanelVo != null) {
                    // With retain, the current main panel and its alerts are only hidden and stay
                    // on _stack for BackPanel to restore.
                    if (isRetainAtfer) {
                        HidePanel(_curMainOpenPanelVo);
                        AddPanelToStack(vo);
                        if (callBack != null) {
                            callBack();
                        }
                    } else if (_curMainOpenPanelVo.NeedGC == 2 && vo.NeedGC == 0) {  //当前面板是需要gc的 那么需要用gc播放关闭动画
                        Action childCallback = () => {
                            AddPanelToStack(vo);
                            if (callBack != null) {
                                callBack();
                            }
                        };
                        StartCoroutineManager.Start(ClosePanelGC(_curMainOpenPanelVo, childCallback));
                    } else {
                        ClosePanel(_curMainOpenPanelVo);
                        AddPanelToStack(vo);
                        if (callBack != null) {
                            callBack();
                        }
                    }
                } else {
                    AddPanelToStack(vo);
                    if (callBack != null) {
                        callBack();
                    }
                }
            } else if (_curMainOpenPanelVo != null) {
                AddPanelToStack(vo);
                if (callBack != null) {
                    callBack();
                }
            } else {
                throw new Exception("没有一级面板,怎么打开了一个二级面板" + vo.MainModuleResPath);
            }
        }

        /// <summary>
        /// 是否能接受3d鼠标基于射线的触发
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public bool Recieve3DMouseEvent(OpenPanelVO vo) {
            // A panel takes 3D ray input only when it is open and no alerts of its own are
            // recorded.
            if (vo.State == 0) {
                return false;
            }
            if (_alertDictionary.ContainsKey(vo) && _alertDictionary[vo].Count > 0) {
                List<OpenPanelVO> list = _alertDictionary[vo];
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取一级面板上加载二级面板的层级
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public int GetAlertLayer(OpenPanelVO vo) {
            // The result is the number of alerts on a main panel, which is also the depth the next
            // alert would be below. A VO with no entry logs an error and returns 0.
            if (!_alertDictionary.ContainsKey(vo)) {
                SuperDebug.LogError("该面板不存在！");
                return 0;
            }
            return _alertDictionary[vo].Count;
        }

        public GameObject GetPrefabByConst(OpenPanelVO vo) {
            if (!_constPrefabs.ContainsKey(vo)) {
                return null;
            }
            return _constPrefabs[vo];
        }

        /// <summary>
        /// BlurBg re-renders its image on every call, even when it is already shown, so the blur
        /// reflects what is currently on screen. The State check keeps view.Open from running
        /// twice.
        /// </summary>
        public GameObject ShowConst(OpenPanelVO vo) {
            GameObject go = GetPrefabByConst(vo);
            if (vo == ModuleVoAssemble.BlurBg)
            {
                UIBoxBlur scriptBlur = go.GetComponent<UIBoxBlur>();
                scriptBlur.RenderImage();
            }
            if (vo.State == 0) {
                ViewBase view = go.GetComponent<ViewBase>();
                go.SetActive(true);
                vo.State = 1;
                view.Open(null);
                
            }
            return go;
        }

        /// <summary>
        /// Opens the resource bar once, but applies the bar type and clickability on every call, so
        /// switching between panels with different ResourceType values updates it.
        /// </summary>
        GameObject ShowResourceConst(OpenPanelVO vo, ResourceBarType resourceBarType,bool canClick)
        {
            GameObject go = GetPrefabByConst(vo);
            if (vo.State == 0) {
                ViewBase view = go.GetComponent<ViewBase>();
                go.SetActive(true);
                vo.State = 1;
                view.Open(null);
            }
            MainResouceView resView = go.GetComponent<ViewBase>() as MainResouceView;
            resView.SetResourceBarType(resourceBarType,canClick);
            return go;
        }

        /// <summary>
        /// Closes the overlay only when State is 1, so repeated hides do nothing.
        /// </summary>
        public void HideConst(OpenPanelVO vo)
        {
            GameObject go = GetPrefabByConst(vo);
            if (vo.State == 1)
            {
                ViewBase view = go.GetComponent<ViewBase>();
                go.SetActive(false);
                vo.State = 0;
                view.Close();
            }
        }

        /// <summary>
        /// alert动画
        /// </summary>
        private void TweenInAlert(GameObject go) {
            // Attaches the Animation, CanvasGroup and AnimationTrigger components if missing, adds
            // the preloaded enter and exit clips once, then plays the enter clip from time 0.
            // Raycasts stay off until the GameObject's stop event triggers InEnd.
            Animation anim = go.GetComponent<Animation>();
            if (anim == null)
            {
                anim = go.AddComponent<Animation>();
            }
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            if (group == null)
            {
                group = go.AddComponent<CanvasGroup>();
            }
            AnimationTrigger child = go.GetComponent<AnimationTrigger>();
            if (child == null)
            {
                child = go.AddComponent<AnimationTrigger>();
            }
            if (anim[inName] == null) {
                anim.AddClip(AnimationClipFactory.Instance.GetAnimationClip(DOAUIPanelManager.inpath), DOAUIPanelManager.inName);
            }
            if (anim[outName] == null) {
                anim.AddClip(AnimationClipFactory.Instance.GetAnimationClip(DOAUIPanelManager.outpath), DOAUIPanelManager.outName);
            }
            SuperGraphicRaycast.SetIsOpen(false, "DOAUIPanelMananger->TweenInAlert ->" + go.name);
            SuperRaycast.SetIsOpen(false, "DOAUIPanelMananger->TweenInAlert" + go.name);
            _tweeningObj.Add(go);
            SuperFunction.Instance.AddEventListener(go, "stop", InEnd);
            anim[inName].time = 0;
            anim.Play(inName);
        }

        /// <summary>
        /// Reverses what TweenInAlert set up: it untracks the GameObject, removes the listener,
        /// reopens raycasts and dispatches Battle_pause_scale.
        /// </summary>
        private void InEnd(SuperEvent se) {
            _tweeningObj.Remove(se.target);
            SuperFunction.Instance.RemoveEventListener(se.target, "stop", InEnd);
            SuperGraphicRaycast.SetIsOpen(true, "DOAUIPanelMananger->TweenInAlert" + se.target.name);
            SuperRaycast.SetIsOpen(true, "DOAUIPanelMananger->TweenInAlert" + se.target.name);
            EventBus.Instance.Dispatch("Battle_pause_scale");
        }
        /// <summary>
        /// alert动画
        /// </summary>
        private void TweenOutAlert(GameObject go) {
            // An inactive GameObject is left alone. Otherwise raycasts are blocked while the exit
            // clip plays, and OutEnd deactivates it.
            if (go.activeSelf) {
                Animation anim = go.GetComponent<Animation>();
                SuperGraphicRaycast.SetIsOpen(false, "DOAUIPanelMananger->TweenOutAlert" + go.name);
                SuperRaycast.SetIsOpen(false, "DOAUIPanelMananger->TweenOutAlert" + go.name);
                SuperFunction.Instance.AddEventListener(go, "stop", OutEnd);
                anim[outName].time = 0;
                anim.Play(outName);
            }
        }

        /// <summary>
        /// Removes its own listener so it fires once per tween-out, then deactivates the GameObject
        /// and reopens raycasts.
        /// </summary>
        private void OutEnd(SuperEvent se) {
            SuperFunction.Instance.RemoveEventListener(se.target, "stop", OutEnd);
            se.target.SetActive(false);
            SuperGraphicRaycast.SetIsOpen(true, "DOAUIPanelMananger->TweenOutAlert" + se.target.name);
            SuperRaycast.SetIsOpen(true, "DOAUIPanelMananger->TweenOutAlert" + se.target.name);
        }

        public Dictionary<OpenPanelVO, GameObject> CachePrefabs {
            get { return _cachePrefabs; }
        }

        public void OnCloseGc() {

        }

        /// <summary>
        /// 切换账号后，记得把游戏内的节点关闭
        /// </summary>
        public void SwitchAccountCloseNowView()
        {
            // Closes all alerts, then deactivates and closes the current main panel. The panel
            // stays in _stack and _cachePrefabs, and _curMainOpenPanelVo still points at it.
            CloseAllAlert();

            GameObject panelGo = _cachePrefabs[_curMainOpenPanelVo];
		    ViewBase view = panelGo.GetComponent<ViewBase>();
			panelGo.SetActive(false);
            _curMainOpenPanelVo.State = 0;

			view.Close();
        }

        /// <summary>
        /// 开始gc
        /// </summary>
        public void GCSomething() {
            // Releases each asset factory, then the asset bundle cache, then unused Unity assets,
            // and ends with a managed GC.Collect.
            TextureFactory.Instance.Dispose();
            GameObjectFactory.Instance.Dispose();
            AnimatorFactory.Instance.Dispose();
            AudioFactory.Instance.Dispose();
            AnimationClipFactory.Instance.Dispose();
            MaterialFactory.Instance.Dispose();
            AssetBundleManager.Instance.GcUnload();              //冗余图片;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }
}
