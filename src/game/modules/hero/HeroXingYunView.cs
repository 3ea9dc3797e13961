/*
 * The star-stone tab of a hero view. While it is enabled or brought to the top, it switches the
 * shared resource bar to the starstone type, and it sets the bar back to normal when disabled.
 * OnShow either opens decompose mode at once or lets the bag check open it. It takes the enhance,
 * equip and unequip actions of the cards. Equipping uses the slot selected in viewControl as the
 * seat position. Three equip events from HeroDataManager refresh the hero's attribute view, but
 * only when the event's hero is this view's hero.
 */
using jalvonia.game.common;
using game.common;
using game.common.info.data;
using game.data;
using game.modules.guide;
using game.modules.loading;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.Events;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using AssemblyCSharp;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

//星陨专属界面
namespace game.modules.hero
{
    public class HeroXingYunView : HeroSubViewBase
    {
        [Serializable]
        public class HeroEvent : UnityEvent<HeroData> { }
        /// <summary>
        /// Static flag read once by OnShow. OnShow resets it, so it affects only the next showing.
        /// </summary>
        public static bool JumpDirectlyToDecompose = false;
        public HeroXingYunViewControl viewControl;
        public HeroXingYunBagControl Bag;
        public GameObject StartPanel;
        //养成系统切换完毕点击养成开始后背景关闭
        public UnityEvent OnShowPanel;
        //显示构装和分解界面，隐藏星石培养界面时的回调
        public UnityEvent OnHidePanel;
        public HeroEvent HeroSelected;
        public UnityEvent OnStoneEquipped;

        /// <summary>
        /// Tracks whether the hero info view should be visible. HideHeroInfoView and decompose mode
        /// clear it.
        /// </summary>
        public bool ShowHero = false;

        private Animator mAnim;

        public override bool ShowFrameBJ => false;

        private void Awake()
        {
            this.InitAllChildren();
            // All three events share one handler and are removed in OnDestroy.
            EventBus.Instance.Add(HeroDataManager.OnStarStoneEquipped, StarStoneEvent);
            EventBus.Instance.Add(HeroDataManager.OnStarStoneEquippedChanged, StarStoneEvent);
            EventBus.Instance.Add(HeroDataManager.OnStarStoneUnequipped, StarStoneEvent);
            mAnim = gameObject.GetComponent<Animator>();
        }


        private void OnEnable()
        {
            ChangeResourceView(ResourceBarType.starstone);
        }
        private void ChangeResourceView(ResourceBarType t)
        {
            // If the main resource prefab is not open or has no MainResouceView, the bar is left
            // unchanged.
            var resource = DOAUIPanelManager.Instance.GetPrefabByConst(ModuleVoAssemble.MainResource);
            if (resource != null)
            {
                var mainUI = resource.GetComponent<MainResouceView>();
                if (mainUI != null)
                {
                    mainUI.SetResourceBarType(t); 
                }
            }
        }
        /// <summary>
        /// Selection on the hero slots is cleared before they are greyed out and made
        /// non-interactable. The bag is shown with its selection cleared and switched to decompose
        /// state, and the start panel and hero info are hidden.
        /// </summary>
        public void SwitchToDecompose()
        {
            viewControl.gameObject.SetActive(true);
            viewControl.CancelSelection();
            viewControl.DeactivateAllSlots();
            Bag.gameObject.SetActive(true);
            Bag.CancelSelection();
            Bag.SetDecomposeState();
            StartPanel.SetActive(false);

            HideHeroInfoView();
        }
        public override void ReTop()
        {
            base.ReTop();
            ChangeResourceView(ResourceBarType.starstone);
        }
        private void OnDisable()
        {
            ChangeResourceView(ResourceBarType.normal);
        }
        public override void OnShow()
        {
            base.OnShow();
            // The picture guide opens by itself only if it has not been shown before;
            // OnGuideClicked opens it on demand.
            if (!UIPictureGuideManager.Instance.IsShowed((int)EnumPictureGuideType.ENUM_XING_YUN))
                UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_XING_YUN);
            if (OnShowPanel != null)
            {
                OnShowPanel.Invoke();
            }
            if (JumpDirectlyToDecompose)
            {
                // The flag is reset before switching, so a later OnShow takes the normal path.
                JumpDirectlyToDecompose = false;
                ShowHero = false;
                SwitchToDecompose();
            }
            else
            {
                // The bag check receives SwitchToDecompose as its callback, so too many stones can
                // send the view straight to decompose mode.
                BagManagerStarStoneExtention.CheckTooManyStarStoneInView(BagManager.Instance, () => { SwitchToDecompose(); });
                ShowHero = true;
            }
        }

