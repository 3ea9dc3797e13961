/*
 * Renders one hero row in the album hero picker and sends the player's place or remove choice to
 * AlbumManager. SetData takes a HeroData, hides the card art until its texture loads, and rebuilds
 * the widgets from the hero's config and from AlbumManager's current grid and album. Which buttons
 * show depends on where the hero sits: in the grid being edited, in another grid, or in none. A
 * click then requests placement or removal by hero ID.
 */
using game.common.ui.events;
using game.modules.card;
using game.modules.hero;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.album
{
    public class UIAlbumHeroSelectCell : Assets.Scripts.lib.superList.SuperListCell
    {
        [UIChild("Image_hero_card1")]
        private GameObject _heroHead;
        [UIChild("Image_hero_card1")]
        private CanvasGroup _heroHeadCG;
        [UIChild("Image_hero_zy1")]
        private GameObject _career;
        [UIList("Image_hero_card_star",1,7)]
        private List<GameObject> _starArr;
        [UIChild("Text_hero_name1")]
        private Text _name;
        [UIChild("HeroInfo")]
        private GameObject _heroInfo;
        [UIChild("Image_pz")]
        private Image _frame;
        [UIChild("Text_pf")]
        private Text _gradeText;  
        [UIChild("Text_pf_num")]
        private Text _gradeNumText;                        
        [UIChild("Text_dq")]
        private Text _posiontText;
        [UIChild("Text_dj")]
        private Text _levelText;
        [UIChild("btn_fr")]
        private GameObject _inBtn;
        [UIChild("btn_nc")]
        private GameObject _outBtn;
        [UIChild("Image_xz")]
        private GameObject _selectedIcon;
        [UIChild("Image_fzz")]
        private GameObject _putDownIcon;  
        [UIChild("Image_name_bg")]
        private GameObject _heroNameBg;
        [UIChild("Image_hero_lv_bg")]
        private GameObject _heroLvNameBg;

        private game.data.HeroData _heroData;

        // Use this for initialization
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            UIEventListener.Get(_inBtn).onClick = OnInBtnClick;
            UIEventListener.Get(_outBtn).onClick = OnOutBtnClick;
        }

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// The cast gives null for any other type, and InitView reads _heroData without a check, so
        /// callers must pass HeroData. Alpha 0 keeps the card art hidden until the texture load
        /// callback in InitView sets it back to 1.
        /// </summary>
        public override bool SetData(object _data)
        {
            _heroData = _data as game.data.HeroData;
            _heroHeadCG.alpha = 0;
            InitView();

            return base.SetData(_data);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitView()
        {
            TextureUtil.SetImageWithPng(_heroHead, _heroData.fashionData.CardTexture, GameUIPath.CardHero,()=> 
            {
                _heroHeadCG.alpha = 1;
            });
            TextureUtil.SetImageWithPng(_career, "card_career_" + _heroData.heroObj.career);
            SetHeroStar();
            _levelText.text = _heroData.Level.ToString();
            _heroData.SetHeroName(_name);
            // The quality index is the tens digit of aptitude_color plus one: aptitude_color 35
            // gives 35/10=3, then 3%10=3, so index 4. The same index picks the name background,
            // the level background and the frame colour.
            TextureUtil.SetImageWithPng(_heroNameBg, CardCommonUse.CardNameBgIcon(_heroData.heroObj.aptitude_color/10%10+1));
            TextureUtil.SetImageWithPng(_heroLvNameBg, CardCommonUse.CardLevelBgIcon(_heroData.heroObj.aptitude_color / 10 % 10 + 1));

            // This is non-null when the hero is already placed in any album grid, and it drives
            // both the placed icon and the position text below.
            MsgPb.Grid gridData = AlbumManager.Instance.GetGirdDataByHeroId(_heroData.ID);
            // If the hero is in the grid being edited, it is marked selected and only the remove
            // button shows. Otherwise the place button shows, along with the placed icon when the
            // hero sits in some other grid.
            if(AlbumManager.Instance.CurGridData.hero_id == _heroData.heroObj.ID)
            {
                _selectedIcon.SetActive(true);
                _putDownIcon.SetActive(false);
                _inBtn.SetActive(false);
                _outBtn.SetActive(true);
            }
            else
            {
                _selectedIcon.SetActive(false);
                _inBtn.SetActive(true);
                _outBtn.SetActive(false);
       
                if (gridData != null)
                {
                    _putDownIcon.SetActive(true);
                }
                else
                {
                    _putDownIcon.SetActive(false);
                }
            }

            if (gridData != null)
            {
                // The position text follows grid_id to its AlbumListObj, then album_belong to the
                // AlbumObj, whose album_type picks the shorthand text key; type 2 gives
                // "UI_album_shorthand_02".
                AlbumListObj albumListObj = StaticData.GetData<AlbumListObj>(gridData.grid_id);
                AlbumObj albumObj = StaticData.GetData<AlbumObj>(albumListObj.album_belong);
                _posiontText.text = TextCsv.Load("UI_album_dangqian", TextCsv.Load("UI_album_shorthand_0" + albumObj.album_type));
            }
            else
            {
                _posiontText.text = TextCsv.Load("UI_album_dangqian", TextCsv.Load("UI_button_common_53"));
            }          
            _gradeText.text = TextCsv.Load("UI_album_score", "");
            // The score comes from the hero's album fight power, computed against the album
            // currently open in AlbumManager, and is truncated to an int.
            _gradeNumText.text = ((int)AlbumManager.Instance.GetScoreByPower(AlbumManager.Instance.CurAlbumInfo.id, _heroData.AlbumFightPower,false)).ToString();
            _frame.color = HeroCommon.GetQualityColor(_heroData.heroObj.aptitude_color / 10 % 10 + 1);
        }

        /// <summary>
        /// 设置英雄星级
        /// </summary>
        private void SetHeroStar()
        {
            for (int i = 0; i < _starArr.Count; i++)
            {
                // The first star entries are shown and the rest hidden; star 3 turns on entries 0
                // to 2.
                if (i < _heroData.heroInfoAll.hero.star)
                {
                    _starArr[i].SetActive(true);
                }
                else
                {
                    _starArr[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// 上阵按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnInBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            AlbumManager.Instance.JoinHeroToGrid(_heroData.ID);
        }

        /// <summary>
        /// 下阵按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnOutBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            AlbumManager.Instance.ReqRemoveHero(_heroData.ID);
        }
    }
}
