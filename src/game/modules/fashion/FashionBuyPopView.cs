/*
 * Fills a purchase popup for one fashion from a FashionBuyPopModel and lets the player confirm or
 * dismiss it. Open reads the FashionData for the name and description. It looks up the item record
 * of ForeverItem to show the price and currency icon, writes one row per attribute, then loads the
 * card art. The buy button runs EnterBuy, if set, before Back closes the popup; the close button
 * only calls Back.
 */
namespace game.modules.fashion
{
	using jalvonia.game.common.ui;
	using jalvonia.game.common.ui.model;
	using game.common;
	using game.common.ui;
	using game.common.ui.events;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class FashionBuyPopModel : PanelModelBase
	{
		public FashionData FashionData { get; set; }

		/// <summary>
		/// Invoked when the buy button is pressed, just before the popup goes back; when null,
		/// buying only closes the popup.
		/// </summary>
		public Action EnterBuy;
	}

	public class FashionBuyPopView : ViewBase
	{
		[UIChild("Image_icon_sz")]
		private GameObject m_imgFashionIcon;
		[UIChild("Text_name_sz")]
		private Text m_textFashionName;
		[UIChild("Text_describe")]
		private Text m_textFashionDescribe;
		[UIList("Panel_property_", 1, 4, false)]
		private List<FashionTextProperty> m_listProperty;
		[UIChild("btn_close")]
		private GameObject m_btnClose;
		[UIChild("btn_gm")]
		private GameObject m_btnBuy;
		[UIChild("Image_diamond")]
		private GameObject m_imgCurrency;
		[UIChild("Text_diamond_num")]
		private Text m_textCurrency;
		[UIChild("Image_card_hero")]
		public GameObject ImgCardHero;
		private FashionBuyPopModel m_model;
		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(m_btnClose).onClick = new Action<GameObject>(OnBtnCloseClicked);
			UIEventListener.Get(m_btnBuy).onClick = new Action<GameObject>(OnBtnBuyClicked);
		}

		private void OnBtnBuyClicked(GameObject obj)
		{
			if(m_model != null && m_model.EnterBuy != null)
			{
				m_model.EnterBuy();
			}
			Back();
		}
		private void OnBtnCloseClicked(GameObject obj)
		{
			Back();
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			// Open expects a FashionBuyPopModel with FashionData set; the lines below dereference
			// both.
			m_model = model as FashionBuyPopModel;
			m_textFashionName.text = m_model.FashionData.Name;
			m_textFashionDescribe.text = TextCsv.Load(m_model.FashionData.FashionDescribe);
			// The price and its currency come from the item record of the fashion's ForeverItem,
			// not from FashionData itself.
			ItemObj data = StaticData.GetData<ItemObj>(m_model.FashionData.ForeverItem);
			TextureUtil.SetImageWithPng(m_imgCurrency, UICommonString.GetCurrencyIconName((CurrencyType)data.fashion_sell_pricetype), GameUIPath.Common, null);
			m_textCurrency.text = data.fashion_sell_price.ToString();
			// All rows are hidden first so rows from an earlier fashion do not stay visible when
			// this one has fewer attributes.
			for (int i = 0; i < m_listProperty.Count; i++)
			{
				m_listProperty[i].gameObject.SetActive(false);
			}
			int num = 0;
			using (Dictionary<AttributeType, double[]>.Enumerator enumerator = m_model.FashionData.Attributes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<AttributeType, double[]> current = enumerator.Current;
					AttributeTypeConfigObj data2 = StaticData.GetData<AttributeTypeConfigObj>((int)current.Key);
					string text = string.Empty;
					// For Value = [5, 20] the text is "+5%    +20", and for [0, 20] just "+20";
					// when is_value is false only Value[1] is shown, as a percentage such as
					// "+20%".
					if (data2.is_value)
					{
						if (current.Value[0] > 0.0)
						{
							text = "+" + current.Value[0] + "%    ";
						}
						if (current.Value[1] > 0.0)
						{
							text = text + "+" + current.Value[1];
						}
					}
					else
					{
						text = "+" + current.Value[1] + "%";
					}
					m_listProperty[num].gameObject.SetActive(true);
					m_listProperty[num].SetProperty(current.Key, text);
					num++;
				}
			}
			SetCard();
		}

		private void SetCard()
		{
			if (m_model.FashionData != null)
			{
				// SetNativeSize runs in the load callback so the image is sized once its texture
				// has been set.
				TextureUtil.SetImageWithPng(ImgCardHero, m_model.FashionData.DrawCardIcon, GameUIPath.CardHero, () =>
				{
					ImgCardHero.GetComponent<Image>().SetNativeSize();
				});
			}
		}
	}
}
