/*
 * Result popup shown after a hero's star upgrade. Open fills the old and new stat labels from the
 * stored pre-upgrade values and the hero's current ones, draws the hero one star lower on the left
 * and at its current star on the right, and then looks for buffs unlocked at the new star. A found
 * buff opens its popup after PopUpDelay seconds, and during that time CanClose blocks the confirm
 * click. Closing restarts the guide at one listed step.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using Assets.Scripts.lib;
using game.modules.Skill;
using System.Collections;
using utils;

namespace game.modules.hero
{
    public class LitreStarSucceed:ViewBase
    {
        GameObject Image_click;

        [UIChild("Text_starlevel_zdl_num1")]
        public Text Text_starlevel_zdl_num1;
        [UIChild("Text_starlevel_zdl_num2")]
        public Text Text_starlevel_zdl_num2;

        [UIChild("Text_starlevel_xsz_num1")]
        public Text Text_starlevel_xsz_num1;

        [UIChild("Text_starlevel_xsz_num2")]
        public Text Text_starlevel_xsz_num2;

        [UIChild("Text_starlevel_gjl_num1")]
        public Text txtgjl1;

        [UIChild("Text_starlevel_gjl_num2")]
        public Text txtgjl2;

        [UIChild("Text_starlevel_fyl_num1")]
        public Text txtfyl1;

        [UIChild("Text_starlevel_fyl_num2")]
        public Text txtfyl2;

        [UIChild("Text_starlevel_smz_num1")]
        public Text txtsmz1;

        [UIChild("Text_starlevel_smz_num2")]
        public Text txtsmz2;

        [UIChild("Text_starlevel_jnd_num1")]
        public Text txtjnd1;

        [UIChild("Text_starlevel_jnd_num2")]
        public Text txtjnd2;

        StarHeadItem leftItem;

        StarHeadItem rightItem;

        LitreStarSucceedModel lssModel;
        /// <summary>
        /// False only while the buff popup is waiting, so confirm clicks are ignored during that
        /// time.
        /// </summary>
        bool CanClose;

        /// <summary>
        /// Seconds between opening and the buff popup.
        /// </summary>
        public float PopUpDelay = 1.0f;
        private void Awake()
        {
            this.InitAllChildren();
            Text_starlevel_zdl_num1 = PublicTools.FindChild(gameObject, "Text_starlevel_zdl_num1").GetComponent<Text>();

            Text_starlevel_zdl_num2 = PublicTools.FindChild(gameObject, "Text_starlevel_zdl_num2").GetComponent<Text>();

            Text_starlevel_xsz_num1 = PublicTools.FindChild(gameObject, "Text_starlevel_xsz_num1").GetComponent<Text>();

            Text_starlevel_xsz_num2 = PublicTools.FindChild(gameObject, "Text_starlevel_xsz_num2").GetComponent<Text>();
           
            leftItem = new StarHeadItem(PublicTools.FindChild(gameObject, "Panel_hero1"));

            rightItem = new StarHeadItem(PublicTools.FindChild(gameObject, "Panel_hero2"));
            
            CanClose = true;
            Image_click = PublicTools.FindChild(gameObject, "Image_click");

            UIEventListener.Get(Image_click).onClick = ConfrimHandler;
        }

        /// <summary>
        /// If this view has an Animator, only its close trigger is set here; BackPanel is called
        /// directly only when there is no Animator.
        /// </summary>
        void ConfrimHandler(GameObject obj)
        {
            if (!CanClose) return;
            SoundPlay.Instance.PlayEffectByID((int)SoundEnum.equip_buttonClick);
            Animator ani = transform.gameObject.GetComponent<Animator>();
            if (ani != null)
            {
                ani.SetTrigger("close");
            }
            else
            {
                DOAUIPanelManager.Instance.BackPanel();
            }
            
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Cleared on every open, before ShowBuffUnlock may block closing again.
            CanClose = true;
            lssModel = model as LitreStarSucceedModel;

            Text_starlevel_zdl_num1.text = lssModel.OldAtk.ToString();

            Text_starlevel_zdl_num2.text = lssModel.heroData.FightPower.ToString();

            Text_starlevel_xsz_num1.text = lssModel.OldFirststrike.ToString();

            Text_starlevel_xsz_num2.text = lssModel.heroData.GetStaticAttributeShow(AttributeType.action_first).ToString();

            txtgjl1.text = lssModel.Oldgongjili.ToString();

            txtgjl2.text = lssModel.heroData.GetStaticAttributeShow(AttributeType.attack).ToString();

            txtfyl1.text = lssModel.Oldfangyuli.ToString();

            txtfyl2.text = lssModel.heroData.GetStaticAttributeShow(AttributeType.defence).ToString();

            txtsmz1.text = lssModel.Oldshengmingzhi.ToString();

            txtsmz2.text = lssModel.heroData.GetStaticAttributeShow(AttributeType.hp).ToString();

            txtjnd1.text = lssModel.Oldjinengdian.ToString();

            txtjnd2.text = lssModel.heroData.heroInfoAll.hero.skillpt.ToString();

            // The left side is drawn one star below current, so a current star of 4 gives 3 on the
            // left and 4 on the right. This matches an upgrade that raised the star by exactly
            // one.
            leftItem.Show(lssModel.heroData,lssModel.heroData.heroInfoAll.hero.star - 1);

            rightItem.Show(lssModel.heroData, lssModel.heroData.heroInfoAll.hero.star);
            ShowBuffUnlock();
        }

        public override void Close()
        {
            base.Close();
            // A RestartGuide event goes to the guide object after closing, but only while the
            // guide is running at step 10705.
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 10705)
                {
                    SuperEvent sEvent = new SuperEvent("RestartGuide");
                    SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, sEvent);
                }
            }
        }

        /// <summary>
        /// Lists the hero's own buffs (ID modulo 100 equal to nameId, buff_belong 1) whose level-0
        /// unlock data has a HeroStar entry with needNum equal to the current star; needNum 5
        /// matches right after the hero reaches 5 stars. The break adds each buff at most once.
        /// Unlike the quality view, no skill-manager condition check is made.
        /// </summary>
        void ShowBuffUnlock()
        {
            List<BuffObj> buff = StaticData.GetList<BuffObj>();
            buff = buff.FindAll(delegate(BuffObj obj)
            {
                return obj.ID % 100 == lssModel.heroData.heroObj.nameId && obj.buff_belong == 1;
            });
            List<BuffObj> unlockBuff = new List<BuffObj>();
            for (int i = 0; i < buff.Count; i++)
            {
                List<UnLockData> uLockData = SkillTrainData.GetLvUnlockData(buff[i].ID, 0);
                for (int j = 0; j < uLockData.Count; j++)
                {
                    if (uLockData[j].type == TreeBollUnLockType.HeroStar && uLockData[j].needNum == lssModel.heroData.heroInfoAll.hero.star)
                    {
                        unlockBuff.Add(buff[i]);
                        break;
                    }
                }
            }
            if (unlockBuff.Count > 0)
            {
                StartCoroutine(ShowBuffUnlockCoroutine(unlockBuff));
            }
        }

        /// <summary>
        /// Blocks the confirm click for PopUpDelay seconds, then opens the buff unlock panel with
        /// an empty title.
        /// </summary>
        IEnumerator ShowBuffUnlockCoroutine(List<BuffObj> buffs)
        {
            CanClose = false;
            yield return Yielders.WaitForSeconds(PopUpDelay);
            CanClose = true;
            BuffUnlockDesc buff = new BuffUnlockDesc();
            buff.Buffs.AddRange(buffs);
            buff.Title = string.Empty;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BuffUnlockInfo, new PanelModelBaseExtend(buff));
        }
    }
}
