/*
 * A UI badge component that attaches to a carrier object and puts its Image either at a local
 * offset from the carrier's centre or pinned to one of nine anchor points. Anchor points can be
 * pulled inward by a fractional offset, for which RedToCenterOffset holds preset values. The dot
 * keeps its carrier and type so an owning pool can find it. Destruction through Dispose sets a
 * flag first so that onDestroy is not raised, while any other destruction raises it.
 */
using System;
using jalvonia.utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.utils
{
    /// <summary>
    /// 红点偏移中心坐标
    /// </summary>
    public class RedToCenterOffset
    {
        /// <summary>
        /// 主界面底部按钮偏移
        /// </summary>
        public static Vector2 mainViewBottomBtn = new Vector2(0.04f, 0.04f);
        /// <summary>
        /// 好友tab切换按钮偏移
        /// </summary>
        public static Vector2 friendTabBtn = new Vector2(0.13f, 0.05f);
        /// <summary>
        /// 每日任务栏完成任务请求按钮偏移
        /// </summary>
        public static Vector2 dailyGoalsGetBtn = new Vector2(0.05f, 0.18f);
    }

    public class RedDot : MonoBehaviour, IDisposable
    {
        /// <summary>
        /// Set by either Show overload and cleared by Hide; a null carrier marks the dot as pooled.
        /// </summary>
        private GameObject m_carrier;
        /// <summary>
        /// Fetched lazily from this same object, so the prefab must carry an Image or SetSize fails
        /// on the first Show.
        /// </summary>
        private Image m_image;

        /// <summary>
        /// 是否通过自身销毁的方式
        /// </summary>
        public bool m_isInitiative = false;
        /// <summary>
        /// Assigned by the creator after loading and used as the key into its visible and pooled
        /// maps.
        /// </summary>
        public RedDotType redDotType;

        /// <summary>
        /// Raised from OnDestroy unless Dispose caused the destruction.
        /// </summary>
        public Action<RedDot> onDestroy;
        /// <summary>
        /// A fraction of the carrier's size, because anchors are normalized 0..1; only the anchored
        /// Show overload writes it.
        /// </summary>
        private Vector2 offsetValue;

        /// <summary>
        /// 得到宿主，放红点的物体
        /// </summary>
        public GameObject carrier
        {
            get { return m_carrier; }
        }

        /// <summary>
        /// 展示红点
        /// </summary>
        /// <param name="carrier">宿主，红点依附的物体</param>
        /// <param name="localPosition">相对本地坐标位置</param>
        public void Show(GameObject carrier, Vector3 localPosition)
        {
            m_carrier = carrier;
            DisplayUtil.addChild(carrier, this.gameObject);

            if (m_image == null)
            {
                m_image = GetComponent<Image>();
            }

            // Native size is applied before positioning, so the pivot placement uses the sprite's
            // real dimensions.
            SetSize();
            //固定为正中心
            SetPosition(RedPosition.Middle_Center);
            // With anchors and pivot at the centre, this value is an offset from the carrier's
            // middle, e.g. (20, 20, 0) puts the dot's centre 20 units right of and 20 above that
            // middle.
            m_image.rectTransform.anchoredPosition3D = localPosition;

            gameObject.SetActive(true);
        }

        /// <summary>
        /// 展示红点
        /// </summary>
        /// <param name="carrier">宿主，红点依附的物体</param>
        /// <param name="redPosition">显示的位置</param>
        /// <param name="toCenterOffesetValue">到中心对应偏移</param>
        public void Show(GameObject carrier, RedPosition redPosition, Vector2 toCenterOffesetValue)
        {
            m_carrier = carrier;
            offsetValue = toCenterOffesetValue;
            DisplayUtil.addChild(carrier, this.gameObject);

            if (m_image == null)
            {
                m_image = GetComponent<Image>();
            }

            SetSize();
            SetPosition(redPosition);
            // Zeroed because placement here comes wholly from anchors and pivot; a leftover offset
            // from an earlier coordinate Show would otherwise shift it.
            m_image.rectTransform.anchoredPosition3D = Vector3.zero;

            gameObject.SetActive(true);
        }
        private void SetSize()
        {
		    m_image.SetNativeSize();
        }

        /// <summary>
        /// anchorMin always equals anchorMax, so the dot is pinned to a point and does not stretch
        /// with the carrier. The offset always moves the dot inward: x is added on left cases and
        /// subtracted on right, and y is subtracted on top and added on bottom. Centre axes ignore
        /// that component.
        /// </summary>
        private void SetPosition(RedPosition redPosition)
        {
            var tempValue = redPosition;
            switch (tempValue)
            {
                case RedPosition.Top_Left:
                    m_image.rectTransform.pivot = new Vector2(0f, 1f);
                    // Example: with offset (0.04, 0.04) the anchor is (0.04, 0.96); the pivot at
                    // the dot's top-left corner puts that corner 4% of the carrier's width in from
                    // the left and 4% of its height down from the top.
                    m_image.rectTransform.anchorMin = (new Vector2(0, 1)) + new Vector2(offsetValue.x, -offsetValue.y);
                    m_image.rectTransform.anchorMax = (new Vector2(0, 1)) + new Vector2(offsetValue.x, -offsetValue.y);
                    break;
                case RedPosition.Top_Center:
                    m_image.rectTransform.pivot = new Vector2(0.5f, 1f);
                    m_image.rectTransform.anchorMin = (new Vector2(0.5f, 1)) + new Vector2(0f, -offsetValue.y);
                    m_image.rectTransform.anchorMax = (new Vector2(0.5f, 1)) + new Vector2(0f, -offsetValue.y);
                    break;
                case RedPosition.Top_Right:
                    m_image.rectTransform.pivot = new Vector2(1, 1);
                    m_image.rectTransform.anchorMin = (new Vector2(1, 1)) + new Vector2(-offsetValue.x, -offsetValue.y); 
                    m_image.rectTransform.anchorMax = (new Vector2(1, 1)) + new Vector2(-offsetValue.x, -offsetValue.y);
                    break;
                case RedPosition.Middle_Left:
                    m_image.rectTransform.pivot = new Vector2(0, 0.5f);
                    m_image.rectTransform.anchorMin = (new Vector2(0, 0.5f)) + new Vector2(offsetValue.x, 0f);
                    m_image.rectTransform.anchorMax = (new Vector2(0, 0.5f)) + new Vector2(offsetValue.x, 0f);
                    break;
                case RedPosition.Middle_Center:
                    // Middle_Center ignores offsetValue entirely, which is why the coordinate Show
                    // overload uses it as a neutral base.
                    m_image.rectTransform.pivot = new Vector2(0.5f, 0.5f); 
                    m_image.rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
                    m_image.rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
                    break;
                case RedPosition.Middle_Right:
                    m_image.rectTransform.pivot = new Vector2(1, 0.5f);
                    m_image.rectTransform.anchorMin = (new Vector2(1, 0.5f)) + new Vector2(-offsetValue.x, 0f);
                    m_image.rectTransform.anchorMax = (new Vector2(1, 0.5f)) + new Vector2(-offsetValue.x, 0f);
                    break;
                case RedPosition.Bottom_Left:
                    m_image.rectTransform.pivot = new Vector2(0, 0);
                    m_image.rectTransform.anchorMin = (new Vector2(0, 0)) + new Vector2(offsetValue.x, offsetValue.y);
                    m_image.rectTransform.anchorMax = (new Vector2(0, 0)) + new Vector2(offsetValue.x, offsetValue.y);
                    break;
                case RedPosition.Bottom_Center:
                    m_image.rectTransform.pivot = new Vector2(0.5f, 0);
                    m_image.rectTransform.anchorMin = (new Vector2(0.5f, 0)) + new Vector2(0f, offsetValue.y);
                    m_image.rectTransform.anchorMax = (new Vector2(0.5f, 0)) + new Vector2(0f, offsetValue.y);
                    break;
                case RedPosition.Bottom_Right:
                    m_image.rectTransform.pivot = new Vector2(1, 0);
                    m_image.rectTransform.anchorMin = (new Vector2(1, 0)) + new Vector2(-offsetValue.x, offsetValue.y);
                    m_image.rectTransform.anchorMax = (new Vector2(1, 0)) + new Vector2(-offsetValue.x, offsetValue.y);
                    break;
            }
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        public void Hide()
        {
            // The carrier is cleared; OnDestroy still reports a pooled dot that is destroyed
            // so it is removed from the hidden list.
            m_carrier = null;
        }

        /// <summary>
        /// Unity runs this on any destruction, including when the carrier is destroyed together
        /// with its children; the callback lets the owner forget this dot.
        /// </summary>
        private void OnDestroy()
        {
            if (!m_isInitiative && onDestroy != null)
            {
                onDestroy(this);
            }
        }

        public void Dispose()
        {
            // Set before Destroy so that the OnDestroy which Unity runs afterwards sees it and
            // skips the owner callback.
            m_isInitiative = true;
            Destroy(gameObject);
        }
    }
}
