/*
 * Draws one formation slot in the embattle screen and reports clicks on it upward. SetData either
 * shows a hero's icon, frame, level, stars and quality marks, or shows an empty slot. An empty
 * slot is locked or unlocked according to a function-unlock check tied to the slot index.
 * EmbattleTypeInCell must be set before SetData, because it decides whether trial HP and anger
 * sliders appear. Clicks either show an alert for a locked slot or send StoreEmbattleInfo up the
 * hierarchy with the hero id. A guide hook is fired first at one guide step. A PlayerPrefs key per
 * slot and character makes the unlock effect play only the first time a slot is seen unlocked.
 */
namespace game.modules.embattle
{
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.lib.publicTools;
    using game;
    using game.common;
    using game.common.ui.events;
    using game.data;
    using game.modules.equip;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using utils;

    public class EmbattleHeroCardInfoCell : MonoBehaviour
    {
        /// <summary>
        /// Cleared only for hero 1016000 while its level is not passed. A cleared value blocks
        /// every click action except an optional alert.
        /// </summary>
        private bool m_CanChange = true;
        [UIChild("Image_hero_add")]
        private GameObject m_AddObj;
        /// <summary>
        /// Same child as m_AddPanel. Disabling the Image hides the plus graphic while the object
        /// stays active under the lock.
        /// </summary>
        [UIChild("Image_icon_add")]
        private Image m_AddPanelImage;
        [UIChild("Image_icon_add")]
        private GameObject m_AddPanel;
        [UIChild("Text_hero_icon_lv")]
        private Text m_HeroLvTxt;
        private game.data.HeroData m_HeroData;
        [UIChild("Image_hero_icon_frame")]
        private GameObject m_HeroIconFrame;
        private GameObject m_HeroLv;
        private GameObject m_HpPanel;
        private GameObject m_AngerPanel;
        [UIChild("Image_hero_icon")]
        private GameObject m_HeroIcon;
        [UIList("Image_hero_icon_star", 1, 7, true)]
        private List<GameObject> m_StarList;
        [UIChild("Panel_hero_quality")]
        private GameObject m_HeroQualityPanel;
        [UIChild("Panel_hero_icon_star")]
        private GameObject m_HeroStarPanel;
        [UIList("Image_hero_quality", 1, 6, false)]
        private List<GameObject> m_QualityList;
        [UIChild("Image_goods_shade")]
        private GameObject m_GoodsShade;
        [UIChild("Image_lock")]
        private GameObject m_LockObj;
        [UIChild("Image_hero_icon_select")]
        private GameObject m_SelectImg;
        [UIChild("panel_hero_xl")]
        private Slider m_HpSlider;
        [UIChild("panel_hero_nl")]
        private Slider m_AngerSlider;
        [UIChild("Text_unlock_ts")]
        private Text m_UnlockTips;
        private GameObject m_UnlockTipsObj;
        /// <summary>
        /// Set in SetData to 10301 plus the slot index, so each slot checks its own unlock entry.
        /// </summary>
        private EFuncUnlockType m_UnlockType = EFuncUnlockType.FuncGoIntoBattleOne;
        /// <summary>
        /// Built once on the first SetData and then reused, even if later calls pass a different
        /// index.
        /// </summary>
        private string m_AnimationRecorderStr = string.Empty;
        private GameObject m_UnlockEffect;
        /// <summary>
        /// A level id read from CommonObj 1. OnClicked shows the locked-hero alert only when it is
        /// above 0.
        /// </summary>
        private int m_HeroChangedLevelId;

        private void Awake()
        {
            this.InitAllChildren();
            // The Text and Slider children are bound by component, so their GameObjects are cached
            // here for SetActive calls.
            this.m_HeroLv = this.m_HeroLvTxt.gameObject;
            this.m_HpPanel = this.m_HpSlider.gameObject;
            this.m_AngerPanel = this.m_AngerSlider.gameObject;
            this.m_UnlockTipsObj = this.m_UnlockTips.gameObject;
            this.m_SelectImg.SetActive(false);
            this.m_HpPanel.SetActive(false);
            this.m_AngerPanel.SetActive(false);
            PublicTools.FindChild(base.gameObject, "Panel_hero_num").SetActive(false);
            PublicTools.FindChild(base.gameObject, "Image_hero_debris2").SetActive(false);
            PublicTools.FindChild(base.gameObject, "Image_hero_icon_bg").SetActive(false);
            PublicTools.FindChild(base.gameObject, "Image_hero_icon_battle").SetActive(false);
            UIEventListener.Get(base.gameObject).onClick = new Action<GameObject>(this.OnClicked);
        }

