/*
 * Runs one guide step of the drift activity: SetData shows an NPC with dialog and a hand gesture
 * from a GuideActivityObj and records which QTEType the player must perform. The touch layer
 * records the press position on down and compares it with the release position on up. When the
 * gesture matches, the stored callback gets (true, 0) and the view hides. InputPosition snaps
 * small movements back to the press position, so a near-still tap counts as a click and not a
 * swipe.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;
using DG.Tweening;
using jalvonia.game.common;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using System;
using Assets.Scripts.common.utils;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.DailyActivity
{
    public class DailyDriftGuideView : MonoBehaviour
    {
        public enum RoleAnimType
        {
            /// <summary>
            /// 可爱的演示文件
            /// </summary>
            ActingCute = 1,
            /// <summary>
            /// 严肃的说话
            /// </summary>
            Serious = 2,
            /// <summary>
            /// 轻松的说话
            /// </summary>
            EasySay = 3,
            /// <summary>
            /// 请求
            /// </summary>
            Request = 4,
        }

        /// <summary>
        /// Pixel tolerance used by InputPosition, since Input.mousePosition is in screen pixels; a
        /// release within 10 of the press on both axes counts as no movement.
        /// </summary>
        const int m_inputFaultTolerant = 10;
        Action<bool, float> m_callback;
        /// <summary>
        /// 包含了角色和文本
        /// </summary>
        [UIChildAttribute("RoleAndDialog")]
        Transform m_transRoleAndDialog;

        [UIChildAttribute("RoleAndDialog")]
        Animation m_roleAnim;

        [UIChildAttribute("Text_talk")]
        Text m_textContent;

        [UIChildAttribute("Image_touch")]
        GameObject m_touchLayer;

        [UIChildAttribute("trans_hand")]
        Transform m_transHand;

        [UIChildAttribute("hand")]
        Animation m_animHand;

        [UIChildAttribute("Rose_NPC")]
        GameObject m_role;

        GuideActivityObj m_config;

        QTEType m_qteType;

        Vector3 m_touchBeginPos;

        public void SetData(GuideActivityObj config, QTEData qteData, Action<bool, float> callback)
        {
            gameObject.SetActive(true);

            SoundPlay.Instance.PlayEffectByID(config.sound);
            
            m_config = config;
            m_callback = callback;
            m_qteType = qteData.TouchType;

            m_transRoleAndDialog.transform.localPosition = new Vector3(config.NPC_x, config.NPC_y, 0);

            m_roleAnim.Play();

            IsTextInversion = config.direction == 1;

            m_textContent.text = TextCsv.Load(config.text);

            m_transHand.localPosition = new Vector3(config.gesture_x, config.gesture_y, 0);

            // Resets the hand's local position, scale, rotation and centred pivot, so every
            // SetData starts the gesture from the same pose.
            m_animHand.transform.localPosition = Vector3.zero;

            m_animHand.transform.localScale = Vector3.one;

            m_animHand.transform.eulerAngles = Vector3.zero;

            m_animHand.transform.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);

            m_animHand.Play(config.gesture_id);

            // Raycasting is closed under the Drift_Guide key and reopened under the same key by a
            // delayed call of 0.3.
            SuperGraphicRaycast.SetIsOpen(false, "Drift_Guide");

			SuperTween.Instance.DelayCall(0.3f, () =>
			                              {
				SuperGraphicRaycast.SetIsOpen(true, "Drift_Guide");
			});
        }

        /// <summary>
        /// Write-only: true sets the x scale to -1 on both the role/dialog group and the dialog
        /// text, false sets both back to 1.
        /// </summary>
        bool IsTextInversion
        {
            set
            {
                m_transRoleAndDialog.localScale = new Vector3(value ? -1 : 1, 1, 1);
                m_textContent.transform.localScale = new Vector3(value ? -1 : 1, 1, 1);
            }
        }

        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_touchLayer).onDown = OnTouchDown;

            UIEventListener.Get(m_touchLayer).onUp = OnTouchUp;

            gameObject.SetActive(false);
        }

        void OnTouchDown(GameObject obj)
        {
            m_touchBeginPos = Input.mousePosition;
        }

        void OnTouchUp(GameObject obj)
        {
            Vector3 inputPosition = InputPosition;

            bool checkIsOver = false;

            // QTEType values without a case leave checkIsOver false, so such a step can never
            // complete.
            switch (m_qteType)
            {
                case QTEType.Click:

                    // Exact equality works because InputPosition returns m_touchBeginPos itself
                    // whenever the movement stays within tolerance.
                    checkIsOver = m_touchBeginPos == inputPosition;
                    break;
                case QTEType.Up:

                    checkIsOver = inputPosition.y > m_touchBeginPos.y;
                    break;
                case QTEType.Down:

                    checkIsOver = inputPosition.y < m_touchBeginPos.y;
                    break;
                case QTEType.Left:

                    checkIsOver = inputPosition.x < m_touchBeginPos.x;
                    break;
                case QTEType.Right:

                    checkIsOver = inputPosition.x > m_touchBeginPos.x;
                    break;
            }

            // A wrong gesture is ignored without any callback; the view stays open and waits for
            // another press.
            if (!checkIsOver)
            {
                return;
            }

            if (m_callback != null)
            {
                m_callback(true, 0);
            }

            gameObject.SetActive(false);
        }

        Vector3 InputPosition
        {
            get
            {
                // Example with a press at (100,100): a release at (106,104) is within 10 on both
                // axes and returns the press position, so only Click passes. A release at
                // (130,101) exceeds on x and is returned as is, so both Right and Up pass, because
                // the directional checks are plain strict comparisons.
                Vector3 inputPosition = Input.mousePosition;

                if (Mathf.Abs(inputPosition.x - m_touchBeginPos.x) > m_inputFaultTolerant)
                {
                    return inputPosition;
                }


                if (Mathf.Abs(inputPosition.y - m_touchBeginPos.y) > m_inputFaultTolerant)
                {
                    return inputPosition;
                }

                return m_touchBeginPos;
            }
        }
    }
}
