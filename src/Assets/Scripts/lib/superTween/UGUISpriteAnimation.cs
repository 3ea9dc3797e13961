/*
 * Drives a UI Image through a sprite sequence. Play resets the counters and shows the first frame.
 * While playing, Update adds up elapsed time and moves one frame for each full 1/FPS interval,
 * then writes that frame to the Image through ShowFrame, which finds the Image on first use.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.lib.superTween
{
    /// <summary>
    /// Frame animation of a UI Image: while playing, the image shows SpriteFrames one after the
    /// other at FPS frames a second, from the start again when Loop is set.
    /// </summary>
    public class UGUISpriteAnimation : MonoBehaviour
    {
        public Sprite[] SpriteFrames = new Sprite[0];

        public float FPS = 30;

        public bool Loop = true;

        private Image _imageSource;
        private bool isPlaying;
        private int frame;
        private float passTime;

        /// <summary>
        /// Looks up the Image on this object on first read and caches it; the setter can point it
        /// at another Image.
        /// </summary>
        public Image ImageSource
        {
            get
            {
                if (_imageSource == null)
                {
                    _imageSource = GetComponent<Image>();
                }
                return _imageSource;
            }
            set { _imageSource = value; }
        }

        /// <summary>
        /// Starts from the first frame.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            frame = 0;
            passTime = 0;
            ShowFrame();
        }

        public void Stop()
        {
            isPlaying = false;
        }

        private void Update()
        {
            // An empty frame list or an FPS of zero or less leaves the animation paused, which
            // also keeps 1/FPS from being used.
            if (!isPlaying || SpriteFrames.Length == 0 || FPS <= 0)
            {
                return;
            }
            passTime += Time.deltaTime;
            // A long frame can step several frames at once, and the leftover time carries over. At
            // FPS 30 with a delta of 0.05, one step is taken and about 0.0167 seconds carry over.
            while (passTime >= 1 / FPS)
            {
                passTime -= 1 / FPS;
                frame++;
                if (frame >= SpriteFrames.Length)
                {
                    if (!Loop)
                    {
                        // Without Loop, the animation stops and holds the last frame.
                        frame = SpriteFrames.Length - 1;
                        isPlaying = false;
                        break;
                    }
                    frame = 0;
                }
            }
            ShowFrame();
        }

        private void ShowFrame()
        {
            if (SpriteFrames.Length > 0 && ImageSource != null)
            {
                ImageSource.sprite = SpriteFrames[frame];
            }
        }
    }
}
