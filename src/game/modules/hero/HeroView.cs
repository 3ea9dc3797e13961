/*
 * Drives a hero-cultivation screen. Open sorts and shows the hero list, selects the hero that
 * matches the model's heroid, starts three asynchronous prefab loads for the scenes and effects,
 * and opens one tab's sub-view. Each sub-view is loaded from a prefab on first use and then cached
 * by tag name. Selecting a list cell stores the index in _curIndex, which most methods use to read
 * _listdata; it also refreshes the attribute texts and reloads the 3D role, placed from the hero's
 * nine-value hero_developed_station array. Load callbacks destroy what they receive when
 * ModuleVoAssemble.Hero.State is 0. The "Panel_grade_zh" tab swaps the drag-rotatable role for a
 * fixed pose and tweened camera (SetRoleGene), which ResetRoleGene undoes.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.roleFactory;
using game.common.ui.events;
using game.data;
using game.modules.gamemain;
using game.modules.Skill;
using UnityChan;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace game.modules.hero
{
    public class HeroView : jalvonia.game.common.ui.ViewBase
    {
        /// <summary>
        /// Assigned in Open and cleared in Back; Close does not clear it.
        /// </summary>
        public static HeroView Instance { get; private set; }

        /// <summary>
        /// Seven star images, Image_star1 to Image_star7 under Panel_star, filled in Awake;
        /// ShowStarLevelEffect indexes it with starLevel - 1.
        /// </summary>
        private GameObject[] _star;

        /// <summary>
        /// One item per HeroCommon.TagboardName entry, in the same order; each is bound to
        /// ClickTagboardHandler.
        /// </summary>
        private TagboardItme[] _tagboard;

        /// <summary>
        /// Sub-view of the visible tab; null until the first ChangeAction, so methods that call it
        /// unguarded need a tab opened first.
        /// </summary>
        private HeroSubViewBase _curSubView;

        /// <summary>
        /// The same list object passed to SetListData (HeroDataManager.Instance.HeroDataList in
        /// Open), not a copy, so re-sorting that list reorders what _curIndex points at.
        /// </summary>
        public List<HeroData> _listdata;

        /// <summary>
        /// Model given to Open, or a fresh one; SelectListHandler and SetTagName write the current
        /// hero id and tag back into it.
        /// </summary>
        private HeroViewModel _heroViewModel;

        private SuperList _heroList;

        private Text Text_hero_name;

        private GameObject Image_zizi;

        private GameObject Image_hero_zy;

        private Text Text_property_zdl_num;

        private Text Text_property_gjl_num;

        private Text Text_property_sml_num;

        private Text Text_property_fyl_num;

        private GameObject Image_grade_left;

        private GameObject Image_grade_right;

        private GameObject Image_hero;

        /// <summary>
        /// Role model of the selected hero; replaced in loadRoleOk and disposed in Close.
        /// </summary>
        public UIRole _curRole;

        /// <summary>
        /// Reset to 0 whenever the background scene finishes loading; drag offsets are subtracted
        /// from it in Update.
        /// </summary>
        private float _startBottomRotationY;

        public GameObject Panel_hero_info;

        /// <summary>
        /// -1 until Open selects a hero; afterwards an index into _listdata that most methods read
        /// without a bounds check, so it must be valid before they run.
        /// </summary>
        public int _curIndex = -1;

        /// <summary>
        /// Tag of the visible sub-view; the value "Panel_grade_zh" disables drag rotation, hides
        /// Panel_property and switches the role to the pose set by SetRoleGene.
        /// </summary>
        private string _curTagName;

        private GameObject eff_level_02;

        private GameObject eff_jiaxing_01;

        private GameObject _mouseImage;

        /// <summary>
        /// Maps each of the four attribute Text fields to the TextValueEffect added to it in Awake;
        /// ShowParamEffect looks texts up here.
        /// </summary>
        private Dictionary<Text, TextValueEffect> _tte = new Dictionary<Text, TextValueEffect>();

        /// <summary>
        /// Role rotation taken from elements 3 to 5 of hero_developed_station, rewritten on every
        /// role load or reset.
        /// </summary>
        private Vector3 _rotRole = new Vector3(0f, 180f, 0f);

        /// <summary>
        /// This and the next three fields are the last shown FightPower, attack, hp and defence;
        /// LevelRefreshView compares new values against them to decide which numbers flash.
        /// </summary>
        private int tmpzdl;

        private double tmpgjl;

        private double tmpsml;

        private double tmpfyl;

        private Text Text_add_1;

        private Text Text_add_2;

        private Text Text_add_3;

        private Text Text_add_4;

        private CanvasGroup Text_add_1_cg;

        private CanvasGroup Text_add_2_cg;

        private CanvasGroup Text_add_3_cg;

        private CanvasGroup Text_add_4_cg;

        private GameObject Panel_property;

        public CanvasGroup canvasGroup;

        [UIChild("zhezhao3")]
        public GameObject ZheZhao3;

        /// <summary>
        /// Local position used by HideHeroInfoView to move the role far along x while it stays
        /// active, instead of deactivating it.
        /// </summary>
        private Vector3 hidePos = new Vector3(10000f, 0f, 0f);

        /// <summary>
        /// Role yaw at the moment of a press (or from the station data); Update rotates relative to
        /// this so dragging never accumulates drift.
        /// </summary>
        private float _startRotationY = 191.81f;

        /// <summary>
        /// Euler angles applied during drag; only y changes in Update, x and z keep the values of
        /// the last assignment.
        /// </summary>
        private Vector3 _nowRoleRotation = new Vector3(4.9f, 170.76f, 359.5f);

        private Vector3 _nowBottomRotation = new Vector3(270f, 0f, 0f);

        /// <summary>
        /// Station position from elements 0 to 2 of hero_developed_station; HideInfoView and
        /// ShowHeroInfoView put the role's local position back to it.
        /// </summary>
        private Vector3 showPos;

        [UIChild("btn_onekey")]
        private GameObject oneKeyBtn;

        [UIChild("Text_onekey")]
        private Text oneKeyText;
        [UIChild("Panel_frame_bj")]
        public GameObject panelFrameBJ;
        
        /// <summary>
        /// Tab remembered across Open calls on this instance and used when the model carries no
        /// tagName; Back clears it.
        /// </summary>
        private string lastEnterTagName;

        public GameObject _heroBgScene;

        public GameObject _heroStarUpScene;

        /// <summary>
        /// This and the next field save the P_Map_Main_Show child's transform at load, so
        /// ResetUpStarScenePos can undo ZeroStarUpScenePosAndRolePos.
        /// </summary>
        public Vector3 _heroStarUpScenePos;

        public Quaternion _heroStarUpSceneRotation;

        public GameObject EffBodyShengXing;

        /// <summary>
        /// True between a press and a release on mouse_image; Update rotates the role only while it
        /// is set.
        /// </summary>
        private bool _mouseIsDown;

        private float _mouseDownX;

        private DepthOfFieldDeprecated _depthOfFieldDeprecated;

        /// <summary>
        /// Duration in seconds of the camera tweens started by SetRoleGene, moving toward
        /// _genePosCamera and _geneRotCamera.
        /// </summary>
        private float _geneTime = 0.3f;

        private Vector3 _genePosCamera = new Vector3(6.95f, 2.28f, 0.57f);

        private Vector3 _geneRotCamera = new Vector3(8.5f, 0f, 0f);

        private readonly Vector2 tempv2 = new Vector2(0f, -40f);

        /// <summary>
        /// Tween ids for the gene camera and pose; 0 means no tween is held, and ResetRoleGene
        /// stops and zeroes each non-zero one.
        /// </summary>
        private int _geneTweenid;

        private int _geneTweenid1;

        private int _geneTweenid2;

        private int _geneTweenid3;

        private int _geneTweenid4;

        private int _geneTweenid5;

        private int _geneTweenid6;

        /// <summary>
        /// Set once SetRoleGene has moved the camera, so repeated calls do not restart the camera
        /// tween; SetMainCamera clears it.
        /// </summary>
        private bool _isGeneCamera;
        
        /// <summary>
        /// Sub-views keyed by tag name; an entry is added only by the CheckAction load callback and
        /// kept until the view is destroyed.
        /// </summary>
        private Dictionary<string, HeroSubViewBase> _subView = new Dictionary<string, HeroSubViewBase>();

        /// <summary>
        /// Whichever popup (quality or debris) was shown last; HideInfoView hides only this one.
        /// </summary>
        private GameObject _subInfoObject;

        private HeroQualityInfoView _qualityInfo;

        private ExchangeDebrisView _debrisInfo;

        /// <summary>
        /// Resolves every named child once; a child missing from the prefab makes the chained
        /// GetComponent or SetActive calls throw here.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            canvasGroup = gameObject.GetComponent<CanvasGroup>();
            PublicTools.FindChild(gameObject, "Button_icon_sz").SetActive(false);
            PublicTools.FindChild(gameObject, "Button_icon_hz").SetActive(false);
            Panel_property = PublicTools.FindChild(gameObject, "Panel_property");
            Text_add_1 = PublicTools.FindChild(this.gameObject, "Text_add_1").GetComponent<Text>();
            Text_add_2 = PublicTools.FindChild(this.gameObject, "Text_add_2").GetComponent<Text>();
            Text_add_3 = PublicTools.FindChild(this.gameObject, "Text_add_3").GetComponent<Text>();
            Text_add_4 = PublicTools.FindChild(this.gameObject, "Text_add_4").GetComponent<Text>();
            Text_add_1_cg = Text_add_1.gameObject.GetComponent<CanvasGroup>();
            Text_add_2_cg = Text_add_2.gameObject.GetComponent<CanvasGroup>();
            Text_add_3_cg = Text_add_3.gameObject.GetComponent<CanvasGroup>();
            Text_add_4_cg = Text_add_4.gameObject.GetComponent<CanvasGroup>();
            // The four add texts start hidden.
            Text_add_1.gameObject.SetActive(false);
            Text_add_2.gameObject.SetActive(false);
            Text_add_3.gameObject.SetActive(false);
            Text_add_4.gameObject.SetActive(false);
            Image_grade_left = PublicTools.FindChild(this.gameObject, "Image_grade_left");
            UIEventListener.Get(Image_grade_left).onClick = OnLeftClick;
            Image_grade_right = PublicTools.FindChild(this.gameObject, "Image_grade_right");
            UIEventListener.Get(Image_grade_right).onClick = OnRightClick;
            Panel_hero_info = PublicTools.FindChild(this.gameObject, "Panel_hero_info");

			GameObject panel_star = PublicTools.FindChild (this.gameObject, "Panel_star");
			// Exactly seven slots, matching Image_star1 to Image_star7.
			this._star = new GameObject[7];
			int i;
			for (i = 0; i < 7; i++) {
				this._star [i] = PublicTools.FindChild (panel_star, "Image_star" + (i + 1));
			}
			int tagboardLen = HeroCommon.TagboardName.Length;
			_tagboard = new TagboardItme[tagboardLen];
			for (int i2 = 0; i2 < tagboardLen; i2++)
			{
                // Each item keeps its tag name and calls ClickTagboardHandler with it when
                // clicked.
                TagboardItme tagboardItme = new TagboardItme(PublicTools.FindChild(this.gameObject, HeroCommon.TagboardName[i2]), HeroCommon.TagboardName[i2], ClickTagboardHandler);

                _tagboard[i2] = tagboardItme;
            }

			this._heroList = PublicTools.FindChild(this.gameObject, "Image_grade_frame6").GetComponent<SuperList>();
			// Open clears and re-sets this handler around SetSelectedIndex.
			this._heroList.CellClickIndexHandle = new Action<int>(SelectListHandler);
			Text_hero_name = PublicTools.FindChild(this.gameObject, "Text_hero_name").GetComponent<Text>();
			Image_zizi = PublicTools.FindChild(this.gameObject, "Image_zizi");
			Image_hero_zy = PublicTools.FindChild(this.gameObject, "Image_hero_zy");
			Text_property_zdl_num = PublicTools.FindChild(this.gameObject, "Text_property_zdl_num").GetComponent<Text>();
			// Dictionary.Add throws on a duplicate key; this holds because Unity calls Awake once
			// per component instance.
			this._tte.Add(this.Text_property_zdl_num, this.Text_property_zdl_num.gameObject.AddComponent<TextValueEffect>());
			this.Text_property_gjl_num = PublicTools.FindChild(this.gameObject, "Text_property_gjl_num").GetComponent<Text>();
			this._tte.Add(this.Text_property_gjl_num, this.Text_property_gjl_num.gameObject.AddComponent<TextValueEffect>());
			this.Text_property_sml_num = PublicTools.FindChild(this.gameObject, "Text_property_sml_num").GetComponent<Text>();
			this._tte.Add(this.Text_property_sml_num, this.Text_property_sml_num.gameObject.AddComponent<TextValueEffect>());
			this.Text_property_fyl_num = PublicTools.FindChild(this.gameObject, "Text_property_fyl_num").GetComponent<Text>();
			this._tte.Add(this.Text_property_fyl_num, this.Text_property_fyl_num.gameObject.AddComponent<TextValueEffect>());
			eff_level_02 = PublicTools.FindChild(this.gameObject, "eff_level_02");
			// Both effects start hidden and are shown only by ShowLevelEffect and
			// ShowStarLevelEffect.
			eff_level_02.SetActive(false);
			eff_jiaxing_01 = PublicTools.FindChild(this.gameObject, "eff_jiaxing_01");
			eff_jiaxing_01.SetActive(false);
			_mouseImage = PublicTools.FindChild(this.gameObject, "mouse_image");
			// Press and release on mouse_image start and stop the drag rotation handled in Update.
			UIEventListener.Get(this._mouseImage).onDown = new Action<GameObject>(this.onDownMouseImage);
			UIEventListener.Get(this._mouseImage).onUp = new Action<GameObject>(this.onUpMouseImage);
			UIEventListener.Get(this._mouseImage).onClick = new Action<GameObject>(this.OnMouseImageClick);
		}

        /// <summary>
        /// Scrolls the list four cells forward from the selection without changing the selection;
        /// with _curIndex 2 it asks DisplayIndex for 6.
        /// </summary>
        private void OnRightClick(GameObject gameObject)
        {
            _heroList.DisplayIndex(_curIndex + 4);
            SoundPlay.Instance.PlayEffectByID(5);
        }

        /// <summary>
        /// Scrolls four cells back; with _curIndex 2 the value passed is -2, and what DisplayIndex
        /// makes of a negative index is left to SuperList.
        /// </summary>
        private void OnLeftClick(GameObject gameObject)
        {
            _heroList.DisplayIndex(_curIndex - 4);
            SoundPlay.Instance.PlayEffectByID(5);
        }

		/// <summary>
		/// Forwards the re-top notice to the visible sub-view as well.
		/// </summary>
		public override void ReTop()
		{
			base.ReTop ();
			if (_curSubView != null) {
				_curSubView.ReTop ();
			}
		}

		/// <summary>
		/// Hides the star-up body effect each time the view becomes active, so it is shown only by
		/// EnableStarUPEffect.
		/// </summary>
		private void OnEnable ()
		{
			if (EffBodyShengXing != null) {
				EffBodyShengXing.SetActive (false);
			}
		}

        /// <summary>
        /// Re-sorts the shared hero list after a reconnect; the list widget is not fed again here.
        /// </summary>
        private void onReconnectSuccess(SimpleEvent e)
        {
            CommonTool.SortHeroDataList();
        }

        /// <summary>
        /// Order matters: the model fallback must precede base.Open, the tab is opened before the
        /// list exists (SetDataToSubView skips a null list), and the final SelectListHandler pushes
        /// the chosen hero to that sub-view. The click handler is removed around SetSelectedIndex
        /// so that, if SuperList fires it there, the selection is not handled twice.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            //新手引导
            if(Guide.isStart && Guide.Instance.nowIndex == 20101)
            {
                Guide.Instance.gameObject.SetActive(true);
            }
            Instance = this;
            // A missing or differently typed model becomes a fresh HeroViewModel, so
            // _heroViewModel below is never null.
            model = (model as HeroViewModel) ?? new HeroViewModel();
            base.Open(model);
            EventBus.Instance.Add("RECONNECT_SUCCESS", onReconnectSuccess);
            UpdateTagboard();
            _heroViewModel = (model as HeroViewModel);
            initScene();
            // Precedence example: model tagName null and lastEnterTagName "X" gives "X"; both null
            // gives "Panel_grade_dw".
            string tagName = _heroViewModel.tagName ?? lastEnterTagName ?? "Panel_grade_dw";
            CheckAction(tagName);
            CommonTool.SortHeroDataList();
            SetListData(HeroDataManager.Instance.HeroDataList);
            // heroid 0 or no match yields index 0, so the first hero is selected.
            _curIndex = GetIndexById(_heroViewModel.heroid);
            _heroList.DisplayIndex(_curIndex);
            _heroList.CellClickIndexHandle = null;
            _heroList.SetSelectedIndex(_curIndex);
            _heroList.CellClickIndexHandle = new Action<int>(SelectListHandler);
            SelectListHandler(_curIndex);
        }

        /// <summary>
        /// Ignored while the star sub-view animation plays; otherwise forgets the remembered tab as
        /// well as the static instance.
        /// </summary>
        public override void Back()
        {
            if (HeroStarSubView.IsPlayingAnimations)
            {
                return;
            }
            Instance = null;
            lastEnterTagName = null;
            base.Back();
        }

        /// <summary>
        /// Starts three asynchronous loads; each callback stores its object only if the module
        /// state is non-zero by then.
        /// </summary>
        private void initScene()
        {
            MainGamePool.Instance.GetHeroRotateScene(RotateSceneType.Cultivate, LoadSceneOk);
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_changjing_shengxing.prefab", LoadStarUpSceneOk);
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/skill/eff_body_shengxing.prefab", LoadStarUpEffectOk);
        }

        /// <summary>
        /// Keeps the rotate scene under MainLayer, resets the bottom rotation for the new scene and
        /// puts the camera in its default pose.
        /// </summary>
        private void LoadSceneOk(GameObject go)
        {
            if (ModuleVoAssemble.Hero.State == 0)
            {
                GameObject.Destroy(go);
            }
            else
            {
                go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
                _heroBgScene = go;
                _startBottomRotationY = 0f;
                _nowBottomRotation = new Vector3(270f, 0f, 0f);
                SetMainCamera();
            }
        }

        /// <summary>
        /// The star-up scene starts hidden until HeroUpStarSceneEnable(true); its P_Map_Main_Show
        /// child's original transform is saved for later restore.
        /// </summary>
        private void LoadStarUpSceneOk(GameObject go)
        {
            if (ModuleVoAssemble.Hero.State == 0)
            {
                GameObject.Destroy(go);
            }
            else
            {
                go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
                _heroStarUpScene = go;
                _heroStarUpScene.SetActive(false);
                Transform transform = go.transform.FindChild("P_Map_Main_Show");
                if ((bool)transform)
                {
                    _heroStarUpScenePos = transform.localPosition;
                    _heroStarUpSceneRotation = transform.rotation;
                }
            }
        }

        /// <summary>
        /// The body effect is parented to HeroLayer, with the role models, and starts hidden.
        /// </summary>
        private void LoadStarUpEffectOk(GameObject go)
        {
            if (ModuleVoAssemble.Hero.State == 0)
            {
                GameObject.Destroy(go);
            }
            else
            {
                go.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                EffBodyShengXing = go;
                EffBodyShengXing.SetActive(false);
            }
        }

        /// <summary>
        /// Records the press x and the role's current yaw so Update can rotate relative to them;
        /// ignored on the "Panel_grade_zh" tab, which has its own fixed pose.
        /// </summary>
        private void onDownMouseImage(GameObject go)
        {
            if (!(_curTagName == "Panel_grade_zh"))
            {
                _mouseDownX = Input.mousePosition.x;
                if (_curRole != null)
                {
                    _startRotationY = _curRole.transform.eulerAngles.y;
                }
                _mouseIsDown = true;
            }
        }

        private void OnMouseImageClick(GameObject go)
        {
            if (_curTagName == "Panel_grade_zh")
            {
                return;
            }
            if (_listdata[_curIndex] != null && !(_curTagName == "Panel_grade_zh"))
            {
            }
        }

        private void onUpMouseImage(GameObject go)
        {
            if (!(_curTagName == "Panel_grade_zh"))
            {
                _mouseIsDown = false;
            }
        }

        /// <summary>
        /// Each pixel of horizontal drag turns the role 0.8 degrees the other way: press at x 500
        /// with yaw 180, move to 600, offset 100, yaw 180 - 80 = 100.
        /// </summary>
        private void Update()
        {
            if (_mouseIsDown)
            {
                float x = Input.mousePosition.x;
                float num = x - _mouseDownX;
                if (_curRole != null)
                {
                    _nowRoleRotation.y = (_startRotationY - num * 0.8f);
                    _curRole.transform.eulerAngles = _nowRoleRotation;
                    _nowBottomRotation.y = (_startBottomRotationY - num * 0.8f);
                }
            }
        }

        /// <summary>
        /// Puts the main camera in a fixed pose and field of view and clears _isGeneCamera, so the
        /// next SetRoleGene tweens the camera again; does nothing without a main camera.
        /// </summary>
        public void SetMainCamera()
        {
            if (UnityEngine.Camera.main != null)
            {
                _isGeneCamera = false;
                UnityEngine.Camera.main.transform.position = new Vector3(7.35f, 5.29f, -21.94f);
                UnityEngine.Camera.main.transform.eulerAngles = new Vector3(8.0325f, 0f, 0f);
                CameraTool.SetCameraFieldOfView(UnityEngine.Camera.main, 4f);
            }
        }

        /// <summary>
        /// ResetRoleGene runs before the role is disposed, while _curRole and _curIndex still point
        /// at the selection. The background scene goes back to MainGamePool instead of being
        /// destroyed, while the star-up scene is destroyed.
        /// </summary>
        public override void Close()
        {
            EventBus.Instance.Remove("RECONNECT_SUCCESS", onReconnectSuccess);
            ResetRoleGene(true);
            UIRolePlayManager.Instance.Dispose();
            if (_curSubView != null)
            {
                _curSubView.CloseSubPanel();
            }
            SuperFunction.Instance.RemoveEventListener(eff_jiaxing_01);
            eff_jiaxing_01.SetActive(false);
            SuperFunction.Instance.RemoveEventListener(eff_level_02);
            eff_level_02.SetActive(false);
            SkillDataManager.Instance.InitSkillRedDotData();
            if (_curRole != null)
            {
                _curRole.Dispose();
                _curRole = null;
            }
            if (_heroBgScene != null)
            {
                MainGamePool.Instance.RecicleRotateScene();
                _heroBgScene = null;
            }
            if (_heroStarUpScene != null)
            {
                UnityEngine.Object.Destroy(_heroStarUpScene);
                _heroStarUpScene = null;
            }
            if (_depthOfFieldDeprecated != null)
            {
                _depthOfFieldDeprecated.enabled = false;
                _depthOfFieldDeprecated = null;
            }
            DOALayerManager.Instance.HeroLayer.SetActive(true);
        }

        /// <summary>
        /// Stores the current hero id and the given tag in the model, so a later Open with this
        /// model starts on that tag.
        /// </summary>
        public void SetTagName(string tagName)
        {
            _heroViewModel.heroid = _listdata[_curIndex].heroObj.ID;
            _heroViewModel.tagName = tagName;
        }

        /// <summary>
        /// starLevel must be 1 to 7 to index _star; the effect moves under that star's parent and,
        /// on its "effect_stop" event, unsubscribes, hides itself and calls backCall.
        /// </summary>
        public void ShowStarLevelEffect(int starLevel, Action backCall)
        {
            eff_jiaxing_01.transform.SetParent(_star[starLevel - 1].transform.parent, false);
            eff_jiaxing_01.SetActive(true);
            SuperFunction.Instance.AddEventListener(eff_jiaxing_01, "effect_stop", delegate(SuperEvent e)
            {
                SuperFunction.Instance.RemoveEventListener(e.target);
                e.target.SetActive(false);
                backCall();
            });
        }

        /// <summary>
        /// Does nothing while the effect is already playing, so repeated calls never stack
        /// "effect_stop" listeners.
        /// </summary>
        public void ShowLevelEffect()
        {
            if (!eff_level_02.activeSelf)
            {
                eff_level_02.SetActive(true);
                SuperFunction.Instance.AddEventListener(eff_level_02, "effect_stop", delegate(SuperEvent e)
                {
                    SuperFunction.Instance.RemoveEventListener(e.target);
                    eff_level_02.SetActive(false);
                });
            }
        }

        /// <summary>
        /// Linear scan returning the first hero whose heroInfoAll.hero.typeID equals heroid; heroid
        /// 0 or no match gives 0, e.g. typeIDs [7, 9, 9] with heroid 9 gives 1.
        /// </summary>
        private int GetIndexById(int heroid)
        {
            int result = 0;
            if (heroid != 0)
            {
                int i = 0;
                int count = _listdata.Count;
                while (i < count)
                {
                    HeroData heroData = _listdata[i];
                    if (heroData.heroInfoAll.hero.typeID == heroid)
                    {
                        result = i;
                        break;
                    }
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// The list is initialised with its cell type before data is set, and it holds the same
        /// list object as _listdata.
        /// </summary>
        private void SetListData(List<HeroData> data)
        {
            _listdata = data;
            _heroList.Init<HeroCultivateListHeroViewCell>();
            _heroList.SetData(_listdata);
        }

        /// <summary>
        /// Ignored while the star animation plays. The tmp baselines are taken from the newly
        /// selected hero before any refresh, so a later LevelRefreshView compares against this hero
        /// and not the previous one.
        /// </summary>
        private void SelectListHandler(int index)
        {
            if (HeroStarSubView.IsPlayingAnimations)
            {
                return;
            }
            HideInfoView();
            _curIndex = index;
            UIRolePlayManager.Instance.Dispose();
            HeroData heroData = _listdata[_curIndex];
            tmpzdl = heroData.FightPower;
            tmpgjl = heroData.GetStaticAttributeShow(AttributeType.attack);
            tmpsml = heroData.GetStaticAttributeShow(AttributeType.hp);
            tmpfyl = heroData.GetStaticAttributeShow(AttributeType.defence);
            _heroViewModel.heroid = heroData.ID;
            SetDataToSubView();
            RefreshHeroView();
            ShowRedDot();
        }

        /// <summary>
        /// Graphic raycasting is turned off under key "addRole" while the role loads; loadRoleOk
        /// turns it back on first, even when it discards the role.
        /// </summary>
        private void RefreshHeroView()
        {
            RefreshAttView();
            SuperGraphicRaycast.SetIsOpen(false, "addRole");
            RoleFactory.Instance.GetUIRole(_listdata[_curIndex].ModelObj, loadRoleOk);
        }

        /// <summary>
        /// Reads _listdata[_curIndex] when the load finishes, so the pose follows the selection at
        /// that moment. hero_developed_station needs at least nine values: 0-2 position, 3-5
        /// rotation, 6-8 scale; e.g. [1,0,2, 0,180,0, 1,1,1] places the role at (1,0,2) facing yaw
        /// 180 at unit scale.
        /// </summary>
        private void loadRoleOk(UIRole go)
        {
            SuperGraphicRaycast.SetIsOpen(true, "addRole");
            if (ModuleVoAssemble.Hero.State == 0)
            {
                go.Dispose();
            }
            else
            {
                if (_curRole != null)
                {
                    _curRole.Dispose();
                    _curRole = null;
                }
                go.gameObject.SetActive(true);
                _curRole = go;
                float[] hero_developed_station = StaticData.GetData<HeroCameraObj>(_listdata[_curIndex].heroObj.ID).hero_developed_station;
                showPos = new Vector3(hero_developed_station[0], hero_developed_station[1], hero_developed_station[2]);
                Vector3 vector = new Vector3(hero_developed_station[3], hero_developed_station[4], hero_developed_station[5]);
                Vector3 vector2 = new Vector3(hero_developed_station[6], hero_developed_station[7], hero_developed_station[8]);
                _rotRole.Set(vector.x, vector.y, vector.z);
                _startRotationY = vector.y;
                _nowRoleRotation = _rotRole;
                _curRole.transform.position = showPos;
                _curRole.transform.eulerAngles = vector;
                _curRole.transform.localScale = vector2;
                // Parenting with worldPositionStays false keeps the transform values just set,
                // which then count relative to HeroLayer.
                _curRole.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                _curRole.heroObjConfigId = _listdata[_curIndex].heroObj.ID;
                _curRole.initMyselfEffect();
                // On this tab the role takes the pose from SetRoleGene instead of the animation
                // played by UIRolePlayManager.
                if (_curTagName == "Panel_grade_zh")
                {
                    SetRoleGene();
                }
                else
                {
                    UIRolePlayManager.Instance.PlayRole(_listdata[_curIndex].fashionData, _curRole);
                }
            }
        }

        /// <summary>
        /// Puts the role and the star-up scene's P_Map_Main_Show child at the origin with no
        /// rotation; ResetCurrentRolePosition and ResetUpStarScenePos put them back.
        /// </summary>
        public void ZeroStarUpScenePosAndRolePos()
        {
            if (_curRole != null)
            {
                _curRole.transform.localPosition = Vector3.zero;
                _curRole.transform.rotation = Quaternion.identity;
                _curRole.transform.localScale = Vector3.one;
            }
            if (_heroStarUpScene != null)
            {
                Transform transform = _heroStarUpScene.transform.FindChild("P_Map_Main_Show");
                if ((bool)transform)
                {
                    transform.localPosition = Vector3.zero;
                    transform.rotation = Quaternion.identity;
                }
            }
        }

        /// <summary>
        /// Same nine-value layout as in loadRoleOk; _curRole must already exist, since it is used
        /// without a null check.
        /// </summary>
        public void ResetCurrentRolePosition()
        {
            float[] hero_developed_station = StaticData.GetData<HeroCameraObj>(_listdata[_curIndex].heroObj.ID).hero_developed_station;
            Vector3 vector = new Vector3(hero_developed_station[0], hero_developed_station[1], hero_developed_station[2]);
            Vector3 vector2 = new Vector3(hero_developed_station[3], hero_developed_station[4], hero_developed_station[5]);
            Vector3 vector3 = new Vector3(hero_developed_station[6], hero_developed_station[7], hero_developed_station[8]);
            _rotRole.Set(vector2.x, vector2.y, vector2.z);
            _startRotationY = vector2.y;
            _nowRoleRotation = _rotRole;
            _curRole.transform.position = vector;
            _curRole.transform.eulerAngles = vector2;
            _curRole.transform.localScale = vector3;
            _curRole.PlayAnim("idle");
        }

        /// <summary>
        /// Restores the child transform saved in LoadStarUpSceneOk; it has no effect if the scene
        /// or child is missing.
        /// </summary>
        public void ResetUpStarScenePos()
        {
            if (_heroStarUpScene != null)
            {
                Transform transform = _heroStarUpScene.transform.FindChild("P_Map_Main_Show");
                if ((bool)transform)
                {
                    transform.localPosition = _heroStarUpScenePos;
                    transform.rotation = _heroStarUpSceneRotation;
                }
            }
        }

        public void HeroBGSceneEnable(bool enable)
        {
            if (_heroBgScene != null)
            {
                _heroBgScene.SetActive(enable);
            }
        }

        public void HeroUpStarSceneEnable(bool enable)
        {
            if (_heroStarUpScene != null)
            {
                _heroStarUpScene.SetActive(enable);
            }
        }

        public void EnableStarUPEffect(bool enable)
        {
            if (EffBodyShengXing != null)
            {
                EffBodyShengXing.SetActive(enable);
            }
        }

        /// <summary>
        /// Restores only the alpha to fully visible; other CanvasGroup flags are left as they are.
        /// </summary>
        public void ResetCurrentCanvasGroup()
        {
            canvasGroup.alpha = 1f;
        }

        /// <summary>
        /// ResetRoleGene(false) stops earlier tweens and resets the pose but leaves the camera.
        /// SpringManager is turned off for the pose and back on by ResetRoleGene. gene_rotate_zb
        /// gives the position (0-2) and rotation (3-5). On first entry the camera jumps to a fixed
        /// pose and tweens over _geneTime to _genePosCamera, and the target rotation is passed
        /// through MathTool.getMinRoate with the station rotation.
        /// </summary>
        private void SetRoleGene()
        {
            UIRolePlayManager.Instance.Dispose();
            ResetRoleGene(false);
            if (_curRole != null)
            {
                SpringManager component = _curRole.gameObject.GetComponent<SpringManager>();
                if (component != null)
                {
                    component.enabled = false;
                }
                float[] gene_rotate_zb = _listdata[_curIndex].heroObj.gene_rotate_zb;
                Vector3 vector = new Vector3(gene_rotate_zb[0], gene_rotate_zb[1], gene_rotate_zb[2]);
                Vector3 vector2 = new Vector3(gene_rotate_zb[3], gene_rotate_zb[4], gene_rotate_zb[5]);
                if (!_isGeneCamera)
                {
                    _isGeneCamera = true;
                    float[] hero_developed_station = StaticData.GetData<HeroCameraObj>(_listdata[_curIndex].heroObj.ID).hero_developed_station;
                    Vector3 vector3 = new Vector3(hero_developed_station[0], hero_developed_station[1], hero_developed_station[2]);
                    Vector3 vector4 = new Vector3(hero_developed_station[3], hero_developed_station[4], hero_developed_station[5]);
                    vector2 = MathTool.getMinRoate(vector4, vector2);
                    UnityEngine.Camera.main.transform.position = new Vector3(7.62f, 3.35f, -5.65f);
                    UnityEngine.Camera.main.transform.eulerAngles = new Vector3(10f, 0f, 0f);
                    CameraTool.SetCameraFieldOfView(UnityEngine.Camera.main, 10f);
                    // Completion callbacks zero their ids so ResetRoleGene will not remove a
                    // finished tween.
                    _geneTweenid4 = SuperTween.Instance.To(UnityEngine.Camera.main.transform.position, _genePosCamera, _geneTime, delegate(Vector3 value2)
                    {
                        UnityEngine.Camera.main.transform.position = value2;
                    }, delegate
                    {
                        _geneTweenid4 = 0;
                    });
                    _geneTweenid6 = SuperTween.Instance.To(UnityEngine.Camera.main.transform.eulerAngles, _geneRotCamera, _geneTime, delegate(Vector3 value2)
                    {
                        UnityEngine.Camera.main.transform.eulerAngles = value2;
                    }, delegate
                    {
                        _geneTweenid6 = 0;
                    });
                }
                _curRole.transform.position = vector;
                _curRole.transform.eulerAngles = vector2;
                _curRole.PlayAnim("holdhand");
                int gene_type = StaticData.GetData<GeneObj>(_listdata[_curIndex].heroObj.gene_type[0]).gene_type;
            }
        }

        /// <summary>
        /// Stops every held tween and returns the role to its station position, rotation and idle
        /// animation with SpringManager on. The two camera tweens (4 and 6) use Remove, the others
        /// RemoveToEnd.
        /// </summary>
        private void ResetRoleGene(bool isChangeAction)
        {
            if (_geneTweenid > 0)
            {
                SuperTween.Instance.RemoveToEnd(_geneTweenid);
                _geneTweenid = 0;
            }
            if (_geneTweenid1 > 0)
            {
                SuperTween.Instance.RemoveToEnd(_geneTweenid1);
                _geneTweenid1 = 0;
            }
            if (_geneTweenid2 > 0)
            {
                SuperTween.Instance.RemoveToEnd(_geneTweenid2);
                _geneTweenid2 = 0;
            }
            if (_geneTweenid3 > 0)
            {
                SuperTween.Instance.RemoveToEnd(_geneTweenid3);
                _geneTweenid3 = 0;
            }
            if (_geneTweenid4 > 0)
            {
                SuperTween.Instance.Remove(_geneTweenid4);
                _geneTweenid4 = 0;
            }
            if (_geneTweenid6 > 0)
            {
                SuperTween.Instance.Remove(_geneTweenid6);
                _geneTweenid6 = 0;
            }
            if (_geneTweenid5 > 0)
            {
                SuperTween.Instance.RemoveToEnd(_geneTweenid5);
                _geneTweenid5 = 0;
            }
            if (_curRole != null)
            {
                float[] hero_developed_station = StaticData.GetData<HeroCameraObj>(_listdata[_curIndex].heroObj.ID).hero_developed_station;
                Vector3 vector = new Vector3(hero_developed_station[0], hero_developed_station[1], hero_developed_station[2]);
                Vector3 vector2 = new Vector3(hero_developed_station[3], hero_developed_station[4], hero_developed_station[5]);
                SpringManager component = _curRole.gameObject.GetComponent<SpringManager>();
                if (component != null)
                {
                    component.enabled = true;
                }
                _curRole.transform.position = vector;
                _curRole.transform.eulerAngles = vector2;
                _curRole.PlayAnim("idle");
            }
            // Only callers that leave the gene pose pass true to restore the default camera;
            // SetRoleGene passes false because it places the camera itself.
            if (isChangeAction)
            {
                SetMainCamera();
            }
        }

        /// <summary>
        /// _curSubView must be set, since it is used without a null check.
        /// </summary>
        public void RefreshAttSubView()
        {
            _curSubView.RefreshSubView();
            RefreshAttView();
        }

        /// <summary>
        /// Throws if _curIndex is not a valid index of _listdata.
        /// </summary>
        public HeroData CurrentHeroData
        {
            get { return _listdata[_curIndex]; }
        }

        /// <summary>
        /// Redraws the list cell and every header field for the current hero and resets the tmp
        /// baselines. Aptitude frame example: aptitude_color 35 gives 35 / 10 = 3, 3 % 10 = 3, plus
        /// 1, so "head_4".
        /// </summary>
        public void RefreshAttView()
        {
            HeroData heroData = _listdata[_curIndex];
            this._heroList.UpdateItemAt(this._curIndex, heroData);
            //数据
			TextureUtil.SetImageWithPng (this.Image_hero_zy, "hero_career_new_" + heroData.heroObj.career, GameUIPath.Common, null);
            heroData.SetHeroName(this.Text_hero_name);
            this.Text_property_zdl_num.text = heroData.FightPower.ToString();
            this.Text_property_gjl_num.text = heroData.GetStaticAttributeShow(AttributeType.attack).ToString();
            this.Text_property_sml_num.text = heroData.GetStaticAttributeShow(AttributeType.hp).ToString();
            this.Text_property_fyl_num.text = heroData.GetStaticAttributeShow(AttributeType.defence).ToString();
			TextureUtil.SetImageWithPng (this.Image_zizi, "head_" + (heroData.heroObj.aptitude_color / 10 % 10 + 1), GameUIPath.Common, null);
            HeroCommon.ShowStar(this._star, heroData.heroInfoAll.hero.star);
            this.tmpzdl = heroData.FightPower;
            this.tmpgjl = heroData.GetStaticAttributeShow(AttributeType.attack);
            this.tmpsml = heroData.GetStaticAttributeShow(AttributeType.hp);
            this.tmpfyl = heroData.GetStaticAttributeShow(AttributeType.defence);
        }

        /// <summary>
        /// Previews stats at level templv by setting tempLevel, flashes each number that differs
        /// from the baseline, then stores the previewed values as the new baseline and sets
        /// tempLevel back to -1. Repeated previews therefore flash only what changed since the
        /// previous call.
        /// </summary>
        public void LevelRefreshView(int templv)
        {
            HeroData heroData = _listdata[_curIndex];
            heroData.tempLevel = templv;
            Text_property_zdl_num.text = heroData.FightPower.ToString();
            Text_property_gjl_num.text = heroData.GetStaticAttributeShow(AttributeType.attack).ToString();
            Text_property_sml_num.text = heroData.GetStaticAttributeShow(AttributeType.hp).ToString();
            Text_property_fyl_num.text = heroData.GetStaticAttributeShow(AttributeType.defence).ToString();
            TextureUtil.SetImageWithPng(Image_zizi, "head_" + (heroData.heroObj.aptitude_color / 10 % 10 + 1), GameUIPath.Common, null);
            if (heroData.FightPower != tmpzdl)
            {
                ShowParamEffect(Text_property_zdl_num);
            }
            if (heroData.GetStaticAttributeShow(AttributeType.attack) != tmpgjl)
            {
                ShowParamEffect(this.Text_property_gjl_num);
            }
            if (heroData.GetStaticAttributeShow(AttributeType.hp) != tmpsml)
            {
                ShowParamEffect(this.Text_property_sml_num);
            }
            if (heroData.GetStaticAttributeShow(AttributeType.defence) != tmpfyl)
            {
                ShowParamEffect(this.Text_property_fyl_num);
            }
            tmpzdl = heroData.FightPower;
            tmpgjl = heroData.GetStaticAttributeShow(AttributeType.attack);
            tmpsml = heroData.GetStaticAttributeShow(AttributeType.hp);
            tmpfyl = heroData.GetStaticAttributeShow(AttributeType.defence);
            heroData.tempLevel = -1;
        }

        private void TweenText(Text t, CanvasGroup cg)
        {
            t.gameObject.SetActive(true);
            Vector2 anchoredPosition = t.rectTransform.anchoredPosition;
            Vector2 vector = anchoredPosition + tempv2;
            t.rectTransform.anchoredPosition = vector;
            SuperTween.Instance.To(vector, anchoredPosition, 0.8f, delegate(Vector2 v2)
            {
                t.rectTransform.anchoredPosition = v2;
            }, delegate
            {
                t.gameObject.SetActive(false);
            });
            SuperTween.Instance.To(1f, 0f, 0.8f, delegate(float value)
            {
                cg.alpha = value;
            }, null);
        }

        /// <summary>
        /// Only the four attribute texts registered in Awake are keys; any other Text throws
        /// KeyNotFoundException.
        /// </summary>
        public void ShowParamEffect(Text t)
        {
            _tte[t].ShowEffect();
        }

        /// <summary>
        /// Tags without an entry in HeroCommon.ActionProfabName are ignored.
        /// </summary>
        private void ClickTagboardHandler(string tagName)
        {
            if (HeroCommon.ActionProfabName.ContainsKey(tagName))
            {
                CheckAction(tagName);
            }
        }

        /// <summary>
        /// HeroCommon.TagboardUnlock must contain tagName. The tag highlight changes at once, even
        /// before a first-time prefab load finishes; during that load raycasts are off under key
        /// "CheckAction", and the callback parents, initialises, caches and then shows the
        /// sub-view. A locked tag only raises an alert with the returned message.
        /// </summary>
        private void CheckAction(string tagName)
        {
            string mes = null;
			if (UserManager.Instance.CheckFuncUnlock(HeroCommon.TagboardUnlock[tagName], out mes))
			{
                CheckTagboard(tagName);
                Action<GameObject> action = delegate(GameObject go)
				{
                    SuperGraphicRaycast.SetIsOpen(true, "CheckAction");
                    HeroSubViewBase component = go.GetComponent<HeroSubViewBase>();
                    go.gameObject.transform.SetParent(gameObject.transform, false);
                    component.Init(this);
                    _subView.Add(tagName, component);
                    ChangeAction(tagName);
                };
                if (!_subView.ContainsKey(tagName))
                {
                    SuperGraphicRaycast.SetIsOpen(false, "CheckAction");
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/" + HeroCommon.ActionProfabName[tagName], action);
                }
                else
                {
                    ChangeAction(tagName);
                }
            }
            else
            {
                AlertPup.Instance().Alert(mes);
            }
        }

		/// <summary>
		/// Every item gets the chosen tag name and decides for itself whether it is the active one.
		/// </summary>
		private void CheckTagboard(string tagName)
		{
			TagboardItme[] array = this._tagboard;
			for (int i = 0; i < array.Length; i++) {
				TagboardItme tagboardItme = array [i];
				tagboardItme.SetActive (tagName);
			}
		}

        /// <summary>
        /// Re-evaluates unlock state on each item; Open calls this before any tab is opened.
        /// </summary>
        private void UpdateTagboard()
        {
            TagboardItme[] array = this._tagboard;
            for (int i = 0; i < array.Length; i++)
            {
                TagboardItme tagboardItme = array[i];
                tagboardItme.UpdateUnlock();
            }
        }
        
        /// <summary>
        /// Does nothing if the tag's sub-view is already shown, apart from remembering the tag.
        /// _curTagName is checked before it is overwritten so that leaving "Panel_grade_zh" can
        /// restore the role and camera; entering it applies the pose only after the new sub-view
        /// has its data.
        /// </summary>
        private void ChangeAction(string tagName)
        {
            lastEnterTagName = tagName;
            if (_curSubView != _subView[tagName])
            {
                SoundPlay.Instance.PlayEffectByID(5);
                if (_curSubView != null)
                {
                    _curSubView.OnHide();
                    _curSubView.gameObject.SetActive(false);
                }
                if (_curTagName == "Panel_grade_zh")
                {
                    ResetRoleGene(true);
                }
                _curTagName = tagName;
                _curSubView = _subView[tagName];
                HideInfoView();
                Panel_property.SetActive(_curTagName != "Panel_grade_zh");
                _curSubView.gameObject.SetActive(true);
                _curSubView.OnShow();
                if(panelFrameBJ != null)
                {
                    panelFrameBJ.SetActive(_curSubView.ShowFrameBJ);
				}
                SetDataToSubView();
                if (_curTagName == "Panel_grade_zh")
                {
                    SetRoleGene();
                }
            }
        }

        /// <summary>
        /// Skipped when no tab is open yet or the list is null or empty, as during the start of
        /// Open.
        /// </summary>
        private void SetDataToSubView()
        {
            if (_curSubView != null && _listdata != null && _listdata.Count > 0)
            {
                _curSubView.SetData(_listdata[_curIndex]);
            }
        }

        /// <summary>
        /// The hero panel is hidden and the role moved to hidePos first. The prefab is loaded and
        /// given a HeroQualityInfoView on first use; later calls reuse it. Both paths record it in
        /// _subInfoObject so HideInfoView can close it.
        /// </summary>
        public void ShowQualityInfoView(QualityEnum qe)
        {
            HideHeroInfoView();
            if (_qualityInfo == null)
            {
                Action<GameObject> action = delegate(GameObject go)
                {
                    _subInfoObject = go;
                    go.transform.SetParent(gameObject.transform, false);
                    _qualityInfo = go.AddComponent<HeroQualityInfoView>();
                    _qualityInfo.Init(this);
                    _qualityInfo.SetData(qe);
                    Animation component = _qualityInfo.GetComponent<Animation>();
                    if (component != null)
                    {
                        component.Play("framebox_in");
                    }
                };
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroCultivateSTRPrefabNew.prefab", action);
            }
            else
            {
                _subInfoObject = _qualityInfo.gameObject;
                _qualityInfo.gameObject.SetActive(true);
                _qualityInfo.SetData(qe);
                Animation component = _qualityInfo.GetComponent<Animation>();
                if (component != null)
                {
                    component.Play("framebox_in");
                }
            }
        }

        /// <summary>
        /// Same pattern as ShowQualityInfoView, with an ExchangeDebrisView opened for the given
        /// hero data.
        /// </summary>
        public void ShowDebrisInfoView(HeroData hd)
        {
            HideHeroInfoView();
            if (_debrisInfo == null)
            {
                Action<GameObject> action = delegate(GameObject go)
                {
                    _subInfoObject = go;
                    go.transform.SetParent(gameObject.transform, false);
                    _debrisInfo = go.AddComponent<ExchangeDebrisView>();
                    _debrisInfo.Open(this, hd);
                };
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroStarLevelPopup1PrefabNew.prefab", action);
            }
            else
            {
                _subInfoObject = _debrisInfo.gameObject;
                _debrisInfo.gameObject.SetActive(true);
                _debrisInfo.Open(this, hd);
            }
        }

        /// <summary>
        /// Acts only while a popup is showing: brings back the hero panel, returns the role to
        /// showPos with its idle animation, then hides the popup.
        /// </summary>
        public void HideInfoView()
        {
            if (_subInfoObject != null && _subInfoObject.activeSelf)
            {
                Panel_hero_info.SetActive(true);
                if (_curRole != null)
                {
                    _curRole.transform.localPosition = showPos;
                    _curRole.PlayAnim("idle");
                }
                _subInfoObject.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The role stays active but moves to hidePos.
        /// </summary>
        public void HideHeroInfoView()
        {
            Panel_hero_info.SetActive(false);
            if (_curRole != null)
            {
                _curRole.transform.localPosition = hidePos;
            }
        }

        public void ShowHeroInfoView()
        {
            Panel_hero_info.SetActive(true);
            if (_curRole != null)
            {
                _curRole.transform.localPosition = showPos;
            }
        }

		/// <summary>
		/// Each tab item updates its red dot for the current hero, so _curIndex must be valid.
		/// </summary>
		public override void ShowRedDot ()
		{
			base.ShowRedDot ();
			TagboardItme[] array = this._tagboard;
			for (int i = 0; i < array.Length; i++) {
				TagboardItme tagboardItme = array [i];
				tagboardItme.SetRedDot (_listdata[_curIndex]);
			}
			this._heroList.RefreshRedDot ();
		}

		/// <summary>
		/// Assigning onClick replaces any handler set before, so only the latest callBack runs.
		/// </summary>
		public void ShowOneKeyBtn (string text, Action<GameObject> callBack)
		{
			this.oneKeyText.text = text;
			UIEventListener.Get(this.oneKeyBtn).onClick = callBack;
			this.oneKeyBtn.SetActive (true);
		}

		/// <summary>
		/// Clears the handler as well as hiding the button, so a stale callback cannot fire.
		/// </summary>
		public void HideOneKeyBtn ()
		{
			UIEventListener.Get(this.oneKeyBtn).onClick = null;
			this.oneKeyBtn.SetActive (false);
		}
    }
}
