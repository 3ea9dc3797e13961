/*
 * Shows a pageable strip of guide images for one PictureGuideObj, with dot markers and a confirm
 * button. Open reads the guide type from the model, ResetInfo builds or reuses one banner and one
 * dot per image, and Init returns to page 0. A horizontal drag moves one page per gesture by
 * tweening the content's x position. The confirm button appears on the last page and records the
 * guide as seen in local account data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

using game.common.ui.events;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.localData;

using System.Collections.Generic;


namespace game.modules.guide
{
	public class UIPictureGuideView: ViewBase
	{
		[UIChild("Text_title")]
		private Text m_GuideTitleText;
		[UIChild("ImageViewport")]
		private GameObject m_ImageViewPort;
		[UIChild("ImageContent")]
		private RectTransform m_ImageRectTransform;
		[UIChild("Button_Know")]
		private GameObject m_BtnKnown;
		[UIChild("Panel_point_list")]
		private Transform m_PointParentTrans;
		[UIChild("Image_xuanzhong")]
		private GameObject m_SelectPointObj;
		[UIChild("Image_normal")]
		private GameObject m_NormalPointObj;
		[UIChild("Point_pos")]
		private GameObject m_Point;

		/// <summary>
		/// m_CurDir is the direction of the running page tween (-1 or 1), or 0 when no tween runs.
		/// m_CurIdx is the current page.
		/// </summary>
		private int m_CurDir;
		private int m_CurIdx;
		private int m_CurrentGuideImageNum;

		private List<GameObject> m_ImageBannerList = new List<GameObject>();
		private List<GameObject> m_SelectPointsList = new List<GameObject>();
		private List<GameObject> m_PointsList = new List<GameObject>();
		/// <summary>
		/// Every banner is laid out at 960 by 540.
		/// </summary>
		private readonly int m_layoutElePreferredWidth = 960;
		private readonly int m_layoutElePreferredHeight = 540;

		/// <summary>
		/// Holds the SuperTween id of the running page tween, or -1 when none runs.
		/// </summary>
		private int m_CurTweenIdx = -1;
		public float TimeInterval = 1;
		public float m_DragInterval = 10;
		private int m_GuideType = 1;
		/// <summary>
		/// Set to false after a page turn and back to true on pointer up, so one drag moves at most
		/// one page.
		/// </summary>
		private bool m_IsNeedScroll = true;

		public UIPictureGuideView()
		{
		}

		private void Awake()
		{
			this.InitAllChildren ();
			UIEventListener.Get (m_ImageViewPort).onDrag = OnImageScrolled;
			UIEventListener.Get (m_BtnKnown).onClick = OnKnownBtnClicked;
			UIEventListener.Get (m_ImageViewPort).onUp = OnImageUp;
		}

		public override void Open (PanelModelBase model)
		{
			// The model must be a PictureGuideModel; any other type makes this line throw.
			m_GuideType = (int)(model as PictureGuideModel).GuideType;
			ResetInfo ();
			Init ();
			base.Open (model);
		}

		private void ResetInfo()
		{
			m_SelectPointsList.Clear ();
			for (int k = 0; k < m_ImageBannerList.Count; k++) 
			{
				m_ImageBannerList [k].SetActive (false);
			}

			string[] guideImages = StaticData.GetData<PictureGuideObj> (m_GuideType).guide_images;
			m_CurrentGuideImageNum = guideImages.Length;
			int i = 0;
			for (; i < m_CurrentGuideImageNum; i++) 
			{
				// Banners and dots are created only when the lists are too short and are reused by
				// later opens.
				if (m_ImageBannerList.Count - 1 < i) 
				{
					var obj = new GameObject("Image_banner_"+i);
					obj.AddComponent<Image>();
					obj.SetActive (false);
					obj.transform.SetParent (m_ImageRectTransform, false);
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localScale = Vector3.one;
					LayoutElement layoutElement = obj.AddComponent<LayoutElement> ();
					layoutElement.preferredWidth = m_layoutElePreferredWidth;
					layoutElement.preferredHeight = m_layoutElePreferredHeight;
					m_ImageBannerList.Add(obj);
				}
				int temp = i;
				// A banner becomes visible only when its image has loaded; temp gives the callback
				// its own index.
				TextureUtil.SetImageWithJpg(m_ImageBannerList[i], guideImages[i],GameUIPath.Banner, ()=>{
						m_ImageBannerList[temp].SetActive(true);
				});
				if (m_PointsList.Count - 1 < i) 
				{
					var tempObj = GameObject.Instantiate(m_Point) as GameObject;
					tempObj.transform.SetParent (m_PointParentTrans, false);
					tempObj.transform.localPosition = Vector3.zero;
					tempObj.transform.localScale = Vector3.one;
					m_PointsList.Add (tempObj);
				}
				m_SelectPointsList.Add (m_PointsList [i].FindChild ("Image_xuanzhong"));
				m_PointsList [i].SetActive (true);
			}
			// Hides banners and dots left over from an earlier guide with more images.
			for (int j = i; j < m_ImageBannerList.Count; j++) 
			{
				m_ImageBannerList [j].SetActive (false);
			}
			for (int j = i; j < m_PointsList.Count; j++) 
			{
				m_PointsList [j].SetActive (false);
			}
		}

		private void Init()
		{
			m_CurDir = 0;
			m_CurIdx = 0;
			if (m_CurTweenIdx != -1) 
			{
				SuperTween.Instance.Remove (m_CurTweenIdx);
				m_CurTweenIdx = -1;
			}
			m_ImageRectTransform.localPosition = Vector3.zero;
			for (int i = 0; i < m_SelectPointsList.Count; i++) 
			{
				m_SelectPointsList [i].SetActive (i == m_CurIdx);
			}
			// With one image or none, the confirm button shows at once, because no page turn will
			// reveal it.
			m_BtnKnown.SetActive (m_CurrentGuideImageNum <= 1);
			m_GuideTitleText.text = TextCsv.Load(StaticData.GetData<PictureGuideObj>(m_GuideType).title_name);
		}

		private void OnKnownBtnClicked (GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (52);
			LocalAccountData.SetInt (StaticData.GetData<PictureGuideObj> (m_GuideType).mark_string, 1);
			Back ();
		}

		private void OnImageUp(GameObject go)
		{
			m_IsNeedScroll = true;
		}

		private void OnImageScrolled(GameObject go,PointerEventData eventData)
		{
			if (!m_IsNeedScroll) 
			{
				return;
			}
			// Ignores drag events that move less than m_DragInterval horizontally.
			if (Mathf.Abs (eventData.delta.x) < m_DragInterval)
				return;
			if (m_CurrentGuideImageNum == 0)
				return;
			// Dragging right (positive delta) gives -1, the previous page; dragging left gives +1,
			// the next page.
			int dir = (int)(eventData.delta.x / Mathf.Abs (eventData.delta.x)) * -1;
			// Page width is the content width split by page count; for example, 2880 over 3 pages
			// gives 960.
			float width = m_ImageRectTransform.rect.width / m_CurrentGuideImageNum;
			// A drag in the same direction as the running tween is ignored, but the opposite
			// direction can redirect it.
			if (m_CurDir == dir)
				return;
			
			int idx = m_CurIdx + dir;
			if (idx < 0 || idx >= m_CurrentGuideImageNum)
				return;

			m_IsNeedScroll = false;
			SoundPlay.Instance.PlayEffectByID (5);
			float from = m_ImageRectTransform.localPosition.x;
			// The duration scales with distance. For example, moving from -480 to -960 with width
			// 960 gives a delta of 480 and a rate of 0.5, so the tween takes half of TimeInterval.
			float to = width * idx * -1;
			float delta = Mathf.Abs(Mathf.Abs (from) - Mathf.Abs (to));
			float rate = delta / width;
			m_CurDir = dir;
			m_CurIdx = idx;
			m_BtnKnown.SetActive (false);

			for (int i = 0; i < m_SelectPointsList.Count; i++) 
			{
				m_SelectPointsList [i].SetActive (i==m_CurIdx);
			}
			// The old tween is removed, and the new one starts from the current x, so a reversal
			// continues smoothly.
			if (m_CurTweenIdx != -1) 
			{
				SuperTween.Instance.Remove (m_CurTweenIdx);
			}

			m_CurTweenIdx = SuperTween.Instance.To(from,to,TimeInterval*rate
					,(float newPos) => {
						float y = m_ImageRectTransform.localPosition.y;
						m_ImageRectTransform.localPosition = new Vector3(newPos,y);
					}
					,() => {
						// On completion, the confirm button shows only on the last page.
						m_CurTweenIdx = -1;
						m_CurDir = 0;
						m_BtnKnown.SetActive (m_CurIdx == m_CurrentGuideImageNum - 1);
					});
		}
	}
}
