/*
 * Equipment slot widget. SetData looks up the star and quality static tables for an EquipData and
 * fills in the name, icon, level, frame, star count and quality badge, while the serialized flags
 * decide which of those parts show. Awake hides the optional overlays, which callers switch on
 * through the setter properties and SetLock. Clicks go to ClickedCallback subscribers with the
 * item itself, so handlers read EquipData from it. SetData must run before SetLock, because
 * SetLock reads EquipData.Type.
 */
using UnityEngine;
using utils;
using Assets.Scripts.game.common.ui;
using System.Collections.Generic;
using System.Collections;
using game.common;
using jalvonia.game.common.ui.tabButton;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace game.modules.equip
{
	public class UIEquipItem : MonoBehaviour, IPointerClickHandler
	{
		/// <summary>
		/// These are inspector switches; the level is also never shown for Exclusive equipment or
		/// while the item is locked.
		/// </summary>
		[UnityEngine.Header("是否显示装备等级")]
		[SerializeField]
		private bool ShowEquipLevel = false;
		[SerializeField]
		[UnityEngine.Header("是否显示品质")]
		private bool ShowQualitys = true;
		[SerializeField]
		[UnityEngine.Header("是否显示星级")]
		private bool ShowStars = true;

		[UIChild("Image_normal")]
		private GameObject m_imgNormal;
		[UIChild("Image_corner")]
		private Image m_imgQuality;
		[UIChild("Text_corner_num")]
		private Text m_textQuality;
		[UIList("Image_equip_star", 1, 5, false)]
		private List<GameObject> m_listImgStars;
		[UIChild("Image_equip_frame")]
		private GameObject m_imgFrame;
		[UIChild("Image_equip")]
		private GameObject m_imgIcon;
		[UIChild("Image_equip_shade")]
		private GameObject m_imgGrayShade;
		[UIChild("Image_equip_debris2")]
		private GameObject m_imgDebris;
		[UIChild("Text_equip_lv")]
		private Text m_textLevel;
    [UIChild("Image_equip_lv")]
    private GameObject _textLevelBg;
		[UIChild("Text_equip_name")]
		private Text m_textName;
		[UIChild("image_lock")]
		private GameObject m_imgLock;
		[UIChild("eff_ty_jiesuo")]
		private GameObject m_effectLock;
		[UIChild("Image_arrow")]
		private GameObject m_arrow;

		/// <summary>
		/// Assigned in the inspector rather than found by UIChild, and it may be left null, which
		/// SelectEffect tolerates.
		/// </summary>
		public GameObject m_effectSelect;

		public EquipData EquipData { get; private set; }

		private Action<UIEquipItem> itemClick;

		/// <summary>
		/// Explicit accessors wrap the private delegate, so outside code can only subscribe or
		/// unsubscribe, while OnPointerClick invokes it.
		/// </summary>
		public event Action<UIEquipItem> ClickedCallback
		{
			add
			{
				itemClick += value;
			}
			remove
			{
				itemClick -= value;
			}
		}

		void Awake()
		{
			this.InitAllChildren();

			m_textName.gameObject.SetActive(false);
			m_imgDebris.SetActive(false);
			m_imgGrayShade.SetActive(false);
			m_imgLock.SetActive(false);
			m_effectLock.SetActive(false);
			m_imgQuality.gameObject.SetActive(false);
			m_arrow.SetActive(false);

			// All stars start either on or off according to ShowStars; SetStar later trims them to
			// the actual count.
			for (int i = 0; i < m_listImgStars.Count; i++)
			{
				m_listImgStars[i].SetActive(ShowStars);
			}
		}

		private bool SelectEffect
		{
			set
			{
				if (m_effectSelect != null)
				{
					m_effectSelect.SetActive(value);
				}
			}
		}

		#region public

		/// <summary>
		/// 给操作的TabButton赋值
		/// </summary>
		public TabButton AddTabButton()
		{
			// Each call adds another TabButton component to this object, wired to the Image_normal
			// child.
			TabButton t = gameObject.AddComponent<TabButton>();
			t.Nomal = m_imgNormal;
			return t;
		}

		public void SetData(EquipData data)
		{
			EquipData = data;
			EquipmentStarObj obj = StaticData.GetData<EquipmentStarObj>(data.EquipStarId);
			m_textName.text = TextCsv.Load(obj.equipment_name);

			bool isShowLevel = ShowEquipLevel && data.Type != EEquipType.Exclusive;
			m_textLevel.gameObject.SetActive(isShowLevel);
      _textLevelBg.gameObject.SetActive(isShowLevel);
			if (isShowLevel)
			{
				m_textLevel.text = data.Level.ToString();
			}
			TextureUtil.SetImageWithPng(m_imgIcon, obj.equipment_icon, GameUIPath.GoodsIcon);

			int frame_color;
			// Only Exclusive items take their frame from the star table here, with a colour of 0
			// mapped to 1; other types get their frame from the quality table in SetQuality.
			if(this.EquipData.Type == EEquipType.Exclusive)
			{
				frame_color = obj.frame_colour == 0 ? 1 : obj.frame_colour;
				TextureUtil.SetImageWithPng(m_imgFrame, EquipTypeConst.EquipFramePath + frame_color, GameUIPath.Common);
			}
			SetStar(data.Star);
			SetQuality(data.EquipQualityId);
		}

		public void ShowUpgradeTag(bool isActive)
		{
			m_arrow.SetActive(isActive);
		}

		public void PlayUnlockAction()
		{
			m_effectLock.SetActive(true);
			StartCoroutineManager.Start(FinishAction());
		}
		IEnumerator FinishAction()
		{
			yield return Yielders.WaitForSeconds(0.3f);
			m_effectLock.SetActive(false);
		}

		public void SetLock(bool isLock)
		{
			m_imgLock.SetActive(isLock);
			ShadeActive = isLock;
			// Unlike SetData, locking also hides the level; unlocking restores it only if the flag
			// and the type allow it.
			bool isShowLevel = ShowEquipLevel && !isLock && this.EquipData.Type != EEquipType.Exclusive;
			m_textLevel.gameObject.SetActive(isShowLevel);
      _textLevelBg.gameObject.SetActive(isShowLevel);
		}

		public bool ShadeActive
		{
			set
			{
				m_imgGrayShade.SetActive(value);
			}
		}

		public bool DebrisActive
		{
			set
			{
				m_imgDebris.SetActive(value);
			}
		}

		public bool NameActive
		{
			set { m_textName.gameObject.SetActive(value); }
		}

		public bool ActiveForEffect
		{
			set { SelectEffect = value; }
		}

		#endregion

		#region private

		void SetStar(int star)
		{
			if (!ShowStars)
			{
				return;
			}
			// Shows the first star images; e.g. star 3 with five images turns on indices 0 to 2,
			// star 0 hides all of them, and any value above the count shows them all.
			for (int i = 0; i < m_listImgStars.Count; i++)
			{
				m_listImgStars[i].gameObject.SetActive(i < star);
			}
		}

		void SetQuality(int quialityId)
		{
			// Exclusive items skip the quality table entirely and keep the frame set in SetData.
			if (this.EquipData.Type == EEquipType.Exclusive)
			{
				m_imgQuality.gameObject.SetActive(false);
				return;
			}
			EquipmentQualityObj obj = StaticData.GetData<EquipmentQualityObj>(quialityId);
			// The frame is set even when ShowQualitys is off; only the badge is skipped.
			TextureUtil.SetImageWithPng(m_imgFrame, EquipTypeConst.EquipFramePath + obj.quality_colour, GameUIPath.Common);
			
			if(!ShowQualitys)
			{
				return;
			}
			// A blank field counts as 0, and non-numeric text makes int.Parse throw. E.g. "3"
			// gives a visible badge reading "+3", while 0 hides the badge although the text still
			// becomes "+0".
			int qualityLevel = !string.IsNullOrEmpty(obj.quality_lv_translate) ? int.Parse(obj.quality_lv_translate): 0;
			m_imgQuality.gameObject.SetActive(qualityLevel > 0);
			m_textQuality.text = "+" + qualityLevel;
			SetQualityColor(obj);
		}

		void SetQualityColor(EquipmentQualityObj qualityObj)
		{
			// The quality colour id is cast to ItemQualityType; any value outside the five listed
			// tiers tints the badge white.
			switch ((ItemQualityType)qualityObj.quality_colour)
			{
				case ItemQualityType.Type_Green:
					this.m_imgQuality.color = EquipCommonUse.GetColor(105, 216, 41, 255);//绿色   69D829
					break;
                case ItemQualityType.Type_Blue:
					this.m_imgQuality.color = EquipCommonUse.GetColor(37, 164, 255, 255);//蓝色	25a4ff
					break;
                case ItemQualityType.Type_Purple:
					this.m_imgQuality.color = EquipCommonUse.GetColor(190, 78, 255, 255);//紫色	be4eff
					break;
                case ItemQualityType.Type_Orange:
					this.m_imgQuality.color = EquipCommonUse.GetColor(255, 247, 124, 255);//金色	fff77c
					break;
                case ItemQualityType.Type_Red:
					this.m_imgQuality.color = EquipCommonUse.GetColor(255, 184, 184, 255);//红色	ffb8b8
					break;
                default:
					this.m_imgQuality.color = Color.white;
					break;
			}
		}


		#endregion

		public void OnPointerClick(PointerEventData eventData)
		{
			// With no subscribers the click is ignored.
			if (itemClick != null)
			{
				itemClick(this);
			}
		}
	}
}
