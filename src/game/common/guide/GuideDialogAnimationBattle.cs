using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using DG.Tweening;
using System;

namespace game.common.guide
{
    public class GuideDialogAnimationBattle : MonoBehaviour
    {
        private const string ANIM_NAME = "Battle_Dialogue_in";

        [UIChild("Text_talk")]
        private Text Text_talk;

        private Action _OnPlayEnd;
        private Animation panelAnim;

        /// <summary>
        /// Keyed by head object name. Every anims entry must be one of these seven keys, since
        /// SetUp indexes both dictionaries with it.
        /// </summary>
        private Dictionary<string, GameObject> _heroHeads;
        /// <summary>
        /// Same keys as _heroHeads, each mapped to the matching name image.
        /// </summary>
        private Dictionary<string, RectTransform> _heroNames;

        private Vector3 _unScale = new Vector3(-1, 1, 1);
        private Vector2 _leftV2 = new Vector3(145, -65);
        private Vector2 _rightV2 = new Vector3(145, -65);

        private int _index;
        private string[] textConent;
        private string[] poss;
        private string[] anims;
        private int[] sounds;
        private RectTransform _curName;

        private void Awake()
        {
            this.InitAllChildren();
            this.panelAnim = this.gameObject.GetComponent<Animation>();

            this._heroHeads = new Dictionary<string, GameObject>();
            this._heroHeads.Add("Image_hero_klr", PublicTools.FindChild(this.gameObject, "Image_hero_klr"));
            this._heroHeads.Add("Image_hero_ly", PublicTools.FindChild(this.gameObject, "Image_hero_ly"));
            this._heroHeads.Add("Image_hero_jf", PublicTools.FindChild(this.gameObject, "Image_hero_jf"));
            this._heroHeads.Add("Image_hero_xia", PublicTools.FindChild(this.gameObject, "Image_hero_xia"));
            this._heroHeads.Add("Image_hero_klst", PublicTools.FindChild(this.gameObject, "Image_hero_klst"));
            this._heroHeads.Add("Image_hero_sl", PublicTools.FindChild(this.gameObject, "Image_hero_sl"));
            this._heroHeads.Add("Image_hero_lg", PublicTools.FindChild(this.gameObject, "Image_hero_lg"));


            this._heroNames = new Dictionary<string, RectTransform>();
            this._heroNames.Add("Image_hero_klr", PublicTools.FindChild(this.gameObject, "Image_name_klr").GetComponent<RectTransform>());
            this._heroNames.Add("Image_hero_ly", PublicTools.FindChild(this.gameObject, "Image_name_ly").GetComponent<RectTransform>());
            this._heroNames.Add("Image_hero_jf", PublicTools.FindChild(this.gameObject, "Image_name_jf").GetComponent<RectTransform>());
            this._heroNames.Add("Image_hero_xia", PublicTools.FindChild(this.gameObject, "Image_name_xia").GetComponent<RectTransform>());
            this._heroNames.Add("Image_hero_klst", PublicTools.FindChild(this.gameObject, "Image_name_klst").GetComponent<RectTransform>());
            this._heroNames.Add("Image_hero_sl", PublicTools.FindChild(this.gameObject, "Image_name_sl").GetComponent<RectTransform>());
            this._heroNames.Add("Image_hero_lg", PublicTools.FindChild(this.gameObject, "Image_name_lg").GetComponent<RectTransform>());

            HideAnim();
        }



