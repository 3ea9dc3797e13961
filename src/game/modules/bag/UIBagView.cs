/*
 * Drives the bag screen. A tab press picks a BagBigType and reloads WidgetBagItemList, and a
 * clicked item fills the details widget. The details widget's Use and Sell buttons lead to the
 * batch-use, choose-one, sale or compose panels, or to a jump elsewhere. Sub-panel callbacks hide
 * the blurred backdrop; on success they also refresh the list in place and show reward popups.
 * Open subscribes to the widget events and Close removes the same handlers, while m_isJumpReturn
 * decides whether reopening keeps the current tab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using AssemblyCSharp;
using Assets.Scripts.lib.gameObjectFactory;
using game.common;
using game.common.info.data;
using game.common.ui;
using game.modules.fashion;
using game.modules.guild;

namespace game.modules.bag {
	public class UIBagView : ViewBase {
		// Blur bg
		[UIChild("BlurBg")] Transform m_blurBgRoot;
		/// <summary>
		/// Created on the first BlurBg call and reused afterwards. m_isBlur records that the
		/// backdrop should show, so Open redraws it.
		/// </summary>
		GameObject m_blurObj;
		bool m_isBlur = false;

		// Tab	
		[UIChild("tab_controller")] TabController m_btnBagType;

		// widget
		[UIChild("Panel_knapsack_goods_select")] private WidgetItemDetails m_itemDetails;
		[UIChild("Panel_knapsack_allgoods")] private WidgetBagItemList m_bagItemList;
		[UIChild("Panel_knapsack_sell")] private WidgetItemForSale m_itemForSale;
		[UIChild("Panel_knapsack_use")] private WidgetUsedInBatches m_usedInBatches;
		[UIChild("Panel_knapsack_use_moreSelectOne")] private  WidgetMoreSelectOneUse m_moreSelectOneUse;

		/// <summary>
		/// Set when leaving for another panel or after a sale or use, so the next ResetCurrentPage
		/// refreshes the current tab instead of going back to the first. Open clears it after use.
		/// </summary>
		private bool m_isJumpReturn = false;
		private BagJumpTo m_bagJumpTo = new BagJumpTo();

		[UIChild("Panel_Content")] GameObject m_panelContent;
		[UIChild("Text_empty")] Text m_textShow;
		[UIChild("Panel_knapsack_goods_frame9")] GameObject m_imgBgForEmpty;

		private void Awake()
		{
			this.InitAllChildren();

			m_textShow.text = TextCsv.Load("UI_packet_null");
			m_imgBgForEmpty.gameObject.SetActive(false);
		}

		private void Start()
		{
			m_itemForSale.gameObject.SetActive(false);
			m_usedInBatches.gameObject.SetActive(false);
			m_moreSelectOneUse.gameObject.SetActive(false);
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			
			// Redraws the blur when the view reopens with a sub-panel still up. Unity's bool test
			// on m_blurObj is false if the object was never made or was destroyed.
			if (m_isBlur && m_blurObj)
			{
				m_blurObj.GetComponent<garnoNor.Fx.UIBoxBlur>().RenderImage();
			}

			// Handlers are added on each Open. This set must match the removals in Close, or
			// reopening would call handlers twice.
			m_btnBagType.OnButtonClicked += OnBagTabButtonClickedCallback;
			m_bagItemList.OnChildItemClicked += OnItemListChildItemClickedCallback;
			m_bagItemList.OnChildItem3DTouched += OnItemListChildItem3DTouchCallback;
			m_bagItemList.OnListStatus += OnItemListIsEmpty;
			m_itemDetails.OnBtnUseClicked += OnDetailsWidgetBtnUseClickedCallback;
			m_itemDetails.OnBtnSaleClicked += OnDetailsWidgetBtnSaleClicked;
			m_itemForSale.OnSellItemSucceed += OnSellItemSucceedCallback;
			m_usedInBatches.OnUseItemSucceed += OnUseItemSucceedCallback;
			m_moreSelectOneUse.OnUseItemSucceed += OnUseItemSucceedCallback;

			m_itemForSale.OnSellPanelClose += OnCloseSubPanelCallBack;
			m_usedInBatches.OnUsePanelClose += OnCloseSubPanelCallBack;
			m_moreSelectOneUse.OnMoreSelectOnePanelClose += OnCloseSubPanelCallBack;



			// Must run before m_isJumpReturn is cleared, since it reads the flag.
			ResetCurrentPage();
			m_isJumpReturn = false;
		}

		public override void Close()
		{
			base.Close();

			m_btnBagType.OnButtonClicked -= OnBagTabButtonClickedCallback;
			m_bagItemList.OnChildItemClicked -= OnItemListChildItemClickedCallback;
			m_bagItemList.OnChildItem3DTouched -= OnItemListChildItem3DTouchCallback;
			m_bagItemList.OnListStatus -= OnItemListIsEmpty;
			m_itemDetails.OnBtnUseClicked -= OnDetailsWidgetBtnUseClickedCallback;
			m_itemDetails.OnBtnSaleClicked -= OnDetailsWidgetBtnSaleClicked;
			m_itemForSale.OnSellItemSucceed -= OnSellItemSucceedCallback;
			m_usedInBatches.OnUseItemSucceed -= OnUseItemSucceedCallback;
			m_moreSelectOneUse.OnUseItemSucceed -= OnUseItemSucceedCallback;

			m_itemForSale.OnSellPanelClose -= OnCloseSubPanelCallBack;
			m_usedInBatches.OnUsePanelClose -= OnCloseSubPanelCallBack;
			m_moreSelectOneUse.OnMoreSelectOnePanelClose -= OnCloseSubPanelCallBack;
		}


        /// <summary>
        /// 背包 使用奖励弹窗表现处理 
        /// </summary>
		void ShowRewards(List<game.common.info.data.ItemData> extensionItem, game.common.info.data.ItemData itemData, params object[] other)
		{
			// For fashions, other carries extra values from the use panel: other[0] is read as a
			// bool, and other[1] and other[2] as ints.
			switch (GetItemUsedType(itemData))
			{
                case UsedItemType.Phy:
                    // For Phy items, an empty result shows a text alert. Otherwise only the first
                    // item's num is shown as a plus amount.
                    if (extensionItem.Count == 0)
                    {
                        AlertPup.Instance().AlertOfTextID("UI_Common_Text_125");
                    }
                    else
                    {
                        AlertPup.Instance().Alert("+" + extensionItem[0].num, "icon_vitality", "Assets/UIResource/UITexture/Common/");
                    }
                    break;
				case UsedItemType.Fashion:
					// use_result holds the fashion id. A missing fashion record or fashion data
					// ends the method silently.
					HeroFashionObj fashionObj = StaticData.GetData<HeroFashionObj>(itemData.itemObj.use_result);
					if (fashionObj == null)
					{
						return;
					}

					FashionData fashionData = FashionManager.Instance.GetFashion(fashionObj.ID);
					if (fashionData == null)
					{
						return;
					}
					if (other.Length > 0 && (bool)other[0])
					{
						// With the flag set and other[1] at or below zero, a fashion with
						// fashion_time of zero or less only shows an alert. A timed one instead
						// grants item 2 with value other[2] × fashion_compensate (for example 3 ×
						// 50 = 150) in an acquire-goods popup.
						if ((int)other[1]<=0)
						{
							if (itemData.itemObj.fashion_time <= 0)
							{
								AlertPup.Instance().Alert(GuildTextConst.FashionText5);
							}
							else
							{
								var compensate = StaticData.GetData<CommonObj>(1).fashion_compensate;
								ItemData item = BagClassifyData.GetObserveItemWithID(2, (int)other[2] * compensate);
								List<ItemData> itemlist = new List<ItemData>();
								itemlist.Add(item);

								UIAcquireGoodsModel acquireGoodsModel = new UIAcquireGoodsModel();
								acquireGoodsModel.itemList = itemlist;
								acquireGoodsModel.dataType = DataType.ITEM;

								acquireGoodsModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;

								DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, acquireGoodsModel);
								m_isJumpReturn = true;
							}
							return;
						}
						else
						{
							// With other[1] above zero, a timed fashion only reports fashion_time
							// × other[2] (for example 7 × 2 = 14) and skips the show panel.
							if (itemData.itemObj.fashion_time > 0)
							{
								AlertPup.Instance().AlertOfTextID("Tips_herofashion_time_01", TextCsv.Load(itemData.itemObj.item_name), itemData.itemObj.fashion_time * (int)other[2]);
								return;
							}
						}
					}
					
					FashionShowModel fashionShowModel = new FashionShowModel();
					fashionShowModel.FashionData = fashionData;
					fashionShowModel.UsedItem = itemData.itemObj;
					// Uses other[2] as the count only when at least three values came in;
					// otherwise the count is 1.
					fashionShowModel.Num = other.Length <= 2 ? 1 : (int)other[2];
					fashionShowModel.CloseCallback = delegate() { this.gameObject.SetActive(true); };
					
					// The bag hides while the fashion show is open and reappears through
					// CloseCallback.
					this.gameObject.SetActive(false);
					DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.fashionShowView, fashionShowModel);

					m_isJumpReturn = true;
					break;
				case UsedItemType.Common:
				case UsedItemType.Box:
					UIAcquireGoodsModel uiAcquireGoodsModel = new UIAcquireGoodsModel();
					uiAcquireGoodsModel.itemList = extensionItem;
					uiAcquireGoodsModel.dataType = DataType.ITEM;

					uiAcquireGoodsModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;

					DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uiAcquireGoodsModel);

					m_isJumpReturn = true;
					break;
			}
		}

		/// <summary>
		/// Unsubscribes so the finished model drops its reference to this view.
		/// </summary>
		void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
		{
			self.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelCloseCallback;
		}

		/// <summary>
		/// The last tab picked, which ListRefresh reuses when returning to this view.
		/// </summary>
		private BagBigType m_currentTabBtnIndex;
		private void ResetCurrentPage()
		{
			// After a jump or a change, the tab and the current selection are kept; otherwise the
			// first tab is selected.
			if (m_isJumpReturn)
			{
				m_bagItemList.ListRefresh(m_currentTabBtnIndex);
			}
			else
			{
				m_btnBagType.SetToButton(0);
			}
		}

		/// <summary>
		/// 打开材料合成界面
		/// </summary>
		private void OpenComposeUI(ItemData itemData)
		{
			BagComposeModel composeModel = new BagComposeModel();
			composeModel.m_itemData = itemData;
			// A successful compose takes the same path as a use: hide the blur, refresh the list,
			// then show rewards.
			composeModel.OnItemComposeSucceed = this.OnUseItemSucceedCallback;
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.bagCompose, composeModel);
		}

		#region Callbacks
		// 点击每一个Item
		void OnItemListChildItemClickedCallback(ItemData itemData)
		{
			m_itemDetails.Setup(itemData);
		}

		void OnItemListChildItem3DTouchCallback(ItemData itemData)
		{
			if (itemData == null)
			{
				return;
			}
			// A 3D touch acts like the Use button, but only for usable items, and then vibrates
			// the device.
			if (itemData.itemObj.is_use == 0)
			{
				return;
			}
			OnDetailsWidgetBtnUseClickedCallback(itemData);
			Handheld.Vibrate();
		}
		
		// 背包是不是空的
		void OnItemListIsEmpty(bool isEmpty)
		{
			m_panelContent.gameObject.SetActive(!isEmpty);
			m_imgBgForEmpty.gameObject.SetActive(isEmpty);
		}

		// 每一个Tab
		void OnBagTabButtonClickedCallback(int index)
		{
			m_currentTabBtnIndex = (BagBigType)index;
			m_itemDetails.Init(index);
			// Each tab switch reloads the list with selection 0.
			m_bagItemList.ShowWithBagType(m_currentTabBtnIndex, 0);
		}

		// 正在使用选中的Item
		void OnDetailsWidgetBtnUseClickedCallback(ItemData itemData)
		{
			// is_use 1 starts a use flow, checked in this order: the choose-one panel for type_big
			// 4 with type_small 4, then the compose screen for items with a compose index, else
			// batch use. is_use 2 jumps elsewhere through BagJumpTo and marks the return so the
			// tab is kept. Other values do nothing.
			if (itemData.itemObj.is_use == 1)
			{
				if (itemData.itemObj.type_big == 4 && itemData.itemObj.type_small == 4)
				{
					BlurBg();
					m_moreSelectOneUse.Setup(itemData);
					return;
				}

				//材料类物品，跳转合成界面
				if (itemData.itemObj.compose_suoyin_id>0)
				{
					
					OpenComposeUI(itemData);
				}
				else
				{
					BlurBg();
					m_usedInBatches.Setup(itemData);
				}
			}
			else if (itemData.itemObj.is_use == 2)
			{
				m_bagJumpTo.Setup(itemData);
				m_isJumpReturn = true;
			}
		}

		// 出售选中的物品
		private ItemData m_prepareItemData;
		void OnDetailsWidgetBtnSaleClicked(ItemData itemData)
		{
			// Kept for OnConfirmSaleCallback, which takes no argument. Rare items need a confirm
			// dialog first; others open the sale panel at once.
			m_prepareItemData = itemData;
			if (itemData.itemObj.is_rare)
			{
				string name = UICommonString.GetTextWithQualityColor((ItemQualityType)itemData.Frame, TextCsv.Load(itemData.itemObj.item_name));
				// Show common dialog
				CommonUITool.ShowCommonDialog("text_common_lovetips", TextCsv.Load("UI_packet_makesure", name), string.Empty, OnConfirmSaleCallback, true, OnDialogCloseCallback);
			}
			else
			{
				OnConfirmSaleCallback();
			}
		}

		// 出售确认
		void OnConfirmSaleCallback()
		{
			BlurBg();
			m_itemForSale.Setup(m_prepareItemData);
		}
		void OnDialogCloseCallback()
		{
			m_prepareItemData = null;
		}
		
		// 出售完成
		void OnSellItemSucceedCallback()
		{
			// After a sale the list refreshes in place, so the current tab stays.
			HideBlurBg();
			m_isJumpReturn = true;
			ResetCurrentPage();
		}

		// 使用完成
		void OnUseItemSucceedCallback(List<game.common.info.data.ItemData> extensionItem, game.common.info.data.ItemData itemData , params object[] others)
		{
			// The refresh happens before ShowRewards, which may set m_isJumpReturn again when it
			// opens another panel.
			HideBlurBg();
			m_isJumpReturn = true;
			ResetCurrentPage();
			ShowRewards(extensionItem, itemData, others);
		}

		void OnCloseSubPanelCallBack()
		{
			HideBlurBg();
		}
		#endregion

		/// <summary>
		/// Maps an item to its reward display. Null and non-Consume items are Common. For Consume
		/// items, type_small 1 is Phy, 3 is Box, 22 or 26 is Fashion, and anything else is Common.
		/// </summary>
		UsedItemType GetItemUsedType(game.common.info.data.ItemData itemData)
		{
			if (itemData == null)
			{
				return UsedItemType.Common;
			}

			if (itemData.itemObj.type_big != (int)BagBigType.Consume)
			{
				return UsedItemType.Common;
			}

			if (itemData.itemObj.type_small == 1)
			{
				return UsedItemType.Phy;
			}

			if (itemData.itemObj.type_small == 3)
			{
				return UsedItemType.Box;
			}

			if (itemData.itemObj.type_small == 22 || itemData.itemObj.type_small == 26)
			{
				return UsedItemType.Fashion;
			}

			return UsedItemType.Common;
		}

		#region Bg Blur
		void BlurBg()
		{
			m_isBlur = true;
			// The prefab is requested only once. Its load callback parents it under m_blurBgRoot,
			// renders the blur, sets the UI layer and shows the root; later calls only redraw and
			// show.
			if (!m_blurObj)
			{
				m_blurObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBlurPrefab.prefab", delegate (GameObject obj)
					{
						obj.transform.SetParent(m_blurBgRoot, false);
						obj.GetComponent<garnoNor.Fx.UIBoxBlur>().RenderImage();
						obj.layer = LayerMask.NameToLayer("UI");
						m_blurBgRoot.gameObject.SetActive(true);
					});
			}
			else
			{
				m_blurObj.GetComponent<garnoNor.Fx.UIBoxBlur>().RenderImage();
				m_blurBgRoot.gameObject.SetActive(true);
			}
		}

		void HideBlurBg()
		{
			// Only the root is hidden; the blur object stays for reuse.
			m_isBlur = false;
			if (m_blurBgRoot.gameObject.activeSelf)
			{
				m_blurBgRoot.gameObject.SetActive(false);
			}
		}
		#endregion

	}
}
