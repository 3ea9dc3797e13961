/*
 * One-time guide with swipeable banner pages and indicator dots. A drag on the viewport tweens the
 * content one page in the drag direction. The dots follow mCurIdx. The Known button appears only
 * on the last page, or immediately when there is at most one image. Pressing it stores a flag so
 * that Showed returns true, then closes the guide.
 */
using Assets.Scripts.lib.localData;
using jalvonia.game.common.ui;
using game.common.ui.events;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.modules.ladder.ui
{
    public class UIDWAGuide : ViewBase
    {
        public const string DWAGuideKey = "DWAGuideShowed";
        #region 组件属性
        [UIChild("ImageViewport")]
        public GameObject mImageViewPort;
        [UIChild("ImageContent")]
        public GameObject mImageContent;
        [UIList("Image_banner", 0, 3)]
        public List<GameObject> mImages;
        [UIChild("Button_Know")]
        public GameObject mBtnKnown;
        [UIList("Image_xuanzhong", 1, 4)]
        public List<GameObject> mSelects;
        #endregion

        /// <summary>
        /// True once the flag has been stored as 1.
        /// </summary>
        public static bool Showed()
        {
            return LocalAccountData.GetInt(DWAGuideKey) == 1;
        }

        void Awake()
        {
            this.InitAllChildren();
            mRectImages = mImageContent.GetComponent<RectTransform>();
            UIEventListener.Get(mImageViewPort).onDrag = OnImageScrolled;
            UIEventListener.Get(mBtnKnown).onClick = g =>
            {
                LocalAccountData.SetInt(DWAGuideKey, 1);
                Back();
            };
            Init();
        }

        void OnEnable()
        {
            Init();
        }

        private RectTransform mRectImages;
        /// <summary>
        /// Direction of the tween in flight, 0 when idle. A drag in the same direction is ignored
        /// until the tween ends; the opposite direction can interrupt it.
        /// </summary>
        private int mCurDir;
        private int mCurIdx;
        public float TimeInterval = 1;
        private int mCurTweenIdx = -1;
        /// <summary>
        /// Resets to page 0, cancels any running tween and zeroes the content position. It runs in
        /// Awake and OnEnable, so reopening starts over.
        /// </summary>
        private void Init()
        {
            mCurDir = 0;
            mCurIdx = 0;
            if (mCurTweenIdx != -1)
            {
                Assets.Scripts.lib.superTween.SuperTween.Instance.Remove(mCurTweenIdx);
                mCurTweenIdx = -1;
            }
            mRectImages.localPosition = Vector3.zero;

            for (int i = 0; i < mSelects.Count; i++)
            {
                mSelects[i].SetActive(i == mCurIdx);
            }
            mBtnKnown.SetActive(mImages.Count <= 1);
        }

        private void OnImageScrolled(GameObject go, PointerEventData eventData)
        {
            if (mImages.Count == 0)
                return;
            // The sign of delta.x is inverted: dragging left (negative) gives +1, the next page.
            int dir = (int)(eventData.delta.x / Mathf.Abs(eventData.delta.x)) * -1;
            // Page width; for example, 2400 of content with 3 images gives 800.
            float step = mRectImages.rect.width / mImages.Count;
            if (mCurDir == dir)
                return;
            int idx = mCurIdx + dir;
            if (idx < 0 || idx >= mImages.Count)
                return;

            float startPos = mRectImages.localPosition.x;
            // Page idx sits at -step*idx; for example, idx 2 gives -1600.
            float endPos = step * idx * -1;
            // Fraction of a page still to cover, which scales the duration. For example, going
            // from -400 to -800 gives diff 400, percent 0.5, and half of TimeInterval.
            float diff = Mathf.Abs(Mathf.Abs(startPos) - Mathf.Abs(endPos));
            float percent = diff / step;
            mCurDir = dir;
            mCurIdx = idx;
            mBtnKnown.SetActive(false);

            for (int i = 0; i < mSelects.Count; i++)
            {
                mSelects[i].SetActive(i == mCurIdx);
            }

            // mCurTweenIdx holds the id returned by To. The previous tween is removed so two
            // tweens never move the content at once.
            if (mCurTweenIdx != -1)
            {
                Assets.Scripts.lib.superTween.SuperTween.Instance.Remove(mCurTweenIdx);
            }


            mCurTweenIdx = Assets.Scripts.lib.superTween.SuperTween.Instance.To(startPos, endPos, TimeInterval * percent,
            newPos =>
            {
                float y = mRectImages.localPosition.y;
                mRectImages.localPosition = new Vector3(newPos, y);
            },
            () =>
            {
                // On completion the state clears, and Known shows only when the last page is
                // reached.
                mCurTweenIdx = -1;
                mCurDir = 0;
                mBtnKnown.SetActive(mCurIdx == mImages.Count - 1);
            });
        }
    }
}
