/*
 * Fills one hero head slot (icon, frame, level, star row and quality marks) from whichever source
 * it is given: a config hero id or row, a player avatar id, the local player's HeroData, arena
 * robot data, or another player's heropvp or heroshow record. Awake finds every child by name and
 * hides most of them, so a slot starts blank until a setter runs. Each hero setter turns on the
 * shade, frame and icon it needs, and SetNoHero turns them off again and shows the add marker.
 * Clicks reach ClickHeroAction only after CanClick has been set to true. EmbattleHeroIdList,
 * SortType and Pos only store values here.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using game.modules;
using game.modules.fashion;
using game.modules.hero;
using game.modules.share;
using MsgPb;
using SRF;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Assets.Scripts.game.modules.Arena.Rank
{
    //战力排行英雄头像
    public class UIArenaHeroHead : MonoBehaviour
    {
        /// <summary>
        /// These seven star images are found under the star panel and hidden in Awake. No setter
        /// reads this array afterwards.
        /// </summary>
        private GameObject[] _star;                
        private GameObject Image_hero_icon_select;//选中框
        private GameObject Image_hero_icon_select2;
        private UnityEngine.UI.Text Text_hero_icon_lv;//英雄等级
        private GameObject Panel_hero_num;
        private GameObject Image_hero_icon_battle;//出战英雄
        private GameObject Image_hero_debris2;
        private GameObject Image_hero_icon_frame;
        /// <summary>
        /// This list uses the same seven star names, looked up from the whole slot in reverse
        /// order. Index 0 is star7 and index 6 is star1, and every star setter reads this list.
        /// </summary>
        private List<GameObject> _starList;
        private GameObject Image_hero_icon; //英雄头像
        private GameObject Image_goods_shade; //玩家头像底板
        private GameObject _heroAdd;//没英雄头像
        /// <summary>
        /// Set by the HeroData overload of SetHeroDetialData but not read anywhere in this class.
        /// </summary>
        private HeroData _heroData;
        private GameObject Image_icon_add;//英雄头像，用于英雄列表的英雄选择
        private GameObject Image_lock;//用于英雄选择列表的英雄是否被锁住
        /// <summary>
        /// Written through the SortType setter; nothing in this class reads it.
        /// </summary>
        private SortType _sortType = SortType.Null;
        /// <summary>
        /// Starts false, so clicks are ignored until a caller sets CanClick to true.
        /// </summary>
        private bool _canClick;
        private List<int> _embattleHeroIdList;              // 出战英雄集合
        private GameObject Panel_hero_quality;
        public System.Action ClickHeroAction;

        public UIArenaHeroHead() { }
        public bool CanClick
        {
            set { _canClick = value; }
        }
        public List<int> EmbattleHeroIdList
        {
            set { _embattleHeroIdList = value; }
        }
        public SortType SortType
        {
            set { _sortType = value; }
        }
        /// <summary>
        /// Stored for callers; nothing in this class reads it.
        /// </summary>
        public int Pos { get; set; }
        private void Awake()
        {
            Image_goods_shade = PublicTools.FindChild(gameObject, "Image_goods_shade");
            Panel_hero_quality = PublicTools.FindChild(gameObject, "Panel_hero_quality");
            Image_hero_icon_frame = PublicTools.FindChild(gameObject, "Image_hero_icon_frame");
            GameObject Panel_hero_icon_star = PublicTools.FindChild(gameObject, "Panel_hero_icon_star");
            // The size 7 is fixed. Awake expects children named Image_hero_icon_star1 to
            // Image_hero_icon_star7 to exist under the star panel.
            _star = new GameObject[7];
            for (int i = 0; i < 7; i++)
            {
                _star[i] = PublicTools.FindChild(Panel_hero_icon_star, "Image_hero_icon_star" + (i + 1));
                _star[i].SetActive(false);
            }
            Text_hero_icon_lv = PublicTools.FindChild(gameObject, "Text_hero_icon_lv").GetComponent<UnityEngine.UI.Text>();
            Text_hero_icon_lv.gameObject.SetActive(false);
            Image_hero_icon_select = PublicTools.FindChild(gameObject, "Image_hero_icon_select");
            Image_hero_icon_select.SetActive(false);
            Image_hero_icon = PublicTools.FindChild(gameObject, "Image_hero_icon");
            Image_hero_icon.SetActive(false);
            Panel_hero_num = PublicTools.FindChild(gameObject, "Panel_hero_num");
            Panel_hero_num.SetActive(false);
            Image_hero_icon_battle = PublicTools.FindChild(gameObject, "Image_hero_icon_battle");
            Image_hero_icon_battle.SetActive(false);
            Image_hero_debris2 = PublicTools.FindChild(gameObject, "Image_hero_debris2");
            Image_hero_debris2.SetActive(false);
            _starList = new List<GameObject>();
            // Because the loop counts down from 7, a star count n lights indexes 0 to n-1. For
            // example, 3 stars shows star7, star6 and star5.
            for (int i = 7; i >= 1; i--)
            {
                GameObject go = PublicTools.FindChild(gameObject, "Image_hero_icon_star" + i);
                _starList.Add(go);
                go.SetActive(false);
            }

            Image_hero_icon_select2 = PublicTools.FindChild(gameObject, "Image_hero_icon_select2");
            Image_hero_icon_select2.SetActive(false);
            _heroAdd = PublicTools.FindChild(gameObject, "Image_hero_add");

            Image_icon_add = PublicTools.FindChild(gameObject, "Image_icon_add");
            Image_icon_add.SetActive(false);
            Image_lock = PublicTools.FindChild(gameObject, "Image_lock");
            Image_lock.SetActive(false);
            // The click is hooked last, after all children have been found.
            SetClick();
        }
        private void Start() { }
        private void Update() { }
        //设置英雄数据
        public void SetHeroData(int heroId)
        {
            // Only the shade, frame and icon are turned on here. Stars and level keep whatever
            // state they had, and the quality call gets null as its hero data.
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
            Image_goods_shade.SetActive(true);
            Image_hero_icon_frame.SetActive(true);
            Image_hero_icon.SetActive(true);
            TextureUtil.SetImageWithPng(Image_hero_icon, FashionTools.GetHeroDefaultFashionFromConfig(heroId).HeadIcon, GameUIPath.GoodsIcon);
            HeroCommon.SetQualityStarNew(Panel_hero_quality, null);
            HeroCommon.SetHeroIconBg(Image_hero_icon_frame, heroObj);
        }

        /// <summary>
        /// Shows a player avatar from the head-frame table instead of a hero. Only the icon is
        /// turned on; the shade and frame stay as they were.
        /// </summary>
        public void SetUserHeadIcon(int userHeadID)
        {
            UserHeadObj userHeadObj = StaticData.GetData<UserHeadObj>(userHeadID);
            Image_hero_icon.SetActive(true);
            TextureUtil.SetImageWithPng(Image_hero_icon, userHeadObj.user_head_icon, GameUIPath.GoodsIcon);
            HeroCommon.SetQualityStarNew(Panel_hero_quality, null);
        }

        /// <summary>
        /// Same as the id overload, but it also sets the stars from the config row's star field.
        /// </summary>
        public void SetHeroData(HeroObj heroObj)
        {
            Image_goods_shade.SetActive(true);
            Image_hero_icon_frame.SetActive(true);
            Image_hero_icon.SetActive(true);
            TextureUtil.SetImageWithPng(Image_hero_icon, FashionTools.GetHeroDefaultFashionFromConfig(heroObj.ID).HeadIcon, GameUIPath.GoodsIcon);
            // Each star is turned off first, then turned on if its 1-based position is within the
            // count. A count above 7 lights all seven, and 0 or less lights none.
            for (int i = 0; i < 7; i++)
            {
                _starList[i].SetActive(false);
                if ((i + 1) <= heroObj.star)
                {
                    _starList[i].SetActive(true);
                }
            }
            HeroCommon.SetQualityStarNew(Panel_hero_quality, null);
            HeroCommon.SetHeroIconBg(Image_hero_icon_frame, heroObj);
        }

        // 设置竞技场头像
        public void SetHeroDetialData(ArenaHeroData detialData)
        {
            for (int i = 0; i < 7; i++)
            {
                _starList[i].SetActive(false);
                if ((i + 1) <= detialData.star)
                {
                    _starList[i].SetActive(true);
                }
            }

            Image_goods_shade.SetActive(true);
            Image_hero_icon_frame.SetActive(true);
            Image_hero_icon.SetActive(true);
            // A nonzero fashion id takes the head icon from that fashion. A value of 0 falls back
            // to iconName, which UIArenaShowItem.OnHeroClick fills in from the monster's fashion.
            if (detialData.fashion != 0)
            {
                FashionData fashionData = new FashionData(detialData.fashion);
                TextureUtil.SetImageWithPng(Image_hero_icon, fashionData.HeadIcon, GameUIPath.GoodsIcon);
            }
            else
            {
                TextureUtil.SetImageWithPng(Image_hero_icon, detialData.iconName, GameUIPath.GoodsIcon);
            }

            // A level of 0 or less hides the level text instead of showing 0.
            if (detialData.lv > 0)
            {
                Text_hero_icon_lv.gameObject.SetActive(true);
                Text_hero_icon_lv.text = detialData.lv.ToString();
            }
            else
            {
                Text_hero_icon_lv.gameObject.SetActive(false);
            }
            // The quality table id is 1001000 plus the quality value, so quality 4 reads row
            // 1001004.
            int qualityId = 1001000 + detialData.quality;
            QualityFameBigObj quality = StaticData.GetData<QualityFameBigObj>(qualityId);
            HeroObj heroObj = StaticData.GetData<HeroObj>(detialData.heroID);
            HeroCommon.SetHeroIconBg(Image_hero_icon_frame, heroObj);
            HeroCommon.SetQualityStarByObjNew(Panel_hero_quality, quality);
        }

        //设置英雄详情
        public void SetHeroDetialData(HeroData heroData, bool isVirtual = false)
        {
            // With null, SetNoHero empties the slot, and the quality call at the end still runs,
            // passing null.
            if (heroData != null)
            {
                _heroData = heroData;
                for (int i = 0; i < 7; i++)
                {
                    _starList[i].SetActive(false);
                    if ((i + 1) <= heroData.Star)
                    {
                        _starList[i].SetActive(true);
                    }
                }

                Image_goods_shade.SetActive(true);
                Image_hero_icon_frame.SetActive(true);
                Image_hero_icon.SetActive(true);
                Image_icon_add.SetActive(false);
                //装备界面
                if(isVirtual)
                {
                    TextureUtil.SetImageWithPng(Image_hero_icon, FashionTools.GetHeroDefaultFashionFromConfig(heroData.ID).HeadIcon, GameUIPath.GoodsIcon);
                }
                else
                    TextureUtil.SetImageWithPng(Image_hero_icon, heroData.fashionData.HeadIcon, GameUIPath.GoodsIcon);
                if (heroData.Level > 0)
                {
                    Text_hero_icon_lv.gameObject.SetActive(true);
                    Text_hero_icon_lv.text = heroData.Level.ToString();
                }
                else
                {
                    Text_hero_icon_lv.gameObject.SetActive(false);
                }
                HeroObj heroObj = StaticData.GetData<HeroObj>(heroData.ID);
                HeroCommon.SetHeroIconBg(Image_hero_icon_frame, heroObj);
            }
            else
            {
                SetNoHero();
            }
            // This runs in both branches, so the quality marks always follow heroData, including
            // when it is null.
            HeroCommon.SetQualityStarNew(Panel_hero_quality, heroData);
        }

        // 计算别人的阵容
        public void SetHeroDetailData(heropvp heroData)
        {
            for (int i = 0; i < 7; i++)
            {
                _starList[i].SetActive(false);
                if ((i + 1) <= heroData.star)
                {
                    _starList[i].SetActive(true);
                }
            }

            // The config row is looked up before the icon because a fashion of 0 falls back to the
            // default fashion of that row's ID.
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroData.heroid);
            Image_goods_shade.SetActive(true);
            Image_hero_icon_frame.SetActive(true);
            Image_hero_icon.SetActive(true);

            if (heroData.fashion != 0)
            {
                FashionData fashionData = new FashionData(heroData.fashion);
                TextureUtil.SetImageWithPng(Image_hero_icon, fashionData.HeadIcon, GameUIPath.GoodsIcon);
            }
            else
            {
                TextureUtil.SetImageWithPng(Image_hero_icon, FashionTools.GetHeroDefaultFashionFromConfig(heroObj.ID).HeadIcon, GameUIPath.GoodsIcon);
            }
            
            if (heroData.lv > 0)
            {
                Text_hero_icon_lv.gameObject.SetActive(true);
                Text_hero_icon_lv.text = heroData.lv.ToString();
            }
            else
            {
                Text_hero_icon_lv.gameObject.SetActive(false);
            }
            // As in the arena overload, a quality of 2 reads row 1001002.
            int qualityId = 1001000 + heroData.quality;
            QualityFameBigObj quality = StaticData.GetData<QualityFameBigObj>(qualityId);
            HeroCommon.SetHeroIconBg(Image_hero_icon_frame, heroObj);
            HeroCommon.SetQualityStarByObjNew(Panel_hero_quality, quality);
        }

        // 计算别人的阵容
        public void SetHeroDetailData(heroshow heroData)
        {
            for (int i = 0; i < 7; i++)
            {
                _starList[i].SetActive(false);
                if ((i + 1) <= heroData.star)
                {
                    _starList[i].SetActive(true);
                }
            }

            // Same steps as the heropvp overload, except that the hero id is read from the hero
            // field.
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroData.hero);
            Image_goods_shade.SetActive(true);
            Image_hero_icon_frame.SetActive(true);
            Image_hero_icon.SetActive(true);

            if (heroData.fashion != 0)
            {
                FashionData fashionData = new FashionData(heroData.fashion);
                TextureUtil.SetImageWithPng(Image_hero_icon, fashionData.HeadIcon, GameUIPath.GoodsIcon);
            }
            else
            {
                TextureUtil.SetImageWithPng(Image_hero_icon, FashionTools.GetHeroDefaultFashionFromConfig(heroObj.ID).HeadIcon, GameUIPath.GoodsIcon);
            }

            if (heroData.lv > 0)
            {
                Text_hero_icon_lv.gameObject.SetActive(true);
                Text_hero_icon_lv.text = heroData.lv.ToString();
            }
            else
            {
                Text_hero_icon_lv.gameObject.SetActive(false);
            }
            int qualityId = 1001000 + heroData.quality;
            QualityFameBigObj quality = StaticData.GetData<QualityFameBigObj>(qualityId);
            HeroCommon.SetHeroIconBg(Image_hero_icon_frame, heroObj);
            HeroCommon.SetQualityStarByObjNew(Panel_hero_quality, quality);
        }

        //设置没有英雄
        public void SetNoHero()
        {
            for (int i = 0; i < 7; i++)
            {
                _starList[i].SetActive(false);
            }
            // Shade and frame are hidden here; the hero setters above turn them back on.
            Image_goods_shade.SetActive(false);
            Image_hero_icon_frame.SetActive(false);
            Image_hero_icon.SetActive(false);
            // The add marker takes the hero's place in an empty slot.
            Image_icon_add.SetActive(true);
            Image_lock.SetActive(false);
            Text_hero_icon_lv.gameObject.SetActive(false);
            // The frame gets the common head_1 image even while it is hidden, so it no longer
            // carries the previous hero's background.
            TextureUtil.SetImageWithPng(Image_hero_icon_frame, "head_1", GameUIPath.Common);
        }
        private void SetClick()
        {
            // Reuses a PointerClickComponent already on the object or adds a new one. Assigning
            // OnClick replaces any earlier handler.
            var pointerClick = GetComponent<PointerClickComponent>();
            if (pointerClick == null)
            {
                pointerClick = gameObject.AddComponent<PointerClickComponent>();
            }
            pointerClick.OnClick = OnClickHeadBtn;
        }
        //点击头像
        private void OnClickHeadBtn(GameObject go)
        {
            // The sound plays on every click, even when clicking is disabled or no action is set.
            SoundPlay.Instance.PlayEffectByID(35);
            if (_canClick)
            {
                if (ClickHeroAction != null)
                {
                    ClickHeroAction();
                }
            }
        }
    }
}