        /// <summary>
        /// Hides only the heads; name images keep whatever state they already have.
        /// </summary>
        private void HideAnim()
        {
            foreach (GameObject item in _heroHeads.Values)
            {
                if (item.activeSelf)
                {
                    item.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Click gate read by Update; it is false for 0.6 s after each line is shown.
        /// </summary>
        private bool _isClick;
        /// <summary>
        /// type 1 selects the intro arrays; any other type picks the before (true) or after (false)
        /// arrays by beforOrAtferAction. textConent, poss, anims and sounds are read at the same
        /// index, so the other three must be at least as long as textConent.
        /// </summary>
        public void ShowTalk(GuideObj nowGuideObj, int type, bool beforOrAtferAction, Action talkEnd)
        {
            _isClick = true;
            SuperDebug.Log("--------------------------------" + nowGuideObj.beizhu);
            if (type == 1)
            {
                this.textConent = nowGuideObj.intro_text;
                this.poss = nowGuideObj.intro_pos_size;
                this.anims = nowGuideObj.intro_ani;
                this.sounds = nowGuideObj.intro_sound;
            }
            else
            {
                if (beforOrAtferAction)
                {
                    this.textConent = nowGuideObj.talkbefore_text;
                    this.poss = nowGuideObj.talkbefore_pos_size;
                    this.anims = nowGuideObj.talkbefore_ani;
                    this.sounds = nowGuideObj.talkbefore_sound;
                }
                else
                {
                    this.textConent = nowGuideObj.talkafter_text;
                    this.poss = nowGuideObj.talkafter_pos_size;
                    this.anims = nowGuideObj.talkafter_ani;
                    this.sounds = nowGuideObj.talkafter_sound;
                }
            }


            if (textConent != null && textConent.Length > 0)
            {
                this.gameObject.SetActive(true);
                _index = 0;
                this._OnPlayEnd = talkEnd;
                this.SetUp();
            }
            else
            {
                // With no text, the object is never activated and the callback runs synchronously
                // inside ShowTalk.
                if (talkEnd != null)
                {
                    talkEnd();
                }
            }
        }


        private void SetUp()
        {
            if (_index < textConent.Length)
                SuperDebug.Log("--------------------------------" + TextCsv.Load(textConent[_index]));
            if (_index < textConent.Length)
            {
                HideAnim();

                // A sound id of 0 or below means this line plays nothing.
                if (sounds[_index] > 0)
                {
                    SoundPlay.Instance.PlayEffectByID(sounds[_index]);
                }

                // poss entries are x%y%flag. Example "120%-40%1": the parent moves to anchored
                // (120, -40), and because the flag is not "0", the parent, name and text get scale
                // (-1, 1, 1).
                string[] pos = poss[_index].Split('%');
                _curName = _heroNames[anims[_index]];

                _heroHeads[anims[_index]].SetActive(true);

                // Position and mirroring are applied to the parent transform, so the whole panel
                // moves and flips, not just this object.
                RectTransform parent = this.transform.parent as RectTransform;
                if (pos[2] == "0")
                {
                    parent.localScale = Vector3.one;
                    _curName.localScale = Vector3.one;
                    Text_talk.transform.localScale = Vector3.one;
                }
                else
                {
                    parent.localScale = _unScale;
                    _curName.localScale = _unScale;
                    Text_talk.transform.localScale = _unScale;
                }


                parent.anchoredPosition = new Vector2(float.Parse(pos[0]), float.Parse(pos[1]));
                panelAnim.Play(ANIM_NAME);
                // Setting time to 0 after Play restarts the in-animation from its first frame,
                // even if it was still running.
                panelAnim[ANIM_NAME].time = 0f;
                Text_talk.text = TextCsv.Load(textConent[_index]);
                SuperDebug.Log("--------------------------------" + TextCsv.Load(textConent[_index]));
                _index++;

                // Clicks are ignored until the delay call reopens the gate 0.6 s later.
                _isClick = false;
                int id = SuperTween.Instance.DelayCall(0.6f, () =>
                {
                    _isClick = true;
                });
                SuperTween.Instance.SetTag(id, "guide_tag");
            }
            else
            {
                if (this._OnPlayEnd != null)
                {
                    // Hiding happens before the callback, so a callback that calls ShowTalk again
                    // reactivates the object and its first line stays visible.
                    this.gameObject.SetActive(false);
                    Action onEnd = this._OnPlayEnd;
                    this._OnPlayEnd = null;
                    onEnd();
                }
            }
        }

        public void PalyAnim(string name)
        {

        }


        private void Update()
        {
            // Unity calls Update only while the object is active, so clicks stop reaching SetUp
            // once the dialog hides itself.
            if (Input.GetMouseButtonDown(0))
            {
                if (_isClick)
                    SetUp();
            }
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
