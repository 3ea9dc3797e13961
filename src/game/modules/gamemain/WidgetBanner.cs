/*
 * Runs an endless horizontal banner carousel with two image slots that take turns. The container
 * slides, and a slot that falls more than a cell out of view jumps two cell widths to the other
 * side and reloads the picture for its new position. The host calls OnAwake once, then OnOpen,
 * OnUpdate every frame, and OnClose. Pointer handlers set the pressing and dragging flags that
 * OnUpdate reads. OnEndDrag or the five-second idle timer picks a target slot for MoveToTarget to
 * slide toward. Clicks report the banner name, except the final appended entry, which can open a
 * web view.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.config;
using game.modules.webView;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.gamemain
{
	public class WidgetBanner : MonoBehaviour, IBeginDragHandler, IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler, IDragHandler, IEndDragHandler
	{
		public Action<string> onClick;

		private List<string> banners = new List<string>();

		private bool isOpen;

		/// <summary>
		/// True only with two or more banners. Without it the carousel neither auto-advances nor
		/// follows drags.
		/// </summary>
		private bool needUpdate;

		/// <summary>
		/// Idle seconds, reset whenever the user touches the carousel or it is moving.
		/// </summary>
		private float timer_change;

		private float CHANGE_INTERVAL = 5f;

		private float cellWidth;

		private bool isDraging;

		private bool isMoving;

		private bool isPressing;

		/// <summary>
		/// Seconds spent dragging, counted only while isDraging is set. OnEndDrag uses it to tell a
		/// flick from a slow drag.
		/// </summary>
		private float timer_drag;

		private float pointerDownX;

		private float speedFactor = 0.06f;

		/// <summary>
		/// Container shift per OnUpdate call, not scaled by frame time. Its sign gives the
		/// direction, and MoveToTarget sets it.
		/// </summary>
		private float speed = 10f;

		/// <summary>
		/// The slot the carousel settles on. Its name is the banner reported on click.
		/// </summary>
		private Transform target;

		private Transform root;

		private RectTransform mask;

		private RectTransform container;

		private RectTransform bannerImg_1;

		private RectTransform bannerImg_2;

		private Transform dotContainer;

		private GameObject dot;

		/// <summary>
		/// Holds each dot's Image_dot_select child, not the dot itself, which is that child's
		/// parent. Entry 0 comes from the template dot.
		/// </summary>
		private List<GameObject> dotList;

		public void OnAwake()
		{
			this.root = PublicTools.FindChild(base.gameObject, "Image_banner_mask").transform;
			this. mask = (PublicTools.FindChild(base.gameObject, "Image_banner_mask").transform as RectTransform);
			this.container = (PublicTools.FindChild(base.gameObject, "Image_banner_container").transform as RectTransform);
			this.bannerImg_1 = (PublicTools.FindChild(base.gameObject, "Image_banner_1").transform as RectTransform);
			this.bannerImg_2 = (PublicTools.FindChild(base.gameObject, "Image_banner_2").transform as RectTransform);
			// Both slots are one cell wide, and all wrap and snap maths works in multiples of this
			// width.
			this.cellWidth = this.bannerImg_1.rect.width;
			this.mask.pivot = Vector2.zero;
			// Zero pivots make positions measure from the lower-left corner, and the half-size
			// offset centres the mask on its anchor. An x in root space is 0 when a slot's left
			// edge meets the mask's left edge, that is, when the slot is fully in view.
			this.mask.anchoredPosition = new Vector3(this.mask.rect.width * -0.5f, this.mask.rect.height * -0.5f, 0f);
			this.container.pivot = Vector2.zero;
			this.container.anchorMax = Vector2.zero;
			this.container.anchorMin = Vector2.zero;
			this.bannerImg_1.pivot = Vector2.zero;
			this.bannerImg_1.anchorMax = Vector2.zero;
			this.bannerImg_1.anchorMin = Vector2.zero;
			this.bannerImg_2.pivot = Vector2.zero;
			this.bannerImg_2.anchorMax = Vector2.zero;
			this.bannerImg_2.anchorMin = Vector2.zero;
			this.dotContainer = PublicTools.FindChild(base.gameObject, "banner_dot_list").transform;
			this.dot = PublicTools.FindChild(base.gameObject, "banner_dot");
			this.dotList = new List<GameObject>();
			this.dotList.Add(PublicTools.FindChild(this.dot, "Image_dot_select"));
		}

		public void OnOpen()
		{
			// The list and layout are reset before isOpen lets OnUpdate start moving anything.
			this.RefreshData();
			this.isOpen = true;
			Assets.Scripts.lib.eventBus.EventBus.Instance.Add("REFRESH_MAINVIEW_BANNER_BUTTON", new Action<SimpleEvent>(this.OnReceiveRefreshEvent));
		}

		public void OnClose()
		{
			this.isOpen = false;
			Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("REFRESH_MAINVIEW_BANNER_BUTTON", new Action<SimpleEvent>(this.OnReceiveRefreshEvent));
		}

		public void OnUpdate(float deltaTime)
		{
			if (!this.isOpen || !this.needUpdate)
			{
				return;
			}
			if (this.IsIdle())
			{
				this.timer_change += deltaTime;
				if (this.timer_change >= this.CHANGE_INTERVAL)
				{
					this.timer_change -= this.CHANGE_INTERVAL;
					// Before auto-advancing, the other slot is placed one cell right of the target
					// if it lies to the left. With cellWidth 600, a target at 0 and the other slot
					// at -600 moves the other slot to 600, so the move left always has a next
					// image.
					if (this.target == this.bannerImg_1)
					{
						if (this.bannerImg_2.localPosition.x < this.target.localPosition.x)
						{
							this.bannerImg_2.localPosition += new Vector3(this.cellWidth * 2f, 0f, 0f);
						}
					}
					else if (this.target == this.bannerImg_2 && this.bannerImg_1.localPosition.x < this.target.localPosition.x)
					{
						this.bannerImg_1.localPosition += new Vector3(this.cellWidth * 2f, 0f, 0f);
					}
					this.RefreshBannerImg();
					this.MoveToTarget(true);
				}
			}
			else
			{
				this.timer_change = 0f;
			}
			if (this.isDraging)
			{
				this.timer_drag += deltaTime;
				// Slot x in mask space. A slot more than one cell plus one unit away has left the
				// view and wraps two cells the other way. With cellWidth 600, a slot at -602
				// shifts right by 1200 to 598.
				float img1X = this.root.InverseTransformPoint(this.bannerImg_1.position).x;
				float img2X = this.root.InverseTransformPoint(this.bannerImg_2.position).x;
				float margin = 1f;
				if (img1X > this.cellWidth + margin)
				{
					this.bannerImg_1.localPosition += new Vector3(-this.cellWidth * 2f, 0f, 0f);
					this.RefreshBannerImg();
					this.RefreshDotSelected();
				}
				else if (img1X < -this.cellWidth - margin)
				{
					this.bannerImg_1.localPosition += new Vector3(this.cellWidth * 2f, 0f, 0f);
					this.RefreshBannerImg();
					this.RefreshDotSelected();
				}
				if (img2X > this.cellWidth + margin)
				{
					this.bannerImg_2.localPosition += new Vector3(-this.cellWidth * 2f, 0f, 0f);
					this.RefreshBannerImg();
					this.RefreshDotSelected();
				}
				else if (img2X < -this.cellWidth - margin)
				{
					this.bannerImg_2.localPosition += new Vector3(this.cellWidth * 2f, 0f, 0f);
					this.RefreshBannerImg();
					this.RefreshDotSelected();
				}
			}
			if (this.isMoving && !this.isDraging && !this.isPressing)
			{
				float targetX = this.root.InverseTransformPoint(this.target.position).x;
				// Snaps once the remaining distance fits within one step, so the slot lands
				// exactly at 0. With targetX 600 and speed -36, it takes 16 steps down to 24, then
				// shifts the last 24.
				if (Mathf.Abs(targetX) <= Mathf.Abs(this.speed))
				{
					this.container.localPosition += new Vector3(-targetX, 0f, 0f);
					this.isMoving = false;
					this.RefreshDotSelected();
				}
				else
				{
					this.container.localPosition += new Vector3(this.speed, 0f, 0f);
				}
			}
		}

		public void OnPointerClick(PointerEventData e)
		{
			if (this.onClick != null && !this.isMoving && !this.isDraging && this.target)
			{
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
				// The last entry is always the one RefreshData appends. Unless IsReviewing is set,
				// clicking it opens the configured URL in a web view instead of calling onClick.
				if (!ConfigurationData.Instance.IsReviewing && this.target.name.Equals(this.banners[this.banners.Count - 1]))
				{
					string adBannerUrl = ConfigurationData.Instance.adBannerUrl;
					if (!string.IsNullOrEmpty(adBannerUrl))
					{
						jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.WebView, new UIWebViewModel(adBannerUrl));
					}
					else
					{
						SuperDebug.LogWarning("跳转外部广告的URL为空");
					}
				}
				else
				{
					this.onClick(this.target.name);
				}
			}
		}

		public void OnPointerDown(PointerEventData e)
		{
			this.isPressing = true;
			// Start x of the gesture; OnEndDrag measures the swipe from here.
			this.pointerDownX = e.position.x;
			this.timer_drag = 0f;
		}

		public void OnPointerUp(PointerEventData e)
		{
			this.isPressing = false;
		}

		public void OnPointerExit(PointerEventData e)
		{
			this.isPressing = false;
		}

		public void OnBeginDrag(PointerEventData e)
		{
			this.isDraging = true;
		}

		public void OnDrag(PointerEventData e)
		{
			this.isDraging = true;
			if (this.needUpdate)
			{
				// The container follows the finger only when there are two or more banners.
				this.container.localPosition += new Vector3(e.delta.x, 0f, 0f);
			}
		}

		public void OnEndDrag(PointerEventData e)
		{
			this.isDraging = false;
			if (!this.needUpdate)
			{
				return;
			}
			float x = e.position.x;
			// No net horizontal movement, so no move starts and the carousel stays where the drag
			// left it.
			if (x == this.pointerDownX)
			{
				return;
			}
			bool toLeft = x < this.pointerDownX;
			if (this.timer_drag == 0f)
			{
				// Guards the division below when the drag ended before any OnUpdate tick counted
				// time.
				this.timer_drag = 0.02f;
			}
			// Distance over drag time, in screen units per second. For example, 300 units in 0.5 s
			// gives 600. That is above 500, a flick, so the carousel advances regardless of
			// position.
			float dragSpeed = Mathf.Abs(x - this.pointerDownX) / this.timer_drag;
			this.timer_drag = 0f;
			if (dragSpeed > 500f)
			{
				this.MoveToTarget(toLeft);
				return;
			}
			RectTransform rectTransform;
			if (toLeft)
			{
				// For slower drags, the slot on the side the finger moved toward decides. Past a
				// quarter cell from the origin (150 with cellWidth 600) the carousel advances;
				// otherwise it returns.
				rectTransform = ((this.bannerImg_1.localPosition.x < this.bannerImg_2.localPosition.x) ? this.bannerImg_1 : this.bannerImg_2);
			}
			else
			{
				rectTransform = ((this.bannerImg_1.localPosition.x > this.bannerImg_2.localPosition.x) ? this.bannerImg_1 : this.bannerImg_2);
			}
			float leadX = this.root.InverseTransformPoint(rectTransform.position).x;
			if (Mathf.Abs(leadX) > this.cellWidth * 0.25f)
			{
				this.MoveToTarget(toLeft);
			}
			else
			{
				this.MoveToTarget(!toLeft);
			}
		}

		private void MoveToTarget(bool toLeft)
		{
			this.isMoving = true;
			if (toLeft)
			{
				// toLeft targets the rightmost slot, the next image; otherwise the leftmost, the
				// previous one.
				this.target = ((this.bannerImg_1.localPosition.x > this.bannerImg_2.localPosition.x) ? this.bannerImg_1 : this.bannerImg_2);
			}
			else
			{
				this.target = ((this.bannerImg_1.localPosition.x < this.bannerImg_2.localPosition.x) ? this.bannerImg_1 : this.bannerImg_2);
			}
			float targetX = this.root.InverseTransformPoint(this.target.position).x;
			// Speed is six percent of the distance but at least 10 per tick, pointing toward 0. A
			// targetX of 600 gives -36, and a targetX of 100 gives -10.
			this.speed = -1f * Mathf.Sign(targetX) * Mathf.Max(Mathf.Abs(targetX) * this.speedFactor, 10f);
		}

		private bool IsIdle()
		{
			return !this.isDraging && !this.isMoving && !this.isPressing;
		}

		private void RefreshData()
		{
			this.timer_change = 0f;
			this.timer_drag = 0f;
			this.isDraging = false;
			this.isMoving = false;
			this.isPressing = false;
			this.banners.Clear();
			this.banners.AddRange(UIEvent7DaysAdvertiseMananger.Instance.GetBannerImageList());
			if (!ConfigurationData.Instance.IsReviewing)
			{
				this.banners.Add(StaticData.GetData<CommonObj>(1).link_banner);
			}
			else
			{
				this.banners.Add("banner_998");
			}
			this.needUpdate = (this.banners.Count > 1);
			this.container.localPosition = Vector3.zero;
			this.bannerImg_1.localPosition = Vector3.zero;
			this.bannerImg_2.localPosition = new Vector3(this.cellWidth, 0f, 0f);
			this.target = this.bannerImg_1;
			this.RefreshBannerImg();
			this.RefreshDotList();
		}

		private void RefreshBannerImg()
		{
			// A slot's banner index is its position in cells, wrapped into the list. With 3
			// banners and cellWidth 600, x -600 gives -1, which is lifted to 2, and x 1200 gives
			// 2.
			int bannerIndex1 = Mathf.RoundToInt(this.bannerImg_1.localPosition.x / this.cellWidth) % this.banners.Count;
			if (bannerIndex1 < 0)
			{
				bannerIndex1 += this.banners.Count;
			}
			// The name is a cache key, so the texture loads only when the slot's banner changes.
			// Clicks and dot selection also compare against it.
			if (this.bannerImg_1.name != this.banners[bannerIndex1])
			{
				this.bannerImg_1.name = this.banners[bannerIndex1];
				TextureUtil.SetImageWithJpg(this.bannerImg_1.gameObject, this.banners[bannerIndex1] + "x", GameUIPath.Banner, null);
			}
			int bannerIndex2 = Mathf.RoundToInt(this.bannerImg_2.localPosition.x / this.cellWidth) % this.banners.Count;
			if (bannerIndex2 < 0)
			{
				bannerIndex2 += this.banners.Count;
			}
			if (this.bannerImg_2.name != this.banners[bannerIndex2])
			{
				this.bannerImg_2.name = this.banners[bannerIndex2];
				TextureUtil.SetImageWithJpg(this.bannerImg_2.gameObject, this.banners[bannerIndex2] + "x", GameUIPath.Banner, null);
			}
		}

		private void RefreshDotList()
		{
			// Dots are cloned from the template only as needed and never destroyed. Surplus dots
			// are hidden, and only the first dot shows as selected.
			if (this.dotList.Count < this.banners.Count)
			{
				int missingCount = this.banners.Count - this.dotList.Count;
				for (int i = 0; i < missingCount; i++)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.dot);
					gameObject.transform.SetParent(this.dotContainer);
					gameObject.transform.localScale = this.dot.transform.localScale;
					gameObject.transform.localPosition = Vector3.zero;
					this.dotList.Add(PublicTools.FindChild(gameObject, "Image_dot_select"));
				}
			}
			for (int j = 0; j < this.dotList.Count; j++)
			{
				this.dotList[j].SetActive(j == 0);
				this.dotList[j].transform.parent.gameObject.SetActive(j < this.banners.Count);
			}
		}

		private void RefreshDotSelected()
		{
			// The slot nearer the mask in world x counts as shown, and every dot whose banner
			// string matches that slot's name lights up.
			string a = (Mathf.Abs(this.root.position.x - this.bannerImg_1.position.x) < Mathf.Abs(this.root.position.x - this.bannerImg_2.position.x)) ? this.bannerImg_1.name : this.bannerImg_2.name;
			for (int i = 0; i < this.banners.Count; i++)
			{
				this.dotList[i].SetActive(this.banners[i] == a);
			}
		}

		private void OnReceiveRefreshEvent(SimpleEvent e)
		{
			// Skips refreshing while the user is touching the carousel, because RefreshData resets
			// slot positions and all motion state.
			if (this.isDraging || this.isPressing)
			{
				return;
			}
			this.RefreshData();
		}
	}
}
