/*
 * Fills one list row describing a hero fate: its name, its reward text and one icon slot per
 * collect target. SetData reads the HeroFateObj passed in by the list, builds the text and then
 * calls SetIcon. SetIcon walks the icon slots in step with the frame list by index and picks hero
 * or equipment art from the object's active value.
 */
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using game.modules.fashion;

namespace game.modules.hero
{
	public class HeroFateActivateItem: SuperListCell
	{
		private HeroFateObj m_heroFateObj;

		[UIChild("Text_name")]
		private Text m_textFateName;
		[UIChild("Text_effect")]
		private Text m_textFateResult;
		[UIList("Image_condition_", 1, 4)]
		private List<GameObject> m_imageIcons = new List<GameObject>();
		[UIList("Image_fate_frame", 1, 4)]
		private List<GameObject> m_frames = new List<GameObject>();

		private void Awake()
		{
			MonBehaviourExtension.InitAllChildren(this);
		}

		public override bool SetData(object data)
		{
			m_heroFateObj = data as HeroFateObj;

			m_textFateName.text = TextCsv.Load(m_heroFateObj.fate_name);

			string l_strFinalResult = string.Empty;
			// Types 1 to 3 show a percentage bonus, so a loaded label of Attack with fate_result
			// 10 gives "Attack+10%". Type 4 shows the name of the equipment in collect_target[0],
			// and any other type leaves the text empty.
			if (m_heroFateObj.fate_result_type == 1 || m_heroFateObj.fate_result_type == 2 || m_heroFateObj.fate_result_type == 3)
			{
                l_strFinalResult = string.Format("{0}+{1}%", TextCsv.Load(m_heroFateObj.fate_result_type_test), m_heroFateObj.fate_result.ToString());
			}
			else if (m_heroFateObj.fate_result_type == 4)
			{
				int l_equipId = m_heroFateObj.collect_target[0];
				EquipmentStarObj l_equipment = StaticData.GetData<EquipmentStarObj>(l_equipId);
				l_strFinalResult = TextCsv.Load(l_equipment.equipment_name);
			}
			
			m_textFateResult.text = l_strFinalResult;

			SetIcon();

			return base.SetData(data);
		}

		private void SetIcon()
		{
			for (int i = 0; i < m_imageIcons.Count; i++)
			{
				// Slots past the end of collect_target hide their grandparent container, so three
				// targets show slots 0 to 2 and hide the rest.
				if (i >= m_heroFateObj.collect_target.Length)
				{
					m_imageIcons[i].transform.parent.parent.gameObject.SetActive(false);
					continue;
				}

				m_imageIcons[i].transform.parent.parent.gameObject.SetActive(true);
				int l_targetId = m_heroFateObj.collect_target[i];
				// An active value of 1 treats the target as a hero id and uses its default
				// fashion's head icon and the hero's frame. A value of 2 treats it as an equipment
				// id with the fixed equip_icon_frame3 frame. Other values hide the icon's parent
				// but keep the slot visible.
				if (m_heroFateObj.active == 1)
				{
					FashionData l_fashionData = FashionTools.GetHeroDefaultFashionFromConfig(l_targetId);
					string l_heroHeadIcon = l_fashionData.HeadIcon;
					int l_targetFrame = l_fashionData.Quality;

					HeroObj l_heroObj = StaticData.GetData<HeroObj>(l_fashionData.HeroId);
					HeroCommon.SetHeroIconFrame(this.m_frames[i], l_heroObj);

					TextureUtil.SetImageWithPng(this.m_imageIcons[i], l_heroHeadIcon, GameUIPath.GoodsIcon, null);
					m_imageIcons[i].transform.parent.gameObject.SetActive(true);
				}
				else if (m_heroFateObj.active == 2)
				{
					EquipmentStarObj l_equipment = StaticData.GetData<EquipmentStarObj>(l_targetId);
					string l_imageIconName = l_equipment.equipment_icon;

					TextureUtil.SetImageWithPng(m_imageIcons[i], l_imageIconName, GameUIPath.GoodsIcon, null);
					m_imageIcons[i].transform.parent.gameObject.SetActive(true);
					TextureUtil.SetImageWithPng(m_frames[i], "equip_icon_frame" + 3, GameUIPath.Common, null);
				}
				else
				{
					m_imageIcons[i].transform.parent.gameObject.SetActive(false);
				}
			}
		}
	}
}
