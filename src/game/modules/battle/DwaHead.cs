/*
 * Represents one candidate hero slot on the ladder HUD. SetData takes a side and an index and
 * reads that slot's hero id from LadderFightManager's attack or defence list. It picks the head
 * icon from the hero's pvp fashion data, or from the default hero or monster fashion when there is
 * none, and loads it. It then compares the index with the side's current fighter index to set the
 * selection frame, the grey mask and the removed marker.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.modules.battle.pvp;
using game.modules.battle;
using game.modules.fashion;
using MsgPb;
using UnityEngine;
using utils;

namespace game.modules.battle
{
    public class DwaHead : MonoBehaviour
    {
        [UIChild("Image_candidate_hero_icon")]
        private GameObject Image_candidate_hero_icon;

        [UIChild("Image_candidate_hero_del")]
        private GameObject Image_candidate_hero_del;

        [UIChild("Image_select")]
        private GameObject Image_select;

        private void Awake()
        {
            this.InitAllChildren();
            // Prepares the icon with the grey mask material; SetData later toggles the mask with
            // SetGaryMask.
            UiUtils.SetGaryMaskMaterial(this.Image_candidate_hero_icon, false);
        }

        public void SetData(bool left, int index)
        {
            string id;
            // left selects the attack list, otherwise the defence list. The index must be valid in
            // that list, as SetDwaHead checks before calling.
            uint num = (!left) ? LadderFightManager.Instance.Def_hero_list[index] : LadderFightManager.Instance.Atk_hero_list[index];
            LadderFightManager instance = LadderFightManager.Instance;
            heropvp heropvp = (!left) ? instance.GetDefencePvpDatabyHeroId((int)num) : instance.GetAttackPvpDataByHeroId((int)num);
            // Without pvp data, an id present in HeroObj uses the hero's default fashion and any
            // other id uses the monster default.
            if (heropvp == null)
            {
                if (StaticData.IsIDExists<HeroObj>((int)num))
                {
                    id = FashionTools.GetHeroDefaultFashionFromConfig((int)num).HeadIcon;
                }
                else
                {
                    id = FashionTools.GetMonsterDefaultFashionFromConfig((int)num).HeadIcon;
                }
            }
            else
            {
                FashionData fashionData = new FashionData(heropvp.fashion);
                id = fashionData.HeadIcon;
            }
            TextureUtil.SetImageWithPng(this.Image_candidate_hero_icon, id, GameUIPath.GoodsIcon, null);
            // The frame marks only the slot equal to the side's current index.
            if (left)
            {
                this.Image_select.SetActive(index == LadderFightManager.Instance.CurAttackIndex);
            }
            else
            {
                this.Image_select.SetActive(index == LadderFightManager.Instance.CurDefenceIndex);
            }
            // Example: with CurAttackIndex 1, left slot 0 is greyed with the removed marker, slot
            // 1 is selected, and slot 2 stays normal.
            if (left)
            {
                if (index < LadderFightManager.Instance.CurAttackIndex)
                {
                    UiUtils.SetGaryMask(this.Image_candidate_hero_icon, 1);
                    this.Image_candidate_hero_del.SetActive(true);
                }
                else
                {
                    UiUtils.SetGaryMask(this.Image_candidate_hero_icon, 0);
                    this.Image_candidate_hero_del.SetActive(false);
                }
            }
            else if (index < LadderFightManager.Instance.CurDefenceIndex)
            {
                UiUtils.SetGaryMask(this.Image_candidate_hero_icon, 1);
                this.Image_candidate_hero_del.SetActive(true);
            }
            else
            {
                UiUtils.SetGaryMask(this.Image_candidate_hero_icon, 0);
                this.Image_candidate_hero_del.SetActive(false);
            }
        }
    }
}
