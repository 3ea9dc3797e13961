/*
 * A list cell that shows one card-library entry: either a hero (HeroData) or a hero-fragment item
 * (ItemData). SetData finds out which by casting the bound object to both types. It resets the
 * shared widgets, then fills one of three layouts: an owned hero, an unowned hero shown greyed, or
 * a fragment item with compound progress. Click handlers read the same bound data to open the
 * detail view, hero info, or a resource jump, or to send a compound request whose reply opens a
 * reward panel and then triggers a library refresh. Several handlers write the cell's list index
 * into the open card-library model and clear the "isNew_" PlayerPrefs badge flag.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules.equip;
using game.modules.fashion;
using game.modules.hero;
using game.modules.share;
using MsgPb;
using System.Collections.Generic;
using Assets.Scripts.utils;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.eventBus;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.data;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.card
{
    public class CardHeroCell : SuperListCell
    {
        /// <summary>
        /// Set by SetData from the bound object. When it is non-null the cell shows a hero, and the
        /// handlers read _itemData only when it is null.
        /// </summary>
        protected HeroData _heroData;
        protected ItemData _itemData;

        #region 共有
        [UIChild("Image_hero_card_zy")]
        protected GameObject _hero_career;
        [UIChild("Animobj")]
        protected Transform _cardBody;
        [UIChild("click_target")]
        protected GameObject _clickObj;
        [UIChild ("Image_hero_card_ysz")]
        protected GameObject _has_sz;
        [UIChild ("Image_hero_card")]
        protected GameObject _hero_head_img;
        [UIChild("Text_hero_card_name")]
        protected Text _hero_name;
        [UIChild("Text_hero_card_lv")]
        protected Text _hero_level;
        [UIChild("panel_hero_card_lv")]
        protected GameObject _hero_lv_bg;
        [UIChild("Panel_hero_card_zdl")]
        protected GameObject _power_container;
        [UIChild("Text_hero_card_zdl_num")]
        protected Text _power;
        [UIChild("Image_icon_fashion_quality")]
        protected GameObject m_imgFashionQuality;
        [UIChild ("Panel_hero_card_hc")]
        protected GameObject _hc_img;
        [UIChild("Panel_hero_card_sp")]
        protected GameObject Panel_hero_card_sp;
        [UIChild("Panel_hero_card_sp")]
        protected Slider Panel_hero_card_sp_slider;
        [UIChild("Text_hero_card_sp_num")]
        protected Text Text_hero_card_sp_num;
        [UIChild("Image_hero_card_quality")]
        protected Image Image_hero_card_quality;
        [UIChild ("Image_hero_card_new")]
        protected GameObject Image_hero_card_new;
        [UIChild ("Image_hero_card_tj")]
        protected GameObject Image_hero_card_tj;
        [UIChild("btn_yc")]
        protected GameObject _btn_yc;
        [UIChild("btn_hc")]
        protected GameObject _btn_hc;
        [UIChild("btn_ly")]
        protected GameObject _btn_ly;
        [UIChild("btn_gh")]
        protected GameObject _btn_gh;
        [UIChild("btn_sz")]
        protected GameObject _btn_sz;
        // 置灰图层
        [UIChild("Image_grey")]
        protected GameObject Image_grey;
        [UIChild("eff_herocard_frame")]
        protected GameObject eff_herocard_frame;
        [UIChild("Image_name_bg")]
        protected GameObject Image_name_bg_rect;
        /// <summary>
        /// SetData sets this to true only for an owned hero, where hasNoHeroLevel is not positive.
        /// </summary>
        protected bool _canClickHeroCard;
        #endregion

        #region 已有卡牌显示

        /// <summary>
        /// SetData indexes this list with i - 1 for i from 1 to 7, so it must hold at least seven
        /// star objects. It is used only by the owned-hero layout.
        /// </summary>
        [UIList("Image_hero_card_star", 1, 7)]
        protected List<GameObject> _starList;
        [UIChild("Panel_hero_card_star")]
        protected GameObject _starPanel;

        #endregion

        #region 魂卡隐藏显示星星
        /// <summary>
        /// Star row used by the unowned-hero and fragment-item layouts. It is indexed 0 to 6 in the
        /// same way as _starList.
        /// </summary>
        [UIList ("Image_hero_card_star_ly", 1, 7)]
        protected List<GameObject> _starList_ly;
        [UIChild ("Panel_hero_card_star_ly")]
        protected GameObject _starPanel_ly;

        [UIChild ("Panel_hero_card_name")]
        protected GameObject _namePanel_ly;

        [UIChild ("Text_hero_card_name2")]
        protected Text _name_ly;

        #endregion

        /// <summary>
        /// InitAllChildren must run first because it fills the UIChild fields that the following
        /// lines attach handlers to. The quality image gets its own click component, so tapping it
        /// acts like tapping the click target.
        /// </summary>
        protected virtual void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(_clickObj).OnClick = OnHeroInfoHandler;
            UIEventListener.Get(_btn_yc).onClick = click_yc;
            UIEventListener.Get(_btn_hc).onClick = click_hc;
            UIEventListener.Get(_btn_ly).onClick = click_ly;
            Image_hero_card_quality.gameObject.AddComponent<PointerClickComponent>().OnClick = OnHeroInfoHandler;

        }
        /// <summary>
        /// Peak scale of the click pulse: the card grows from 1 to 1.07 over 0.1 s, then shrinks
        /// back over 0.05 s.
        /// </summary>
        private Vector3 scale = new Vector3(1.07f, 1.07f, 1.07f);
        /// <summary>
        /// Builds the detail model from whichever data is bound. An unowned hero passes its static
        /// hero ID, and a fragment item passes the hero it compounds into (use_result). An owned
        /// hero passes its index from HeroDataManager and clears its new badge. The panel opens
        /// only in the completion callback of the second tween, so the pulse finishes before the
        /// detail view appears.
        /// </summary>
        private void OnHeroInfoHandler(GameObject obj)
        {
            CardDetailModel model = new CardDetailModel();
            if (_heroData != null)
            {
                if (_heroData.hasNoHeroLevel > 0)
                {
                    model.heroId = _heroData.heroObj.ID;
                }
                else
                {
                    model.selectHeroIndex = HeroDataManager.Instance.getIndexByHeroId(_heroData.ID);
                    if (Image_hero_card_new.activeSelf)
                    {
                        PlayerPrefs.SetInt("isNew_" + _heroData.ID, 0);
                        PlayerPrefs.Save();
                    }
                }

            }
            else
            {
                model.heroId = _itemData.itemObj.use_result;
            }

            RecordSelectIndex();
            SuperTween.Instance.To(Vector3.one, scale, 0.1f, (value) =>
            {
                _cardBody.localScale = value;
            }, () =>
            {
                SuperTween.Instance.To(scale, Vector3.one, 0.05f, (val) =>
                {
                    _cardBody.localScale = val;
                }, () =>
                {
                    DOAUIPanelManager.Instance.OpenPanel( ModuleVoAssemble.cardDetailView, model);
                });
            });
        }

        //记录上次选择cell的index
        private void RecordSelectIndex()
        {
            // Does nothing unless the card-library panel is open. Otherwise it stores this cell's
            // list index in that panel's model, in selectIndex.
            GameObject cardPanel = DOAUIPanelManager.Instance.GetViewByVo(ModuleVoAssemble.cardLibrary);
            if (cardPanel != null)
            {
                CardLibraryModel model = cardPanel.GetComponent<CardLibraryView>().Model as CardLibraryModel;
                model.selectIndex = index;
            }
        }

        /// <summary>
        /// 散卡合成
        /// </summary>
        private void click_hc(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Asks the server to compound the bound fragment item. heroCompoundSuccess handles the
            // reply.
            ReqCompound req = new ReqCompound();
            req.itemid = _itemData.itemid;
            // The guide save record is attached only while the guide is running and sitting at
            // this exact step.
            if (Guide.isStart && Guide.Instance.nowIndex == 10402)
            {
                req.guide_node = UserManager.Instance.GetGuideSaveRecord();
            }
            DOAService.Instance.CallRemote<ReqCompound>(Command.REQ_COMPOUND, req, Command.RET_COMPOUND, heroCompoundSuccess);
        }

        /// <summary>
        /// A retcode of 0 opens the acquired-hero panel. Any other code is only logged, and the
        /// cell is left unchanged.
        /// </summary>
        private void heroCompoundSuccess(byte[] msg)
        {
            RetCompound retCompound = ProtobufHelper.DeSerialize<RetCompound>(msg);
            if (retCompound.retcode == 0)
            {
                showHeroGetPanel();
            }
            else
            {
                SuperDebug.LogError("碎片合成返回错误 : " + retCompound.retcode);
            }

        }
        /// <summary>
        /// 合成后点击查看
        /// </summary>
        private void showHeroGetPanel()
        {
            // Shows the single hero that the fragment produces, read from static data through
            // use_result. It then sets that hero's "isNew_" flag to 1, so SetData shows the new
            // badge the next time that hero is bound.
            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            List<HeroObj> heroList = new List<HeroObj>();
            heroList.Add(StaticData.GetData<HeroObj>(_itemData.itemObj.use_result));
            model.heroList = heroList;
            model.dataType = DataType.HERO;
            model.OnAcquireGoodsPanelClose += closeHeroGetPanel;
            DOAUIPanelManager.Instance.OpenPanel( ModuleVoAssemble.acquireGoods, model);
            //新卡牌
            PlayerPrefs.SetInt("isNew_" + _itemData.itemObj.use_result, 1);
            PlayerPrefs.Save();
        }
        /// <summary>
        /// Unsubscribes itself so it runs once for each model. It then dispatches
        /// "CARD_LIBRARY_REFRESH" so the list can rebind and show the new hero.
        /// </summary>
        private void closeHeroGetPanel(UIAcquireGoodsModel model)
        {
            model.OnAcquireGoodsPanelClose -= closeHeroGetPanel;
            EventBus.Instance.Dispatch("CARD_LIBRARY_REFRESH");
        }
        /// <summary>
        /// Opens the resource jump for the fragment's sources. A hero passes its fragment ID, an
        /// owned count of 0 and the required compound count. An item passes its own ID, its current
        /// count and the compound count of the hero it makes.
        /// </summary>
        private void click_ly(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (_heroData != null)
            {
                UIResourceJumpManager.Instance.OpenResourceJumpView(_heroData.heroObj.fragment_id, 0, _heroData.heroObj.fragment_compound);
            }
            else
            {
                UIResourceJumpManager.Instance.OpenResourceJumpView(_itemData.itemid, _itemData.num, StaticData.GetData<HeroObj>(_itemData.itemObj.use_result).fragment_compound);
            }
        }

        /// <summary>
        /// Reads _heroData without a null check. SetData shows this button only for an owned hero.
        /// </summary>
        private void click_yc(GameObject go)
        {
            RecordSelectIndex();
            if(Image_hero_card_new.activeSelf)
            {
                PlayerPrefs.SetInt("isNew_" + _heroData.ID, 0);
                PlayerPrefs.Save();
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            HeroMsgViewModel heroView = new HeroMsgViewModel();
            heroView.heroId = _heroData.ID;
            DOAUIPanelManager.Instance.OpenPanel( ModuleVoAssemble.heroMsgView, heroView);
        }

        /// <summary>
        /// Records the index, clears the new badge if it is shown, and opens the equip view on the
        /// weapon tab for this hero's static ID.
        /// </summary>
        private void click_zb(GameObject go)
        {
            RecordSelectIndex();
            if(Image_hero_card_new.activeSelf)
            {
                PlayerPrefs.SetInt("isNew_" + _heroData.ID, 0);
                PlayerPrefs.Save();
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            EquipManager.Instance.OpenView(_heroData.heroObj.ID, EEquipType.Weapon, EquipViewTabType.Default);
        }
        /// <summary>
        /// Cells are reused, so widgets that only some layouts use are hidden first. This stops a
        /// previous binding's state from showing through. The raw object goes into dch, and each
        /// cast yields null unless the object is of that type.
        /// </summary>
        public override bool SetData(object _data)
        {
            dch = _data;
            _heroData = dch as HeroData;
            _itemData = dch as ItemData;
            _btn_gh.SetActive(false);
            _btn_sz.SetActive(false);
            _starPanel.SetActive(false);
            _starPanel_ly.SetActive(false);
            _namePanel_ly.SetActive(false);
            _hero_name.gameObject.SetActive(false);
            Image_name_bg_rect.gameObject.SetActive(false);
            _hero_lv_bg.gameObject.SetActive(false);
            if (_heroData != null)
            {
                // Hero 1016000 gets its own body object name. Every other hero resets the name to
                // "Animobj", because a reused cell may have been renamed by an earlier binding.
                if (_heroData.ID == 1016000)
                {
                    _cardBody.gameObject.name = "Animobj1016000";
                }
                else
                {
                    _cardBody.gameObject.name = "Animobj";
                }
                // A positive hasNoHeroLevel marks a hero the player lacks. The card shows the
                // fragment bar at zero, the static star row and the source button, and hides power
                // and hero info.
                if (_heroData.hasNoHeroLevel > 0)
                {
                    _canClickHeroCard = false;
                    Panel_hero_card_sp.SetActive(true);
                    Text_hero_card_sp_num.gameObject.SetActive(true);
                    _namePanel_ly.SetActive(true);
                    _hero_name.gameObject.SetActive(false);
                    Image_name_bg_rect.gameObject.SetActive(false);
                    _name_ly.text = TextCsv.Load("hero_name_" + _heroData.heroObj.ID);
                    _starPanel.SetActive(false);
                    _starPanel_ly.SetActive(true);
                    // Hides each of the seven stars, then shows those whose position is at or
                    // below the static star count. For example, star 3 shows indices 0 to 2 and
                    // hides 3 to 6.
                    for (int i = 1; i < 8; i++)
                    {
                        _starList_ly[i - 1].SetActive(false);
                        if (i <= _heroData.heroObj.star)
                        {
                            _starList_ly[i - 1].SetActive(true);
                        }
                    }
                    // Progress is fixed at zero. For example, a fragment_compound of 30 shows
                    // "0/30" with an empty slider.
                    int totalSpNum = _heroData.heroObj.fragment_compound;
                    Panel_hero_card_sp_slider.value = 0;
                    Text_hero_card_sp_num.text = 0 + "/" + totalSpNum;
                    Text_hero_card_sp_num.color = Color.white;
                    _btn_yc.SetActive(false);
                    _power_container.SetActive(false);
                    _btn_ly.SetActive(true);
                }
                else
                {
                    _canClickHeroCard = true;
                    _hero_lv_bg.gameObject.SetActive(true);
                    Panel_hero_card_sp.SetActive(false);
                    Text_hero_card_sp_num.gameObject.SetActive(false);
                    _btn_yc.SetActive(true);             //显示战力和等级
                    _power_container.SetActive(true);
                    _btn_ly.SetActive(false);
                    _namePanel_ly.SetActive(false);
                    _hero_name.gameObject.SetActive(true);
                    Image_name_bg_rect.gameObject.SetActive(true);
                    // The tier is the tens digit of aptitude_color plus 1. For example, 43 gives 4
                    // % 10 + 1 = 5. The same formula picks the name background, level background,
                    // quality colour and name colour.
                    int colorType = _heroData.heroObj.aptitude_color / 10 % 10 + 1;
                    TextureUtil.SetImageWithPng(Image_name_bg_rect, CardCommonUse.CardNameBgIcon(colorType), GameUIPath.Common);
                    _hero_name.text = getHeroName();
                    _starPanel.SetActive(true);
                    _starPanel_ly.SetActive(false);
                    for (int i = 1; i < 8; i++)
                    {
                        _starList[i - 1].SetActive(false);
                        // This layout counts the hero's current Star value, while the other two
                        // layouts use the static heroObj.star.
                        if (i <= _heroData.Star)
                        {
                            _starList[i - 1].SetActive(true);
                        }
                    }
                    // The red dot on the hero-info button follows ShowRedDot.
                    RedDotCreater.Instance.SetRedDotState(ShowRedDot(_heroData), _btn_yc, RedPosition.Top_Right, RedDotType.NormalRed);
                }
                Image_hero_card_tj.SetActive(false);
                _hc_img.SetActive(false);
                _btn_hc.SetActive(false);
                eff_herocard_frame.SetActive(false);
                // PlayerPrefs.GetInt returns 0 for a missing key, so a hero that was never flagged
                // shows no new badge.
                int newFlag = PlayerPrefs.GetInt("isNew_" + _heroData.heroObj.ID);
                Image_hero_card_new.SetActive(newFlag > 0 ? true : false);
                // The formation badge shows when the formation manager reports a position above 0
                // for this hero.
                _has_sz.SetActive(EmbattleDataManager.Instance.GetPosByHeroID(_heroData.ID) > 0 ? true : false);
                int colorIndex = (_heroData.heroObj.aptitude_color / 10 % 10 + 1);
                TextureUtil.SetImageWithPng(_hero_lv_bg, CardCommonUse.CardLevelBgIcon(colorIndex), GameUIPath.Common);
                _hero_level.text = _heroData.Level.ToString();
                _power.text = _heroData.FightPower.ToString();
                // The fashion quality icon is shown and loaded only when the quality is above
                // Default.
                m_imgFashionQuality.SetActive(_heroData.fashionData.FashionQuality > FashionQuality.Default);
                if (_heroData.fashionData.FashionQuality > FashionQuality.Default)
                {
                    TextureUtil.SetImageWithPng(m_imgFashionQuality, FashionCommonUse.GetFashionQualityIconName(_heroData.fashionData.FashionQuality), GameUIPath.Equip);
                }
                TextureUtil.SetImageWithPng(_hero_career, "card_career_" + _heroData.heroObj.career, GameUIPath.Common);
                // The hero layouts draw the card art from the fashion data, while the item layout
                // uses "card_hero_" plus the hero ID.
                TextureUtil.SetImageWithPng(_hero_head_img, _heroData.fashionData.CardTexture, GameUIPath.CardHero);
              
               
                Image_hero_card_quality.color = CardCommonUse.GetColor(_heroData.heroObj.aptitude_color / 10 % 10 + 1);
                // Greys out unowned heroes and forces their new badge off after the flag check
                // above.
                Image_grey.SetActive(_heroData.hasNoHeroLevel > 0);
                if (_heroData.hasNoHeroLevel > 0)
                {
                    Image_hero_card_new.SetActive(false);
                }
            }
            else
            {
                // Fragment-item layout. The hero it compounds into is looked up through
                // use_result, and the card stays greyed.
                _canClickHeroCard = false;
                _has_sz.SetActive(false);
                Image_hero_card_new.SetActive(false);
                Image_hero_card_tj.SetActive(false);
                _power_container.SetActive(false);
                Panel_hero_card_sp.SetActive(true);
                Text_hero_card_sp_num.gameObject.SetActive(true);
                m_imgFashionQuality.SetActive(false);
                _btn_hc.SetActive(false);
                eff_herocard_frame.SetActive(false);
                _btn_ly.SetActive(false);
                _btn_yc.SetActive(false);
                _namePanel_ly.SetActive(true);
                _hero_name.gameObject.SetActive(false);
                Image_name_bg_rect.gameObject.SetActive(false);
                Image_grey.SetActive(true);
                HeroObj _heroObj = StaticData.GetData<HeroObj>(_itemData.itemObj.use_result);
                if (_heroObj.ID == 1016000)
                {
                    _cardBody.gameObject.name = "Animobj1016000";
                }
                else
                {
                    _cardBody.gameObject.name = "Animobj";
                }
                int totalSpNum = _heroObj.fragment_compound;
                int currSpNum = _itemData.num;
                // Example: 12 of 30 fragments sets the slider to 0.4 and the text to "12/30".
                Panel_hero_card_sp_slider.value = (float)currSpNum / (float)totalSpNum;
                Text_hero_card_sp_num.text = currSpNum + "/" + totalSpNum;
                // Once the count reaches the requirement (for example 30/30), the compound image,
                // button and frame effect appear and the count turns green. The compound red dot
                // follows HeroRedHot. Below the requirement, the source button shows instead and
                // the count stays white.
                if (currSpNum >= totalSpNum)
                {
                    _hc_img.SetActive(true);
                    _btn_hc.SetActive(true);
                    eff_herocard_frame.SetActive(true);
                    Text_hero_card_sp_num.color = Color.green;
                    RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroCompound( _heroObj.ID), _btn_hc, RedPosition.Top_Right, RedDotType.NormalRed);
                }
                else
                {
                    _hc_img.SetActive(false);
                    _btn_ly.SetActive(true);
                    Text_hero_card_sp_num.color = Color.white;
                }
                _name_ly.text = TextCsv.Load("hero_name_" + _heroObj.ID);
                TextureUtil.SetImageWithPng(_hero_career, "card_career_" + _heroObj.career, GameUIPath.Common);
                TextureUtil.SetImageWithPng(_hero_head_img, "card_hero_" + _heroObj.ID, GameUIPath.CardHero);
                Image_hero_card_quality.color = CardCommonUse.GetColor(_heroObj.aptitude_color / 10 % 10 + 1);
                //被锁定
                _starPanel.SetActive(false);
                _starPanel_ly.SetActive(true);
                for (int i = 1; i < 8; i++)
                {
                    _starList_ly[i - 1].SetActive(false);
                    if (i <= _heroObj.star)
                    {
                        _starList_ly[i - 1].SetActive(true);
                    }
                }
            }
            // Returns false on every path.
            return false;
        }

        /// <summary>
        /// Builds a rich-text name: the hero name coloured by aptitude tier, then " +N" coloured by
        /// the quality colour, where N is quality_star for the hero's current quality ID. Example:
        /// tier 5 with quality_star 2 and colour 4 gives "&lt;color=" + OrangeStr +
        /// "&gt;Name&lt;/color&gt;&lt;color=" + PurpleStr + "&gt; +2&lt;/color&gt;". A quality_star
        /// of 0 leaves the second tag empty. A quality colour outside 1 to 6 leaves its colour
        /// string empty, while an aptitude tier outside 1 to 6 falls back to white.
        /// </summary>
        protected string getHeroName()
        {
            if (_heroData == null)
            {
                SuperDebug.LogError("_heroData is null");
                return string.Empty;
            }

            QualityFameBigObj qualityObj = StaticData.GetData<QualityFameBigObj>(_heroData.GetQualityId());

            string heroName = TextCsv.Load(_heroData.heroObj.name);

            string starStr = string.Empty;
            if (qualityObj.quality_star > 0)
            {
                starStr = " +" + qualityObj.quality_star;
            }

            string qualityStr = string.Empty;
            if (qualityObj.quality_colour == 1)
            {
                qualityStr = ColorConst.WhiteStr;
            }
            else if (qualityObj.quality_colour == 2)
            {
                qualityStr = ColorConst.GreenStr;
            }
            else if (qualityObj.quality_colour == 3)
            {
                qualityStr = ColorConst.BlueStr;
            }
            else if (qualityObj.quality_colour == 4)
            {
                qualityStr = ColorConst.PurpleStr;
            }
            else if (qualityObj.quality_colour == 5)
            {
                qualityStr = ColorConst.OrangeStr;
            }
            else if (qualityObj.quality_colour == 6)
            {
                qualityStr = ColorConst.RedStr;
            }

            string colorStr = string.Empty;
            int aptitude_color = _heroData.heroObj.aptitude_color / 10 % 10 + 1;

            switch (aptitude_color)
            {
                case 1:
                    colorStr = ColorConst.WhiteStr;
                    break;
                case 2:
                    colorStr = ColorConst.GreenStr;
                    break;
                case 3:
                    colorStr = ColorConst.BlueStr;
                    break;
                case 4:
                    colorStr = ColorConst.PurpleStr;
                    break;
                case 5:
                    colorStr = ColorConst.OrangeStr;
                    break;
                case 6:
                    colorStr = ColorConst.RedStr;
                    break;
                default:
                    colorStr = ColorConst.WhiteStr;
                    break;
            }

            return "<color=" + colorStr + ">" + heroName +
                "</color><color=" + qualityStr + ">" + starStr +
                "</color>";
        }

        //显示红点信息
        private bool ShowRedDot(HeroData mData)
        {
            bool isOn = false;
            List<HeroData> pveList = EmbattleDataManager.Instance.GetPveEmbattleHeroDataList();
            for (int i = 0; i < pveList.Count; i++)
            {
                if (mData.heroInfoAll.hero.typeID == pveList[i].heroInfoAll.hero.typeID)
                {
                    isOn = true;
                    break;
                }
            }
            if (CardLibraryView.IsFirstLoginTheSameDay)
            {
                return HeroRedHot.GetHeroAll(mData);
            }
            return (isOn && HeroRedHot.GetHeroAll(mData));
        }
    }
}