        private void HideComponentsNoHero()
        {
            this.m_HeroLv.SetActive(false);
            this.m_HeroIconFrame.SetActive(false);
            this.m_HeroQualityPanel.SetActive(false);
            this.m_HeroStarPanel.SetActive(false);
            this.m_HeroIcon.SetActive(false);
            this.m_GoodsShade.SetActive(false);
            this.m_AddPanel.SetActive(true);
        }

        /// <summary>
        /// Three cases are checked in order. First, a blocked hero gives an alert only when the
        /// level id is above 0. Second, a visible lock shows the stored unlock tip. Otherwise the
        /// click is handled as a selection.
        /// </summary>
        private void OnClicked(GameObject obj)
        {
            if (!this.m_CanChange)
            {
                if (this.m_HeroChangedLevelId > 0)
                {
                    AlertPup.Instance().AlertOfTextID("Tips_position_unlock1", new object[0]);
                }
            }
            else if (this.m_LockObj.activeSelf)
            {
                AlertPup.Instance().Alert(this.m_UnlockTips.text);
            }
            else
            {
                // At guide step 10407, the parent's guide click script runs its callbacks and is
                // then destroyed, so they fire once.
                if (global::Guide.isStart && (global::Guide.Instance.nowIndex == 10407))
                {
                    global::GuideMouseClickScript component = base.transform.parent.GetComponent<global::GuideMouseClickScript>();
                    if (component != null)
                    {
                        if (component.callBack != null)
                        {
                            component.callBack();
                        }
                        if (component.callBackDown != null)
                        {
                            component.callBackDown();
                        }
                        UnityEngine.Object.Destroy(component);
                    }
                }
                // An empty slot sends 0 instead of a hero id.
                base.SendMessageUpwards("StoreEmbattleInfo", (this.m_HeroData == null) ? 0 : this.m_HeroData.ID);
            }
        }

