/*
 * Shows the player's profile tab and opens its edit panels. RefreshUI reads UserManager,
 * VipDataManager and GuildManager and writes the head image, name, levels, id, fight power, guild,
 * signature and experience bar. It runs when the tab becomes active, on USER_LV_CHANGE and
 * USER_EXP_CHANGE bus events, and from success callbacks placed in the models of the nickname,
 * signature and head-icon panels this page opens. The exit button restarts the game through
 * GameLoginManager.
 */
using System;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using game.modules.gameLogin;
using game.modules.guild;
using game.modules.vip;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.gamemain.settingsinfo.userinfo
{
    public class WidgetUserInfo : TabPage
    {
        [UIChild("trans_user_name")]
        private GameObject m_transChangeName;

        [UIChild("btn_xgnc")]
        private GameObject m_btnChangeName;

        [UIChild("btn_xgqm")]
        private GameObject m_btnChangeSignature;

        [UIChild("trans_info_head")]
        private GameObject m_transChangeHeadIcon;

        [UIChild("btn_xgtx")]
        private GameObject m_btnChangeHeadIcon;

        [UIChild("btn_xyyx")]
        private GameObject m_btnShowOff;

        [UIChild("Image_hero_head")]
        private GameObject m_headIcon;

        [UIChild("Text_user_name")]
        private Text m_textPlayerName;

        [UIChild("Text_lv_num")]
        private Text m_textPlayerLv;

        [UIChild("Text_v_num")]
        private Text m_textPlayerVipLv;

        [UIChild("Text_id_num")]
        private Text m_textPlayerId;

        [UIChild("Text_zdl_num")]
        private Text m_textTotalFightPower;

        [UIChild("Text_sssz_name")]
        private Text m_textBelongClubName;

        [UIChild("Text_gdjdj_num")]
        private Text m_textHeroMaxLv;

        [UIChild("Text_qm_nr")]
        private Text m_textSignatureContent;

        [UIChild("Panel_exp")]
        private WidgetShowExp m_widgetShowExp;

        [UIChild("exit_btn")]
        private GameObject m_exit_btn;

        public WidgetUserInfo()
        {
        }

        /// <summary>
        /// Ignores obj, so direct callers pass null. Each call rereads every shown value instead of
        /// using data from the event.
        /// </summary>
        public void RefreshUI(SimpleEvent obj)
        {
            MainUserData userInfo = UserManager.Instance.UserInfo;
            // An icon of 0 or below leaves whatever head image is already shown.
            if (userInfo.icon > 0)
            {
                TextureUtil.SetImageWithPng(this.m_headIcon, StaticData.GetData<UserHeadObj>(userInfo.icon).user_head_icon, GameUIPath.GoodsIcon);
            }
            this.m_textPlayerName.text = userInfo.charname;
            this.m_textPlayerLv.text = userInfo.level.ToString();
            this.m_textPlayerVipLv.text = VipDataManager.Instance.VipLevel.ToString();
            this.m_textPlayerId.text = userInfo.charid.ToString();
            this.m_textTotalFightPower.text = UserManager.Instance.GetPlayerFightPower().ToString();
            // Empty outside a guild, which clears a previously shown guild name.
            this.m_textBelongClubName.text = (!GuildManager.Instance.HasGuild) ? string.Empty : GuildManager.Instance.Name;
            this.m_textHeroMaxLv.text = userInfo.level.ToString();
            this.m_textSignatureContent.text = userInfo.sign;

            // Passes the total experience, and WidgetShowExp works out the progress within the
            // current level.
            ulong currentExp = userInfo.exp;
            this.m_widgetShowExp.Show(currentExp);
        }

        private void Awake()
        {
            this.InitAllChildren();

            // The name area and its button share a handler, as the head area and its button do
            // below.
            game.common.ui.events.UIEventListener.Get(this.m_transChangeName).onClick = OnBtnChangeNameClicked;
            game.common.ui.events.UIEventListener.Get(this.m_btnChangeName).onClick = OnBtnChangeNameClicked;
            game.common.ui.events.UIEventListener.Get(this.m_btnChangeSignature).onClick = OnBtnChangeSinatureClicked;
            game.common.ui.events.UIEventListener.Get(this.m_transChangeHeadIcon).onClick = OnBtnChangeHeadIconCallback;
            game.common.ui.events.UIEventListener.Get(this.m_btnChangeHeadIcon).onClick = OnBtnChangeHeadIconCallback;
            game.common.ui.events.UIEventListener.Get(this.m_btnShowOff).onClick = OnBtnShowOffClicked;

            game.common.ui.events.UIEventListener.Get(this.m_exit_btn).onClick = OnBtnExitCallback;
            this.AddEventListeners();
        }

        private void AddEventListeners()
        {
            // Listeners are added in Awake and removed in OnDestroy.
            EventBus.Instance.Add("USER_LV_CHANGE", new Action<SimpleEvent>(this.RefreshUI));
            EventBus.Instance.Add("USER_EXP_CHANGE", new Action<SimpleEvent>(this.RefreshUI));
        }

        private void OnDestroy()
        {
            // New delegates built from the same method and target are equal to the added ones
            // under delegate equality, which is what lets Remove match them.
            EventBus.Instance.Remove("USER_LV_CHANGE", new Action<SimpleEvent>(this.RefreshUI));
            EventBus.Instance.Remove("USER_EXP_CHANGE", new Action<SimpleEvent>(this.RefreshUI));
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);

            // Refreshes on each activation, so values changed while the tab was hidden appear.
            this.RefreshUI(null);
        }

        private void OnBtnChangeSinatureClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Each open gets a fresh model whose success callback refreshes this page.
            ChangeSignatureModel model = new ChangeSignatureModel();
            model.OnChangeSignatureSuccessCallback = OnWidgetChangeSignatureSuccessCallback;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userInfoChangeSignatureView, model);
        }

        private void OnBtnChangeNameClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            ChangeSignatureModel model = new ChangeSignatureModel();
            // The nickname panel also takes ChangeSignatureModel, with this page's name callback.
            model.OnChangeSignatureSuccessCallback = OnWidgetChangeNameSuccessCallback;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userInfoChangeNickNameView, model);
        }

        private void OnBtnChangeHeadIconCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The icon id passed back is not used; RefreshUI reads icon from UserInfo instead.
            ChangeHeadIconModel model = new ChangeHeadIconModel();
            model.OnChangeHeadIconSuccess = OnChangeHeadIconSuccessCallback;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userInfoChangeHeadIconView, model);
        }

        private void OnBtnExitCallback(GameObject go)
        {
            GameLoginManager.Instance.ReStartGame();
        }

        private void OnBtnShowOffClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Only plays a sound and logs; nothing else happens on this button.
            SuperDebug.Log("show off");
        }

        private void OnWidgetChangeNameSuccessCallback()
        {
            this.RefreshUI(null);
        }

        private void OnWidgetChangeSignatureSuccessCallback()
        {
            this.RefreshUI(null);
        }

        private void OnChangeHeadIconSuccessCallback(int newIconId)
        {
            this.RefreshUI(null);
        }
    }
}
