/*
 * Plays the full-screen reveal for a hero won in a card draw, then restores the previous UI and
 * camera when it closes. Open saves the main camera state and hides the panels beneath. It also
 * queues the hero's camera clip, animator controller, UI prefab and, when no shared card scene
 * exists, the arena map. Update then requests one queued asset per frame until every load callback
 * has returned. After that the labels are filled, the scene and camera are placed, an optional
 * special effect plays, and the role and camera animation start, with animation events driving the
 * photo, the sounds and finally the ability to close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game.common;
using game.common.roleFactory;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.utils;
using game.common.ui.events;
using AssemblyCSharp;
using game.common.manager;
using UnityEngine.UI;
using jalvonia.game.modules.DrawCard;
using game.modules.drawcard;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.superTween;
using game.common.effect;
using Assets.Scripts.lib.eventBus;
using utils;
using Assets.Scripts.lib.superFunction;
using game.modules.hero;
using Assets.Scripts.lib.animatorFactoty;
using game.modules.fashion;

namespace game.modules.drawcard
{
    /// <summary>
    /// Open and InitData reset the per-reveal state below before each reveal.
    /// </summary>
    public class UIDrawCardShowHeroView : jalvonia.game.common.ui.ViewBase
    {


        /// <summary>
        /// Photo-card animation whose 'over', 'sound_text' and 'sound_pz' events are wired in
        /// Awake; it stays inactive until the camera clip raises 'kacha'.
        /// </summary>
        [UIChild("UICardPhotoShare")]
        private Animator _photoShowAnim;

        /// <summary>
        /// CanvasGroup on the same object: Open sets alpha to 0 and TakePictures raises it to 1 one
        /// frame after activation.
        /// </summary>
        [UIChild("UICardPhotoShare")]
        private CanvasGroup _photoShowAnimCG;

        [UIChild("Image_pz")]
        private Image _quailtyImage;

        [UIChild("Text_nr")]
        private Text _posText;

        [UIChild("Text_cv_name")]
        private Text _cvName;

        [UIChild("Text_zh")]
        private Text _cardHint;

        [UIChild("Panel_share")]
        private GameObject _shareRoot;

        [UIChild("Image_wx")]
        private GameObject _wxBtn;

        [UIChild("Image_pyq")]
        private GameObject _fqBtn;

        [UIChild("Text_zs_num")]
        private Text _sharePrice;

        [UIChild("Text_fxcg")]
        private Text _shareInformation;

        /// <summary>
        /// Star icons; InitView shows the first N, where N is the model's current star count or,
        /// when that is 0 or less, the configured star count.
        /// </summary>
        [UIList("Image_0", 1, 7)]
        private List<GameObject> _starList;

        [UIChild("Text_name")]
        private Text _heroName;

        [UIChild("Image_lb")]
        private GameObject _careerImage;

        /// <summary>
        /// Full-screen click target that closes the view; it stays inactive until the reveal has
        /// finished and closing is allowed.
        /// </summary>
        [UIChild("Click")]
        private GameObject _click;

        /// <summary>
        /// Input mask shown from Open until 0.15 seconds after InitRole has created the role.
        /// </summary>
        [UIChild("Panel_mask")]
        private GameObject Panel_mask;

        private UIRandomCardModel _model;
        private GameObject _role;
        private HeroObj _heroObj;

        /// <summary>
        /// Default fashion config of the hero, read in PreLoad and used for asset paths and IDs in
        /// PreLoad, InitView, InitRole, InitCamera and Close.
        /// </summary>
        private FashionData fashionData;

        private GameObject _roleRoot;
        private Animation _cameraAnim;
        /// <summary>
        /// Set only once the photo animation has ended and any fate panel has closed; the share
        /// buttons check it.
        /// </summary>
        private bool _canClose;
        private GameObject _scene;
        private int _quailyIndex;
        /// <summary>
        /// Main camera field of view, local position and Euler angles captured in Open and put back
        /// at the end of Close.
        /// </summary>
        private float _preCameraFieldValue;
        private Vector3 _prePos;
        private Vector3 _preRot;

        private CommonObj _commonObj;
        /// <summary>
        /// Queue of asset paths built in PreLoad and consumed front-first, one per frame, by
        /// LaodResouce.
        /// </summary>
        private List<string> m_preloadDatas;
        /// <summary>
        /// Outstanding load count: it equals the number of queued paths and each load callback
        /// lowers it, so the reveal starts only after the last callback.
        /// </summary>
        private int _preLoadNum;
        /// <summary>
        /// While true, Update keeps calling LaodResouce; LoadOk clears it when the count reaches 0.
        /// </summary>
        private bool _isStartLoad;

        /// <summary>
        /// Added to the role in InitRole and disposed in Close.
        /// </summary>
        private CardShowAnimController _roleController;
        private int _zizhiIndex;

        private HeroFashionObj _heroFashionObj;
        private GameObject _specialEffectObj;

        private bool _canJump;
        private bool _BlurState;
        private Animator eff_gacha_light01_new_2;
        private bool _EscapeFromBlurEffect = true;
        public UIDrawCardShowHeroView()
            : base()
        { }

        private void Awake()
        {
            this.InitAllChildren();
            // Close and share handlers; the share handlers do nothing until _canClose is set.
            UIEventListener.Get(_click).onClick = CloseHandler;
            UIEventListener.Get(_wxBtn).onClick = OnChatClick;
            UIEventListener.Get(_fqBtn).onClick = OnFriendClick;
            _commonObj = StaticData.GetData<CommonObj>(1);
            EventBus.Instance.Add("ShareOk", ShareOk);
            _shareInformation.text = TextCsv.Load("share_tips");
            // 'over' fires when the photo-card animation ends and leads to
            // TryOpenFateActivateView; the other two events only play sounds.
            SuperFunction.Instance.AddEventListener(this._photoShowAnim.gameObject, "over", ShowCardOver);
            SuperFunction.Instance.AddEventListener(this._photoShowAnim.gameObject, "sound_text", PlaySoundText);
            SuperFunction.Instance.AddEventListener(this._photoShowAnim.gameObject, "sound_pz", PlaySoundPz);
        }

        private void Start()
        {
        }

        private void Update()
        {
            // True only while assets are being preloaded; each frame hands at most one queued path
            // to a factory.
            if (_isStartLoad)
            {
                LaodResouce();
            }
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            _EscapeFromBlurEffect=true;
            _click.SetActive(false);
            _photoShowAnim.gameObject.SetActive(false);
            _photoShowAnimCG.alpha = 0;
            // Camera state is saved before anything moves the camera, so Close can restore it.
            _preCameraFieldValue = Camera.main.fieldOfView;
            _prePos = Camera.main.transform.localPosition;
            _preRot = Camera.main.transform.eulerAngles;
            _model = model as UIRandomCardModel;
            // The mask blocks input during loading; InitRole hides it.
            Panel_mask.SetActive(true);
            CameraTool.ClearCamera();
            // InitData loads _heroObj and sets _zizhiIndex, which the sound choice below reads.
            InitData();
            // Hides the panels beneath so the 3D scene shows through; Close calls it with true.
            SetPreView(false);
            PreLoad();
            // An index below 13 plays one effect, 13 or 14 another, and 15 or more plays none
            // here. Example: aptitude_color 142 gives 142/10 = 14, so the second branch runs.
            if (_zizhiIndex < 13)
            {
                SoundPlay.Instance.PlayEffectByID(120);
            }
            else if (_zizhiIndex < 15)
            {
                SoundPlay.Instance.PlayEffectByID(121);
            }
            // Loading begins on the next Update rather than here.
            _isStartLoad = true;
            base.Open(model);
        }

        private void PreLoad()
        {
            // The count is raised once per queued path, so it matches the number of LoadOk
            // callbacks expected.
            _preLoadNum = 0;
           
            m_preloadDatas = new List<string>();
             // Default fashion from config, not the fashion the player's hero currently uses.
             fashionData = FashionTools.GetHeroDefaultFashionFromConfig(_model.heroId);
            m_preloadDatas.Add("Assets/Prefabs/AnimationClip/Camera/" + fashionData.Model.gacha_show_camera + ".anim");
            _preLoadNum++;
            m_preloadDatas.Add("Assets/Prefabs/AnimatorController/" + fashionData.Model.hero_show_animator + ".controller");
            _preLoadNum++;
            m_preloadDatas.Add("Assets/Prefabs/Characters_UI/" + fashionData.Model.ui_name + ".prefab");
            _preLoadNum++;
            
            // The map is queued only when no shared card scene is cached, giving 4 loads instead
            // of 3; InitModel makes the same check.
            if (DrawCardDataManager.Instance._cardScene == null)
            {
                m_preloadDatas.Add("Assets/Prefabs/map/P_Map_Main_Arena_Card_Show.prefab");
                _preLoadNum++;
            }
        }

        private void LaodResouce()
        {
            // An empty queue means every path has been requested, though callbacks may still be
            // pending.
            if (m_preloadDatas.Count <= 0)
            {
                return;
            }
            // Taking from the front requests paths in the order PreLoad added them.
            string resName = m_preloadDatas[0];
            m_preloadDatas.RemoveAt(0);
            // The loader is chosen by the extension text in the path: clips and controllers have
            // their own factories, and everything else (the prefabs) is preloaded as a GameObject.
            if (resName.IndexOf(".anim", StringComparison.Ordinal) != -1)
            {
                AnimationClipFactory.Instance.GetAnimationClip(resName, delegate(AnimationClip clip)
                {
                    LoadOk();
                });
            }
            else if (resName.IndexOf(".controller", StringComparison.Ordinal) != -1)
            {
                AnimatorFactory.Instance.GetAnimator(resName, delegate(RuntimeAnimatorController animator)
                {
                    LoadOk();
                });
            }
            else
            {
                GameObjectFactory.Instance.PreloadGameObject(resName, LoadOk);
            }

        }

        private void LoadOk()
        {
            // The final callback stops the Update polling and starts the reveal in order: labels,
            // then scene and camera, then the special effect.
            _preLoadNum--;
            if (_preLoadNum <= 0)
            {
                _isStartLoad = false;
                InitView();
                InitModel();
                ShowSpecialEffect();
            }
        }

        private void SetPreView(bool isShow)
        {
            // Toggles the main panel currently open, every mask in the layer manager, and the
            // alert panels stacked on that main panel.
            DOAUIPanelManager.Instance.GetViewByVo(DOAUIPanelManager.Instance.CurMainOpenPanelVo).SetActive(isShow);
            for (int i = 0; i < DOALayerManager.Instance.MaskList.Count; i++)
            {
                DOALayerManager.Instance.MaskList[i].SetActive(isShow);
            }

            List<jalvonia.game.common.ui.model.OpenPanelVO> alert = DOAUIPanelManager.Instance.AlertDictionary[DOAUIPanelManager.Instance.CurMainOpenPanelVo];

            for (int i = 0; i < alert.Count; i++)
            {
                // Skips this view's own entry so it stays visible while the rest of the stack is
                // hidden.
                if (!alert[i].MainModuleResPath.Contains("UIDrawCardShowHeroView"))
                {
                    DOAUIPanelManager.Instance.GetViewByVo(alert[i]).SetActive(isShow);
                }
            }
        }
        private void OnJumpClick(GameObject go)
        {
        }

        private void OnChatClick(GameObject go)
        {
            // Ignored until the reveal has finished.
            if (_canClose)
            {
                CardShareModel model = new CardShareModel();
                model.type = ShareType.Hero;
                model.wxType = wxShareType.CHAT;
                // Takes the fashion from the player's hero data, unlike the config default used
                // for the reveal.
                model.fashionId = HeroDataManager.Instance.HeroDataDic[_model.heroId].fashionData.FashionID;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shareView, model);
            }
        }

        private void OnFriendClick(GameObject go)
        {
            if (_canClose)
            {
                CardShareModel model = new CardShareModel();
                model.type = ShareType.Hero;
                // Same as OnChatClick except for the share target type.
                model.wxType = wxShareType.FRIEND;
                model.fashionId = HeroDataManager.Instance.HeroDataDic[_model.heroId].fashionData.FashionID;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shareView, model);
            }
        }

        private void InitView()
        {
            // Relies on fashionData from PreLoad and _heroObj from InitData.
            _heroFashionObj = StaticData.GetData<HeroFashionObj>(fashionData.FashionID);

            // The image name uses the same integer aptitude_color/10 as InitData, so 142 loads
            // zizhi_14; the image is resized to its texture once loaded.
            TextureUtil.SetImageWithPng(_quailtyImage.gameObject, "zizhi_" + (_heroObj.aptitude_color/10), GameUIPath.Common, delegate () {
                _quailtyImage.SetNativeSize();
            });
            TextureUtil.SetImageWithPng(_careerImage, "hero_career_" + _heroObj.career, GameUIPath.Common, null);
            _heroName.text = TextCsv.Load(_heroObj.name);
            _posText.text = TextCsv.Load(_heroObj.fight_boss_local);
            _cvName.text = TextCsv.Load(_heroObj.cv_name);
            int star;
            // A positive current star count from the model wins. Example: curheroStar 0 and a
            // configured star of 3 show the first three icons and hide the rest.
            if (_model.curheroStar > 0)
            {
                star = _model.curheroStar;
            }
            else
            {
                star = _heroObj.star;
            }
            for (int i = 0; i < _starList.Count; i++)
            {
                if (i < star)
                {
                    _starList[i].SetActive(true);
                }
                else
                {
                    _starList[i].SetActive(false);
                }
            }
            // Card_Hero hides the hint, and Card_Pic shows it with the hero's resolve_fragment
            // value; other types leave it unchanged.
            if (_model.itemType == CardType.Card_Hero)
            {
                _cardHint.gameObject.SetActive(false);
            }
            if (_model.itemType == CardType.Card_Pic)
            {
                _cardHint.gameObject.SetActive(true);
                _cardHint.text = TextCsv.Load("UI_niudan_return", _heroObj.resolve_fragment);
            }
            ShowShareRoot();
        }

        private void ShowShareRoot()
        {
            // Index 1 of share_award is shown as the reward amount, while the share panel itself
            // stays hidden.
            _sharePrice.text = _commonObj.share_award[1].ToString();
            _shareRoot.SetActive(false);
        }

        private void InitModel()
        {
            // Without a cached card scene the view instantiates its own map under the main layer
            // and keeps the second light effect hidden until InitRole; otherwise it reuses the
            // cached scene, which Close does not destroy.
            if (DrawCardDataManager.Instance._cardScene == null)
            {
                _scene = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Arena_Card_Show.prefab");
                _scene.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
                eff_gacha_light01_new_2 = PublicTools.FindChild(_scene, "eff_gacha_light01_new_2").GetComponent<Animator>();
                eff_gacha_light01_new_2.gameObject.SetActive(false);
            }
            else
            {
                _scene = DrawCardDataManager.Instance._cardScene;
            }
            DOALayerManager.Instance.Mb.enabled = true;
            _roleRoot = PublicTools.FindChild(_scene, "S_juese");
            _cameraAnim = PublicTools.FindChild(_scene, "CameraRoot").GetComponent<Animation>();

            // The clip's 'kacha' event triggers the photo, and its 'sound' event carries the sound
            // ID as its first data value.
            SuperFunction.Instance.AddEventListener(_cameraAnim.gameObject, "kacha", GetPhoto);
            SuperFunction.Instance.AddEventListener(_cameraAnim.gameObject, "sound", delegate(SuperEvent se)
            {
                SoundPlay.Instance.PlayEffectByID((int)se.data[0]);
            });

            // Fixed starting pose for the camera root before the clip plays; the main camera
            // becomes its child with a small local offset and field of view 32.
            _cameraAnim.transform.position = new Vector3(11.79f, 30.71f, 44.785f);
            _cameraAnim.transform.eulerAngles = new Vector3(33.285f, 197.05f, 4.066f);
            _cameraAnim.gameObject.addChild(Camera.main.gameObject);
            Camera.main.transform.localPosition = new Vector3(0, 0.025f, -2.034f);
            Camera.main.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            CameraTool.SetCameraFieldOfView(Camera.main, 32);
        }

        private void PlaySoundText(SuperEvent obj)
        {
            SoundPlay.Instance.PlayEffectByID(160);
        }

        private void PlaySoundPz(SuperEvent obj)
        {
            SoundPlay.Instance.PlayEffectByID(167);
        }

        private void InitRole()
        {
            // Builds the UI role from the default fashion's model with the draw-card animator
            // type.
            GameObject role = RoleFactory.Instance.GetUIRole(fashionData.Model, AnimatorCtrlType.drawcard);
            _roleController = role.AddComponent<CardShowAnimController>();
            // When the draw-card panel's state is none, the controller is disposed and the role is
            // neither stored in _role nor parented.
            if (ModuleVoAssemble.drawCardShowHero.State == DOAUIPanelState.none)
            {
                _roleController.Dispose();
            }
            else
            {
                _roleController.Init();
                _role = role;
                _role.transform.SetParent(_roleRoot.transform, false);
                fashionData = FashionTools.GetHeroDefaultFashionFromConfig(_model.heroId);
            }        

            // The input mask lifts 0.15 seconds later whichever branch ran.
            SuperTween.Instance.DelayCall(0.15f, () =>
            {
                Panel_mask.SetActive(false);
            });
            // With its own map, the view fires the 'hero' trigger and shows the second light, and
            // a _scene destroyed by Close ends the method here; with a cached scene, the data
            // manager plays its 'hero' scene animation instead.
            if (DrawCardDataManager.Instance._cardScene == null)
            {
                if (!_scene)
                {
                    return;
                }
                Animator anim = PublicTools.FindChild(_scene, "eff_gacha_light01_new").GetComponent<Animator>();
                anim.SetTrigger("hero");
                eff_gacha_light01_new_2.gameObject.SetActive(true);
            }
            else
            {
                DrawCardDataManager.Instance.PlaySceneAnim("hero");
                DrawCardDataManager.Instance.PlaySceneAnimCard(true);
            }
        }

        private void InitCamera()
        {
            // Re-attaches the main camera with the same offset and field of view as InitModel
            // before starting the clip.
            _cameraAnim.gameObject.addChild(Camera.main.gameObject);
            Camera.main.transform.localPosition = new Vector3(0, 0.025f, -2.034f);
            Camera.main.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

            CameraTool.SetCameraFieldOfView(Camera.main, 32);

            // Same clip path that PreLoad queued; it is added under the name 'cameraAnim' and
            // played on the camera root.
            AnimationClip cameraClip = AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/" + fashionData.Model.gacha_show_camera + ".anim");
            _cameraAnim.AddClip(cameraClip,  "cameraAnim");
            _cameraAnim.Play("cameraAnim");
        }

        private void InitData()
        {
            // Per-reveal state is reset here because Open runs for every reveal.
            _quailyIndex = 0;
            _canClose = false;
            _heroObj = StaticData.GetData<HeroObj>(_model.heroId);
            // Integer division: aptitude_color 135 gives 13.
            _zizhiIndex = _heroObj.aptitude_color/10;
            _canJump = false;
            GetShowEffect();
        }

        private void GetShowEffect()
        {
            // Maps 11–16 to 1–6; any other value leaves the 0 set by InitData.
            switch (_heroObj.aptitude_color/10)
            {
                case 16:
                    _quailyIndex = 6;
                    break;
                case 15:
                    _quailyIndex = 5;
                    break;
                case 14:
                    _quailyIndex = 4;
                    break;
                case 13:
                    _quailyIndex = 3;
                    break;
                case 12:
                    _quailyIndex = 2;
                    break;
                case 11:
                    _quailyIndex = 1;
                    break;
                default:
                    break;
            }
        }
        private IEnumerator StarHeroAnim()
        {
            // Builds the role only after the current frame has ended.
            yield return Yielders.EndOfFrame;
            InitRole();
            // Stops before touching the camera when _scene has been destroyed or cleared by Close.
            if (!_scene)
            {
                yield break;
            }
            InitCamera();
        }

        private void ShowHero(SuperEvent se = null)
        {
            // Called directly or as the special effect's 'stop' handler; the effect's listeners
            // are removed before the effect is destroyed.
            if (_specialEffectObj)
            {
                SuperFunction.Instance.RemoveEventListener(_specialEffectObj);
                Destroy(_specialEffectObj);
            }

            // _canJump is true only for Card_Pic draws.
            if (_model.itemType == CardType.Card_Pic)
            {
                _canJump = true;
            }
            else
            {
                _canJump = false;
            }
            StartCoroutineManager.Start(StarHeroAnim());
        }

        private void GetPhoto(SuperEvent se)
        {
            TakePictures();
        }
        private void ShareOk(SimpleEvent se)
        {
        }

        private void TakePictures(SuperEvent se = null)
        {
            // Plays the hero's victory sound and activates the photo animation; its alpha goes
            // from 0 to 1 on the following frame.
            SoundPlay.Instance.PlayEffectByID(_heroObj.sound_victory_id);
            _photoShowAnim.gameObject.SetActive(true);
            SuperTween.Instance.NextFrameCall(delegate()
            {
                _photoShowAnimCG.alpha = 1;
            });
        }

        //特殊效果播放
        private void ShowSpecialEffect()
        {
            // When the fashion names a special effect, the hero reveal waits for that effect's
            // 'stop' event; otherwise it starts at once.
            if (!string.IsNullOrEmpty(_heroFashionObj.UR_special_effect))
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/" + _heroFashionObj.UR_special_effect + ".prefab", delegate(GameObject effectObj)
                {
                    // The fashion's draw voice plays as the loaded effect is attached under this
                    // view.
                    SoundPlay.Instance.PlayEffectByID(_heroFashionObj.gacha_card_voice);
                    _specialEffectObj = effectObj;
                    this.gameObject.addChild(_specialEffectObj);
                    SuperFunction.Instance.AddEventListener(effectObj, "stop", this.ShowHero);
                });
            }
            else
            {
                this.ShowHero();
            }
        }

        private void ShowCardOver(SuperEvent se)
        {
            TryOpenFateActivateView();
        }
        public void TryOpenFateActivateView()
        {
            // Card_Pic draws skip the fate check and allow closing at once.
            if (_model.itemType == CardType.Card_Pic)
            {
                _canClose = true;
                _click.SetActive(true);
                return;
            }
            // For other draws with an activatable fate, closing is allowed only when the fate
            // panel invokes closeCallback.
            bool haveActivateFate = HeroFateDataManager.Instance.HaveActivateFate(_heroObj.ID);
            //开启宿命激活界面
            if (haveActivateFate)
            {
                HeroFateActivateViewModel model = new HeroFateActivateViewModel();
                model.targetHeroId = _heroObj.ID;
                model.closeCallback = delegate()
                {
                    _canClose = true;
                    _click.SetActive(true);
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.NewFateActivateView, model);
            }
            else
            {
                _canClose = true;
                _click.SetActive(true);
            }

        }

        public override void Close()
        {
            // Teardown order: draw map, role controller and effects first, then the main camera
            // goes back under the root container before the scene is released.
            DrawCardDataManager.Instance.DisposeMap();

            if (_roleController)
            {
                _roleController.Dispose();
            }
            EffectManager.Instance.ClearAll();
            DOALayerManager.Instance.RootContainerLayer.gameObject.addChild(Camera.main.gameObject);
            Camera.main.transform.localPosition = Vector3.zero;
            Camera.main.transform.localRotation = Quaternion.Euler(Vector3.zero);
            CameraTool.SetCameraFieldOfView(Camera.main, 55);

            // Only a map this view created is destroyed, and Mb is turned off with it; a cached
            // scene is kept and switched back to its 'card' animation.
            if (_scene && DrawCardDataManager.Instance._cardScene == null)
            {
                DOALayerManager.Instance.Mb.enabled = false;
                Destroy(_scene);
                _scene = null;
            }

            if (DrawCardDataManager.Instance._cardScene != null)
            {
                DrawCardDataManager.Instance.PlaySceneAnim("card");
                DrawCardDataManager.Instance.PlaySceneAnimCard(false);
            }
            SoundPlay.Instance.StopAvgVoice(AvgVoiceType.AvgVoice, false);

            // Releases the prefab of each of the fashion's minimum skill effects, plus the UI
            // character prefab that PreLoad loaded.
            for (int i = 0; i < fashionData.FashionMinSkillEffect.Length; i++)
            {
                string _skillEffectName = StaticData.GetData<EffectObj>(fashionData.FashionMinSkillEffect[i]).name;
                GameObjectFactory.Instance.DisposeGameObjectByPath("Assets/Prefabs/Effect/" + _skillEffectName + ".prefab");
            }

            GameObjectFactory.Instance.DisposeGameObjectByPath("Assets/Prefabs/Characters_UI/" + fashionData.Model.ui_name + ".prefab");

            // The final camera values are the ones saved in Open, overriding the 55 set above; the
            // hidden panels are then shown again.
            CameraTool.SetCameraFieldOfViewReset(Camera.main, _preCameraFieldValue);
            Camera.main.transform.localPosition = _prePos;
            Camera.main.transform.eulerAngles = _preRot;
            SetPreView(true);
            base.Close();
            // Runs after base.Close, so 'RestartGuide' is dispatched with this view already
            // closed.
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 10028 || Guide.Instance.nowIndex == 10403)
                {
                    SuperEvent se = new SuperEvent("RestartGuide");
                    SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, se);
                }
            }
        }

        private void CloseHandler(GameObject se)
        {

            // Reachable only after _click is activated at the end of the reveal; the panel closes
            // before the model's closeAction runs.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.drawCardShowHero);
            _model.closeAction();
        }
    }
}
