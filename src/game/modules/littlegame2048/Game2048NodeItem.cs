/*
 * Drives one tile of the 2048 board. It shows a value with a digit-matched font size and a
 * per-value background, hides itself for values of zero or less, plays appear, combine, shake or
 * empty clips, and reports clicks by its board index. Awake finds the child text, image, button,
 * animator and particle system and adds a CanvasGroup, so it must have run before UpdateUI or
 * PlayAnimation. Init then supplies the index and the click callback, and the CanvasGroup alpha
 * set by UpdateUI gates which animations play.
 */
using game.common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.littlegame2048
{

    public class Game2048NodeItem : MonoBehaviour

    {
        public int index;

        private Action<int> OnClick;

        private Game2048MainView view;

        private GameObject bgImgObj;

        private Text numText;

        private Animator m_anim;

        private int shakeAnimIndex;

        private CanvasGroup canvasGroup;

        private ParticleSystem particle;
        #region api

        private void Awake()
        {
            bgImgObj = transform.FindChild("empty/Image").gameObject;
            numText = transform.FindChild("empty/Text").GetComponent<Text>();
            Button btnItem = transform.FindChild("empty/Image").GetComponent<Button>();
            btnItem.onClick.AddListener(OnBtnClick);
            m_anim = GetComponent<Animator>();
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
            particle = transform.FindChild("eff_UI2048GamePrefab_hecheng/Particle System").GetComponent<ParticleSystem>();
        }

        private void OnDestroy()
        {
            // Releases the callback so the tile keeps no reference to its owner's handler after
            // destruction.
            OnClick = null;
        }

        public void Init(Game2048MainView view, int index, Action<int> onClickCallback)
        {
            this.view = view;
            this.index = index;
            OnClick = onClickCallback;
            // Spreads the three shake clips across tiles by index, so consecutive indices cycle
            // through them; e.g. index 7 gives 7 % 3 = 1 and plays the second shake clip.
            shakeAnimIndex = index % 3;
        }

        /// <summary>
        /// 根据节点数值 更新显示
        /// </summary>
        public void UpdateUI(int nodeValue)
        {
            if (nodeValue > 0)
            {
                // The digit count picks the font size, e.g. 2048 has 4 digits and gets size 46.
                numText.fontSize = GetFontSize(GetNumberDigit(nodeValue));
                numText.text = nodeValue.ToString();               
                SetBgImage(nodeValue);
                canvasGroup.alpha = 1f;
            }
            else
            {
                // Zero or a negative value means an empty cell: the tile becomes transparent, and
                // its text and background keep their old content.
                canvasGroup.alpha = 0f;
            }
        }
        public void PlayAnimation(NodeAnimationType anim)
        {
            // Hidden tiles (alpha 0 from UpdateUI) ignore every animation request, including the
            // empty clip that StopAnimation asks for.
            if (canvasGroup.alpha < 0.5f)
            {
                return;
            }
            switch (anim)
            {
                case NodeAnimationType.appear:
                    m_anim.Play("animation_2048_num_appear", 0);
                    break;
                case NodeAnimationType.combine:
                    m_anim.Play("animation_2048_num_combine", 0);
                    break;
                case NodeAnimationType.shake:
                    switch (shakeAnimIndex)
                    {
                        case 0:
                            m_anim.Play("animation_2048_num_shake", 0);
                            break;
                        case 1:
                            m_anim.Play("animation_2048_num_shake2", 0);
                            break;
                        case 2:
                            m_anim.Play("animation_2048_num_shake3", 0);
                            break;
                    }
                    break;
                // Any value not listed also falls back to the empty clip.
                case NodeAnimationType.empty:
                default:
                    m_anim.Play("animation_2048_num_empty", 0);
                    break;
            }
        }
        public void StopAnimation()
        {
            PlayAnimation(NodeAnimationType.empty);
        }

        public void PlayCombineEffect()
        {
            particle.Play();
        }
        #endregion
        /// <summary>
        /// Counts decimal digits by dividing by ten until one digit remains, e.g. 16384, 1638, 163,
        /// 16, 1 gives 5; negatives are counted by magnitude and 0 counts as 1.
        /// </summary>
        private int GetNumberDigit(int num)
        {
            if (num < 0)
            {
                num = num * (-1);
            }
            int result = 1;
            while (num > 9)
            {
                num = num / 10;
                result++;
            }
            return result;
        }
        /// <summary>
        /// Sizes shrink as digits grow; five or more digits all use 36.
        /// </summary>
        private int GetFontSize(int digit)
        {
            switch (digit)
            {
                case 1:
                    return 88;
                case 2:
                    return 78;
                case 3:
                    return 58;
                case 4:
                    return 46;
                case 5:
                    return 36;
                default:
                    return 36;
            }
        }

        /// <summary>
        /// Each power of two from 2 to 32768 maps to its own numbered image; any other value uses
        /// the image for 2.
        /// </summary>
        private string GetNodeBgImageName(int nodeValue)
        {
            switch (nodeValue)
            {
                case 2:
                    return "2048_number_1";
                case 4:
                    return "2048_number_2";
                case 8:
                    return "2048_number_3";
                case 16:
                    return "2048_number_4";
                case 32:
                    return "2048_number_5";
                case 64:
                    return "2048_number_6";
                case 128:
                    return "2048_number_7";
                case 256:
                    return "2048_number_8";
                case 512:
                    return "2048_number_9";
                case 1024:
                    return "2048_number_10";
                case 2048:
                    return "2048_number_11";
                case 4096:
                    return "2048_number_12";
                case 8192:
                    return "2048_number_13";
                case 16384:
                    return "2048_number_14";
                case 32768:
                    return "2048_number_15";
                default:
                    return "2048_number_1";
            }
        }
        private void SetBgImage(int nodeValue)
        {
            // Loads the chosen PNG from the Game2048 UI path onto the background image object.
            TextureUtil.SetImageWithPng(bgImgObj,GetNodeBgImageName(nodeValue), GameUIPath.Game2048);
        }
        private void OnBtnClick()
        {
            // A click before Init or after OnDestroy does nothing, because the callback is null
            // then.
            if (OnClick != null)
            {
                OnClick(index);
            }
        }
    }
}
