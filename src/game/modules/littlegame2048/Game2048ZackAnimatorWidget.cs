/*
 * Plays the character's sprite animations for the 2048 main view. Initialize maps seven clip names
 * to UGUISpriteAnimation children and gives each one the same click handler. PlayAnim hides and
 * stops them all, then shows and plays the requested one together with the container Animation; it
 * can also schedule a return to the default clip that the main view names. Dispose, run on
 * disable, cancels that return and stops and hides every clip.
 */
using Assets.Scripts.lib.superTween;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.littlegame2048
{
    public class Game2048ZackAnimatorWidget : MonoBehaviour
    {

        private Game2048MainView mainView;

        private Animation animation_zack;

        /// <summary>
        /// Filled only by Initialize; Dictionary.Add throws on a repeated key, so Initialize may
        /// run only once per widget.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, UGUISpriteAnimation> anims_zack = new System.Collections.Generic.Dictionary<string, UGUISpriteAnimation>();

        /// <summary>
        /// 当前动画
        /// </summary>
        public UGUISpriteAnimation currentAnim_zack;

        /// <summary>
        /// 播放动画之后 动画将是否会返回到默认动画
        /// </summary>
        private bool isDuringExit;

        /// <summary>
        /// 延迟计时器的ID
        /// </summary>
        private int tweenIndex;

        void Start()
        {

        }

        void Update()
        {

        }

        void OnDisable()
        {
            Dispose();
        }

        public void Initialize(Game2048MainView mainView, Action<GameObject> onClick)
        {
            this.mainView = mainView;
            string[] anim_zacks = 
            {
                   "zack_welcome","zack_speak","zack_sad","zack_appreciate","zack_appreciate2","zack_appreciate3","zack_gameover"
            };

            this.animation_zack = transform.FindChild("Panel_Zack").GetComponent<Animation>();
            var anim_list_zack = transform.FindChild("Panel_Zack/bitch_zack");
            for (int i = 0; i < anim_zacks.Length; i++)
            {
                var anim_zack = anim_list_zack.FindChild(anim_zacks[i]).GetComponent<UGUISpriteAnimation>();
                anims_zack.Add(anim_zacks[i], anim_zack);
                game.common.ui.events.UIEventListener.Get(anim_zack.gameObject).onClick = onClick;
            }
        }

        public void Dispose()
        {
            ClearExitTimer();
            foreach (var anim in anims_zack)
            {
                if (anim.Value.ImageSource.enabled) anim.Value.ImageSource.enabled = false;
                anim.Value.Stop();
            }
            currentAnim_zack = null;
        }

        public float PlayAnim(string clipName, bool hasExitTime = true)
        {
            ClearExitTimer();
            foreach (var anim in anims_zack)
            {
                anim.Value.Stop();
                anim.Value.ImageSource.enabled = false;
                // Every clip is reset to receive raycasts, so whichever one is shown can take the
                // click handler set in Initialize.
                anim.Value.ImageSource.raycastTarget = true;
            }
            currentAnim_zack = this.GetZackSpriteAnim(clipName);
            currentAnim_zack.ImageSource.enabled = true;
            currentAnim_zack.Play();
            animation_zack.Play();

            // With an exit time, the clip stays for 2 seconds before PlayDefaultAnim runs, and 2
            // is returned. Without one, the clip stays until the next call and 0 is returned.
            float duringTime = 2f;
            if (hasExitTime)
            {
                isDuringExit = true;
                tweenIndex = SuperTween.Instance.DelayCall(duringTime, () =>
                {
                    isDuringExit = false;
                    PlayDefaultAnim();
                });
                return duringTime;
            }
            return 0;
        }


        public void PlayDefaultAnim()
        {
            var animClipname = mainView.GetDefaultZackAnimClipName();
            // Passes false so the default clip schedules no further timer.
            PlayAnim(animClipname, false);
        }

        private void ClearExitTimer()
        {
            // Removes the pending delayed call only while one is flagged as scheduled.
            if (isDuringExit)
            {
                SuperTween.Instance.Remove(tweenIndex);
            }
        }

        private UGUISpriteAnimation GetZackSpriteAnim(string clipName)
        {
            UGUISpriteAnimation uGUISpriteAnimation;
            if (!anims_zack.TryGetValue(clipName, out uGUISpriteAnimation))
            {
                // Unknown names fall back to the zack_sad clip and log an error.
                uGUISpriteAnimation = anims_zack["zack_sad"];
                SuperDebug.LogErrorFormat("未找到扎克动画：{0}", new object[]
                {
                    clipName
                });
            }
            return uGUISpriteAnimation;
        }
    }
}
