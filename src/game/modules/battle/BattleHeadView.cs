/*
 * Drives one hero's portrait in the battle HUD: its health, shield and energy bars, status-effect
 * markers, skill-ready effects, quality and star decorations, and whether the portrait is dimmed
 * and clickable. Awake looks up the child objects by name and adds a CanvasGroup. SetData then
 * binds a role and calls Refresh. After that, battle code calls the status toggles and the
 * skill-effect refresh methods as the fight goes on. Almost every method reads _roleData, so
 * SetData must run first. The visible result comes from the role's preAttackType and
 * backAttackType together with shared battle state read from the BattleManager singleton.
 */
using Assets.Scripts.lib.publicTools;
using game.common;
using game.common.data;
using game.common.tools;
using game.common.ui.events;
using game.data;
using game.modules.hero;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.battle
{
    public class BattleHeadView : MonoBehaviour
    {
        private GameObject _bigSkill;

        private Slider _hpBar;

        private Slider _protectHpBar;

        private Slider _angerBar;

        private GameObject _smallSkill;

        private Image _headImage;

        private GameObject _dizzyEffect;

        private GameObject _silentEffect;

        private GameObject _sealEffect;

        private GameObject _paralysedEffect;

        private GameObject _bigSkillClickEffect;

        private CanvasGroup _canvasGroup;

        private GameObject _maxEnergyEffect;

        private GameObject _career;

        /// <summary>
        /// Filled by the UIList attribute rather than in Awake. SetData walks however many entries
        /// it holds and shows the first heroData.Star of them.
        /// </summary>
        [UIList("Image_star", 1, 7, false)]
        private List<GameObject> _starList;

        /// <summary>
        /// Also filled through its attribute, not by a FindChild lookup. SetData writes the hero's
        /// level into it.
        /// </summary>
        [UIChild("Text_hero_lv_num")]
        private Text Text_hero_lv_num;

        /// <summary>
        /// The role this portrait shows. It is null until SetData runs, so every refresh, toggle
        /// and enable method needs SetData to have been called first.
        /// </summary>
        private BaseRoleData _roleData;

        private Animator _bigSkillRotateAnim;

        private GameObject eff_xuanzhongruo;

        /// <summary>
        /// The six quality images Image_pz1 to Image_pz6, stored at indices 0 to 5. SetData shows
        /// and colours a prefix of them according to the hero's quality star count.
        /// </summary>
        private List<Image> _duanList;

        private GameObject Image_Battle_head_2_1;

        /// <summary>
        /// IsDown, IsExit, HasExit and DownY are public flags that the members shown here do not
        /// read.
        /// </summary>
        public bool IsDown;

        public bool IsExit;

        public bool HasExit;

        public float DownY;

        /// <summary>
        /// The caller's wish for whether the portrait may take input. refreshHeadActive honours it
        /// only when none of the battle conditions that force the portrait disabled apply.
        /// </summary>
        private bool _mouseTemp = true;

        private GameObject Image_inoperable;

        private GameObject Image_lock;

        /// <summary>
        /// Read only by Refresh: the inoperable and lock overlays are shown only when this is set
        /// and the role is a MatchHeroData.
        /// </summary>
        public bool IsEmbattle;

        /// <summary>
        /// Exposes the CanvasGroup that Awake adds. It is null until Awake has run.
        /// </summary>
        public CanvasGroup canvasGroup
        {
            get
            {
                return this._canvasGroup;
            }
        }

        /// <summary>
        /// Its enabled flag is what SetMouseEnable toggles, so it must be assigned from outside
        /// before any enable or refresh call, or that call throws.
        /// </summary>
        public UIEventListener Listener
        {
            get;
            set;
        }

        private void Awake()
        {
            // InitAllChildren runs before the explicit lookups. The attribute-tagged fields are
            // not searched for below.
            this.InitAllChildren();
            this.Image_inoperable = PublicTools.FindChild(base.gameObject, "Image_inoperable");
            this.Image_lock = PublicTools.FindChild(base.gameObject, "Image_lock");
            this._bigSkill = PublicTools.FindChild(base.gameObject, "eff_herobar_uniqueskills");
            this._smallSkill = PublicTools.FindChild(base.gameObject, "eff_herobar_minskill");
            this._bigSkillClickEffect = PublicTools.FindChild(base.gameObject, "eff_confirm_uniqueskills");
            // The three sliders and the head image are read with GetComponent directly on the
            // found child. A missing child or component fails here, in Awake.
            this._hpBar = PublicTools.FindChild(base.gameObject, "Panel_Battle_blood2_slider2").GetComponent<Slider>();
            this._protectHpBar = PublicTools.FindChild(base.gameObject, "Panel_Battle_defend_slider").GetComponent<Slider>();
            this._angerBar = PublicTools.FindChild(base.gameObject, "Panel_Battle_skill2_slider2").GetComponent<Slider>();
            this._dizzyEffect = PublicTools.FindChild(base.gameObject, "eff_ui_vertigo");
            this._silentEffect = PublicTools.FindChild(base.gameObject, "eff_ui_buff_chenmo");
            this._sealEffect = PublicTools.FindChild(base.gameObject, "eff_ui_buff_fengying");
            this._paralysedEffect = PublicTools.FindChild(base.gameObject, "eff_ui_buff_mabi");
            this._headImage = PublicTools.FindChild(base.gameObject, "Image_Battle_head1").GetComponent<Image>();
            this._maxEnergyEffect = PublicTools.FindChild(base.gameObject, "eff_max_uniqueskills");
            this._career = PublicTools.FindChild(base.gameObject, "Image_Battle_icon_zyg");
            this.Image_Battle_head_2_1 = PublicTools.FindChild(base.gameObject, "Image_Battle_head_2_1");
            this._bigSkillRotateAnim = PublicTools.FindChild(base.gameObject, "Panel_Battle_head_bg").GetComponent<Animator>();
            this.eff_xuanzhongruo = PublicTools.FindChild(base.gameObject, "eff_xuanzhongruo");
            // Builds the names Image_pz1 through Image_pz6, so the prefab must contain all six or
            // GetComponent fails on a missing one.
            this._duanList = new List<Image>();
            for (int i = 1; i <= 6; i++)
            {
                this._duanList.Add(PublicTools.FindChild(base.gameObject, "Image_pz" + i).GetComponent<Image>());
            }
            // The CanvasGroup is added at runtime rather than looked up. Every alpha change in
            // this class goes through this one component.
            this._canvasGroup = base.gameObject.AddComponent<CanvasGroup>();
        }

        private void Start()
        {
            // This selection effect is only ever hidden, in Start. No other member here turns it
            // on.
            this.eff_xuanzhongruo.SetActive(false);
        }

        /// <summary>
        /// Resets the portrait by hiding every skill and status effect and emptying the shield bar.
        /// Unlike Dead, it leaves alpha and the energy bar alone.
        /// </summary>
        public void InitHead()
        {
            this._smallSkill.SetActive(false);
            this._bigSkillRotateAnim.enabled = false;
            this._bigSkill.SetActive(false);
            this._bigSkillClickEffect.SetActive(false);
            this._dizzyEffect.SetActive(false);
            this._silentEffect.SetActive(false);
            this._sealEffect.SetActive(false);
            this._paralysedEffect.SetActive(false);
            this._maxEnergyEffect.SetActive(false);
            this._protectHpBar.value = 0f;
        }

        /// <summary>
        /// Decides dimming and input in priority order. Any non-zero SideAttack, or a role that is
        /// out of HP, limited, has backAttackType 0, is already in the attack list, or is under
        /// auto attack or a positive AttackStop, gives alpha 0.5 with input off. Otherwise
        /// _mouseTemp chooses between alpha 1 with input on and input off with alpha unchanged. For
        /// example, a living, unlimited role with backAttackType 3 during a manual turn lights up
        /// only if _mouseTemp is true.
        /// </summary>
        private void refreshHeadActive()
        {
            int sideAttack = BattleManager.Instance.battleProcessController.SideAttack;
            if (sideAttack != 0)
            {
                this._canvasGroup.alpha = 0.5f;
                this.SetMouseEnable(false);
            }
            else if (this._roleData.hasNoHp || this._roleData.isLimited() || this._roleData.backAttackType == 0 || BattleManager.Instance.battleProcessController.IsInAttackList(this._roleData.source) || BattleManager.Instance.IsAutoAttack || BattleManager.Instance.battleProcessController.AttackStop > 0)
            {
                this._canvasGroup.alpha = 0.5f;
                this.SetMouseEnable(false);
            }
            else if (this._mouseTemp)
            {
                this._canvasGroup.alpha = 1f;
                this.SetMouseEnable(true);
            }
            else
            {
                this.SetMouseEnable(false);
            }
        }

        /// <summary>
        /// Stores the wish and applies it at once through refreshHeadActive. The wish can still be
        /// overridden by the battle conditions.
        /// </summary>
        public void MouseEnbleInBattle(bool value)
        {
            this._mouseTemp = value;
            this.refreshHeadActive();
        }

        /// <summary>
        /// Stores the wish without refreshing. It takes effect at the next call that runs
        /// refreshHeadActive, such as a status toggle or RefreshSkillEffect.
        /// </summary>
        public void MouseEnbleInBattleInit(bool value)
        {
            this._mouseTemp = value;
        }

        /// <summary>
        /// Hides every effect, dims the portrait to 0.5 and empties the energy bar. The HP bar is
        /// left where it stands.
        /// </summary>
        public void Dead()
        {
            this._smallSkill.SetActive(false);
            this._bigSkill.SetActive(false);
            this._bigSkillRotateAnim.enabled = false;
            this._bigSkillClickEffect.SetActive(false);
            this._dizzyEffect.SetActive(false);
            this._silentEffect.SetActive(false);
            this._sealEffect.SetActive(false);
            this._paralysedEffect.SetActive(false);
            this._maxEnergyEffect.SetActive(false);
            this._canvasGroup.alpha = 0.5f;
            this._angerBar.value = 0f;
        }

        /// <summary>
        /// Only dims the portrait. Input is left as it was.
        /// </summary>
        public void SmallSkillPre()
        {
            this._canvasGroup.alpha = 0.5f;
        }

        /// <summary>
        /// Scans battle slots 0 to 5 and returns false as soon as any existing role there reports
        /// CanBigSkill. It returns true when no role in those slots can use its big skill,
        /// including when every slot is empty.
        /// </summary>
        private bool NotBig()
        {
            bool result = true;
            for (int i = 0; i < 6; i++)
            {
                BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                if (roleByIndex != null && roleByIndex.DataRole.CanBigSkill())
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing at all for a role with no HP, so the listener keeps whatever state it had
        /// before.
        /// </summary>
        public void SetMouseEnable(bool value)
        {
            if (this._roleData.hasNoHp)
            {
                return;
            }
            this.Listener.enabled = value;
            if (value && this._roleData.source == 1 && BattleManager.Instance.battleProcessController != null)
            {
                int levelId = BattleManager.Instance.battlePanelModel.levelObj.ID;
                if (levelId != 2210101 && levelId != 2210201 && levelId != 2210301)
                {
                    return;
                }
                if (!Guide.isStart)
                {
                    return;
                }
                if (Guide.Instance.nowIndex == 10005 || Guide.Instance.nowIndex == 10020 || Guide.Instance.nowIndex == 10108 || Guide.Instance.nowIndex == 10310)
                {
                    return;
                }
                if (!this.NotBig())
                {
                    return;
                }
                if (BattleManager.Instance.battleProcessController.ClickNum != 0)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The data must be a HeroData: the as-cast yields null for any other type, and reading
        /// heroData.fashionData would then throw.
        /// </summary>
        public void SetData(BaseRoleData data)
        {
            this._roleData = data;
            HeroData heroData = data as HeroData;
            int career = this._roleData.Career;
            TextureUtil.SetImageWithPng(this._headImage.gameObject, heroData.fashionData.HeadIcon, GameUIPath.GoodsIcon, delegate
            {
            });
            // The career icon name repeats the career number, so career 3 loads hero_career_3_3.
            TextureUtil.SetImageWithPng(this._career, "hero_career_" + career + "_" + career, GameUIPath.Common, null);
            int qualityStarNum = heroData.GetQualityStarNum();
            int qualityStarColor = heroData.GetQualityStarColor();
            // A quality star count of 4 colours and shows images 1 to 4 and hides 5 and 6. A count
            // above 6 shows all six. Zero or less hides them all.
            for (int i = 1; i <= 6; i++)
            {
                if (i <= qualityStarNum)
                {
                    this._duanList[i - 1].color = HeroCommon.GetBattleHeadQualityColor(qualityStarColor);
                    this._duanList[i - 1].gameObject.SetActive(true);
                }
                else
                {
                    this._duanList[i - 1].gameObject.SetActive(false);
                }
            }
            for (int j = 0; j < this._starList.Count; j++)
            {
                if (j < heroData.Star)
                {
                    this._starList[j].SetActive(true);
                }
                else
                {
                    this._starList[j].SetActive(false);
                }
            }
            // The frame index takes the tens digit of aptitude_color and adds one. For
            // aptitude_color 25, 25 / 10 = 2, 2 % 10 = 2, giving head_3. For 125, 125 / 10 = 12,
            // 12 % 10 = 2, also giving head_3.
            TextureUtil.SetImageWithPng(this.Image_Battle_head_2_1, "head_" + (heroData.heroObj.aptitude_color / 10 % 10 + 1), GameUIPath.Common, null);
            this.Text_hero_lv_num.text = heroData.Level.ToString();
            // Refresh fills the bars and overlays from the newly bound data.
            this.Refresh();
        }

        /// <summary>
        /// Shows or hides the confirm effect and, together with it, the target preview on the
        /// field.
        /// </summary>
        public void showBigSkillClickEffect(bool isShow)
        {
            if (this._bigSkillClickEffect != null)
            {
                this._bigSkillClickEffect.SetActive(isShow);
            }
            if (isShow)
            {
                // The targets come from the role's side, its big skill data and the enemy
                // currently selected. Only those slots get a highlight rect and a visible HP
                // display.
                List<int> list = BattleTool.FilterTargetList(this._roleData.source, this._roleData.skillBigData, BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy);
                BattleManager.Instance.BattlePlaceIns.ShowRect(list);
                for (int i = 0; i < list.Count; i++)
                {
                    BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(list[i]);
                    if (roleByIndex != null)
                    {
                        roleByIndex.showRoleHpNow();
                    }
                }
                return;
            }
            BattleManager.Instance.BattlePlaceIns.HideAllRect();
            // Hiding clears every rect and the HP display on all slots 0 to 11, not only the ones
            // highlighted before.
            for (int j = 0; j < 12; j++)
            {
                BattleRole roleByIndex2 = BattleManager.Instance.battleRoleController.GetRoleByIndex(j);
                if (roleByIndex2 != null)
                {
                    roleByIndex2.hideRoleHp();
                }
            }
        }

        /// <summary>
        /// Turning silence on also hides the big skill effect. Turning it off does not bring that
        /// effect back; a later skill-effect refresh decides that. Unlike doSeal, this method does
        /// not call refreshHeadActive.
        /// </summary>
        public void doSilent(bool isShow)
        {
            if (this._silentEffect != null)
            {
                this._silentEffect.SetActive(isShow);
                if (isShow)
                {
                    this._bigSkill.SetActive(false);
                    this._bigSkillRotateAnim.enabled = false;
                }
            }
        }

        /// <summary>
        /// Toggles the marker and then re-evaluates dimming and input, since refreshHeadActive
        /// checks the role's limited state.
        /// </summary>
        public void doDizzy(bool isShow)
        {
            if (this._dizzyEffect != null)
            {
                this._dizzyEffect.SetActive(isShow);
            }
            this.refreshHeadActive();
        }

        /// <summary>
        /// Same pattern as doSilent for the big skill effect, then re-evaluates dimming and input
        /// like doDizzy.
        /// </summary>
        public void doSeal(bool isShow)
        {
            if (this._sealEffect != null)
            {
                this._sealEffect.SetActive(isShow);
                if (isShow)
                {
                    this._bigSkill.SetActive(false);
                    this._bigSkillRotateAnim.enabled = false;
                }
            }
            this.refreshHeadActive();
        }

        public void doParalysed(bool isShow)
        {
            if (this._paralysedEffect != null)
            {
                this._paralysedEffect.SetActive(isShow);
            }
            this.refreshHeadActive();
        }

        /// <summary>
        /// Each reference is null-checked here, unlike InitHead and Dead, so this method also
        /// tolerates effects that were never found.
        /// </summary>
        public void hideSkillEffect()
        {
            if (this._smallSkill != null)
            {
                this._smallSkill.SetActive(false);
            }
            if (this._bigSkill != null)
            {
                this._bigSkill.SetActive(false);
            }
            if (this._bigSkillRotateAnim != null)
            {
                this._bigSkillRotateAnim.enabled = false;
            }
            if (this._maxEnergyEffect != null)
            {
                this._maxEnergyEffect.SetActive(false);
            }
        }

        /// <summary>
        /// Applies the skill table with no checks on side attack, HP or battle state, and it does
        /// not touch dimming. preAttackType 2 or 4 goes through ShowBigSkill, and 0, 1 or 3 hide
        /// the big effect. backAttackType 3 then shows the small effect, 1 hides it, and 0 hides
        /// it; under 2 or 4, a 0 also hides the big effect. Any other combination leaves the
        /// effects as they were.
        /// </summary>
        public void RefreshPvpSkillEffect()
        {
            if (this._roleData.preAttackType == 2)
            {
                this.ShowBigSkill();
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._bigSkill.SetActive(false);
                    this._bigSkillRotateAnim.enabled = false;
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
            else if (this._roleData.preAttackType == 4)
            {
                this.ShowBigSkill();
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._bigSkill.SetActive(false);
                    this._bigSkillRotateAnim.enabled = false;
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
            else if (this._roleData.preAttackType == 3)
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
            else if (this._roleData.preAttackType == 1)
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
            else if (this._roleData.preAttackType == 0)
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same table as RefreshPvpSkillEffect, but preAttackType 4 has no branch here, so
        /// a role with 4 keeps whatever effects it already shows.
        /// </summary>
        public void RefreshSkillEffectFirst()
        {
            if (this._roleData.preAttackType == 2)
            {
                this.ShowBigSkill();
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._bigSkill.SetActive(false);
                    this._bigSkillRotateAnim.enabled = false;
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
            else if (this._roleData.preAttackType == 3)
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
            else if (this._roleData.preAttackType == 1)
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
            else if (this._roleData.preAttackType == 0)
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                    return;
                }
                if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
                if (this._roleData.backAttackType == 0)
                {
                    this._smallSkill.SetActive(false);
                    return;
                }
            }
        }

        /// <summary>
        /// The full per-turn refresh. It updates dimming and input first, then clears all skill
        /// effects when any side attack is active or the role is out of HP.
        /// </summary>
        public void RefreshSkillEffect()
        {
            this.refreshHeadActive();
            if (BattleManager.Instance.battleProcessController.SideAttack != 0 || this._roleData.hasNoHp)
            {
                this._smallSkill.SetActive(false);
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                return;
            }
            // The combined form of the table: 2 or 4 goes through ShowBigSkill, so silence or seal
            // still suppresses the effect. A backAttackType of 0 then removes the big effect as
            // well.
            if (this._roleData.preAttackType == 2 || this._roleData.preAttackType == 4)
            {
                this.ShowBigSkill();
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                }
                else if (this._roleData.backAttackType == 1)
                {
                    this._smallSkill.SetActive(false);
                }
                else if (this._roleData.backAttackType == 0)
                {
                    this._bigSkill.SetActive(false);
                    this._bigSkillRotateAnim.enabled = false;
                    this._smallSkill.SetActive(false);
                }
            }
            else if (this._roleData.preAttackType == 3 || this._roleData.preAttackType == 1 || this._roleData.preAttackType == 0)
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                if (this._roleData.backAttackType == 3)
                {
                    this._smallSkill.SetActive(true);
                }
                else if (this._roleData.backAttackType == 1 || this._roleData.backAttackType == 0)
                {
                    this._smallSkill.SetActive(false);
                }
            }
            // A process State of 2 hides the big skill effect whatever the table chose above.
            if (BattleManager.Instance.battleProcessController.State == 2)
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
            }
        }

        public void Refresh()
        {
            // The cast to float is applied after the division, so the bar's precision depends on
            // the types CurrentHp and getTotalHp return.
            this._hpBar.value = (float)(this._roleData.CurrentHp / this._roleData.getTotalHp());
            this.RefreshProtectHp();
            // Both operands are cast before dividing, so 50 energy against an energy_max of 100
            // gives 0.5. The maximum comes from the CommonObj entry with id 1 in StaticData.
            this._angerBar.value = (float)this._roleData.CurrentAnger / (float)StaticData.GetData<CommonObj>(1).energy_max;
            // The full-energy effect needs a living role with energy at or above the maximum.
            // Energy above the maximum still triggers it, although the slider clamps at its own
            // maximum.
            if (!this._roleData.hasNoHp && this._roleData.CurrentAnger >= StaticData.GetData<CommonObj>(1).energy_max)
            {
                this._maxEnergyEffect.SetActive(true);
            }
            else
            {
                this._maxEnergyEffect.SetActive(false);
            }
            // A dead role's energy bar is forced to zero after the ratio was set above.
            if (this._roleData.hasNoHp)
            {
                this._angerBar.value = 0f;
            }
            // For a MatchHeroData in embattle mode: the inoperable overlay shows while IsProcess
            // is true and IsAttack is false, and the lock shows whenever IsAttack is true. In
            // every other case both overlays are hidden.
            if (this._roleData is MatchHeroData && this.IsEmbattle)
            {
                MatchHeroData matchHeroData = this._roleData as MatchHeroData;
                this.Image_inoperable.SetActive(matchHeroData.IsProcess && !matchHeroData.IsAttack);
                this.Image_lock.SetActive(matchHeroData.IsAttack);
                return;
            }
            this.Image_inoperable.SetActive(false);
            this.Image_lock.SetActive(false);
        }

        /// <summary>
        /// The big skill effect and its rotation animator are switched together. Silence or seal
        /// forces both off, whatever the caller asked for.
        /// </summary>
        public void ShowBigSkill()
        {
            if (this._roleData.isSilent() || this._roleData.isSeal())
            {
                this._bigSkill.SetActive(false);
                this._bigSkillRotateAnim.enabled = false;
                return;
            }
            this._bigSkill.SetActive(true);
            this._bigSkillRotateAnim.enabled = true;
        }

        public void RefreshProtectHp()
        {
            // The shield bar is the role's total protect HP over its total HP, with the float cast
            // applied after the division as in the HP bar.
            this._protectHpBar.value = (float)(this._roleData.GetTotalProtectHp() / this._roleData.getTotalHp());
        }

        /// <summary>
        /// Puts the portrait into its start-of-battle look: full HP bar, no skill effects, empty
        /// shield bar and dimmed. Listener state is not changed.
        /// </summary>
        public void BattleStartRefresh()
        {
            this._hpBar.value = 1f;
            this.hideSkillEffect();
            this._protectHpBar.value = 0f;
            this._canvasGroup.alpha = 0.5f;
        }
    }
}
