/*
 * Shows one hero slot in the tournament lineup, either as a list cell filled through SetData or as
 * a prep-area slot filled through SetNotListData. Both paths look up the hero's static record by
 * heroId and set the career icon, the quality frame and the default-fashion head icon. Both hide
 * details when isKnown is 0. The list path also builds a MatchHeroData for known heroes, combining
 * the player's own hero power from TournamentManager with the owner's tournament score. Awake must
 * run first so the UIChild fields are bound before either path uses them.
 */
using Assets.Scripts.lib.superList;
using DG.Tweening;
using game.common.data;
using game.modules.battle.tournament.view;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.Tournament.element
{
    //上阵武将
    public class UITournamentChooseCell : SuperListCell
    {
        [UIChild("content")] private GameObject content;

        //武将头像
        [UIChild("Image_hero_icon")] private Image Image_hero_icon;

        //武将未知
        [UIChild("Image_hero_unknown")] private GameObject Image_hero_unknown;

        //武将职业
        [UIChild("Image_career")] private Image Image_career;

        //上锁背景
        [UIChild("Image_lock")] private GameObject Image_lock;

        //武将头像选中
        [UIChild("Image_hero_icon_select")] private GameObject Image_hero_icon_select;

        //玫瑰底框
        [UIChild("Image_head_bg")] private GameObject Image_head_bg;

        //玫瑰底框
        [UIChild("Image_head")] private GameObject Image_head;

        /// <summary>
        /// 战报--玩家信息
        /// </summary>
        public roomHeroInfo HeroInfo;

        /// <summary>
        /// Set only by SetData, and only for known heroes; SetNotListData leaves it as it was.
        /// </summary>
        public MatchHeroData HeroData;

        /// <summary>
        /// True after SetData and false after SetNotListData, recording which path last filled this
        /// cell.
        /// </summary>
        private bool _isList;

        private void Awake()
        {
            this.InitAllChildren();
            // The cell starts with the selection marker hidden; SetData later shows it for status
            // 1.
            Image_hero_icon_select.SetActive(false);
        }

        public override bool SetData(object _data)
        {
            HeroInfo = _data as roomHeroInfo;
            _isList = true;
            var heroObj = StaticData.GetData<HeroObj>(HeroInfo.heroId);

            //职业图标
            Image_career.gameObject.SetImageWithPng("hero_career_" + heroObj.career, GameUIPath.Common);
            //武将未知
            Image_hero_unknown.SetActive(HeroInfo.isKnown == 0);
            //武将品质
            if (HeroInfo.isKnown == 0)
            {
                Image_head.SetImageWithPng("head_5", GameUIPath.Common);
                Image_head_bg.SetImageWithPng("head_5_bg", GameUIPath.Common);
            }
            else
            {
                // The frame index is the tens digit of aptitude_color plus one: 35 gives 35/10=3,
                // 3%10=3, +1 → "head_4" and "head_4_bg". Unknown heroes always use frame 5.
                Image_head.SetImageWithPng("head_" + (heroObj.aptitude_color / 10 % 10 + 1), GameUIPath.Common);
                Image_head_bg.SetImageWithPng("head_" + (heroObj.aptitude_color / 10 % 10 + 1) + "_bg",
                GameUIPath.Common);
            }
            Image_career.gameObject.SetActive(HeroInfo.isKnown != 0);
            // In list mode the lock is never shown. Status 2 instead hides the whole content
            // block, and status 1 shows the selection marker.
            Image_lock.SetActive(false);
            //上阵武将显示图片
            content.SetActive(HeroInfo.status != 2);
            Image_hero_icon_select.SetActive(HeroInfo.status == 1);

            var tempFashion = new game.modules.fashion.FashionData(heroObj.default_fashion_id);
            Image_hero_icon.gameObject.SetImageWithPng(tempFashion.HeadIcon, GameUIPath.GoodsIcon);

            // Cleared first so that a reused cell showing an unknown hero does not keep the
            // previous hero's data.
            HeroData = null;
            if (HeroInfo.isKnown != 0)
            {
                HeroData = new MatchHeroData(HeroInfo.heroId);
                // Looks up the player's own copy of this hero. If there is none, the flag is false
                // and power is 0; otherwise power comes from that record.
                var tempRh = TournamentManager.Instance.GetPlayerHero(true, HeroData.ID);
                if (tempRh == null)
                {
                    //未上阵的武将字段不显示
                    HeroData.playerHasThisHero = false;
                    HeroData.heroFightPower = 0;
                }
                else
                {
                    HeroData.playerHasThisHero = true;
                    HeroData.heroFightPower = tempRh.power;
                }

                // The score is the owner's current tournament score, the same value for every
                // cell.
                HeroData.TourmamentScore = TournamentManager.Instance.OwnerInfo.score;
            }
            return base.SetData(_data);
        }

        /// <summary>
        /// 给备战区域用的
        /// </summary>
        public void SetNotListData(roomHeroInfo _data ,bool isLeft)
        {
            // In the prep area, a status 2 hero on the left side is treated as revealed for the
            // unknown mark and the frame. For example, isKnown 0, status 2 and isLeft true shows
            // the real quality frame, while the career icon still follows isKnown alone.
            HeroInfo = _data;
            _isList = false;
            var heroObj = StaticData.GetData<HeroObj>(HeroInfo.heroId);
            //职业图标
            Image_career.gameObject.SetImageWithPng("hero_career_" + heroObj.career, GameUIPath.Common);
            //武将未知
            Image_hero_unknown.SetActive(HeroInfo.isKnown == 0 && !(HeroInfo.status == 2 && isLeft));
            //武将品质
            if (HeroInfo.isKnown == 0 && !(HeroInfo.status == 2 && isLeft))
            {
                Image_head.SetImageWithPng("head_5", GameUIPath.Common);
                Image_head_bg.SetImageWithPng("head_5_bg", GameUIPath.Common);
            }
            else
            {
                Image_head.SetImageWithPng("head_" + (heroObj.aptitude_color / 10 % 10 + 1), GameUIPath.Common);
                Image_head_bg.SetImageWithPng("head_" + (heroObj.aptitude_color / 10 % 10 + 1) + "_bg",
                GameUIPath.Common);
            }

            Image_career.gameObject.SetActive(HeroInfo.isKnown != 0);
            // Here status 2 shows the lock overlay instead of hiding the content.
            Image_lock.SetActive(HeroInfo.status == 2);
            Image_hero_icon_select.SetActive(HeroInfo.status == 1);
            var tempFashion = new game.modules.fashion.FashionData(heroObj.default_fashion_id);
            Image_hero_icon.gameObject.SetImageWithPng(tempFashion.HeadIcon, GameUIPath.GoodsIcon);
            Image_hero_icon_select.SetActive(false);
        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);
        }
    }
}