        public void SetData(int idx, game.data.HeroData _data)
        {
            if (string.IsNullOrEmpty(this.m_AnimationRecorderStr))
            {
                // The index and character id are joined with no separator. Slot 2 and character
                // 5001 give "UnlockAnimationPlayed_25001".
                this.m_AnimationRecorderStr = "UnlockAnimationPlayed_" + idx + jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid;
            }
            this.m_HeroData = _data;
            this.m_SelectImg.SetActive(false);
            this.m_UnlockType = (EFuncUnlockType) (10301 + idx);
            if (this.m_HeroData != null)
            {
                this.m_UnlockTipsObj.SetActive(false);
                // Read fresh on every hero assignment. OnClicked compares it with 0.
                this.m_HeroChangedLevelId = StaticData.GetData<CommonObj>(1).kasumi_instead;
                // Hero 1016000 stays locked in its slot until the configured level is passed.
                if ((_data.ID == 1016000) && !jalvonia.game.common.manager.CampaignDataManager.Instance.LevelIsPass(this.m_HeroChangedLevelId))
                {
                    this.m_CanChange = false;
                    this.m_AddPanel.SetActive(true);
                    this.m_AddPanelImage.enabled = false;
                    this.m_LockObj.SetActive(true);
                }
                else
                {
                    this.m_CanChange = true;
                    this.m_AddPanel.SetActive(false);
                    this.m_AddPanelImage.enabled = true;
                    this.m_LockObj.SetActive(false);
                }
                this.m_AddObj.SetActive(false);
                this.m_GoodsShade.SetActive(true);
                this.m_HeroQualityPanel.SetActive(true);
                this.m_HeroStarPanel.SetActive(true);
                this.m_HeroLv.SetActive(true);
                this.m_HeroLvTxt.text = this.m_HeroData.Level.ToString();
                this.m_HeroIcon.SetActive(true);
                TextureUtil.SetImageWithPng(this.m_HeroIcon, this.m_HeroData.fashionData.HeadIcon, GameUIPath.GoodsIcon, null);
                this.m_HeroIconFrame.SetActive(true);
                // The tens digit of aptitude_color plus one picks the frame. An aptitude_color of
                // 43 gives "head_5".
                TextureUtil.SetImageWithPng(this.m_HeroIconFrame, "head_" + (((this.m_HeroData.heroObj.aptitude_color / 10) % 10) + 1), GameUIPath.Common, null);
                int index = 0;
                // All 7 star slots are reset, then the first ones up to the hero's star count are
                // shown. 3 stars lights slots 0 to 2.
                while (index < 7)
                {
                    this.m_StarList[index].SetActive(false);
                    if ((index + 1) <= this.m_HeroData.heroInfoAll.hero.star)
                    {
                        this.m_StarList[index].SetActive(true);
                    }
                    index++;
                }
                int qualityStarNum = this.m_HeroData.GetQualityStarNum();
                int qualityStarColor = this.m_HeroData.GetQualityStarColor();
                int qualityStar = 1;
                // The quality slots are numbered 1 to 6, so index qualityStar-1 is used. The first
                // qualityStarNum slots get the colour image and the rest are hidden.
                while (qualityStar <= 6)
                {
                    if (qualityStar <= qualityStarNum)
                    {
                        TextureUtil.SetImageWithPng(this.m_QualityList[qualityStar - 1], EquipTypeConst.EquipQualityPath + qualityStarColor, GameUIPath.Common, null);
                        this.m_QualityList[qualityStar - 1].SetActive(true);
                    }
                    else
                    {
                        this.m_QualityList[qualityStar - 1].SetActive(false);
                    }
                    qualityStar++;
                }
                this.m_HpPanel.SetActive(this.EmbattleTypeInCell == jalvonia.game.common.manager.EmbattleType.TRIALBATTLE);
                this.m_AngerPanel.SetActive(this.EmbattleTypeInCell == jalvonia.game.common.manager.EmbattleType.TRIALBATTLE);
                if (this.EmbattleTypeInCell == jalvonia.game.common.manager.EmbattleType.TRIALBATTLE)
                {
                    CliHero heroCliData = TrialManager.Instance.GetHeroCliData(this.m_HeroData.ID);
                    // Anger is divided by 1000 and hp_p by 100 to fit the sliders' 0 to 1 range.
                    // Anger 500 gives 0.5 and hp_p 80 gives 0.8.
                    this.m_AngerSlider.value = ((float) heroCliData.anger) / 1000f;
                    this.m_HpSlider.value = ((float) heroCliData.hp_p) / 100f;
                }
            }
            else
            {
                this.HideComponentsNoHero();
                // Empty slots are never blocked by the hero rule, so clicks go on to the lock
                // check or to selection.
                this.m_CanChange = true;
                this.m_AddPanel.SetActive(true);
                this.m_AddPanelImage.enabled = true;
                string str = null;
                // On failure, the out string holds the message shown under the lock. OnClicked
                // replays that message.
                if (!jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(this.m_UnlockType, out str))
                {
                    this.m_AddObj.SetActive(false);
                    this.m_LockObj.SetActive(true);
                    this.m_UnlockTipsObj.SetActive(true);
                    this.m_UnlockTips.text = str;
                }
                else
                {
                    // Writing the key right after requesting the effect means it is requested only
                    // on the first unlocked view per slot and character.
                    if (!PlayerPrefs.HasKey(this.m_AnimationRecorderStr))
                    {
                        // m_UnlockEffect is assigned both from the return value and in the load
                        // callback. The callback also reparents the effect onto the lock's
                        // position.
                        this.m_UnlockEffect = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ty_jiesuo_xiao.prefab", delegate (GameObject effect) {
                            this.m_UnlockEffect = effect;
                            effect.transform.SetParent(this.m_LockObj.transform.parent);
                            effect.transform.localPosition = this.m_LockObj.transform.localPosition;
                            effect.transform.localEulerAngles = Vector3.zero;
                            effect.transform.localScale = Vector3.one;
                        }, true);
                        PlayerPrefs.SetInt(this.m_AnimationRecorderStr, 1);
                        PlayerPrefs.Save();
                    }
                    else if (this.m_UnlockEffect != null)
                    {
                        // On later refreshes, an effect created earlier by this cell is hidden.
                        this.m_UnlockEffect.SetActive(false);
                    }
                    this.m_AddObj.SetActive(true);
                    this.m_LockObj.SetActive(false);
                    this.m_UnlockTipsObj.SetActive(false);
                }
            }
        }
        /// <summary>
        /// SetData reads this to show the HP and anger sliders for TRIALBATTLE, so it must be
        /// assigned before SetData.
        /// </summary>
        public jalvonia.game.common.manager.EmbattleType EmbattleTypeInCell { get; set; }
    }
}
