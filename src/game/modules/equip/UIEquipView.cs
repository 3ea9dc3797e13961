/*
 * Shows one hero's six equipment slots, a rotatable 3D model of that hero, and the upgrade and
 * awaken panels for the selected slot. Awake clones the slot items and loads the upgrade, awaken
 * and suit widgets asynchronously. Open picks the starting hero and cultivate tab, subscribes to
 * events, then calls RefreshUI; Close undoes the subscriptions and releases the scene and model.
 * Hero, slot and tab clicks all read and update the shared m_currentHeroData, m_currentEquips and
 * m_currentEquipIndex, and each widget success callback plays an effect before refreshing.
 * Dragging across the mouse image rotates the model from Update.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.utils;
using game.common;
using game.common.roleFactory;
using game.common.ui.events;
using game.data;
using game.modules.gamemain;
using game.modules.hero;
using game.modules.user;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.tabButton;
using game.common.manager;

namespace game.modules.equip
{
    /// <summary>
    /// Async loads of the scene and role check ModuleVoAssemble.equipView.State; any result that
    /// arrives while State is not 1 is discarded instead of shown.
    /// </summary>
    public class UIEquipView : ViewBase
    {
#pragma warning disable 0649
        [UIChild("Panel_show_big_img")]
        private WidgetEquipBigImgShow m_widgetShowEquip;

        [UIChild("Panel_equip_icon")]
        private TabController m_equipChooseControl;

        /// <summary>
        /// Awake parents one cloned slot item under each of indices 0 to 5, so this list must hold
        /// at least six anchors; OnButtonClickedCallback also reads them to place the selection
        /// marker.
        /// </summary>
        [UIList("equip_item_", 1, 6, false)]
        private List<Transform> m_listEquipTrans;

        [UIChild("Panel_heros")]
        private WidgetEquipHeroList m_equipHeroList;

        /// <summary>
        /// These three widgets stay null until their prefab loads finish in Awake; slot clicks and
        /// hero clicks use them without null checks, so the loads must complete before the user
        /// interacts.
        /// </summary>
        private WidgetEquipSuit m_equipSuitView;
        private WidgetEquipUpgrade m_equipUpgrade;
        private WidgetEquipAwaken m_equipAwaken;

        [UIChild("Panel_equip_zbqh")]
        private TabButton m_btnUpgrade;

        [UIChild("Panel_equip_zbjx")]
        private TabButton m_btnAwaken;

        [UIChild("this")]
        private UIEquipEffect m_equipEffect;

        [UIChild("tab_controller")]
        private TabController m_equipCultivateController;

        /// <summary>
        /// Bound to the same child as m_btnUpgrade, but as the cultivate button type that provides
        /// SetLock and PlayUnlockAction.
        /// </summary>
        [UIChild("Panel_equip_zbqh")]
        private EquitCultivateTabButton m_tabBtnUpgrade;

        [UIChild("Panel_equip_zbjx")]
        private EquitCultivateTabButton m_tabBtnAwaken;

        [UIChild("btn_tzds")]
        private GameObject m_btnSuit = null;

        [UIChild("mouse_image")]
        private GameObject _mouseImage = null;

        [UIChild("Image_zy")]
        private GameObject m_imgHeroAptitudeType;

        [UIChild("Text_hero_name")]
        private Text m_textHeroName = null;

        [UIChild("Image_zizhi")]
        private GameObject m_imgHeroAptitude = null;

        [UIChild("eff_UIHeroEquipPrefab_zizhi")]
        private GameObject m_heroAptitudeEffect = null;

        [UIChild("ssr")]
        private GameObject m_effQualitySSR = null;

        [UIChild("ur")]
        private GameObject m_effQualityUR = null;

        [UIChild("lr")]
        private GameObject m_effQualityLR = null;

        [UIChild("Image_equip_select")]
        private GameObject m_equipSelect = null;

        [UIChild("comp_awaken_trans")]
        private Transform m_transAwakeComp;

        private UIRole m_role;
        /// <summary>
        /// Drag rotation: while the mouse is held, Update sets the model's Y angle to
        /// m_startRotationY minus 0.8 times the horizontal pixel distance from the press point.
        /// </summary>
        private Vector3 m_rotRole = new Vector3(0f, 180f, 0f);
        private float m_startRotationY = 191.81f;
        private float _startBottomRotationY = 270f;

        /// <summary>
        /// Holds the full Euler angles written to the model each drag frame; only Y changes during
        /// a drag, and RefreshHeroView overwrites X and Z with the hero's configured angles.
        /// </summary>
        private Vector3 m_nowRoleRotation = new Vector3(4.9f, 170.76f, 359.5f);
        /// <summary>
        /// Updated in Update with the same 0.8 factor as the model, starting from
        /// _startBottomRotationY, which LoadSceneOk resets to 0.
        /// </summary>
        private Vector3 _nowBottomRotation = new Vector3(270f, 0f, 0f);

        /// <summary>
        /// Screen X recorded on press; Update measures drag distance from it as long as
        /// m_mouseIsDown is true.
        /// </summary>
        private float m_mouseDownX;
        private bool m_mouseIsDown = false;

        private bool m_hasOpenUpgrade;
        private bool m_hasOpenAwaken;

        /// <summary>
        /// The same child again as a plain GameObject; OnButtonClickedCallback hides it for
        /// exclusive equipment.
        /// </summary>
        [UIChild("Panel_equip_zbqh")]
        private GameObject m_tabButtonUpgrade;

        /// <summary>
        /// Star objects passed to HeroCommon.ShowStar along with the hero's star count.
        /// </summary>
        public GameObject[] stars = null;
        public Image NameOutline = null;

        /// <summary>
        /// Sorted hero list; Open and the hero list widget address heroes by their index in it.
        /// </summary>
        private List<HeroData> m_listHeroDatas;
        private List<UIEquipItem> m_listEquips = new List<UIEquipItem>();
        /// <summary>
        /// The current hero's equipment from EquipManager, indexed by slot 0 to 5; it must have at
        /// least as many entries as m_listEquips.
        /// </summary>
        private List<EquipData> m_currentEquips;
        private UIEquipModel m_model;
        private HeroData m_currentHeroData;
        /// <summary>
        /// Zero-based slot index; it always equals the model's EquipType minus 1 once a slot has
        /// been clicked.
        /// </summary>
        private int m_currentEquipIndex;
        private EquipData m_equipData;
#pragma warning restore 0649

        /// <summary>
        /// Values 0 and 1 match the cultivate tab indices: 0 is gated by FuncEquipIntensifye and
        /// EquipExclusive (1) by FuncEquipAwaken.
        /// </summary>
        private enum ECultivateType
        {
            EquipUpgrade,
            EquipExclusive,
        }

        /// <summary>
        /// True until the first hero click after Open; that click selects the slot from the model's
        /// EquipType, and later clicks keep m_currentEquipIndex.
        /// </summary>
        private bool m_firstOpenEquip = true;
        /// <summary>
        /// True until the first non-exclusive slot click after Open; that click resets the
        /// cultivate controller, and later clicks only refresh its page.
        /// </summary>
        private bool m_isFirstOpen = true;
        private GameObject m_heroBgScene;
        /// <summary>
        /// Offset of the red dots placed on the upgrade and awaken tab buttons.
        /// </summary>
        private static Vector3 _reddotOffset = new Vector3(20f, 20f, 0f);

        private void Awake()
        {
            this.InitAllChildren();

            // Creates six clones of the slot prefab and registers each as tab i of
            // m_equipChooseControl, so tab index, m_listEquips index and equipment slot index all
            // line up.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIEquipPrefabNewNew.prefab", delegate (GameObject go)
             {
                 var item = go.GetComponent<UIEquipItem>();
                 for (int i = 0; i < 6; i++)
                 {
                     UIEquipItem temp = Instantiate(item);
                     temp.transform.SetParent(m_listEquipTrans[i]);
                     temp.transform.localScale = Vector3.one;
                     temp.transform.localPosition = Vector3.zero;

                     // The tab button from AddTabButton is what m_equipChooseControl uses to raise
                     // PreButtonClicked and OnButtonClicked for this slot.
                     TabButton tempBtn = temp.AddTabButton();
                     m_equipChooseControl.AddChild(tempBtn, i);

                     m_listEquips.Add(temp);
                 }
             }, false);

            // The upgrade and awaken widgets share m_transAwakeComp as parent; setting TargetPanel
            // ties each widget to its cultivate tab button.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIEquipUpgradeNew.prefab", delegate (GameObject go)
            {
                m_equipUpgrade = go.GetComponent<WidgetEquipUpgrade>();
                m_equipUpgrade.transform.SetParent(m_transAwakeComp);
                m_equipUpgrade.transform.localScale = Vector3.one;
                m_equipUpgrade.OnEquipUpgradeLevelSuccess += OnEquipUpgradeLevelSuccessCallback;
                m_equipUpgrade.OnEquipUpgradeQualitySuccess += OnEquipUpgradeQualitySuccessCallback;
                m_btnUpgrade.TargetPanel = m_equipUpgrade;
            }, true);

            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIEquipAwakenNew.prefab", delegate (GameObject go)
            {
                m_equipAwaken = go.GetComponent<WidgetEquipAwaken>();
                m_equipAwaken.transform.SetParent(m_transAwakeComp);
                m_equipAwaken.transform.localScale = Vector3.one;
                m_equipAwaken.OnAwakenSuccess += OnAwakenSuccessCallback;
                m_equipAwaken.OnStarDownSuccess += OnEquipStarDownSuccessCallback;
                m_btnAwaken.TargetPanel = m_equipAwaken;
            }, true);

            // The suit widget is parented to this view and kept hidden until the suit button is
            // clicked.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIEquipSuitNew.prefab", delegate (GameObject go)
            {
                m_equipSuitView = go.GetComponent<WidgetEquipSuit>();
                go.transform.SetParent(transform);
                m_equipSuitView.CloseCallback += SuitViewCloseCallback;
                m_equipSuitView.gameObject.SetActive(false);
            }, true);

            // Also hidden again whenever a cultivate tab is clicked.
            m_btnSuit.SetActive(false);

            UIEventListener.Get(m_btnSuit).onClick = OnBtnSuitClickedCallback;
            // Press and release only toggle drag state; Update does the rotation while the button
            // is held.
            UIEventListener.Get(_mouseImage).onDown = onDownMouseImage;
            UIEventListener.Get(_mouseImage).onUp = onUpMouseImage;
            UIEventListener.Get(_mouseImage).onClick = OnMouseImageClick;

            // Subscribed in Awake rather than Open, so Close leaves this handler attached for the
            // component's lifetime.
            EventBus.Instance.Add(EquipTypeConst.EQUIP_NEED_REFRESH, NeedRefreshCallback);
        }

        /// <summary>
        /// Example: with m_startRotationY 191.81 and the mouse 50 px right of the press point, Y
        /// becomes 191.81 - 40 = 151.81. Because Y is recomputed from the press values each frame,
        /// rounding does not build up over a long drag.
        /// </summary>
        private void Update()
        {
            if (m_mouseIsDown)
            {
                float mouseX = Input.mousePosition.x;
                float tempX = mouseX - m_mouseDownX;
                if (m_role != null)
                {
                    // Dragging left gives a negative tempX and therefore a larger angle, so the
                    // model turns the other way.
                    m_nowRoleRotation.y = m_startRotationY - tempX * 0.8f;
                    m_role.transform.eulerAngles = m_nowRoleRotation;
                    _nowBottomRotation.y = (_startBottomRotationY - tempX * 0.8f);
                }
            }
        }

        private void initScene()
        {
            MainGamePool.Instance.GetHeroRotateScene(RotateSceneType.Equip, LoadSceneOk);
        }

        /// <summary>
        /// 加载city完成
        /// </summary>
        private void LoadSceneOk(GameObject obj)
        {
            // A scene arriving while State is not 1 is destroyed and not parented, so it never
            // shows up on the main layer.
            if (ModuleVoAssemble.equipView.State != 1)
            {
                Destroy(obj);
                return;
            }
            // worldPositionStays is false, so the scene keeps its own local transform under the
            // main layer.
            obj.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            m_heroBgScene = obj;
            // Restarts the bottom rotation for the fresh scene, matching the values the field
            // starts with.
            _startBottomRotationY = 0;
            _nowBottomRotation = new Vector3(270f, 0f, 0f);
            SetMainCamera();
        }

        /// <summary>
        /// Does nothing when no camera is tagged main; otherwise it puts the camera in a fixed pose
        /// with a narrow 10 degree field of view.
        /// </summary>
        private void SetMainCamera()
        {
            if (Camera.main != null)
            {
                Camera.main.transform.position = new Vector3(7.55f, 3.35f, -5.65f);
                Camera.main.transform.eulerAngles = new Vector3(10f, 0f, 0f);
                AssemblyCSharp.CameraTool.SetCameraFieldOfView(Camera.main, 10f);
            }
        }


        /// <summary>
        /// Input for this effect key is reopened only when the effect's completion callback runs,
        /// and only then is the UI refreshed for the current hero and slot.
        /// </summary>
        private void OnEquipUpgradeLevelSuccessCallback(bool isAdvanced, int upgradeTimes)
        {
            m_equipEffect.PlayUpgradeLevelEffect(isAdvanced, upgradeTimes, () =>
            {
                SuperGraphicRaycast.SetIsOpen(true, EquipTypeConst.EFFECT_PLAY_EQUIP_UPGRADE_LEVEL);
                RefreshUI(m_currentHeroData, m_currentEquipIndex);
            });
        }

        private void OnEquipUpgradeQualitySuccessCallback(EquipData equipData)
        {
            m_equipEffect.PlayUpgradeQualityEffect(() =>
            {
                SuperGraphicRaycast.SetIsOpen(true, EquipTypeConst.EFFECT_PLAY_EQUIP_UPGRADE_QUALITY);
                // The quality dialog opens before the refresh; the awaken path below refreshes
                // first and opens its dialog afterwards.
                EquipCommonUse.OpenEquipUpgradeDialog(equipData);
                RefreshUI(m_currentHeroData, m_currentEquipIndex);
            });
        }

        private void OnAwakenSuccessCallback(EquipData equipData)
        {
            m_equipEffect.PlayAwakenEffect(() =>
            {
                SuperGraphicRaycast.SetIsOpen(true, EquipTypeConst.EFFECT_PLAY_EQUIP_AWAKE);
                RefreshUI(m_currentHeroData, m_currentEquipIndex);
                EquipCommonUse.OpenEquipAwakenDialog(equipData);
            });
        }

        /// <summary>
        /// Star-down has no effect, so the view refreshes immediately.
        /// </summary>
        private void OnEquipStarDownSuccessCallback(EquipData equipData)
        {
            RefreshUI(m_currentHeroData, m_currentEquipIndex);
        }

        /// <summary>
        /// Removes the two subscriptions added in Open and returns the scene to the pool; the model
        /// is disposed along with UIRolePlayManager's state.
        /// </summary>
        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove(UserEventName.SYSTEM_UNLOCK_NOTIFY, OnFuncUnlockNotifyCallback);

            EventBus.Instance.Remove("RECONNECT_SUCCESS", onReconnectSuccess);

            if (m_heroBgScene != null)
            {
                MainGamePool.Instance.RecicleRotateScene();
                m_heroBgScene = null;
            }
            if (m_role != null)
            {
                m_role.Dispose();
                UIRolePlayManager.Instance.Dispose();
                m_role = null;
            }

            // Each handler attached in Open is removed here, which keeps exactly one subscription
            // per open view when it is reopened.
            m_equipHeroList.OnHeroBeClicked -= OnHeroBeClickedCallback;
            m_equipChooseControl.OnButtonClicked -= OnButtonClickedCallback;
            m_equipChooseControl.PreButtonClicked -= PreButtonClickedCallback;

            m_equipCultivateController.PreButtonClicked -= EquipCultivatePreButtonClickedCallback;
            m_equipCultivateController.OnButtonClicked -= OnEquipCultivateButtonClicked;
        }

        /// <summary>
        /// 断线重连
        /// </summary>
        private void onReconnectSuccess(SimpleEvent e)
        {
            // Reconnecting re-sorts the hero data through the same helper that SortHero uses.
            AssemblyCSharp.CommonTool.SortHeroDataList();
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);

            // The model must be a UIEquipModel; otherwise m_model is null and the HeroID check
            // below throws.
            m_model = model as UIEquipModel;
            EventBus.Instance.Add(UserEventName.SYSTEM_UNLOCK_NOTIFY, OnFuncUnlockNotifyCallback);

            EventBus.Instance.Add("RECONNECT_SUCCESS", onReconnectSuccess);

            SortHero();
            initScene();

            // HeroID 0 selects the first hero in the sorted list, which must then be non-empty.
            // Otherwise the list is searched, so an ID found at the third entry gives index 2.
            int heroIdOrIndex = -1;

            if (m_model.HeroID == 0)
            {
                heroIdOrIndex = 0;
            }
            else
            {
                for (int i = 0; i < m_listHeroDatas.Count; i++)
                {
                    if (m_listHeroDatas[i].ID == m_model.HeroID)
                    {
                        heroIdOrIndex = i;
                        break;
                    }
                }

                // Returns early with the event subscriptions and scene load above still active,
                // but without attaching the click handlers below or refreshing anything.
                if (heroIdOrIndex == -1)
                {
                    EquipDebug.LogError("未找到该英雄ID");
                    return;
                }
            }

            bool hasOpenAwken = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipAwaken);
            bool hasOpenUpgrade = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipIntensifye);

            // In the default case, upgrade wins when both functions are unlocked because it is
            // assigned last; if neither is unlocked, DefaultIndex keeps its previous value.
            switch (m_model.Type)
            {
                case EquipViewTabType.Default:
                    if (hasOpenAwken)
                    {
                        m_equipCultivateController.DefaultIndex = 1;
                    }
                    if (hasOpenUpgrade)
                    {
                        m_equipCultivateController.DefaultIndex = 0;
                    }
                    break;
                case EquipViewTabType.Upgrade:
                    m_equipCultivateController.DefaultIndex = 0;
                    break;
                case EquipViewTabType.Awaken:
                    m_equipCultivateController.DefaultIndex = 1;
                    break;
            }

            // The current hero is set before the handlers are attached and RefreshUI runs, because
            // both read it.
            m_currentHeroData = m_listHeroDatas[heroIdOrIndex];
            m_equipHeroList.SetData(m_listHeroDatas, heroIdOrIndex);

            RefreshHeroAptitude(m_listHeroDatas[heroIdOrIndex]);
            RefreshHeroView(m_listHeroDatas[heroIdOrIndex]);

            // Both first-open flags are reset on every Open, so each opening repeats the
            // first-click behaviour.
            m_firstOpenEquip = true;
            m_isFirstOpen = true;
            m_equipHeroList.OnHeroBeClicked += OnHeroBeClickedCallback;
            m_equipChooseControl.OnButtonClicked += OnButtonClickedCallback;
            m_equipChooseControl.PreButtonClicked += PreButtonClickedCallback;

            m_equipCultivateController.PreButtonClicked += EquipCultivatePreButtonClickedCallback;
            m_equipCultivateController.OnButtonClicked += OnEquipCultivateButtonClicked;

            // EquipType counts from 1, so subtracting 1 gives the slot index; a type value of 3
            // selects slot 2.
            RefreshUI(m_listHeroDatas[heroIdOrIndex], ((int)m_model.EquipType) - 1);
        }

        /// <summary>
        /// Restores the slot effects that OnBtnSuitClickedCallback turned off, and re-running
        /// RefreshHeroAptitude reactivates the aptitude effect it hid.
        /// </summary>
        private void SuitViewCloseCallback()
        {
            for (int i = 0; i < m_listEquips.Count; i++)
            {
                m_listEquips[i].ActiveForEffect = true;
            }
            RefreshHeroAptitude(m_currentHeroData);
        }

        /// <summary>
        /// For each slot it sets the item data and a red dot from CheckEquipRedDot(equip, true).
        /// The upgrade arrow uses CheckEquipRedDot(equip, false), but only when there is no red
        /// dot. The tab red dots then reflect only the slot at selectIndex, which must be in range
        /// of m_currentEquips even before the slot items exist.
        /// </summary>
        private void RefreshUI(HeroData heroData, int selectIndex)
        {
            // Re-read on every refresh, so the list reflects EquipManager after upgrades,
            // awakening or star-down.
            m_currentEquips = EquipManager.Instance.HeroEquips[heroData.ID];
            for (int i = 0; i < m_listEquips.Count; i++)
            {
                m_listEquips[i].SetData(m_currentEquips[i]);
                //装备小红点
                RedDotCreater.Instance.SetRedDotState(EquipRedDot.CheckEquipRedDot(m_currentEquips[i], true), m_listEquips[i].gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                //如果装备本身是有红点的 则上升级小箭头隐藏
                if (!EquipRedDot.CheckEquipRedDot(m_currentEquips[i], true))
                {
                    //魔核显示
                    m_listEquips[i].ShowUpgradeTag(EquipRedDot.CheckEquipRedDot(m_currentEquips[i], false));
                }
                else
                {
                    m_listEquips[i].ShowUpgradeTag(false);
                }
            }

            //显示标签红点
            RedDotCreater.Instance.SetRedDotState(EquipRedDot.CheckEquipUpgrade(m_currentEquips[selectIndex], true), m_btnUpgrade.gameObject, _reddotOffset, RedDotType.NormalRed);
            // The awaken tab's dot uses CheckEquipAwaken, while the upgrade tab's dot above uses
            // CheckEquipUpgrade with true.
            RedDotCreater.Instance.SetRedDotState(EquipRedDot.CheckEquipAwaken(m_currentEquips[selectIndex]), m_btnAwaken.gameObject, _reddotOffset, RedDotType.NormalRed);

            // Re-selects the slot so the tab controller matches selectIndex after a refresh.
            m_equipChooseControl.SetToButton(selectIndex);

            //检查并显示是否有刚开启的功能需播放特殊动效
            CheckAndPlayUnlockAction();

            // Stars are also set in RefreshHeroAptitude, so they stay correct after refreshes that
            // do not touch the aptitude.
            HeroCommon.ShowStar(this.stars, heroData.heroInfoAll.hero.star);
        }

        /// <summary>
        /// 检查并显示是否有刚开启的功能需播放特殊动效
        /// </summary>
        private void CheckAndPlayUnlockAction()
        {
            //显示是否锁住装备强化面板
            m_tabBtnUpgrade.SetLock(!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipIntensifye));
            // Collects every function whose unlock animation was played in this pass, so they can
            // be reported in a single request.
            List<EFuncUnlockType> lstToSetState = new List<EFuncUnlockType>();

            //检查是否有其他功能需动效提示
            if (UserManager.Instance.CheckFuncCanPlayAction(EFuncUnlockType.FuncEquipIntensifye, EUnlockActionType.OtherFuncAction))
            {
                m_tabBtnUpgrade.PlayUnlockAction();
                lstToSetState.Add(EFuncUnlockType.FuncEquipIntensifye);
            }

            //显示是否锁住装备觉醒面板
            m_tabBtnAwaken.SetLock(!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipAwaken));
            //检查是否有其他功能需动效提示
            if (UserManager.Instance.CheckFuncCanPlayAction(EFuncUnlockType.FuncEquipAwaken, EUnlockActionType.OtherFuncAction))
            {
                m_tabBtnAwaken.PlayUnlockAction();
                lstToSetState.Add(EFuncUnlockType.FuncEquipAwaken);
            }

            // No request is sent when nothing was animated.
            if (lstToSetState.Count > 0)
            {
                UserManager.Instance.ReqSetUnlockActionFinish(lstToSetState, EFinishPlayActionType.OtherFuncAction, null);
            }

            // Slot-level unlock animations need the cloned items, so they are skipped until the
            // Awake prefab load has created them.
            if (m_listEquips.Count <= 0)
            {
                return;
            }

            EquipCommonUse.CheckEquipUnlockAndPlayAction(m_listEquips);
        }

        private void OnHeroBeClickedCallback(HeroData heroData)
        {
            // Clicking the hero already shown is ignored; the comparison is by reference.
            if (heroData == null || m_currentHeroData == heroData)
            {
                return;
            }

            m_currentHeroData = heroData;
            // The current hero and equipment change before the item check, so a click made before
            // the slots load switches the hero but returns without updating the visuals.
            m_currentEquips = EquipManager.Instance.HeroEquips[heroData.ID];
            if (m_listEquips.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < m_listEquips.Count; i++)
            {
                m_listEquips[i].SetData(m_currentEquips[i]);
                RedDotCreater.Instance.SetRedDotState(EquipRedDot.CheckEquipRedDot(m_currentEquips[i], true), m_listEquips[i].gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                if (!EquipRedDot.CheckEquipRedDot(m_currentEquips[i], true))
                {
                    m_listEquips[i].ShowUpgradeTag(EquipRedDot.CheckEquipRedDot(m_currentEquips[i], false));
                }
                else
                {
                    m_listEquips[i].ShowUpgradeTag(false);
                }
            }

            // The first hero click after Open selects the slot from m_model.EquipType (for
            // example, type 1 selects slot 0); later clicks keep the slot the user chose.
            if (m_firstOpenEquip)
            {
                m_firstOpenEquip = false;
                m_equipChooseControl.SetToButton((int)m_model.EquipType - 1);
            }
            else
            {
                m_equipChooseControl.SetToButton(m_currentEquipIndex);
            }

            // Requires the suit widget from Awake to be loaded.
            m_equipSuitView.SetData(heroData.ID);

            RefreshHeroAptitude(m_currentHeroData);
            RefreshHeroView(m_currentHeroData);
        }

        private void RefreshHeroAptitude(HeroData heroData)
        {
            TextureUtil.SetImageWithPng(m_imgHeroAptitudeType, "hero_career_new_" + heroData.heroObj.career, GameUIPath.Common);

            heroData.SetHeroName(m_textHeroName);

            // Example: aptitude_color 145 gives apitudeColor 14 and outline "head_5" (14 % 10 +
            // 1). It shows the badge (11 to 16), the aptitude effect (above 13) and only the SSR
            // effect.
            int apitudeColor = heroData.heroObj.aptitude_color / 10;
            TextureUtil.SetImageWithPng(NameOutline.gameObject, "head_" + (heroData.heroObj.aptitude_color / 10 % 10 + 1), GameUIPath.Common);
            HeroCommon.ShowStar(this.stars, heroData.heroInfoAll.hero.star);


            m_imgHeroAptitude.SetActive(apitudeColor >= 11 && apitudeColor <= 16);
            if (apitudeColor >= 11 && apitudeColor <= 16)
            {
                // SetNativeSize runs after the image loads, so the badge takes the size of
                // whichever sprite the path resolves to.
                TextureUtil.SetImageWithPng(m_imgHeroAptitude, EquipCommonUse.GetAptitudeImgPath(apitudeColor), GameUIPath.Common, delegate {
                 
                        m_imgHeroAptitude.GetComponent<Image>().SetNativeSize();
                    
            });
            }
            // Each of the three quality effects matches exactly one value, so at most one of them
            // is active at a time.
            m_heroAptitudeEffect.SetActive(apitudeColor > 13 && apitudeColor <= 16);
            m_effQualitySSR.SetActive(apitudeColor == 14);
            m_effQualityUR.SetActive(apitudeColor == 15);
            m_effQualityLR.SetActive(apitudeColor == 16);
        }

        private void RefreshHeroView(HeroData heroData)
        {
            // Input is blocked under the "addRole" key while the model loads, and reopened as the
            // first step of the callback, even when the model is discarded.
            SuperGraphicRaycast.SetIsOpen(false, "addRole");
            RoleFactory.Instance.GetUIRole(heroData.ModelObj, (UIRole go) =>
            {
                SuperGraphicRaycast.SetIsOpen(true, "addRole");
                if (ModuleVoAssemble.equipView.State != 1)
                {
                    go.Dispose();
                    return;
                }
                // If several loads overlap, the model that arrives last replaces and disposes the
                // earlier one.
                if (m_role != null)
                {
                    m_role.Dispose();
                    UIRolePlayManager.Instance.Dispose();
                    m_role = null;
                }
                this.m_role = go;

                HeroCameraObj cameraObj = StaticData.GetData<HeroCameraObj>(heroData.heroObj.ID);
                // hero_developed_station must hold at least nine floats: position in 0 to 2, Euler
                // angles in 3 to 5 and scale in 6 to 8.
                float[] heroStation = cameraObj.hero_developed_station;
                Vector3 mPosRole = new Vector3(heroStation[0], heroStation[1], heroStation[2]);
                Vector3 mAngleRole = new Vector3(heroStation[3], heroStation[4], heroStation[5]);
                Vector3 m_scaleRole = new Vector3(heroStation[6], heroStation[7], heroStation[8]);
                m_rotRole.Set(mAngleRole.x, mAngleRole.y, mAngleRole.z);
                // Drags start from the configured Y angle, and since Vector3 is a struct,
                // m_nowRoleRotation receives a copy of m_rotRole.
                m_startRotationY = mAngleRole.y;
                m_nowRoleRotation = m_rotRole;

                m_role.transform.position = mPosRole;
                m_role.transform.eulerAngles = mAngleRole;
                m_role.transform.localScale = m_scaleRole;

                // Because worldPositionStays is false, the position, angles and scale assigned
                // above become local values relative to HeroLayer.
                m_role.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                m_role.heroObjConfigId = heroData.heroObj.ID;
                m_role.initMyselfEffect();

                UIRolePlayManager.Instance.PlayRole(heroData.fashionData, this.m_role);
            }, true);
        }

        //装备按钮点击回调
        private void OnButtonClickedCallback(int index)
        {
            // Ignored until a hero's equipment has been loaded.
            if (m_currentEquips == null)
            {
                return;
            }

            m_currentEquipIndex = index;
            // Writes the slot back to the model as a 1-based type, so slot 2 stores type value 3.
            m_model.EquipType = (EEquipType)(m_currentEquipIndex + 1);

            m_equipData = m_currentEquips[index];
            // Moves the selection marker onto the clicked slot's anchor.
            m_equipSelect.transform.localPosition = m_listEquipTrans[index].transform.localPosition;
            m_equipUpgrade.SetData(m_equipData);
            m_equipAwaken.SetData(m_equipData);
            // Exclusive equipment hides the upgrade tab and jumps straight to tab 1.
            m_tabButtonUpgrade.SetActive(m_equipData.Type != EEquipType.Exclusive);
            m_widgetShowEquip.SetData(m_equipData);

            RedDotCreater.Instance.SetRedDotState(EquipRedDot.CheckEquipUpgrade(m_currentEquips[index], true), m_btnUpgrade.gameObject, _reddotOffset, RedDotType.NormalRed);
            RedDotCreater.Instance.SetRedDotState(EquipRedDot.CheckEquipAwaken(m_currentEquips[index]), m_btnAwaken.gameObject, _reddotOffset, RedDotType.NormalRed);

            if (m_equipData.Type == EEquipType.Exclusive)
            {
                m_equipCultivateController.SetToButton(1);
                return;
            }

            // Only the first non-exclusive click after Open resets the controller; later clicks
            // refresh its current page.
            if (m_isFirstOpen)
            {
                m_isFirstOpen = false;
                m_equipCultivateController.Reset();
                return;
            }

            m_equipCultivateController.RefreshPage();
        }

        private bool PreButtonClickedCallback(int index)
        {
            //index 从0开始
            EEquipType type = m_currentEquips[index].Type;
            // Slot types not listed in the switch stay clickable without a tip.
            string tipContent = null;
            bool canClick = true;

            switch (type)
            {
                //勋章
                case EEquipType.Medal:
                    canClick = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipmedal, out tipContent);
                    break;

                //秘籍
                case EEquipType.Manual:
                    canClick = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipManual, out tipContent);
                    break;
                //专属武器
                case EEquipType.Exclusive:
                    canClick = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncExclusive, out tipContent);
                    break;
            }

            // A tip is shown whenever CheckFuncUnlock returns one, whatever canClick is.
            if (!string.IsNullOrEmpty(tipContent))
            {
                AlertPup.Instance().Alert(tipContent);
            }

            return canClick;
        }

        private bool EquipCultivatePreButtonClickedCallback(int index)
        {
            // Tabs 0 and 1 are gated by their unlock checks, and any other index is allowed right
            // away.
            bool canClick = false;
            string tipContent = null;

            switch ((ECultivateType)index)
            {
                //强化
                case ECultivateType.EquipUpgrade:
                    canClick = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipIntensifye, out tipContent);
                    break;
                //觉醒
                case ECultivateType.EquipExclusive:
                    canClick = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipAwaken, out tipContent);
                    break;
                default:
                    return true;
            }

            if (!string.IsNullOrEmpty(tipContent))
            {
                AlertPup.Instance().Alert(tipContent);
            }

            return canClick;
        }

        private void OnEquipCultivateButtonClicked(int index)
        {
            //切界面就关闭 完美神装界面
            m_btnSuit.gameObject.SetActive(false);

            // The large equipment image appears only on tab 0.
            m_widgetShowEquip.gameObject.SetActive(index == 0);
        }

        private void NeedRefreshCallback(SimpleEvent obj)
        {
            // Uses the last clicked slot, which is 0 if no slot has been clicked yet.
            RefreshUI(m_currentHeroData, m_currentEquipIndex);
        }

        private void OnFuncUnlockNotifyCallback(SimpleEvent obj)
        {
            CheckAndPlayUnlockAction();
        }

        private void OnBtnSuitClickedCallback(GameObject obj)
        {
            // Opening the suit view turns off the slot effects and the aptitude effect;
            // SuitViewCloseCallback turns them back on.
            m_equipSuitView.Open();

            if (m_listEquips.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < m_listEquips.Count; i++)
            {
                m_listEquips[i].ActiveForEffect = false;
            }

            m_heroAptitudeEffect.SetActive(false);
        }

        private void onDownMouseImage(GameObject go)
        {
            // Captures the press X and the model's current angle, so a new drag continues from
            // where the model is instead of jumping back.
            m_mouseDownX = Input.mousePosition.x;
            if (m_role != null)
            {
                m_startRotationY = m_role.transform.eulerAngles.y;
            }
            m_mouseIsDown = true;
        }

        private void OnMouseImageClick(GameObject go)
        {
            if (m_currentHeroData == null)
                return;
        }

        private void onUpMouseImage(GameObject go)
        {
            m_mouseIsDown = false;
        }

        private void SortHero()
        {
            // Takes the manager's hero list and then sorts it through CommonTool; Open indexes
            // this list afterwards.
            m_listHeroDatas = HeroDataManager.Instance.HeroDataList;
            AssemblyCSharp.CommonTool.SortHeroDataList();
        }
    }
}