        public override void OnHide()
        {
            base.OnHide();
            // Brings back the hero info that decompose mode or HideHeroInfoView hid.
            View.ShowHeroInfoView();
            if (OnHidePanel != null)
            {
                OnHidePanel.Invoke();
            }
        }

       

        private void StarStoneEvent(SimpleEvent e)
        {
            if (e.data != null && e.data[0] != null)
            {
                var heroData = e.data[0] as HeroData;
                // Compares references, so events for any other hero are ignored.
                if (heroData == this.heroData)
                {
                    this.View.RefreshAttView();
                }
            }
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove(HeroDataManager.OnStarStoneEquipped, StarStoneEvent);
            EventBus.Instance.Remove(HeroDataManager.OnStarStoneEquippedChanged, StarStoneEvent);
            EventBus.Instance.Remove(HeroDataManager.OnStarStoneUnequipped, StarStoneEvent);
        }

        public void OnPropertyInfoClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIRuleModel model = new UIRuleModel();
            model.ruleStr = TextCsv.Load("starstone_tips_44");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }

        public override void SetData(HeroData data)
        {
            base.SetData(data);
            if (HeroSelected != null)
            {
                HeroSelected.Invoke(data);
            }
        }

        public void OnGuideClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_XING_YUN);
        }

        public void OnEnhanceClicked(Itemstone stone)
        {
            // A stone at max level gets an alert and no panel.
            if (stone.IsMaxLevel())
            {
                AlertPup.Instance().AlertOfTextID("starstone_tips_12");
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            HeroXingYunStoneEnhance.InitInfo initInfo = new HeroXingYunStoneEnhance.InitInfo();
            initInfo.Stone = stone;
            // Lets the enhance panel send this view into decompose mode.
            initInfo.OpenComposizeCallback = SwitchToDecompose;
            PanelModelBaseExtend model = new PanelModelBaseExtend(initInfo);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAStarStoneEnhanceView, model);
        }

        public void OnEquipClicked(Itemstone stone)
        {
            // CanEquipStone returns a message text; null or empty means equipping is allowed. The
            // seat is viewControl's selected position, which is -1 when no slot is selected.
            var ret = heroData.CanEquipStone(stone, viewControl.CurrentSelectedIndex);
            if (!string.IsNullOrEmpty(ret))
            {
                AlertPup.Instance().Alert(ret);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(138);
            reqUpStone request = new reqUpStone();
            request.heroid = heroData.ID;
            request.pos = viewControl.CurrentSelectedIndex;
            request.uid = stone.uid;
           
            this.MonoCallRemote<reqUpStone, retUpStone>(Command.REQ_STONE_UP, request, Command.RET_STONE_UP, (retUpStone retMsg) =>
            {
                // OnStoneEquipped fires only when the reply has retcode 0.
                if (retMsg.retcode == 0)
                {
                    if (OnStoneEquipped != null)
                    {
                        OnStoneEquipped.Invoke();
                    }
                }
            });
        }

        public void OnUnequipClicked(Itemstone stone)
        {
            if (stone == null)
                return;

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            reqDownStone request = new reqDownStone();
            request.heroid = heroData.ID;
            request.uid = stone.uid;
            this.MonoCallRemote<reqDownStone, retDownStone>(Command.REQ_STONE_DOWN, request, Command.RET_STONE_DOWN, (retDownStone retMsg) =>
            {
                // The alert shows for every reply; retcode is not read here.
                AlertPup.Instance().AlertOfTextID("starstone_tips_38");
            });
        }

        public void OnAcquireStoneClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // Opens whatever view is wrapped behind the JStarStoneView unlock type.
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JStarStoneView);
        }

        public void HideHeroInfoView()
        {
            // ShowHero is kept in step with the hero info view that View shows or hides.
            ShowHero = false;
            View.HideHeroInfoView();
        }

        public void ShowHeroInfoView()
        {
            ShowHero = true;
            View.ShowHeroInfoView();
        }

        public void PlayOpenSound()
        {
            // The open and close sounds use fixed sound IDs through PlaySound.
            PlaySound(51);
        }

        public void PlayCloseSound()
        {
            PlaySound(52);
        }

        public void PlaySound(int soundid)
        {
            SoundPlay.Instance.PlayEffectByID(soundid);
        }
    }
}
