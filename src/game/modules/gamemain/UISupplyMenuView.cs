/*
 * Shows the supply menu with two cards, Zbbj and Xsqy, and resets the main camera each time it
 * opens. Awake binds the UIChildAttribute fields, sets the gray mask material on both cards and
 * wires the Zbbj click; Open then calls InitView. InitView asks UserManager for the JChests lock
 * state, which decides the Zbbj red dot, gray mask and lock panel. The Xsqy card is always gray
 * with its lock panel shown. Clicks with a non-empty click tip show an alert instead of opening
 * the feature.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.ui.events;
using game.modules.arena;
using game.modules.battle;
using game.modules.battle.tournament.view;
using game.modules.ladder;
using utils;

namespace game.modules.gamemain
{
    public class UISupplyMenuView : ViewBase
    {
        [UIChildAttribute("Image_zbbj")]
        private GameObject m_ZbbjCardObj;
        [UIChildAttribute("Image_xsqy")]
        private GameObject m_XsqyCardObj;

        [UIChildAttribute("Panel_zbbj_lock")]
        private GameObject m_ZbbjLockPanel;
        [UIChildAttribute("Panel_xsqy_lock")]
        private GameObject m_XsqyLockPanel;

        [UIChildAttribute("Text_zbbj_lock")]
        private Text m_ZbbjLockText;
        [UIChildAttribute("Text_xsqy_lock")]
        private Text m_XsqyLockText;

        [UIChildAttribute("Panel_zbbj")]
        private GameObject m_ZbbjRoot;
        [UIChildAttribute("Panel_xsqy")]
        private GameObject m_XsqyRoot;

        /// <summary>
        /// These are written by GetLockInfo on each Open; the Xsqy pair is not assigned in this
        /// class and keeps its default null.
        /// </summary>
        private string m_ZbbjTextTips;
        private string m_ZbbjClickTips;

        private string m_XsqyTextTips;
        private string m_XsqyClickTips;

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_ZbbjCardObj).onClick = OnZbbjCardClicked;
            UiUtils.SetGaryMaskMaterial(m_ZbbjCardObj, false);
            UiUtils.SetGaryMaskMaterial(m_XsqyCardObj, false);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);

            InitView();
        }

        private void UpateArenaRedDot(SimpleEvent se)
        {
        }

        private void InitView()
        {
            // When the chests are open, the red dot follows UIRollItemManager's free-times check;
            // when they are locked, the dot is forced off.
            if (UserManager.Instance.GetLockInfo(EFuncUnlockType.JChests, out m_ZbbjTextTips, out m_ZbbjClickTips))
            {
                RedDotCreater.Instance.SetRedDotState(UIRollItemManager.Instance.CheckIsHasFreeTimes(),
                    m_ZbbjRoot, RedPosition.Top_Right, RedDotType.NormalRed);
                UiUtils.SetGaryMask(m_ZbbjCardObj, (int)Mask_Type.Mask_No);
                m_ZbbjLockPanel.SetActive(false);
            }
            else
            {
                RedDotCreater.Instance.SetRedDotState(false,
                    m_ZbbjRoot, RedPosition.Top_Right, RedDotType.NormalRed);
                UiUtils.SetGaryMask(m_ZbbjCardObj, (int)Mask_Type.Mask_Yes);
                m_ZbbjLockPanel.SetActive(true);
            }

            // The text is set in both branches, so the text tip from GetLockInfo shows whether the
            // card is locked or not.
            m_ZbbjLockText.text = m_ZbbjTextTips;

            UiUtils.SetGaryMask(m_XsqyCardObj, (int)Mask_Type.Mask_Yes);

            m_XsqyLockPanel.SetActive(true);

            // This is the same camera reset as MainScene.SetMainCamera: table values in
            // thousandths, with 0–2 position, 3–5 Euler angles and 9 field of view, plus a far
            // plane of 1250. Without a main camera the step is skipped.
            if (Camera.main != null)
            {
                CameraTool.PlayCameraStop();
                var camera = Camera.main;
                var cameraparam = StaticData.GetData<CommonObj>(1).main_camera;
                camera.transform.position = new Vector3(cameraparam[0] / 1000f, cameraparam[1] / 1000f, cameraparam[2] / 1000f);
                camera.transform.eulerAngles = new Vector3(cameraparam[3] / 1000f, cameraparam[4] / 1000f, cameraparam[5] / 1000f);
                CameraTool.SetCameraFieldOfView(camera, cameraparam[9] / 1000f);
                camera.farClipPlane = 1250;
            }
        }

        private void OnZbbjCardClicked(GameObject obj)
        {
            // A non-empty click tip shows the alert and returns before the sound and navigation.
            if (!string.IsNullOrEmpty(m_ZbbjClickTips))
            {
                AlertPup.Instance().Alert(m_ZbbjClickTips);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChests);
        }

        private void OnXsqyCardClicked(GameObject obj)
        {
            // With m_XsqyClickTips left null, this check passes and the handler goes straight to
            // the JStarStoneView feature.
            if (!string.IsNullOrEmpty(m_XsqyClickTips))
            {
                AlertPup.Instance().Alert(m_XsqyClickTips);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JStarStoneView);
        }
    }
}
