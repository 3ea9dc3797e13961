/*
 * Fills the upgrade dialog from an UpgradeModel with the old and new level, the phy value before
 * and after the level gain, and the max_power of both levels. It also lists the newly unlocked
 * functions. Opening reports the user's current unlock list as finished, except one main unlock
 * that it keeps for the main game view. A click on the dark background closes the dialog, either
 * by wrapping into the main game view with that unlock or by going back. It then runs the model's
 * close callback.
 */
using game.common;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.effect;
using game.common.ui;
using game.common.ui.events;
using game.modules.gamemain;
using game.modules.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.upgrade
{
    public class UpgradeView : ViewBase
    {
        public UpgradeModel m_upgradeModel;

        #region UI

        [UIChild("Image_click_empty")]
        private GameObject m_imgBlackBg;

        [UIChild("Text_zddj_num1")]
        private Text m_textLevelOld;
        [UIChild("Text_zddj_num2")]
        private Text m_textLevelNew;

        [UIChild("Text_tl_num1")]
        private Text m_textPhyOld;
        [UIChild("Text_tl_num2")]
        private Text m_textPhyNew;

        [UIChild("Text_tlsx_num1")]
        private Text m_textMaxPhyOld;
        [UIChild("Text_tlsx_num2")]
        private Text m_textMaxPhyNew;

        [UIChild("Text_gnkq_num1")]
        private Text m_textFunctionOpen;

        [UIChild("Panel_up_gnkq")]
        private GameObject m_panelFunctionOpen;

        [UIChild("effect_text")]
        private UIEffectTrigger m_effectTrigger;
        #endregion

        /// <summary>
        /// Both are set by UpdateUnlockedFunction and read on close: the flag picks the main game
        /// view over Back, and the id is passed to its model.
        /// </summary>
        bool m_IsNeedReturnMainMenu;
        int m_UnlockId;

        #region override method
        void Awake()
        {
            this.InitAllChildren();

            // The dark background is the only close control bound here, so every close by click
            // goes through OnCloseViewCallback.
            UIEventListener.Get(m_imgBlackBg).onClick = OnCloseViewCallback;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            SoundPlay.Instance.PlayEffectByID(71);
            m_upgradeModel = model as UpgradeModel;

            Setup(m_upgradeModel.OldData, m_upgradeModel.NewData);
            // Reset before UpdateUnlockedFunction runs, because that method may set it to true.
            // Swapping the two steps would lose its result.
            m_IsNeedReturnMainMenu = false;

            m_textFunctionOpen.text = string.Empty;
            UpdateUnlockedFunction(UserManager.Instance.CurrentUnlockList);
        }

        public override void Close()
        {
            base.Close();
            // 如果是新手引导流程中
            if (Guide.isStart && Guide.Instance.nowIndex == 12021)
            {
                // While the guide is at that step, closing dispatches a RestartGuide event on the
                // guide's game object.
                Assets.Scripts.lib.superFunction.SuperEvent se = new Assets.Scripts.lib.superFunction.SuperEvent("RestartGuide");
                Assets.Scripts.lib.superFunction.SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, se);
            }
            if (Guide.GetGuideCurLevel() && ModuleVoAssemble.dailyTaskView.State == 1)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
            }
        }

        #endregion

        #region Public method
        /// <summary>
        /// The old phy is estimated by subtracting the levelup_power of every level above oldData
        /// up to newData from the current phy. Example: old 5, new 7 and phy 50, with a
        /// levelup_power of 10 for levels 7 and 6, gives 30 and 50. Levels with no table row add
        /// nothing.
        /// </summary>
        public void Setup(int oldData, int newData)
        {
            PlayerLevelExpObj oldLevelObj = StaticData.GetData<PlayerLevelExpObj>(oldData);
            PlayerLevelExpObj newLevelObj = StaticData.GetData<PlayerLevelExpObj>(newData);

            m_textLevelOld.text = oldData.ToString();
            m_textLevelNew.text = newData.ToString();

            int phyOld = 0;
            for (int index = newData; index > oldData; --index)
            {
                PlayerLevelExpObj tmpLevelObj = StaticData.GetData<PlayerLevelExpObj>(index);
                if(tmpLevelObj != null)
                {
                    phyOld += tmpLevelObj.levelup_power;
                }
            }
            phyOld = UserManager.Instance.UserInfo.phy - phyOld;
            // Keeps the shown old value from going negative when the summed levelup_power exceeds
            // the current phy.
            if(phyOld < 0)
            {
                phyOld = 0;
            }
            m_textPhyOld.text = string.Empty + phyOld;
            m_textPhyNew.text = string.Empty + UserManager.Instance.UserInfo.phy;

            m_textMaxPhyOld.text = oldLevelObj.max_power.ToString();
            m_textMaxPhyNew.text = newLevelObj.max_power.ToString();
        }

        #endregion
        #region private method

        /// <summary>
        /// Clicks are ignored while the text effect is playing, so the dialog can't be closed
        /// mid-animation.
        /// </summary>
        private void OnCloseViewCallback(GameObject obj)
        {
            if(m_effectTrigger.IsPlay)
            {
                return;
            }
            if(m_IsNeedReturnMainMenu)
            {
                GameMainPanelModel Model = new GameMainPanelModel(m_UnlockId);
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGameMain, Model);
            }
            else
            {
                Back();
            }
            // Runs after navigation. When opened through UpgradeDataManager, this leads on to the
            // shop tips view.
            if (m_upgradeModel.closeCallback != null)
            {
                m_upgradeModel.closeCallback();
            }
        }

        private void UpdateUnlockedFunction(List<int> unlockInfoList)
        {
            List<EFuncUnlockType> unlockTypeList = new List<EFuncUnlockType>();
            // 999 is the starting threshold, so the first animated unlock with a lower priority
            // becomes the main one.
            int defaultPriorityLevel = 999;
            int mainPriorityId = 0;
            string showTips = string.Empty;

            for (int index = 0; index < unlockInfoList.Count; ++index)
            {
                SystemUnlockObj systemObj = StaticData.GetData<SystemUnlockObj>(unlockInfoList[index]);
                // Only unlocks marked observable and with a name add to the tip text, joined with
                // ", ". Example: two named entries give "A, B".
                if(systemObj.system_unlock_observe && !string.IsNullOrEmpty(systemObj.system_name))
                {
                    if(!string.IsNullOrEmpty(showTips))
                    {
                        showTips += ", ";
                    }
                    showTips += TextCsv.Load(systemObj.system_name);
                }

                // Any entry with an animation means closing must go through the main game view,
                // whether or not it becomes the main one.
                if(systemObj.system_unlock_animation > 0)
                {
                    m_IsNeedReturnMainMenu = true;
                    // Only an unlock whose priority value is below 999 can become the main one. A
                    // later entry with a lower value replaces the earlier one, which is moved to the
                    // finished list. Other entries go straight to the finished list.
                    if(systemObj.system_priority < defaultPriorityLevel)
                    {
                        if(mainPriorityId > 0)
                        {
                            unlockTypeList.Add((EFuncUnlockType)mainPriorityId);
                        }
                        mainPriorityId = unlockInfoList[index];
                        defaultPriorityLevel = systemObj.system_priority;
                    }
                    else
                    {
                        unlockTypeList.Add((EFuncUnlockType)(unlockInfoList[index]));
                    }
                }
            }
            // Example: A (priority 5), B (priority 3) and C (priority 999), all animated. A
            // becomes main, B replaces it and A is listed, then C is listed. The result is main B
            // with list [A, C].
            m_UnlockId = mainPriorityId;
            m_textFunctionOpen.text = showTips;
            // The unlock panel is shown only when at least one name was collected.
            m_panelFunctionOpen.SetActive(!string.IsNullOrEmpty(showTips));
            UserManager.Instance.ResetCurrentUnlockList();
            // Reports only the non-main animated unlocks as finished. The main one goes to the
            // main game view through m_UnlockId.
            UserManager.Instance.ReqSetUnlockActionFinish(unlockTypeList, EFinishPlayActionType.MainUIAction, null);
        }
        #endregion
    }
}
