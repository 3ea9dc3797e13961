/*
 * Drives the ladder battle HUD: one anger bar per side, a total-damage panel with combo counters,
 * and up to three hero head slots per side. Awake binds the UI children, adds a DwaHead to each
 * candidate slot and subscribes SetAngerBar to "CHANGE_ANGER_NUM" events raised on this object.
 * SetDwaHead reads the attack and defence hero lists from LadderFightManager to decide which slots
 * show. The damage and combo methods write text and take colours from BattleHeadPanelSubView's
 * tables. Awake must run before SetDwaHead, because it creates the head lists.
 */
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.battle.pvp;
using game.modules.fashion;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.battle
{
    public class BattleLadderPanelSubView : BattleSubViewBase
    {
        /// <summary>
        /// Number of hero slots per side; SetDwaHead loops over the same count of three.
        /// </summary>
        public const int HeroNum = 3;

        public const string UpdateAnger = "update_anger";

        [UIChild("Image_anger_left_slider")]
        private Slider Image_anger_left_slider;

        [UIChild("Image_anger_right_slider")]
        private Slider Image_anger_right_slider;

        [UIChild("eff_anger_entirely_L")]
        private GameObject eff_anger_entirely_L;

        [UIChild("eff_anger_entirely_R")]
        private GameObject eff_anger_entirely_R;

        /// <summary>
        /// Awake adds a DwaHead to each of these slot objects.
        /// </summary>
        [UIList("Image_candidate_left_hero_", 0, 2, false)]
        private List<GameObject> _leftObjects;

        [UIList("Image_candidate_right_hero_", 0, 2, false)]
        private List<GameObject> _rightObjects;

        /// <summary>
        /// Built in Awake in parallel with _leftObjects, so index i in both lists refers to the
        /// same slot.
        /// </summary>
        private List<DwaHead> _leftHeads;

        private List<DwaHead> _rightHeads;

        [UIChild("Panel_zsh2")]
        private Animator Panel_zsh2;

        /// <summary>
        /// Bound to the same child as Panel_zsh2 so that ClearUI can also zero the panel's alpha.
        /// </summary>
        [UIChild("Panel_zsh2")]
        private CanvasGroup Panel_zsh2_cg;

        [UIChild("Text_lj_num2")]
        private Text Text_lj_num2;

        [UIChild("Panel_lj_num")]
        private Animator Panel_lj_num_anim;

        [UIChild("Text_lj_num")]
        private Text Text_lj_num;

        [UIChild("Text_zsh")]
        private Text Text_zsh;

        [UIChild("Text_zsh")]
        private Animator Text_zsh_anim;

        private void Awake()
        {
            // Must come first: the list fields read by the loop below are filled here.
            this.InitAllChildren();
            this._leftHeads = new List<DwaHead>();
            this._rightHeads = new List<DwaHead>();
            // The same index reads both sides, so _rightObjects needs at least as many entries as
            // _leftObjects, or the loop throws.
            for (int i = 0; i < this._leftObjects.Count; i++)
            {
                this._leftHeads.Add(this._leftObjects[i].AddComponent<DwaHead>());
                this._rightHeads.Add(this._rightObjects[i].AddComponent<DwaHead>());
            }
            SuperFunction.Instance.AddEventListener(base.gameObject, "CHANGE_ANGER_NUM", new System.Action<SuperEvent>(this.SetAngerBar));
        }

        public override void ClearUI()
        {
            // Hides the damage panel and fades it fully out, skipping writes that would change
            // nothing.
            if (this.Panel_zsh2.gameObject.activeSelf)
            {
                this.Panel_zsh2.gameObject.SetActive(false);
            }
            if (this.Panel_zsh2_cg.alpha > 0f)
            {
                this.Panel_zsh2_cg.alpha = 0f;
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
        }

        public void ShowTotalDamage(int num)
        {
            // A hidden panel is activated and plays its entry animation. A panel still in its out
            // state from HideTotalDamage replays the entry, so a new total brings it back.
            if (!this.Panel_zsh2.gameObject.activeSelf)
            {
                this.Panel_zsh2.gameObject.SetActive(true);
                this.Panel_zsh2.StartRecording(0);
                this.Panel_zsh2.SetTrigger("PlayAnim");
            }
            if (this.Panel_zsh2.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.A_UICombatPrefab_zanel_zsh2_out"))
            {
                this.Panel_zsh2.StartRecording(0);
                this.Panel_zsh2.SetTrigger("PlayAnim");
            }
            // Shows the magnitude only, so -120 displays as "120"; the sign picks the colour
            // further down.
            this.Text_zsh.text = System.Math.Abs(num).ToString();
            this.Text_zsh_anim.StartRecording(0);
            this.Text_zsh_anim.SetTrigger("PlayAnim");
            // Only when the process controller exists and its State is 1 does the coefficient
            // reset to 100%. Negative totals then take colour index 5 and the rest take index 1.
            if (BattleManager.Instance.battleProcessController != null && BattleManager.Instance.battleProcessController.State == 1)
            {
                this.SetComboCefficient(1f);
                if (num < 0)
                {
                    this.Text_lj_num2.color = BattleHeadPanelSubView.COMBO_LIST[5];
                    this.Text_lj_num.color = BattleHeadPanelSubView.BG_LIST[5];
                    this.Text_zsh.color = BattleHeadPanelSubView.NUM_LIST[5];
                }
                else
                {
                    this.Text_lj_num2.color = BattleHeadPanelSubView.COMBO_LIST[1];
                    this.Text_lj_num.color = BattleHeadPanelSubView.BG_LIST[1];
                    this.Text_zsh.color = BattleHeadPanelSubView.NUM_LIST[1];
                }
            }
        }

        public void HideTotalDamage()
        {
            this.Panel_zsh2.StartRecording(0);
            this.Panel_zsh2.SetTrigger("PlayOut");
        }

        public void ShowHitNum(int hitNum)
        {
            this.Text_lj_num.text = hitNum.ToString();
            this.Panel_lj_num_anim.StartRecording(0);
            this.Panel_lj_num_anim.SetTrigger("PlayAnim");
        }

        public void SetComboCefficient(float cefficientValue)
        {
            // The float is concatenated directly, so 1f gives "x100%" and 1.5f gives "x150%".
            this.Text_lj_num2.text = "x" + cefficientValue * 100f + "%";
        }

        public void SetComboNum(int num)
        {
            // num is 1-based: num 1 reads index 0 of each table. It must lie between 1 and the
            // table length, or the lookups throw.
            this.Text_lj_num2.color = BattleHeadPanelSubView.COMBO_LIST[num - 1];
            this.Text_lj_num.color = BattleHeadPanelSubView.BG_LIST[num - 1];
            this.Text_zsh.color = BattleHeadPanelSubView.NUM_LIST[num - 1];
        }

        public void SetAngerBar(SuperEvent se)
        {
            // Both bars start at zero, so a side with no role in RoleDic shows empty.
            this.Image_anger_left_slider.value = 0f;
            this.Image_anger_right_slider.value = 0f;
            // Keys below 6 feed the left bar and all others the right. Each role overwrites its
            // side's slider, so the last role enumerated on a side sets the value.
            foreach (System.Collections.Generic.KeyValuePair<int, BattleRole> current in BattleManager.Instance.battleRoleController.RoleDic)
            {
                if (current.Key < 6)
                {
                    // Example: CurrentAnger 50 with energy_max 100 gives 0.5. The full effect
                    // shows only once the ratio reaches 1.
                    this.Image_anger_left_slider.value = (float)current.Value.DataRole.CurrentAnger / (float)StaticData.GetData<CommonObj>(1).energy_max;
                    this.eff_anger_entirely_L.SetActive(this.Image_anger_left_slider.value >= 1f);
                }
                else
                {
                    this.Image_anger_right_slider.value = (float)current.Value.DataRole.CurrentAnger / (float)StaticData.GetData<CommonObj>(1).energy_max;
                    this.eff_anger_entirely_R.SetActive(this.Image_anger_right_slider.value >= 1f);
                }
            }
        }

        public void SetDwaHead()
        {
            // A slot is hidden when its index is past the end of the list or its hero id is 0.
            // Otherwise it is shown and DwaHead reads the id itself from the same list.
            for (int i = 0; i < 3; i++)
            {
                if (i < LadderFightManager.Instance.Atk_hero_list.Count)
                {
                    if (LadderFightManager.Instance.Atk_hero_list[i] == 0u)
                    {
                        this._leftHeads[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        this._leftHeads[i].gameObject.SetActive(true);
                        this._leftHeads[i].SetData(true, i);
                    }
                }
                else
                {
                    this._leftHeads[i].gameObject.SetActive(false);
                }
            }
            for (int j = 0; j < 3; j++)
            {
                if (j < LadderFightManager.Instance.Def_hero_list.Count)
                {
                    if (LadderFightManager.Instance.Def_hero_list[j] == 0u)
                    {
                        this._rightHeads[j].gameObject.SetActive(false);
                    }
                    else
                    {
                        this._rightHeads[j].gameObject.SetActive(true);
                        this._rightHeads[j].SetData(false, j);
                    }
                }
                else
                {
                    this._rightHeads[j].gameObject.SetActive(false);
                }
            }
        }
    }
}
