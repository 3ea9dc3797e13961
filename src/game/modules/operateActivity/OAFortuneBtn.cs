/*
 * Drives the look and input of a press-style button. Pointer press and release swap between the
 * normal and selected visuals and move the info and effect objects between their up and down
 * positions, and a click invokes ClickCallback. Each of the three public properties applies its
 * visuals through a private setter before storing the value; setting isEnd also sets interactable.
 * Input is ignored while not interactable, which is the starting state until a caller sets it.
 */
namespace game.modules.operateActivity
{
    using game.modules.share;
    using System;
    using UnityEngine;
    using utils;

    public class OAFortuneBtn : MonoBehaviour
    {
        public GameObject normal;
        public GameObject select;
        public Action ClickCallback;
        [HeaderAttribute("投资按钮信息")]
        [SerializeField]
        private GameObject m_goInvestBtnInfo;
        [Header("弹起时信息位置"), SerializeField]
        public Vector3 m_upInfoPosition;
        [SerializeField, HeaderAttribute("按下时信息位置")]
        public Vector3 m_downInfoPosition;
        [HeaderAttribute("弹起时特效位置"), SerializeField]
        public Vector3 m_upEffectPosition;
        [Header("按下时特效位置"), SerializeField]
        public Vector3 m_downEffectPosition;
        [HeaderAttribute("投资结束")]
        [SerializeField]
        private GameObject m_goEnd;
        [HeaderAttribute("按钮闪光特效"), SerializeField]
        private GameObject m_goInvestEffect;
        private bool m_interactable;
        private bool m_isEnd;
        private bool m_isOn;

        private void Awake()
        {
            PointerClickComponent.Get(base.gameObject).OnClick = new Action<GameObject>(this.OnClick);
            PointerClickComponent.Get(base.gameObject).OnPress = new Action<GameObject>(this.OnPress);
            PointerClickComponent.Get(base.gameObject).OnUp = new Action<GameObject>(this.OnUp);
            base.gameObject.SetGaryMaskMaterial(false);
            // The effect stays hidden until interactable is set true.
            this.m_goInvestEffect.SetActive(false);
        }

        private void OnClick(GameObject obj)
        {
            if (this.interactable && (this.ClickCallback != null))
            {
                this.ClickCallback();
            }
        }

        private void OnPress(GameObject obj)
        {
            if (this.interactable)
            {
                this.isOn = true;
            }
        }

        private void OnUp(GameObject obj)
        {
            // Checked on release too, so if interactable goes false while the button is pressed,
            // the button keeps its pressed look until isOn is set directly.
            if (this.interactable)
            {
                this.isOn = false;
            }
        }

        private void SetEnd(bool value)
        {
            // Ending disables input and swaps the info panel for the end marker; clearing it makes
            // the button interactable again.
            this.interactable = !value;
            this.m_goInvestBtnInfo.SetActive(!value);
            this.m_goEnd.SetActive(value);
        }

        private void SetInteractable(bool value)
        {
            // Mask level 0 when usable and 1 when not, with the flashing effect shown only while
            // usable.
            base.gameObject.SetGaryMask(value ? 0 : 1);
            this.m_goInvestEffect.SetActive(value);
        }

        private void SetValue(bool value)
        {
            this.m_goInvestBtnInfo.transform.localPosition = value ? this.m_downInfoPosition : this.m_upInfoPosition;
            this.m_goInvestEffect.transform.localPosition = value ? this.m_downEffectPosition : this.m_upEffectPosition;
            this.normal.SetActive(!value);
            this.select.SetActive(value);
        }

        public bool interactable
        {
            get
            {
                return this.m_interactable;
            }
            set
            {
                // The visuals are applied even when the value has not changed.
                this.SetInteractable(value);
                this.m_interactable = value;
            }
        }

        public bool isEnd
        {
            get
            {
                return this.m_isEnd;
            }
            set
            {
                this.SetEnd(value);
                this.m_isEnd = value;
            }
        }

        public bool isOn
        {
            get
            {
                return this.m_isOn;
            }
            set
            {
                this.SetValue(value);
                this.m_isOn = value;
            }
        }
    }
}
