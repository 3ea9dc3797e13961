/*
 * Drives one guild scene button through three states that callers set: normal via InitBtn, pending
 * unlock via WillOpen with the unlock level written into a label, and hidden via Lock. Awake wires
 * the two child pointer components. The normal child raises OnGuildSceneBtnClicked with the
 * function type set in the inspector, and shows a frame only while pressed. The lock child asks
 * GuildLockTipsManager to show a tip on press and hide it on release.
 */
using jalvonia.game.common.ui;
using game.modules.guild.common;
using game.modules.share;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildScene
{
    public class GuildSceneButton : MonoBehaviour
    {
        [UnityEngine.Header("公会功能类型")]
        [UnityEngine.SerializeField]
        private EGuildFuncType BtnType;
        [UIChild("btn_normal")]
        private PointerClickComponent m_objNormal;
        [UIChild("btn_lock")]
        private PointerClickComponent m_objLock;
        [UIChild("frame")]
        private GameObject m_frame;
        [UIChild("normal_icon")]
        public GameObject m_normalIcon;
        [UIChild("Text_num")]
        private Text m_textUnlockLevel;
        public event DOnGuildSceneBtnClicked OnGuildSceneBtnClicked;
        
        /// <summary>
        /// Hides the pressed frame and both children before the button itself; InitBtn later turns
        /// the children back on, while the frame stays off until the next press.
        /// </summary>
        public void Lock()
        {
            this.m_frame.SetActive(false);
            this.m_objLock.gameObject.SetActive(false);
            this.m_objNormal.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Only the lock child is shown, so a press gives the tip instead of a click event; an
        /// unlock level such as 5 is formatted into GuildTextConst.GuildSceneBtnText.
        /// </summary>
        public void WillOpen()
        {
            this.gameObject.SetActive(true);
            this.m_objLock.gameObject.SetActive(true);
            this.m_textUnlockLevel.text = string.Format(GuildTextConst.GuildSceneBtnText, StaticConfig.DictGuildFuncUnlock[this.BtnType]);
            this.m_objNormal.gameObject.SetActive(false);
        }

        public void InitBtn()
        {
            this.gameObject.SetActive(true);
            this.m_objLock.gameObject.SetActive(false);
            this.m_objNormal.gameObject.SetActive(true);
        }

        public EGuildFuncType GuildBtnType
        {
            get
            {
                return this.BtnType;
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            this.m_objNormal.OnClick = new Action<GameObject>(this.OnBtnIconClicked);
            this.m_objNormal.OnPress = new Action<GameObject>(this.OnBtnPressed);
            this.m_objNormal.OnUp = new Action<GameObject>(this.OnBtnUp);
            this.m_objLock.OnPress = new Action<GameObject>(this.OnLockBtnDown);
            this.m_objLock.OnUp = new Action<GameObject>(this.OnLockBtnUp);
            // The lock child starts hidden, so a new button shows only the normal child until a
            // state method runs.
            this.m_objLock.gameObject.SetActive(false);
        }

        private void OnBtnIconClicked(GameObject obj)
        {
            if (this.OnGuildSceneBtnClicked != null)
            {
                this.OnGuildSceneBtnClicked(this.BtnType);
            }
        }

        private void OnBtnPressed(GameObject obj)
        {
            this.m_frame.SetActive(true);
        }

        private void OnBtnUp(GameObject obj)
        {
            this.m_frame.SetActive(false);
        }

        public void OnLockBtnUp(GameObject obj)
        {
            GuildLockTipsManager.Instance.HideItemTip();
        }

        public void OnLockBtnDown(GameObject obj)
        {
            GuildLockTipsModel model = new GuildLockTipsModel();
            model.ItemTransform = this.m_objLock.transform;
            model.FuncType = this.BtnType;
            GuildLockTipsManager.Instance.ShowItemTip(model);
        }

        public delegate void DOnGuildSceneBtnClicked(EGuildFuncType type);
    }
}
