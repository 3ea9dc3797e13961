/*
 * Drives one QTE button through its states. SetQteType rotates the button and tints its images for
 * the input type, SetQteStatus shows the produce, cue or success effect, and SetClickTime scales
 * the cue animation to the allowed time. When the produce or success effect sends effect_stop, the
 * matching callback removes the listener and raises ButtonOpenEvent or ButtonClickedEvent.
 * NeedReset hides the button, drops listeners and subscribers, and raises ResetEvent so
 * DailyDriftQTEPool can reuse it.
 */
using System;
using Assets.Scripts.common.utils;
using UnityEngine;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.publicTools;
using UnityEngine.UI;

namespace game.modules.DailyActivity
{
    public class DailyDriftQTEView : QTEBase
    {
        /// <summary>
        /// Default hides the whole button; each other value shows exactly one effect child.
        /// </summary>
        public enum QTEStatusType
        {
            Default = -1,
            Open = 0,
            CanClick = 1,
            Clicked = 2,
        }

        /// <summary>
        /// Up uses no rotation; the other directions are z rotations from it: Left 90, Down 180,
        /// Right 270.
        /// </summary>
        public static Vector3 DownV3 = new Vector3(0, 0, 180);
        public static Vector3 LeftV3 = new Vector3(0, 0, 90);
        public static Vector3 rightV3 = new Vector3(0, 0, 270);

        public static Color left_Y = ColorUtils.GetColor("#e0da78");
        public static Color up_R = ColorUtils.GetColor("#c77171");
        public static Color right_G = ColorUtils.GetColor("#5fbc98");
        public static Color down_B = ColorUtils.GetColor("#58a4e5");
        public static Color click_O = ColorUtils.GetColor("#ffbd00");

        [UIChildAttribute("eff_qte_produce")]
        GameObject eff_qte_produce;

        [UIChildAttribute("eff_qte_cue")]
        Animator eff_qte_cue;

        [UIChildAttribute("eff_qte_success")]
        GameObject eff_qte_success;

        [UIChildAttribute("eff_qte_clicked")]
        GameObject eff_qte_clicked;

        RectTransform rct;
        Image[] gos;
        public event Action<DailyDriftQTEView> ResetEvent = null;
        public event Action<DailyDriftQTEView> ButtonOpenEvent = null;
        public event Action<DailyDriftQTEView> ButtonClickedEvent = null;

        void Awake()
        {
            this.InitAllChildren();
            rct = transform as RectTransform;

            // Even indices hold image_jiantou and odd indices hold image_dianji, taken from
            // produce, success and cue in that order; ShowClickOrArrows depends on this layout.
            gos = new Image[6];
            gos[0] = PublicTools.FindChild(eff_qte_produce, "image_jiantou").GetComponent<Image>();
            gos[1] = PublicTools.FindChild(eff_qte_produce, "image_dianji").GetComponent<Image>();
            gos[2] = PublicTools.FindChild(eff_qte_success, "image_jiantou").GetComponent<Image>();
            gos[3] = PublicTools.FindChild(eff_qte_success, "image_dianji").GetComponent<Image>();
            gos[4] = PublicTools.FindChild(eff_qte_cue.gameObject, "image_jiantou").GetComponent<Image>();
            gos[5] = PublicTools.FindChild(eff_qte_cue.gameObject, "image_dianji").GetComponent<Image>();

            eff_qte_clicked.SetActive(false);
            gameObject.SetActive(false);
        }

        public void SetClickTime(float time)
        {
            // Speed 1/time makes a clip of length 1 at normal speed span time, so time 0.5 gives
            // speed 2. The float division turns time 0 into infinite speed rather than an
            // exception.
            eff_qte_cue.speed = 1 / time;
            eff_qte_cue.SetTrigger("canclick");
        }

        public void SetQteType(QTEType type)
        {
            switch (type)
            {
                case QTEType.Click:
                    rct.localRotation = Quaternion.Euler(Vector3.zero);
                    ShowClickOrArrows(true, click_O);
                    break;
                case QTEType.Up:
                    rct.localRotation = Quaternion.Euler(Vector3.zero);
                    ShowClickOrArrows(false, up_R);
                    break;
                case QTEType.Down:
                    rct.localRotation = Quaternion.Euler(DownV3);
                    ShowClickOrArrows(false, down_B);
                    break;
                case QTEType.Left:
                    rct.localRotation = Quaternion.Euler(LeftV3);
                    ShowClickOrArrows(false, left_Y);
                    break;
                case QTEType.Right:
                    rct.localRotation = Quaternion.Euler(rightV3);
                    ShowClickOrArrows(false, right_G);
                    break;
            }
        }

        void ShowClickOrArrows(bool isClick, Color col)
        {
            // isClick true shows the odd (image_dianji) images and hides the even ones, and false
            // does the reverse. All six get the colour either way, so a later state change keeps
            // the tint.
            for (int i = 0; i < 6; i += 2)
            {
                gos[i].gameObject.SetActive(!isClick);
                gos[i].color = col;
            }

            for (int i = 1; i < 6; i += 2)
            {
                gos[i].gameObject.SetActive(isClick);
                gos[i].color = col;
            }
        }

        public void SetQteStatus(QTEStatusType status)
        {
            // Only Open and Clicked add an effect_stop listener; CanClick and Default add none.
            gameObject.SetActive(status != QTEStatusType.Default);
            eff_qte_produce.SetActive(status == QTEStatusType.Open);
            eff_qte_cue.gameObject.SetActive(status == QTEStatusType.CanClick);
            eff_qte_success.SetActive(status == QTEStatusType.Clicked);
            switch (status)
            {
                case QTEStatusType.Open:
                    SuperFunction.Instance.AddEventListener(eff_qte_produce, "effect_stop", onButtonOpenCallback);
                    break;
                case QTEStatusType.Clicked:
                    SuperFunction.Instance.AddEventListener(eff_qte_success, "effect_stop", onButtonClickedCallback);
                    break;
            }
        }

        void onButtonOpenCallback(SuperEvent obj)
        {
            // The listener is removed before ButtonOpenEvent is raised, so one produce effect
            // signals the open only once.
            SuperFunction.Instance.RemoveEventListener(eff_qte_produce);

            if (ButtonOpenEvent != null)
            {
                ButtonOpenEvent(this);
            }
        }

        void onButtonClickedCallback(SuperEvent obj)
        {
            SuperFunction.Instance.RemoveEventListener(eff_qte_success);
            // The button hides itself when the success effect ends, before subscribers are told.
            gameObject.SetActive(false);

            if (ButtonClickedEvent != null)
            {
                ButtonClickedEvent(this);
            }
        }

        public void NeedReset()
        {
            SetQteStatus(QTEStatusType.Default);
            SuperFunction.Instance.RemoveEventListener(eff_qte_produce);
            SuperFunction.Instance.RemoveEventListener(eff_qte_success);
            SuperFunction.Instance.RemoveEventListener(eff_qte_clicked);
            // Open and Clicked subscribers are cleared so the next holder from the pool starts
            // with none. ResetEvent is kept because the pool's handler removes itself.
            ButtonOpenEvent = null;
            ButtonClickedEvent = null;

            if (ResetEvent != null)
            {
                ResetEvent(this);
            }
        }
    }
}
