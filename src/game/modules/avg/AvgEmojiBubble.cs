/*
 * Drives an emoji bubble through three clip phases on its child Animation component. EmojiIn plays
 * the entry clip, and Update crossfades to the idle clip once that clip stops. EmojiOut plays the
 * exit clip. Awake must run before any other call, because it caches the RectTransform and the
 * Animation.
 */
using UnityEngine;

namespace game.modules.avg
{
    public class AvgEmojiBubble : MonoBehaviour
    {
        const string emojiIn   = "Avg_bubble_animation_in";
        const string emojiIdle = "Avg_bubble_animation_idle";
        const string emojiOut  = "Avg_bubble_animation_out";

        private Animation _animation;
        private RectTransform _rectTransform;
        private AvgEmojiState _nowEmojiState;
        
        void Awake()
        {
            _rectTransform   = this.gameObject.GetComponent<RectTransform>();
            _animation = this.gameObject.GetComponentInChildren<Animation>();
        }

        void Update()
        {
            switch (_nowEmojiState)
            {
                case AvgEmojiState.In:
                    // Only the In state is polled. Idle and Out wait for an explicit call, so the
                    // exit clip ending changes nothing here.
                    if (!_animation.isPlaying)
                    {
                        EmojiIdle();
                    }
                    break;
                case AvgEmojiState.Idle:
                    break;
                case AvgEmojiState.Out:
                    break;
            }
        }

        public void SetPos(Vector2 pos)
        {
            // The Vector2 widens to a Vector3 with z = 0.
            _rectTransform.anchoredPosition3D = pos;
        }
        
        
        public void EmojiIn()
        {
            _animation.Play(emojiIn);
            _nowEmojiState = AvgEmojiState.In;
        }

        public void EmojiIdle()
        {
            _animation.CrossFade(emojiIdle);
            _nowEmojiState = AvgEmojiState.Idle;
        }
        
        public void EmojiOut()
        {
            _animation.Play(emojiOut);
            _nowEmojiState = AvgEmojiState.Out;

        }
        
        
    }
}
