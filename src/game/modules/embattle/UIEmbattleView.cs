/*
 * Runs a hero line-up screen: six slots in a 3D scene where the player drags hero models between
 * positions, with name labels, hero cards, total power and team talent bonuses. Open builds the
 * line-up from the model's hero array or the PVE formation, then runs InitData, PreLoadModel and
 * InitHeroInfosData in that order. The scene prefab loads asynchronously, and touch handling
 * starts only after LoadSceneOk sets m_IsLoadOK. Each frame TouchDown, Touching and TouchEnd pick
 * up a role, track the slot under the finger, and on release swap the two slots' roles and
 * _characterOrder entries. On close a changed order is sent through the model's close action and
 * Dispose frees roles and scene; m_IsBack decides whether the next Open is a fresh entry.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superRaycast;
using game.modules.team;
using jalvonia.game.common.manager;
using game.common.roleFactory;
using DG.Tweening;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.game.modules.DailyActivity;
using game;
using UnityEngine.UI;
using MsgPb;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using game.common;
using jalvonia.game.common.ui.model;
using game.data;
using game.modules.gamemain;
using game.modules.fashion;
using AssemblyCSharp;
using jalvonia.utils;
using jalvonia.game.common.network;
using game.common.manager;
using game.common.ui.events;
using game.modules.card;

namespace game.modules.embattle
{
    public class UIEmbattleView : ViewBase
    {
        /// <summary>
        /// Slot count. InitData, InitUI and the label loops all assume exactly this many entries,
        /// so the model's hero array must hold at least six items.
        /// </summary>
        private readonly int m_PosMaxNum = 6;
        /// <summary>
        /// World positions of the six slot markers, indexed by slot. InitSence also derives each
        /// name label's canvas position from these, one unit toward negative z.
        /// </summary>
        private readonly List<Vector3> _characterPos = new List<Vector3>()
        {
            new Vector3(7.485f,0.05f,1.6f),
            new Vector3(8.92f,0.05f,3.61f),
            new Vector3(10.38f,0.05f,6.07f),
            new Vector3(4.8f,0.05f,1.6f),
            new Vector3(5.87f,0.05f,3.61f),
            new Vector3(7.3f,0.05f,6.04f)
        };

        private Transform m_SceneRoot;
        private GameObject m_SceneObj;
        /// <summary>
        /// Current hero per slot, null when the slot is empty. When the model supplies an array
        /// this holds that same array, so swaps made here also change the model's array.
        /// </summary>
        private FashionData[] _characterOrder;
        /// <summary>
        /// Canvas positions for the name labels. InitSence appends six per build and Dispose clears
        /// them, so index i always matches slot i.
        /// </summary>
        private readonly List<Vector2> m_UINamePosList = new List<Vector2>();
        private Camera _mainCamera;
        /// <summary>
        /// Transform of the role being dragged. It hit the Default-layer raycast and its parent is
        /// the slot it came from.
        /// </summary>
        private Transform _currentSelectItem;
        /// <summary>
        /// Slot currently under the finger, or the slot the role was dropped on. It stays null when
        /// no slot was hit.
        /// </summary>
        private Transform _nextSelectItemRoot;
        /// <summary>
        /// The six slot roots in slot order. SwitchModels maps a root back to its _characterOrder
        /// index with IndexOf.
        /// </summary>
        private readonly List<Transform> m_CharacterRootList = new List<Transform>();
        private List<TeamVlaueData> m_TeamDataList = new List<TeamVlaueData>();
        /// <summary>
        /// Hero ids per slot as they were on entry, with 0 for an empty slot. CheckIsOrder compares
        /// against this to tell whether the player changed the order.
        /// </summary>
        private List<int> _tempCharacterOrder = new List<int>();
        /// <summary>
        /// Slots touched during one drag. Entry 0 is always the slot the drag began in, because
        /// TouchDown adds it first.
        /// </summary>
        private readonly List<Transform> _characterSelectList = new List<Transform>();
        private bool _isMouseDown;
        private readonly List<GameObject> m_UINameItemList = new List<GameObject>();
        private readonly Dictionary<int, HeroData> _selectHeroDataDic = new Dictionary<int, HeroData>();

        private Transform m_RootComponentTrans;
        /// <summary>
        /// Cleared by TouchDown and set by SwitchModels, so at most one swap is applied per drag.
        /// </summary>
        private bool _isSwitch = true;
        private DailyEmbattleModel m_ModelData;
        private Dictionary<int, HeroObj> _heroDic = new Dictionary<int, HeroObj>();

        [UIChild("Fight")]
        private GameObject m_FightBtn;

        [UIList("Text_embattle_front_property", 1, 3)]
        private List<Text> _frontTextList;

        [UIList("Text_embattle_back_property", 1, 3)]
        private List<Text> _backTextList;

        [UIChild("Text_zzl_sz")]
        private Text m_TotalPowerText;

        [UIChild("Image_embattle_title_front")]
        private GameObject m_FrontTitle;

        [UIChild("Image_embattle_title_back")]
        private GameObject m_BackTitle;

        [UIList("Panel_front_prop", 1, 3)]
        private List<GameObject> m_FrontPropPanelList;

        [UIList("Panel_back_prop", 1, 3)]
        private List<GameObject> m_BackPropPanelList;

        [UIList("Hero_info_pos_", 0,5)]
        private List<Transform> m_HeroInfoPosList;

        [UIChild("Image_frame_zzl")]
        private GameObject m_TotalPowerPanel;

        [UIChild("Panel_title_tx")]
        private GameObject m_HeroHeadInfosPanel;

        [UIChild("Text_change_hero_tips")]
        private GameObject m_TipsObj;

        /// <summary>
        /// One hero card object per Hero_info_pos_ anchor, created once in InitUINewInfos and
        /// refilled on every Open.
        /// </summary>
        private GameObject[] m_HeroInfoPrefabArray;

        private int m_SelectHeroId;
        /// <summary>
        /// Set when StoreEmbattleInfo has sent a changed formation. OnFinishSyncEmbattleInfo then
        /// opens the card change panel only while this is true.
        /// </summary>
        private bool m_CanGoto;
        /// <summary>
        /// True once the scene prefab has loaded. Update, Close, Back and the fight button do
        /// nothing until then, and Dispose clears it.
        /// </summary>
        private bool m_IsLoadOK;
        /// <summary>
        /// True means the next Open is a fresh entry that reads the model and rebuilds the hero
        /// card list. False means a return from another panel that reuses m_HeroDataList.
        /// </summary>
        private bool m_IsBack = true;
        /// <summary>
        /// Heroes shown on the cards, strongest first on a fresh entry. The card change callback in
        /// GotoNextView edits it in place.
        /// </summary>
        private List<HeroData> m_HeroDataList = new List<HeroData>();

        private void Awake()
        {
            // The UIChild and UIList fields must be bound before InitUI and InitUINewInfos use
            // m_FightBtn and m_HeroInfoPosList.
            this.InitAllChildren();
            EventBus.Instance.Add("LostFocus", LostFocus);
            EventBus.Instance.Add(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
            // Name labels and hero cards are built once per component, not per Open. Later Opens
            // only reposition and refill them.
            InitUI();
            InitUINewInfos();
        }

        private void Update()
        {
            // Touch handling needs the slot roots and labels that PreLoadModel builds, so it waits
            // for the scene load callback.
            if (m_IsLoadOK)
            {
                CharacterRayCaster();
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Clears any pending jump to the card change panel left from a previous visit.
            m_CanGoto = false;
            if (m_IsBack)
            {
                // A fresh entry takes the new model. A return keeps the model from the earlier
                // Open, which is why the else branch reads m_ModelData without casting.
                m_ModelData = model as DailyEmbattleModel;
                this.InitData();
                PreLoadModel();
                InitHeroInfosData();
                // InitHeroInfosData above ran while m_IsBack was still true, so it rebuilt the
                // card list before this flag changes.
                m_IsBack = false;
            }
            else
            {
                // On a return, PVE and team customs rebuild straight from local data. Other
                // activity types first ask EmbattleDataManager for their saved formation.
                if (m_ModelData.EmbattleEnterType != EmbattleType.PVEEMBATTLE &&
                    m_ModelData.EmbattleEnterType != EmbattleType.TEAM_CUSTOMS)
                {
                    EmbattleDataManager.Instance.GetActivityEmbattleInfo(m_ModelData.EmbattleEnterType,
                        (List<formationitem> formationList) =>
                        {
                            // The rebuild below runs only when the reply arrives, after the panel
                            // visibility block at the end of Open has already run.
                            for (int index = 0; index < formationList.Count; index++)
                            {
                                if (formationList[index].heroid > 0)
                                {
                                    // Formation positions are 1-based, so pos 1 goes to array
                                    // index 0.
                                    int pos = formationList[index].pos - 1;
                                    // Each placed hero's fashion entry gets the hero's current
                                    // quality and fight power, so the labels show up-to-date
                                    // numbers.
                                    m_ModelData.HeroDataList[pos] =
                                        HeroDataManager.Instance.HeroDataDic[formationList[index].heroid].fashionData;
                                    m_ModelData.HeroDataList[pos].Quality = HeroDataManager.Instance.HeroDataDic[
                                        formationList[index].heroid
                                    ].GetQuality();

                                    m_ModelData.HeroDataList[pos].Power = HeroDataManager.Instance.HeroDataDic[
                                        formationList[index].heroid
                                    ].FightPower;
                                }
                                else
                                {
                                    m_ModelData.HeroDataList[index] = null;
                                }
                            }

                            this.InitData();
                            PreLoadModel();
                            InitHeroInfosData();
                        });
                }
                else
                {
                    this.InitData();
                    PreLoadModel();
                    InitHeroInfosData();
                }
            }

            // Team customs shows only the fight button. Power, hero cards and the swap tip are
            // hidden, and InitHeroInfosData fills no cards for it. Other line-ups show the fight
            // button when their model carries a fight to start (the virtual battle's).
            if (m_ModelData.EmbattleEnterType == EmbattleType.TEAM_CUSTOMS)
            {
                m_TotalPowerPanel.SetActive(false);
                m_HeroHeadInfosPanel.SetActive(false);
                m_TipsObj.SetActive(false);
                m_FightBtn.SetActive(true);
            }
            else
            {
                m_TotalPowerPanel.SetActive(true);
                m_HeroHeadInfosPanel.SetActive(true);
                m_TipsObj.SetActive(true);
                m_FightBtn.SetActive(m_ModelData.FightAction != null);
            }
        }

        /// <summary>
        /// Fills the hero card strip. A fresh entry rebuilds m_HeroDataList and the total power
        /// text. A return keeps the list, which the card change panel may have edited, and only
        /// refreshes the cards. Team customs fills no cards at all.
        /// </summary>
        private void InitHeroInfosData()
        {
            if (m_IsBack)
            {
                m_HeroDataList.Clear();
                if (m_ModelData.EmbattleEnterType != EmbattleType.TEAM_CUSTOMS)
                {
                    if (m_ModelData.EmbattleEnterType == EmbattleType.PVEEMBATTLE)
                    {
                        // PVE takes its already ordered list from EmbattleDataManager and shows
                        // the player's overall fight power instead of a sum.
                        m_HeroDataList = EmbattleDataManager.Instance.GetPveEmbattleHeroDataListByPower();
                        m_TotalPowerText.text = UserManager.Instance.GetPlayerFightPower().ToString();
                    }
                    else
                    {
                        // Only occupied slots add a hero, so the list is shorter than six when
                        // slots are empty.
                        for (int i = 0; i < m_ModelData.HeroDataList.Length; i++)
                        {
                            if (m_ModelData.HeroDataList[i] != null)
                            {
                                m_HeroDataList.Add(HeroDataManager.Instance.HeroDataDic[m_ModelData.HeroDataList[i].HeroId]);
                            }
                        }

                        for (int i = 0; i < m_HeroDataList.Count; i++)
                        {
                            // Fight power is recomputed before sorting, so the order uses current
                            // values.
                            m_HeroDataList[i].ResetFightPower();
                        }

                        // Sorts strongest first by SaveFightPower. For example, powers 300, 500
                        // and 200 become 500, 300, 200, and the loop below sums them to 1000.
                        m_HeroDataList.Sort((HeroData a, HeroData b) => { return b.SaveFightPower.CompareTo(a.SaveFightPower); });
                        int totalPower = 0;
                        for (int i = 0; i < m_HeroDataList.Count; i++)
                        {
                            totalPower += m_HeroDataList[i].FightPower;
                        }

                        m_TotalPowerText.text = totalPower.ToString();
                    }

                    // Every card up to EmbattleHeroNumMax is shown. Cards past the end of the list
                    // get null data, which gives them an empty state.
                    for (int i = 0; i < EmbattleDataManager.Instance.EmbattleHeroNumMax; i++)
                    {
                        // The card prefab may lack the cell component, so it is added on demand
                        // before use.
                        EmbattleHeroCardInfoCell t = m_HeroInfoPrefabArray[i].GetComponent<EmbattleHeroCardInfoCell>();
                        if (t == null)
                        {
                            t = m_HeroInfoPrefabArray[i].AddComponent<EmbattleHeroCardInfoCell>();
                        }
                        t.EmbattleTypeInCell = m_ModelData.EmbattleEnterType;
                        // Passes the position index along with the hero so each card knows its
                        // place in the strip.
                        t.SetData(i, i < m_HeroDataList.Count ? m_HeroDataList[i] : null);
                        m_HeroInfoPrefabArray[i].SetActive(true);
                    }
                }
            }
            else
            {
                // Return path: the list is reused as is, so a hero swapped in through
                // GotoNextView's callback appears here.
                if (m_ModelData.EmbattleEnterType != EmbattleType.TEAM_CUSTOMS)
                {
                    for (int i = 0; i < EmbattleDataManager.Instance.EmbattleHeroNumMax; i++)
                    {
                        EmbattleHeroCardInfoCell t = m_HeroInfoPrefabArray[i].GetComponent<EmbattleHeroCardInfoCell>();
                        if (t == null)
                        {
                            t = m_HeroInfoPrefabArray[i].AddComponent<EmbattleHeroCardInfoCell>();
                        }
                        t.EmbattleTypeInCell = m_ModelData.EmbattleEnterType;
                        t.SetData(i, i < m_HeroDataList.Count ? m_HeroDataList[i] : null);
                        m_HeroInfoPrefabArray[i].SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Nothing was built before the scene loaded, so a close that early does nothing.
        /// </summary>
        public override void Close()
        {
            if (!m_IsLoadOK)
            {
                return;
            }

            // The order change must be sent before Dispose, because Dispose nulls _characterOrder,
            // which BackBtnOnClick reads.
            BackBtnOnClick();
            Dispose();
            base.Close();
        }

        public override void Back()
        {
            // Ignores back before the scene has loaded, just like Close.
            if (!m_IsLoadOK)
            {
                return;
            }

            // The next Open becomes a full fresh entry. Back to the caller's panel closes this one,
            // so the caller's own back leaves to the screen before it, not to this line-up again.
            m_IsBack = true;
            if (m_ModelData.openPanel != null)
            {
                // Returns to the panel that opened this one when the model names one; otherwise
                // the base class handles back.
                DOAUIPanelManager.Instance.OpenPanel(m_ModelData.openPanel, null, false);
            }
            else
            {
                base.Back();
            }
        }

        /// <summary>
        /// Builds _characterOrder, the entry snapshot used to detect changes, and the team talent
        /// bonus list that InitView shows. It also resets drag state and the slot list before
        /// PreLoadModel recreates the slots.
        /// </summary>
        private void InitData()
        {
            // With no hero array in the model, the line-up comes from the PVE formation table,
            // keyed by 1-based slot and holding hero ids.
            if (m_ModelData.HeroDataList == null)
            {
                _characterOrder = new FashionData[m_PosMaxNum];
                foreach (int pos in EmbattleDataManager.Instance.PveEmbattleDataDic.Keys)
                {
                    int heroIndex = EmbattleDataManager.Instance.PveEmbattleDataDic[pos];
                    // Fills the fashion entry shared with HeroDataDic, copying in quality and
                    // fight power so the labels show current values.
                    _characterOrder[pos - 1] = HeroDataManager.Instance.HeroDataDic[heroIndex].fashionData;
                    _characterOrder[pos - 1].Quality = HeroDataManager.Instance.HeroDataDic[heroIndex].GetQuality();
                    _characterOrder[pos - 1].Power = HeroDataManager.Instance.HeroDataDic[heroIndex].FightPower;
                }
            }
            else
            {
                // Shares the model's array, so later swaps change the model's line-up directly.
                _characterOrder = m_ModelData.HeroDataList;
            }

            // Snapshot of hero ids at entry, 0 for empty slots. BackBtnOnClick and
            // StoreEmbattleInfo send a formation only when CheckIsOrder finds a difference from
            // it.
            _tempCharacterOrder = new List<int>();
            for (int i = 0; i < m_PosMaxNum; i++)
            {
                if (_characterOrder[i] != null)
                {
                    _tempCharacterOrder.Add(_characterOrder[i].HeroId);
                    // Each occupied slot is also recorded as the temporary line-up in
                    // EmbattleDataManager.
                    EmbattleDataManager.Instance.UpdateTempEmbattle(i, _characterOrder[i].HeroId);
                }
                else
                {
                    _tempCharacterOrder.Add(0);
                }
            }

            _heroDic = StaticData.GetDic<HeroObj>();
            _isMouseDown = false;
            _characterSelectList.Clear();
            // Slot roots are cleared here because InitSence appends fresh ones on every build.
            m_CharacterRootList.Clear();
            _selectHeroDataDic.Clear();
            RenderSettings.skybox = null;
            // The UI root stays hidden until InitGameObject has started the role loads.
            m_RootComponentTrans.gameObject.SetActive(false);
            List<TeamTalentDevelopObj> list = StaticData.GetList<TeamTalentDevelopObj>();
            // Only the big team talents that the player has levelled (level not 0) add a bonus
            // line.
            List<TeamTalentDevelopObj> bigList = list.FindAll(x => x.talent_big == 1);
            m_TeamDataList = new List<TeamVlaueData>();
            for (int i = 0; i < bigList.Count; i++)
            {
                int lv = TrainManager.Instance.GetLvByTal(bigList[i].ID);
                if (lv != 0)
                {
                    // Bonus equals base plus per-level times level plus a second base term, summed
                    // over the absolute and percentage arrays. For example, absolute [10, 5, 0],
                    // percentage [0, 0, 0] at level 3 gives 10 + 15 + 0 = 25.
                    var value1 = bigList[i].attribute1_value_juedui[0] + bigList[i].attribute1_value_juedui[1] * lv +
                                 bigList[i].attribute1_value_juedui[2] + bigList[i].attribute1_value_baifenbi[0] +
                                 bigList[i].attribute1_value_baifenbi[1] * lv + bigList[i].attribute1_value_baifenbi[2];

                    var value2 = bigList[i].attribute2_value_juedui[0] + bigList[i].attribute2_value_juedui[1] * lv +
                                 bigList[i].attribute2_value_juedui[2] + bigList[i].attribute2_value_baifenbi[0] +
                                 bigList[i].attribute2_value_baifenbi[1] * lv + bigList[i].attribute2_value_baifenbi[2];
                    TeamVlaueData vlaueData = new TeamVlaueData();
                    vlaueData.teamTalentDevelopObj = bigList[i];
                    vlaueData.value1 = value1;
                    vlaueData.value2 = value2;
                    m_TeamDataList.Add(vlaueData);
                }
            }
        }

        /// <summary>
        /// The order matters: InitSence creates the slot roots and label positions, InitGameObject
        /// parents roles under those roots, and InitView binds labels to the slot controllers.
        /// </summary>
        private void PreLoadModel()
        {
            InitSence();
            InitGameObject();
            InitView();
        }

        /// <summary>
        /// Creates the scene root under the main layer, starts the async scene prefab load, places
        /// the camera from config, and builds the six slot markers.
        /// </summary>
        private void InitSence()
        {
            GameObject sceneRootObj = new GameObject("_senceRoot");
            m_SceneRoot = sceneRootObj.transform;
            DisplayUtil.addChild(DOALayerManager.Instance.MainLayer, sceneRootObj);
            // Asynchronous load. LoadSceneOk sets m_IsLoadOK when it finishes, which enables input
            // and closing.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" +
                                                     StaticData.GetData<CommonObj>(1).buzhen_scene + ".prefab",
                LoadSceneOk, true);
            _mainCamera = Camera.main.GetComponent<Camera>();
            int[] cameraPos = StaticData.GetData<CommonObj>(1).array_interface;
            // Config stores camera values in thousandths. For example, 7500 becomes 7.5. Indices 0
            // to 2 are position, 3 to 5 are Euler angles, and 9 is field of view.
            _mainCamera.transform.localPosition = new Vector3(cameraPos[0] / 1000.0f, cameraPos[1] / 1000.0f, cameraPos[2] / 1000.0f);
            _mainCamera.transform.localRotation = Quaternion.Euler(cameraPos[3] / 1000.0f, cameraPos[4] / 1000.0f, cameraPos[5] / 1000.0f);
            // The camera is placed before the loop below because World2ScreenPos projects through
            // it. Moving this setup later would misplace the name labels.
            CameraTool.SetCameraFieldOfView(_mainCamera, cameraPos[9] / 1000.0f);
            for (int i = 0; i < _characterPos.Count; i++)
            {
                GameObject characterRootObj = GameObjectFactory.Instance.GetGameObject(
                    "Assets/Prefabs/Effect/ui/EmbattlePosEffect.prefab", null, true);
                characterRootObj.transform.name = "characterRoot" + i;
                EmbattleItemCtrl m_CharacterEmbattleCtrlTemp = characterRootObj.AddComponent<EmbattleItemCtrl>();
                characterRootObj.transform.localPosition = _characterPos[i];
                characterRootObj.transform.SetParent(sceneRootObj.transform);
                // A thin flat collider covering the slot's footprint. Touching and TouchEnd
                // raycast against it to find the target slot.
                characterRootObj.AddComponent<BoxCollider>().size = new Vector3(1.8f, 0.05f, 1.8f);
                // Layer 1 is Unity's built-in TransparentFX layer, which is the mask Touching and
                // TouchEnd raycast. Role colliders are found separately through the Default mask
                // in TouchDown.
                characterRootObj.layer = 1;
                m_CharacterEmbattleCtrlTemp.SetCurTouchEffect(false);
                m_CharacterRootList.Add(characterRootObj.transform);
                // Label anchor is one unit toward negative z from the slot, converted once to
                // canvas coordinates.
                m_UINamePosList.Add(World2ScreenPos(_characterPos[i] + new Vector3(0, 0, -1.0f)));
            }
        }

        /// <summary>
        /// Callback of the scene prefab load. It places and scales the scene, then marks the view
        /// ready.
        /// </summary>
        private void LoadSceneOk(GameObject go)
        {
            m_SceneObj = go;
            go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            go.transform.localPosition = new Vector3(8.4f, -0.11f, 4.15f);
            go.transform.eulerAngles = new Vector3(0, 180.0548f, 0);
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_IsLoadOK = true;
        }

        /// <summary>
        /// Starts one async role load per occupied slot. Each role is attached under its slot and
        /// recorded as that slot's Role, which SwitchModels and Dispose use later.
        /// </summary>
        private void InitGameObject()
        {
            for (int i = 0; i < _characterOrder.Length; i++)
            {
                if (_characterOrder[i] != null && _characterOrder[i].HeroId > 0)
                {
                    // Copies the loop index so each callback uses its own slot rather than the
                    // final value of i.
                    int index = i;
                    RoleFactory.Instance.GetRole<MainRole>(_characterOrder[i].Model, AnimationClipType.ui,
                        (GameObject go) =>
                        {
                            // The load can finish after the panel has closed. In that case the
                            // role is disposed instead of attached to slots that no longer exist.
                            if (ModuleVoAssemble.Embattle.State == UIState.CLOSE)
                            {
                                go.GetComponent<MainRole>().Dispose();
                                return;
                            }

                            BoxCollider boxCollider = go.GetComponent<BoxCollider>();
                            // Sets collider depth to 0.7 while keeping width and height, which
                            // limits how much the role's hit area covers nearby slots.
                            boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y, 0.7f);
                            go.transform.SetParent(m_CharacterRootList[index]);
                            m_CharacterRootList[index].GetComponent<EmbattleItemCtrl>().Role = go.transform;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localRotation = Quaternion.Euler(0, 90, 0);
                            go.GetComponent<Animation>().Play("standby");
                            RoleController roleController = go.GetComponent<RoleController>();
                            roleController.heroObjConfigId = _characterOrder[index].HeroId;
                            roleController.initMyselfEffect();
                        }, false);
                }
            }

            // UI root is shown right after the loads start, not when they finish.
            m_RootComponentTrans.gameObject.SetActive(true);
        }

        /// <summary>
        /// Creates the six name label objects once, under the Root child. InitView positions and
        /// binds them on each build.
        /// </summary>
        private void InitUI()
        {
            m_RootComponentTrans = PublicTools.FindChild(gameObject, "Root").transform;
            for (int i = 0; i < m_PosMaxNum; i++)
            {
                GameObject characterNameObj = GameObjectFactory.Instance.GetGameObject(
                    "Assets/Prefabs/GUI/UIEmbattleHeronameNew.prefab", null, true, true);
                characterNameObj.name = "UIEmbattleHeroname" + i;
                characterNameObj.transform.SetParent(m_RootComponentTrans);
                m_UINameItemList.Add(characterNameObj);
            }

            UIEventListener.Get(m_FightBtn).onClick = OnFightBtnClick;
        }

        /// <summary>
        /// One hero card per Hero_info_pos_ anchor. The list is declared over indices 0 to 5, and
        /// the card's transform is reset so it sits exactly on its anchor.
        /// </summary>
        private void InitUINewInfos()
        {
            int t1 = m_HeroInfoPosList.Count;
            m_HeroInfoPrefabArray = new GameObject[t1];
            for (int i = 0; i < t1; i++)
            {
                GameObject heroInfoPrefab = GameObjectFactory.Instance.GetGameObject(
                    "Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null, true);
                heroInfoPrefab.transform.SetParent(m_HeroInfoPosList[i]);
                heroInfoPrefab.transform.localPosition = Vector3.zero;
                heroInfoPrefab.transform.localEulerAngles = Vector3.zero;
                heroInfoPrefab.transform.localScale = Vector3.one;
                var t = heroInfoPrefab.GetComponent<EmbattleHeroCardInfoCell>();
                if (t == null)
                {
                    t = heroInfoPrefab.AddComponent<EmbattleHeroCardInfoCell>();
                }
                m_HeroInfoPrefabArray[i] = heroInfoPrefab;
            }
        }

        /// <summary>
        /// Binds each name label to its slot controller, sets that slot's hero, then shows the
        /// front and back team talent bonus lines.
        /// </summary>
        private void InitView()
        {
            for (int i = 0; i < m_UINameItemList.Count; i++)
            {
                GameObject characterNameObj = m_UINameItemList[i];
                EmbattleItemCtrl m_CharacterEmbattleCtrlTemp = m_CharacterRootList[i].GetComponent<EmbattleItemCtrl>();
                // Uses the canvas position that InitSence stored for the same index, so labels and
                // slots must share order and count.
                characterNameObj.transform.localPosition = m_UINamePosList[i];
                m_CharacterEmbattleCtrlTemp.PowerText = PublicTools.FindChild(characterNameObj, "Text_embattle_herofight_num")
                    .GetComponent<Text>();
                m_CharacterEmbattleCtrlTemp.NameText = PublicTools.FindChild(characterNameObj, "Text_embattle_heroname")
                    .GetComponent<Text>();
                m_CharacterEmbattleCtrlTemp.ProfessionBg = PublicTools.FindChild(characterNameObj, "Image_embattle_heroname")
                    .GetComponent<Image>();
                m_CharacterEmbattleCtrlTemp.ProfessionImage = PublicTools.FindChild(characterNameObj, "Image_icon_zy")
                    .GetComponent<Image>().gameObject;
                m_CharacterEmbattleCtrlTemp.QualityImage = PublicTools.FindChild(characterNameObj, "image_frame_name_pz")
                    .GetComponent<Image>();
                if (i < _characterOrder.Length)
                {
                    // An empty slot gets id 0 and null fashion data.
                    m_CharacterEmbattleCtrlTemp.CharacterID = _characterOrder[i] != null ? _characterOrder[i].HeroId : 0;
                    m_CharacterEmbattleCtrlTemp.fashionData = _characterOrder[i];
                    m_CharacterEmbattleCtrlTemp.ShowNameAndCareer();
                    m_CharacterEmbattleCtrlTemp.SetNum(i);
                }
            }

            for (int i = 0; i < m_UINameItemList.Count; i++)
            {
                m_UINameItemList[i].SetActive(true);
            }

            // Hides the labels of empty slots that the loop above had just shown.
            CheckNameItem();
            for (int i = 0; i < _frontTextList.Count; i++)
            {
                _frontTextList[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < _backTextList.Count; i++)
            {
                _backTextList[i].gameObject.SetActive(false);
            }

            if (m_ModelData.EmbattleEnterType != EmbattleType.TEAM_CUSTOMS)
            {
                #region

                // A talent counts for the front row when either attribute's type array has 1 at
                // index 1. The value at index 0 is the attribute id that bonuses are grouped by.
                List<TeamVlaueData> frontList = m_TeamDataList.FindAll(x =>
                    (x.teamTalentDevelopObj.attribute1_type.Length > 0 && x.teamTalentDevelopObj.attribute1_type[1] == 1) ||
                    (x.teamTalentDevelopObj.attribute2_type.Length > 0 && x.teamTalentDevelopObj.attribute2_type[1] == 1));
                if (frontList.Count > 0)
                {
                    // pre sums percentage bonuses (value type 2) and behind sums flat bonuses
                    // (value type 1), each keyed by attribute id. For example, two front talents
                    // on the same attribute giving 2 and 3 percent show as one line ending in +
                    // 5%.
                    Dictionary<int, float> pre = new Dictionary<int, float>();
                    Dictionary<int, float> behind = new Dictionary<int, float>();
                    for (int i = 0; i < frontList.Count; i++)
                    {
                        // The four checks cover attribute 1 and attribute 2, each as flat or
                        // percentage, and skip zero values.
                        if (!frontList[i].value1.Equals(0) && frontList[i].teamTalentDevelopObj.attribute1_type[1] == 1 &&
                            frontList[i].teamTalentDevelopObj.attribute1_value_type == 1)
                        {
                            if (!behind.ContainsKey(frontList[i].teamTalentDevelopObj.attribute1_type[0]))
                            {
                                behind.Add(frontList[i].teamTalentDevelopObj.attribute1_type[0], frontList[i].value1);
                            }
                            else
                            {
                                behind[frontList[i].teamTalentDevelopObj.attribute1_type[0]] += frontList[i].value1;
                            }
                        }

                        if (!frontList[i].value1.Equals(0) && frontList[i].teamTalentDevelopObj.attribute1_type[1] == 1 &&
                            frontList[i].teamTalentDevelopObj.attribute1_value_type == 2)
                        {
                            if (!pre.ContainsKey(frontList[i].teamTalentDevelopObj.attribute1_type[0]))
                            {
                                pre.Add(frontList[i].teamTalentDevelopObj.attribute1_type[0], frontList[i].value1);
                            }
                            else
                            {
                                pre[frontList[i].teamTalentDevelopObj.attribute1_type[0]] += frontList[i].value1;
                            }
                        }

                        if (!frontList[i].value2.Equals(0) && frontList[i].teamTalentDevelopObj.attribute2_type[1] == 1 &&
                            frontList[i].teamTalentDevelopObj.attribute2_value_type == 1)
                        {
                            if (!behind.ContainsKey(frontList[i].teamTalentDevelopObj.attribute2_type[0]))
                            {
                                behind.Add(frontList[i].teamTalentDevelopObj.attribute2_type[0], frontList[i].value2);
                            }
                            else
                            {
                                behind[frontList[i].teamTalentDevelopObj.attribute2_type[0]] += frontList[i].value2;
                            }
                        }

                        if (!frontList[i].value2.Equals(0) && frontList[i].teamTalentDevelopObj.attribute2_type[1] == 1 &&
                            frontList[i].teamTalentDevelopObj.attribute2_value_type == 2)
                        {
                            if (!pre.ContainsKey(frontList[i].teamTalentDevelopObj.attribute2_type[0]))
                            {
                                pre.Add(frontList[i].teamTalentDevelopObj.attribute2_type[0], frontList[i].value2);
                            }
                            else
                            {
                                pre[frontList[i].teamTalentDevelopObj.attribute2_type[0]] += frontList[i].value2;
                            }
                        }
                    }

                    int nextIndex = 0;
                    // Percentage lines are written first, then flat lines, filling the text slots
                    // from index 0.
                    foreach (var temp in pre)
                    {
                        AttributeTypeConfigObj attributeTypeConfigObj = StaticData.GetData<AttributeTypeConfigObj>(temp.Key);
                        string value =
                            $"{TextCsv.Load(attributeTypeConfigObj.attribute_text)} + {pre[temp.Key]}%";
                        _frontTextList[nextIndex].text = value;
                        _frontTextList[nextIndex].gameObject.SetActive(true);
                        m_FrontPropPanelList[nextIndex].SetActive(true);
                        nextIndex++;
                    }

                    foreach (var temp in behind)
                    {
                        AttributeTypeConfigObj attributeTypeConfigObj = StaticData.GetData<AttributeTypeConfigObj>(temp.Key);
                        string value = $"{TextCsv.Load(attributeTypeConfigObj.attribute_text)} + {behind[temp.Key]}";
                        _frontTextList[nextIndex].text = value;
                        _frontTextList[nextIndex].gameObject.SetActive(true);
                        m_FrontPropPanelList[nextIndex].SetActive(true);
                        nextIndex++;
                    }

                    // Hides the remaining panels, which may have been shown by an earlier build.
                    for (; nextIndex < m_FrontPropPanelList.Count; nextIndex++)
                    {
                        m_FrontPropPanelList[nextIndex].SetActive(false);
                    }

                    m_FrontTitle.SetActive(true);
                }
                else
                {
                    int nextIndex = 0;
                    m_FrontTitle.SetActive(false);
                    for (; nextIndex < m_FrontPropPanelList.Count; nextIndex++)
                    {
                        m_FrontPropPanelList[nextIndex].SetActive(false);
                    }
                }

                // Same grouping as the front row, for talents whose attribute type has 2 at index
                // 1.
                List<TeamVlaueData> backList = m_TeamDataList.FindAll(x =>
                    (x.teamTalentDevelopObj.attribute1_type.Length > 0 && x.teamTalentDevelopObj.attribute1_type[1] == 2) ||
                    (x.teamTalentDevelopObj.attribute2_type.Length > 0 && x.teamTalentDevelopObj.attribute2_type[1] == 2));
                if (backList.Count > 0)
                {
                    Dictionary<int, float> pre = new Dictionary<int, float>();
                    Dictionary<int, float> behind = new Dictionary<int, float>();
                    for (int i = 0; i < backList.Count; i++)
                    {
                        if (!backList[i].value1.Equals(0) && backList[i].teamTalentDevelopObj.attribute1_type[1] == 2 &&
                            backList[i].teamTalentDevelopObj.attribute1_value_type == 1)
                        {
                            if (!behind.ContainsKey(backList[i].teamTalentDevelopObj.attribute1_type[0]))
                            {
                                behind.Add(backList[i].teamTalentDevelopObj.attribute1_type[0], backList[i].value1);
                            }
                            else
                            {
                                behind[backList[i].teamTalentDevelopObj.attribute1_type[0]] += backList[i].value1;
                            }
                        }

                        if (!backList[i].value1.Equals(0) && backList[i].teamTalentDevelopObj.attribute1_type[1] == 2 &&
                            backList[i].teamTalentDevelopObj.attribute1_value_type == 2)
                        {
                            if (!pre.ContainsKey(backList[i].teamTalentDevelopObj.attribute1_type[0]))
                            {
                                pre.Add(backList[i].teamTalentDevelopObj.attribute1_type[0], backList[i].value1);
                            }
                            else
                            {
                                pre[backList[i].teamTalentDevelopObj.attribute1_type[0]] += backList[i].value1;
                            }
                        }

                        if (!backList[i].value2.Equals(0) && backList[i].teamTalentDevelopObj.attribute2_type[1] == 2 &&
                            backList[i].teamTalentDevelopObj.attribute2_value_type == 1)
                        {
                            if (!behind.ContainsKey(backList[i].teamTalentDevelopObj.attribute2_type[0]))
                            {
                                behind.Add(backList[i].teamTalentDevelopObj.attribute2_type[0], backList[i].value2);
                            }
                            else
                            {
                                behind[backList[i].teamTalentDevelopObj.attribute2_type[0]] += backList[i].value2;
                            }
                        }

                        if (!backList[i].value2.Equals(0) && backList[i].teamTalentDevelopObj.attribute2_type[1] == 2 &&
                            backList[i].teamTalentDevelopObj.attribute2_value_type == 2)
                        {
                            if (!pre.ContainsKey(backList[i].teamTalentDevelopObj.attribute2_type[0]))
                            {
                                pre.Add(backList[i].teamTalentDevelopObj.attribute2_type[0], backList[i].value2);
                            }
                            else
                            {
                                pre[backList[i].teamTalentDevelopObj.attribute2_type[0]] += backList[i].value2;
                            }
                        }
                    }

                    int nextIndex = 0;
                    foreach (var temp in pre)
                    {
                        AttributeTypeConfigObj attributeTypeConfigObj = StaticData.GetData<AttributeTypeConfigObj>(temp.Key);
                        string value =
                            $"{TextCsv.Load(attributeTypeConfigObj.attribute_text)} + {pre[temp.Key]}%";

                        _backTextList[nextIndex].text = value;
                        _backTextList[nextIndex].gameObject.SetActive(true);
                        m_BackPropPanelList[nextIndex].SetActive(true);
                        nextIndex++;
                    }

                    foreach (var temp in behind)
                    {
                        AttributeTypeConfigObj attributeTypeConfigObj = StaticData.GetData<AttributeTypeConfigObj>(temp.Key);
                        string value = $"{TextCsv.Load(attributeTypeConfigObj.attribute_text)} + {behind[temp.Key]}";
                        _backTextList[nextIndex].text = value;
                        _backTextList[nextIndex].gameObject.SetActive(true);
                        m_BackPropPanelList[nextIndex].SetActive(true);
                        nextIndex++;
                    }

                    for (; nextIndex < m_FrontPropPanelList.Count; nextIndex++)
                    {
                        m_BackPropPanelList[nextIndex].SetActive(false);
                    }

                    m_BackTitle.SetActive(true);
                }
                else
                {
                    int nextIndex = 0;
                    m_BackTitle.SetActive(false);
                    for (; nextIndex < m_BackPropPanelList.Count; nextIndex++)
                    {
                        m_BackPropPanelList[nextIndex].SetActive(false);
                    }
                }

                #endregion
            }
            else
            {
                // Team customs shows no talent bonuses, so both titles and all panels are hidden.
                int nextIndex = 0;
                m_FrontTitle.SetActive(false);
                for (; nextIndex < m_FrontPropPanelList.Count; nextIndex++)
                {
                    m_FrontPropPanelList[nextIndex].SetActive(false);
                }

                nextIndex = 0;
                m_BackTitle.SetActive(false);
                for (; nextIndex < m_BackPropPanelList.Count; nextIndex++)
                {
                    m_BackPropPanelList[nextIndex].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Runs touch handling only while SuperRaycast is open. MoveModelFinish closes it briefly
        /// while a drop is being applied.
        /// </summary>
        private void CharacterRayCaster()
        {
            if (SuperRaycast.Instance.IsOpen == 1)
            {
                // During the guide, dragging is allowed only at guide step 10409.
                if (Guide.isStart && Guide.Instance.nowIndex != 10409)
                {
                    return;
                }

                // All three run every frame. Each reacts to a different phase of touch 0, so at
                // most one acts in a given frame.
                TouchDown();
                Touching();
                TouchEnd();
            }
        }

        /// <summary>
        /// On a new touch, a Default-layer raycast finds a role. The hit's parent is the role's
        /// slot, which becomes the first entry in _characterSelectList and is highlighted.
        /// </summary>
        private void TouchDown()
        {
            if (Input.touchCount > 0)
            {
                Touch t1 = Input.GetTouch(0);
                if (t1.phase == TouchPhase.Began)
                {
                    Vector3 mousePosition = Input.GetTouch(0).position;
                    RaycastHit ray;
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out ray, 100,
                        1 << LayerMask.NameToLayer("Default")))
                    {
                        if (Guide.isStart)
                        {
                            // During the guide, only the role in slot 3 can be picked up, and only
                            // when that slot holds the hero id the guide expects.
                            if (ray.transform.parent.gameObject.GetComponent<EmbattleItemCtrl>().CharacterID ==
                                _characterOrder[3].HeroId && _characterOrder[3].HeroId == 1020000)
                            {
                                _isMouseDown = true;
                                _currentSelectItem = ray.transform;
                                AddSelectModelRoot(_currentSelectItem.parent);
                                TouchAntherCharacterRoot(_currentSelectItem.parent);
                                // Allows one swap for this drag.
                                _isSwitch = false;
                            }
                        }
                        else
                        {
                            _isMouseDown = true;
                            _currentSelectItem = ray.transform;
                            AddSelectModelRoot(_currentSelectItem.parent);
                            TouchAntherCharacterRoot(_currentSelectItem.parent);
                            _isSwitch = false;
                        }

                        // The pick-up sound plays on any role hit, even one the guide refuses.
                        SoundPlay.Instance.PlayEffectByID(11);
                    }

                    if (_currentSelectItem != null)
                    {
                        // Snaps the held role to the finger on the first frame.
                        ModelFollowMouse(_currentSelectItem);
                    }
                }
            }
        }

        /// <summary>
        /// While a role is held, finds the slot under the finger on the TransparentFX layer,
        /// records and highlights it, and keeps the role under the finger.
        /// </summary>
        private void Touching()
        {
            if (_currentSelectItem != null && _isMouseDown)
            {
                if (Input.touchCount > 0)
                {
                    Touch t1 = Input.GetTouch(0);
                    if (t1.phase == TouchPhase.Moved)
                    {
                        Vector3 mousePosition = Input.GetTouch(0).position;
                        RaycastHit ray;
                        if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out ray, 100,
                            1 << LayerMask.NameToLayer("TransparentFX")))
                        {
                            if (Guide.isStart)
                            {
                                // During the guide, only slot 0 counts as a target.
                                if (ray.transform.gameObject.name == "characterRoot0")
                                {
                                    _nextSelectItemRoot = ray.transform;
                                    AddSelectModelRoot(_nextSelectItemRoot);
                                    TouchAntherCharacterRoot(_nextSelectItemRoot);
                                    // Called with false, so SwitchModels returns at once. Hovering
                                    // only records and highlights; the swap happens on release.
                                    SwitchModels(false, _currentSelectItem.parent, _nextSelectItemRoot);
                                }
                            }
                            else
                            {
                                _nextSelectItemRoot = ray.transform;
                                AddSelectModelRoot(_nextSelectItemRoot);
                                TouchAntherCharacterRoot(_nextSelectItemRoot);
                                SwitchModels(false, _currentSelectItem.parent, _nextSelectItemRoot);
                            }
                        }

                        ModelFollowMouse(_currentSelectItem);
                    }
                }
            }
        }

        /// <summary>
        /// On release, ends the drag and picks the drop slot, then MoveModelFinish applies or
        /// cancels the swap. If the raycast misses, the slot last recorded by Touching is kept.
        /// </summary>
        private void TouchEnd()
        {
            if (_currentSelectItem != null && _isMouseDown)
            {
                if (Input.touchCount > 0)
                {
                    Touch t1 = Input.GetTouch(0);
                    if (t1.phase == TouchPhase.Ended)
                    {
                        Vector3 mousePosition = Input.GetTouch(0).position;
                        _isMouseDown = false;
                        RaycastHit ray;
                        if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out ray, 100,
                            1 << LayerMask.NameToLayer("TransparentFX")))
                        {
                            if (Guide.isStart)
                            {
                                if (ray.transform.gameObject.name == "characterRoot0")
                                {
                                    _nextSelectItemRoot = ray.transform;
                                }
                            }
                            else
                            {
                                _nextSelectItemRoot = ray.transform;
                            }
                        }

                        MoveModelFinish();
                    }
                }
            }
        }

        /// <summary>
        /// Shows a name label only for slots with a hero id above 0. It runs after swaps because an
        /// empty slot can move.
        /// </summary>
        private void CheckNameItem()
        {
            for (int i = 0; i < m_UINameItemList.Count; i++)
            {
                if (_characterOrder[i] != null && _characterOrder[i].HeroId > 0)
                {
                    m_UINameItemList[i].SetActive(true);
                }
                else
                {
                    m_UINameItemList[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Adds a slot once, keeping first-touch order so entry 0 stays the origin slot.
        /// </summary>
        private void AddSelectModelRoot(Transform root)
        {
            if (_characterSelectList.Count > 0)
            {
                for (int i = 0; i < _characterSelectList.Count; i++)
                {
                    if (_characterSelectList[i].Equals(root))
                    {
                        return;
                    }
                }

                _characterSelectList.Add(root);
            }
            else
            {
                _characterSelectList.Add(root);
            }
        }

        /// <summary>
        /// Swaps the roles, ids and fashion data of two slots and the matching _characterOrder
        /// entries. It does nothing unless value is true and no swap has yet happened in this drag.
        /// </summary>
        private void SwitchModels(bool value, Transform curTranRoot, Transform nextTranRoot)
        {
            if (!value)
            {
                return;
            }

            if (_isSwitch == false && curTranRoot != null && nextTranRoot != null)
            {
                EmbattleItemCtrl curItemCtrl = curTranRoot.GetComponent<EmbattleItemCtrl>();
                EmbattleItemCtrl nextItemCtrl = nextTranRoot.GetComponent<EmbattleItemCtrl>();
                // Starts at 1 to skip the origin slot, whose role is the one held by the finger,
                // and resets roles of slots hovered during the drag.
                for (int i = 1; i < _characterSelectList.Count; i++)
                {
                    if (_characterSelectList[i].GetComponent<EmbattleItemCtrl>().Role != null)
                    {
                        _characterSelectList[i].GetComponent<EmbattleItemCtrl>().Role.localPosition = Vector3.zero;
                    }
                }

                if (!curTranRoot.Equals(nextTranRoot))
                {
                    if (nextItemCtrl.Role != null)
                    {
                        // Places the target slot's role at the origin slot's world position before
                        // the reparenting below.
                        nextItemCtrl.Role.position = curItemCtrl.transform.TransformPoint(Vector3.zero);
                    }
                }

                // Marked before the same-slot check, so a drop on the origin also ends the drag's
                // swap.
                _isSwitch = true;

                if (curTranRoot.Equals(nextTranRoot))
                {
                    return;
                }

                if (Guide.isStart)
                {
                    // Tells the guide the required swap has been made so it can advance.
                    SuperEvent se = new SuperEvent("GotoNext");
                    SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, se);
                }

                if (curItemCtrl.Role != null)
                {
                    // Each role moves under the other slot at local zero. An empty slot has a null
                    // Role, so a role dropped there simply moves.
                    curItemCtrl.Role.SetParent(nextTranRoot);
                    curItemCtrl.Role.localPosition = Vector3.zero;
                }

                if (nextItemCtrl.Role != null)
                {
                    nextItemCtrl.Role.SetParent(curTranRoot);
                    nextItemCtrl.Role.localPosition = Vector3.zero;
                }

                Transform tempTran = curItemCtrl.Role;
                curItemCtrl.Role = nextItemCtrl.Role;
                nextItemCtrl.Role = tempTran;
                // Turns the roots back into slot indices. For example, a drag from slot 1 to slot
                // 4 swaps _characterOrder[1] and [4].
                UpdateCharacterOrderList(m_CharacterRootList.IndexOf(curTranRoot),
                    m_CharacterRootList.IndexOf(nextTranRoot));
                int tempID = nextItemCtrl.CharacterID;
                nextItemCtrl.CharacterID = curItemCtrl.CharacterID;
                curItemCtrl.CharacterID = tempID;
                FashionData fashionData = nextItemCtrl.fashionData;
                nextItemCtrl.fashionData = curItemCtrl.fashionData;
                curItemCtrl.fashionData = fashionData;
                curItemCtrl.ShowNameAndCareer();
                nextItemCtrl.ShowNameAndCareer();
                SoundPlay.Instance.PlayEffectByID(12);
            }
        }

        /// <summary>
        /// Swaps two slot entries in _characterOrder when both indices are inside the array.
        /// </summary>
        private void UpdateCharacterOrderList(int curIndex, int nextIndex)
        {
            if (_characterOrder.Length > curIndex && _characterOrder.Length > nextIndex)
            {
                FashionData heroID = _characterOrder[curIndex];
                _characterOrder[curIndex] = _characterOrder[nextIndex];
                _characterOrder[nextIndex] = heroID;
            }
        }

        /// <summary>
        /// Turns on the touch effect for one slot and off for all others; called with no argument
        /// it clears every slot.
        /// </summary>
        private void TouchAntherCharacterRoot(Transform tran = null)
        {
            EmbattleItemCtrl characterEmbattleCtrlTemp;
            for (int i = 0; i < m_CharacterRootList.Count; i++)
            {
                characterEmbattleCtrlTemp = m_CharacterRootList[i].GetComponent<EmbattleItemCtrl>();
                if (tran != null && m_CharacterRootList[i].Equals(tran))
                {
                    characterEmbattleCtrlTemp.SetCurTouchEffect(true);
                }
                else
                {
                    characterEmbattleCtrlTemp.SetCurTouchEffect(false);
                }
            }
        }

        /// <summary>
        /// Moves the held role in x and z to the finger's point at the role's current camera depth.
        /// Height is kept, so the role slides over the ground.
        /// </summary>
        private void ModelFollowMouse(Transform tran)
        {
            Vector3 vr3 = Camera.main.WorldToScreenPoint(_currentSelectItem.position);
            Vector3 mousePosition = Input.mousePosition;
            mousePosition.z = vr3.z;
            _currentSelectItem.position = new Vector3(Camera.main.ScreenToWorldPoint(mousePosition).x,
                _currentSelectItem.position.y, Camera.main.ScreenToWorldPoint(mousePosition).z);
        }

        /// <summary>
        /// Sends the final line-up through the model's close action, only when one is given and the
        /// order differs from the entry snapshot.
        /// </summary>
        private void BackBtnOnClick()
        {
            if (m_ModelData.ClosAction != null && !CheckIsOrder())
            {
                ReqPveFormation req = new ReqPveFormation();
                for (int i = 0; i < _characterOrder.Length; i++)
                {
                    if (_characterOrder[i] != null && _characterOrder[i].HeroId > 0)
                    {
                        formationitem fi = new formationitem();
                        // Positions go back to 1-based, the same form Open reads them in. Empty
                        // slots are left out of the request.
                        fi.pos = i + 1;
                        fi.heroid = _characterOrder[i].HeroId;
                        req.hero_pos.Add(fi);
                    }
                }

                req.type = (int)m_ModelData.EmbattleEnterType;

                // At guide step 10410 the request also carries the guide save record.
                if (Guide.isStart && Guide.Instance.nowIndex == 10410)
                {
                    req.guide_node = UserManager.Instance.GetGuideSaveRecord();
                }

                m_ModelData.ClosAction(req);
            }
        }

        /// <summary>
        /// True when every slot still holds the hero id recorded at entry, with 0 standing for an
        /// empty slot. The first difference returns false.
        /// </summary>
        private bool CheckIsOrder()
        {
            for (int i = 0; i < _tempCharacterOrder.Count; i++)
            {
                int heroId = _characterOrder[i] != null ? _characterOrder[i].HeroId : 0;
                if (_tempCharacterOrder[i] != heroId)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Projects a world point through the main camera into CanvasUi1's local space, the space
        /// the name labels use.
        /// </summary>
        private Vector2 World2ScreenPos(Vector3 worldPos)
        {
            return PublicTools.WorldPositionToCanvasPosition(Camera.main,
                DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>(), worldPos);
        }

        /// <summary>
        /// Applies or cancels the drop. Both raycasters are closed while the scene is rearranged
        /// and reopened at the end, so nothing else reacts mid-swap. With no role held, it only
        /// toggles them.
        /// </summary>
        private void MoveModelFinish()
        {
            SuperRaycast.SetIsOpen(false, "uiembattle->TouchEnd");
            SuperGraphicRaycast.SetIsOpen(false, "uiembattle->TouchEnd");
            if (_currentSelectItem != null)
            {
                // Slot names characterRoot0 to 5 are unique, so an equal name means the role was
                // dropped on its own slot and no swap is applied.
                if (_nextSelectItemRoot == null || _currentSelectItem.parent.name.Equals(_nextSelectItemRoot.name))
                {
                    SwitchModels(false, _currentSelectItem.parent, _nextSelectItemRoot);
                }
                else
                {
                    SwitchModels(true, _currentSelectItem.parent, _nextSelectItemRoot);
                }

                // Local zero puts the held role at the centre of its parent slot, which after a
                // swap is the new slot.
                _currentSelectItem.localPosition = Vector3.zero;
                TouchAntherCharacterRoot();
                _currentSelectItem = null;
                _nextSelectItemRoot = null;
                _characterSelectList.Clear();
                CheckNameItem();
            }

            SuperRaycast.SetIsOpen(true, "uiembattle->TouchEnd");
            SuperGraphicRaycast.SetIsOpen(true, "uiembattle->TouchEnd");
        }

        /// <summary>
        /// On focus loss, ends any drag in progress so a role is not left floating away from its
        /// slot.
        /// </summary>
        private void LostFocus(SimpleEvent se)
        {
            if (ModuleVoAssemble.Embattle.State == UIState.OPEN)
            {
                MoveModelFinish();
            }
        }

        /// <summary>
        /// Ignored until loaded. The fight action is optional, and m_IsBack makes the next Open a
        /// fresh entry.
        /// </summary>
        private void OnFightBtnClick(GameObject go)
        {
            if (!m_IsLoadOK)
            {
                return;
            }

            SoundPlay.Instance.PlayEffectByID(69);
            if (m_ModelData.FightAction != null)
            {
                m_ModelData.FightAction();
            }

            m_IsBack = true;
        }

        /// <summary>
        /// Opens the card change panel for one hero, passing the heroes now in the line-up and a
        /// sort mode chosen by line-up type.
        /// </summary>
        private void GotoNextView(int heroId)
        {
            m_CanGoto = false;
            CardChangeModel cardChangeModel = new CardChangeModel();
            cardChangeModel.heroId = heroId;
            cardChangeModel.EmbattleEnterType = m_ModelData.EmbattleEnterType;
            cardChangeModel.AllEmbattleHeroIdList = new List<int>();
            // Runs when a hero is chosen. With heroId 0 the new hero is appended to
            // m_HeroDataList; otherwise it replaces the old hero at the same index, so the card
            // order holds on return.
            cardChangeModel.GetHeroIdAction = (int newHeroId) =>
            {
                if (heroId == 0)
                {
                    m_HeroDataList.Add(HeroDataManager.Instance.HeroDataDic[newHeroId]);
                }
                else
                {
                    int heroIndex = m_HeroDataList.IndexOf(HeroDataManager.Instance.HeroDataDic[heroId]);
                    m_HeroDataList[heroIndex] = HeroDataManager.Instance.HeroDataDic[newHeroId];
                }
            };
            for (int i = 0; i < _characterOrder.Length; i++)
            {
                if (_characterOrder[i] != null && _characterOrder[i].HeroId > 0)
                {
                    cardChangeModel.AllEmbattleHeroIdList.Add(_characterOrder[i].HeroId);
                }
            }

            switch (cardChangeModel.EmbattleEnterType)
            {
                case EmbattleType.PVP_STAR_STONE_DEFENCE:
                case EmbattleType.PVP_STAR_STONE_ATTACK:
                    cardChangeModel.sortType = SortType.StarStoneTask;
                    break;
                case EmbattleType.ACTIVITYGODNESS:
                    cardChangeModel.sortType = SortType.NoMale;
                    break;
                default:
                    cardChangeModel.sortType = SortType.Default;
                    break;
            }

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.CardChangeNew, cardChangeModel);
        }

        /// <summary>
        /// If the order changed, saves it to the server first and waits for FinishSyncEmbattleInfo
        /// before opening the card change panel; otherwise opens it at once.
        /// </summary>
        private void StoreEmbattleInfo(int heroId)
        {
            if (!m_IsLoadOK)
            {
                return;
            }

            m_SelectHeroId = heroId;
            if (!CheckIsOrder())
            {
                m_CanGoto = true;
                ReqPveFormation req = new ReqPveFormation();
                for (int i = 0; i < _characterOrder.Length; i++)
                {
                    if (_characterOrder[i] != null && _characterOrder[i].HeroId > 0)
                    {
                        formationitem fi = new formationitem();
                        fi.pos = i + 1;
                        fi.heroid = _characterOrder[i].HeroId;
                        req.hero_pos.Add(fi);
                    }
                }

                req.type = (int)m_ModelData.EmbattleEnterType;
                DOAService.Instance.CallRemote(Command.REQ_UP_PVEFORMATION, req, Command.RET_CODE_FORMATION, (byte[] msg) =>
                {
                    RetUpFormatCode ret = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
                    // A return code of 0 means the save worked, and FightPowerChange is dispatched
                    // so power displays refresh.
                    if (ret.retcode == 0)
                    {
                        EventBus.Instance.Dispatch("FightPowerChange");
                    }
                });
            }
            else
            {
                GotoNextView(heroId);
            }
        }

        /// <summary>
        /// Frees every loaded role, destroys the scene root with all slot markers and the loaded
        /// scene, and resets the load flag. m_CharacterRootList keeps stale entries until InitData
        /// clears it.
        /// </summary>
        private void Dispose()
        {
            for (int i = 0; i < m_CharacterRootList.Count; i++)
            {
                EmbattleItemCtrl characterEmbattleCtrlTemp = m_CharacterRootList[i].GetComponent<EmbattleItemCtrl>();
                if (characterEmbattleCtrlTemp.Role != null)
                {
                    characterEmbattleCtrlTemp.Role.GetComponent<MainRole>().Dispose();
                }
            }

            m_UINamePosList.Clear();
            Destroy(m_SceneRoot.gameObject);
            // The scene prefab may not have finished loading, so it is destroyed only when
            // present.
            if (m_SceneObj)
            {
                Destroy(m_SceneObj);
            }

            m_IsLoadOK = false;
            _characterOrder = null;
        }

        /// <summary>
        /// Continues StoreEmbattleInfo after the formation sync, and only when that call set
        /// m_CanGoto.
        /// </summary>
        private void OnFinishSyncEmbattleInfo(SimpleEvent se)
        {
            if (m_CanGoto)
            {
                GotoNextView(m_SelectHeroId);
            }
        }
    }
}
