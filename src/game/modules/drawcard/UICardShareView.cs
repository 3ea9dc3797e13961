/*
 * A share card view for a hero or a fashion. Awake binds the marked fields to child objects. Open
 * moves the view under the fight-power layer, hides the touch effect, and sets loadIndex to the
 * number of image loads it will start. InitView then fills in the text and starts those loads.
 * Each LoadOk callback counts one down, and the canvas group becomes visible only when all have
 * finished. Close puts the view back under its old parent and hides it again.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.DrawCard;
using jalvonia.utils;
using UnityEngine;
using UnityEngine.UI;
using game.common;

namespace game.modules.drawcard
{
    public class UICardShareView : ViewBase
    {
        /// <summary>
        /// Each marked field is bound to the child with the named object when InitAllChildren runs
        /// in Awake.
        /// </summary>
        [UIChildAttribute("Image_bg")]
        private GameObject _bg;

        [UIChildAttribute("Image_ewm_ios")]
        private GameObject _qrCodeIosImage;

        [UIChildAttribute("Image_ewm_and")]
        private GameObject _qrCodeAndImage;

        [UIChildAttribute("Panel_rwfx")]
        private GameObject _heroInfoRoot;

        [UIChildAttribute("Image_sx")]
        private GameObject _careerImage;

        [UIChildAttribute("heroPostion")]
        private Text _heroPostion;

        [UIChildAttribute("hero_name")]
        private Text _heroName;

        [UIChildAttribute("Image_pz")]
        private GameObject _heroQuality;

        [UIChildAttribute("Panel_pffx")]
        private GameObject _fashionRoot;

        [UIChildAttribute("fashion_name")]
        private Text _fashionName;

        [UIChildAttribute("fashion_postion")]
        private Text _fashionPostion;

        [UIChildAttribute("fashion_slave")]
        private Text _fashionSlave;

        private CardShareModel _model;

        [UIChildAttribute("Root")]
        private CanvasGroup cg;

        /// <summary>
        /// The number of image loads still pending. It must equal the number of loads InitView
        /// starts for the share type.
        /// </summary>
        private int loadIndex = 0;
        private GameObject _thisView;
        private Transform _preParent;

        public UICardShareView()
        {
        }

        void Awake()
        {
            // Binds every UIChild field. Open and InitView rely on these references.
            MonBehaviourExtension.InitAllChildren(this);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
        /// <summary>
        /// Open the specified model.
        /// </summary>
        public override void Open(PanelModelBase model)
        {

            _thisView = DOAUIPanelManager.Instance.GetViewByVo(ModuleVoAssemble.shareView);
            // The old parent is remembered so that Close can move the view back under it.
            _preParent = _thisView.transform.parent;
            DisplayUtil.addChild(DOALayerManager.Instance.FightPowerLayer, _thisView);
            
            TouchEffectController.Instance.HideTouchEffect();
            _model = model as CardShareModel;
            // The counts match InitView: a fashion share loads one background, and a hero share
            // loads a career icon, a quality icon and a background. For any other type, loadIndex
            // keeps its previous value and InitView starts no loads, so LoadOk never runs.
            if (_model.type == ShareType.Fashion)
            {
                loadIndex = 1;
            }
            else if (_model.type == ShareType.Hero)
            {
                loadIndex = 3;
            }
            InitView();
            base.Open(model);
        }

        /// <summary>
        /// Close this instance.
        /// </summary>
        public override void Close()
        {
            DisplayUtil.addChild(_preParent.gameObject, _thisView);
            TouchEffectController.Instance.ShowTouchEffect();
            // Setting alpha to 0 keeps the next Open hidden until its own images have loaded.
            cg.alpha = 0;
            base.Close();
        }


        private void InitView()
        {
            _qrCodeAndImage.SetActive(false);
            _qrCodeIosImage.SetActive(false);

            _qrCodeIosImage.SetActive(false);
            _qrCodeAndImage.SetActive(false);

            HeroFashionObj fashionObj = StaticData.GetData<HeroFashionObj>(_model.fashionId);
            // The hero is found through the fashion's hero_id, so both share types need a valid
            // fashion id.
            HeroObj heroObj = StaticData.GetData<HeroObj>(fashionObj.hero_id);

            if (_model.type == ShareType.Hero)
            {
                _fashionRoot.SetActive(false);
                _heroInfoRoot.SetActive(true);
                _heroName.text = TextCsv.Load(heroObj.name);
                _heroPostion.text = TextCsv.Load(heroObj.fight_boss_local);



                TextureUtil.SetImageWithPng(_careerImage, "hero_career_" + heroObj.career, GameUIPath.Common, LoadOk);
                // Integer division picks the icon. For example, aptitude_color 45 gives 4, which
                // loads "zizhi_4".
                TextureUtil.SetImageWithPng(_heroQuality, "zizhi_" + heroObj.aptitude_color/10, GameUIPath.Common, LoadOk);
                TextureUtil.SetImageWithJpg(_bg, fashionObj.share_bg, GameUIPath.LoadBg, LoadOk);
            }
            else if (_model.type == ShareType.Fashion)
            {
                _fashionRoot.SetActive(true);
                _heroInfoRoot.SetActive(false);

                _fashionName.text = TextCsv.Load(fashionObj.hero_fashion_name);
                _fashionPostion.text = TextCsv.Load(fashionObj.hero_fashion_text);
                _fashionSlave.text = TextCsv.Load(heroObj.name) + TextCsv.Load("share_DLC_text");
                TextureUtil.SetImageWithJpg(_bg, fashionObj.share_bg, GameUIPath.LoadBg, LoadOk);
            }
        }

        private void LoadOk()
        {
            // Each finished load counts down by one. For a hero share the count goes 3, 2, 1, 0,
            // and only at exactly 0 does the card become visible.
            loadIndex--;
            if (loadIndex == 0)
            {
                cg.alpha = 1;
            }
        }
    }
}
