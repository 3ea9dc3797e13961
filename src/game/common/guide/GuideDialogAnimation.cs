/*
 * Plays a click-through sequence of guide speech bubbles. ShowTalk picks the intro, before or
 * after lines from a GuideObj. SetUp then shows one line per mouse click, placing the bubble from
 * each line's position string, and calls the end callback once after the last line.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superTween;
using game.common.guide;

namespace game.common.guide
{
    public class GuideDialogAnimation : MonoBehaviour
    {
        //播放对话动画
        private const string ANIM_NAME = "Novice_Dialogue_in";
        [UIChild("Text_right")]
        private Text Text_right;
        [UIChild("Text_left")]
        private Text Text_left;
        [UIChild("fron_right")]
        private GameObject Image_frame;
        [UIChild("fron_left")]
        private GameObject Image_frame2;
        [UIChild("Image_frame_icon")]
        private GameObject Image_frame_icon;
        //播放完毕回调
        private System.Action _OnPlayEnd;
        private int _index;
        /// <summary>
        /// These parallel arrays are read by _index, so poss and a non-empty sounds array need at
        /// least as many entries as textConent.
        /// </summary>
        string[] textConent;
        string[] poss;
        string[] anims;
        int[] sounds;

        /// <summary>
        /// Gates Update: clicks advance only while this is true.
        /// </summary>
        bool _isClick ;

        void Awake()
        {
            this.InitAllChildren();

            HideFace();
        }

        public void ShowTalk(GuideObj nowGuideObj, int type, bool beforOrAtferAction, System.Action talkEnd)
        {
            // With no lines, talkEnd runs immediately and the bubble stays in its current state.
            _isClick  = true;
            if (type == 1)
            {
                textConent = nowGuideObj.intro_text;
                poss = nowGuideObj.intro_pos_size;
                anims = nowGuideObj.intro_ani;
                sounds = nowGuideObj.intro_sound;
            }
            else if (beforOrAtferAction)
            {
                textConent = nowGuideObj.talkbefore_text;
                poss = nowGuideObj.talkbefore_pos_size;
                anims = nowGuideObj.talkbefore_ani;
                sounds = nowGuideObj.talkbefore_sound;
            }
            else
            {
                textConent = nowGuideObj.talkafter_text;
                poss = nowGuideObj.talkafter_pos_size;
                anims = nowGuideObj.talkafter_ani;
                sounds = nowGuideObj.talkafter_sound;
            }

            if (textConent != null && textConent.Length > 0)
            {
                this.gameObject.SetActive(true);
                _index = 0;
                _OnPlayEnd = talkEnd;
                SetUp();
            }
            else
            {
                if (talkEnd != null)
                {
                    talkEnd();
                }
            }
        }

        void HideFace()
        {
        }

        void SetUp()
        {
            if (_index < textConent.Length)
            {
                // An empty sounds array or an ID of 0 or less plays no sound.
                if (sounds.Length > 0 && sounds[_index] > 0)
                {
                    SoundPlay.Instance.PlayEffectByID(sounds[_index]);
                }
                // The format is "x%y%side". For example, "-200%150%0" puts the parent at
                // (-200,150) and uses the left text and frame; any side other than "0" uses the
                // right.
                string[] pos = poss[_index].Split('%');
                RectTransform rect = transform.parent as RectTransform;
                // In this Guide state only the icon frame is shown and no text is set.
                if (Guide.isStart && Guide.Instance.nowIndex == 10201)
                {
                    Image_frame_icon.SetActive(true);
                    Image_frame.SetActive(false);
                    Image_frame2.SetActive(false);
                }
                else
                {
                    Image_frame_icon.SetActive(false);
                    if (pos[2] == "0")
                    {
                        Text_left.text = TextCsv.Load(textConent[_index]);
                        Image_frame.SetActive(false);
                        Image_frame2.SetActive(true);
                    }
                    else
                    {
                        Text_right.text = TextCsv.Load(textConent[_index]);
                        Image_frame.SetActive(true);
                        Image_frame2.SetActive(false);
                    }
                }
                rect.anchoredPosition = new Vector2(float.Parse(pos[0]), float.Parse(pos[1]));

                _index++;

                _isClick  = false;

                // A half-second lockout stops one click from skipping several lines; the tag
                // groups these delays in SuperTween.
                int id = SuperTween.Instance.DelayCall(0.5f, () => {
                    _isClick = true;
                });

                SuperTween.Instance.SetTag(id,"guide_tag");
            }
            else
            {
                // The callback is cleared before it runs, so extra clicks after the last line do
                // nothing.
                if (_OnPlayEnd != null)
                {
                    // The bubble is hidden before the callback so that the callback can start a
                    // new talk that reactivates it.
                    this.gameObject.SetActive(false);
                    System.Action onEnd = _OnPlayEnd;
                    _OnPlayEnd = null;
                    onEnd();
                }
            }
        }

        public void PalyAnim(string name)
        {
            HideFace();
        }

        void Update()
        {
            // Each left click advances one line once the lockout has passed.
            if (Input.GetMouseButtonDown(0)  && _isClick )
            {
                SetUp();
            }
        }

        public void Hide()
        {
            // Hiding leaves _OnPlayEnd and _index as they are.
            this.gameObject.SetActive(false);
        }
    }
}
