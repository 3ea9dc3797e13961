/*
 * Shows a popup listing the reward items of one draw-card award unit and lets the player claim
 * them. Awake builds one goods head under each icon root, so slot i and _itemList[i] always match.
 * Open fills the slots from the model and SetBtn picks the button state from award_state. A claim
 * goes to OperateActivityManager; a zero ret_code shows the acquired goods, marks the unit as
 * state 2, raises the red-dot event and closes this popup.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using game.common.info.data;
using game.common.manager;
using game.common.ui;
using game.common.ui.events;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using utils;
using DEF_ACTIVITY = game.common.manager.OperateActivityManager;

namespace game.modules.operateactivity.oadrawcard
{
	/// <summary>
	/// UI o a draw card internal award.
	/// </summary>
	public class UIOADrawCardInteralAward : ViewBase
	{
		[UIList("Image_icon", 1, 4, false)]
		private List<GameObject> _rootList;
		[UIChild("Image_ylq")]
		private GameObject _ylqImage;
		[UIChild("Btn_ylq")]
		private GameObject _ylqBtn;
		[UIChild("Btn_lq")]
		private GameObject _lyBtn;
		[UIChild("Btn_close_popup")]
		private GameObject _closeBtn;

		/// <summary>
		/// Set in Open; SetBtn and OnLqBtnClick read it, so both rely on Open having run first.
		/// </summary>
		private UIOADrawCardAwardModel OADrawCardAwardModel;
		private List<UIItemHead> _itemList = new List<UIItemHead>();
		/// <summary>
		/// Reused for each successful claim and passed by reference as the acquire-goods model's
		/// itemList.
		/// </summary>
		private List<ItemData> _getItemDataList = new List<ItemData>();

		private void Awake()
		{
			this.InitAllChildren();

			// One prefab per root, added in the same order, keeps _itemList indices aligned with
			// _rootList.
			for (int i = 0; i < _rootList.Count; i++)
			{
				GameObject itemObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
				DisplayUtil.addChild(_rootList [i], itemObj);
				_itemList.Add(itemObj.AddComponent<UIItemHead>());
			}


			UIEventListener.Get(this._lyBtn).onClick = this.OnLqBtnClick;
			UIEventListener.Get(this._closeBtn).onClick = this.OnCloseClick;

			UiUtils.SetGaryMaskMaterial(this._lyBtn, false);
		}

		void Start()
		{

		}

		void Update()
		{

		}

		public override void Open(PanelModelBase model)
		{
			OADrawCardAwardModel = model as UIOADrawCardAwardModel;
			for (int i = 0; i < _rootList.Count; i++)
			{
				// Roots past the item count are hidden. For example, 2 items and 4 roots show
				// roots 0 and 1 and hide 2 and 3. Items past the root count are not shown.
				if (i < OADrawCardAwardModel.awardUnit.items.Count)
				{
					_rootList[i].SetActive(true);
					ItemData data = new ItemData(OADrawCardAwardModel.awardUnit.items [i].item_id, OADrawCardAwardModel.awardUnit.items [i].item_num);
					_itemList [i].SetItemInfoWithName(data, true, true);
				}
				else
				{
					_rootList[i].SetActive(false);
				}
			}

			SetBtn();

			base.Open(model);
		}

		private void SetBtn()
		{
			// State 2 shows the _ylqImage and _ylqBtn pair in place of _lyBtn. State 0 shows
			// _lyBtn greyed and inactive. Any other value shows it clickable.
			if (OADrawCardAwardModel.awardUnit.award_state == 2)
			{
				_ylqImage.SetActive(true);
				_ylqBtn.SetActive(true);
				_lyBtn.SetActive(false);
			}
			else if (OADrawCardAwardModel.awardUnit.award_state == 0)
			{
				_ylqImage.SetActive(false);
				_ylqBtn.SetActive(false);
				_lyBtn.SetActive(true);
				// Turning off both the Button and the Image raycast target stops the click from
				// firing and from reaching the listener set in Awake.
				_lyBtn.GetComponent<UnityEngine.UI.Button>().enabled = false;
				_lyBtn.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
				UiUtils.SetGaryMask(_lyBtn, 1);
			}
			else
			{
				_ylqImage.SetActive(false);
				_ylqBtn.SetActive(false);
				_lyBtn.SetActive(true);
				_lyBtn.GetComponent<UnityEngine.UI.Button>().enabled = true;
				_lyBtn.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
				UiUtils.SetGaryMask(_lyBtn, 0);
			}
		}

		public void OnLqBtnClick( GameObject go )
		{
			// Uses the unit's index to pick the award. The popup changes only inside the callback.
			OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_kp, OADrawCardAwardModel.awardUnit.index,
				delegate(RetDynamicActivityGetAward data)
				{
					// On a non-zero ret_code nothing is updated and the popup stays open.
					if (data.ret_code == 0)
					{
						_getItemDataList.Clear();
						for (int i = 0; i <  data.award.item_awards.Count; i++)
						{
							ItemData itemData = new ItemData(data.award.item_awards[i].item_id, data.award.item_awards[i].num);
							_getItemDataList.Add(itemData);
						}

						UIAcquireGoodsModel model = new UIAcquireGoodsModel();
						model.dataType = DataType.ITEM;
						model.itemList = _getItemDataList;
						DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);

						// Changes the shared model in place, so a later Open with this model shows
						// the claimed state without a new request.
						OADrawCardAwardModel.awardUnit.award_state = 2;

						EventBus.Instance.Dispatch("UpdateOADrawCardMainRedDot");
						DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.oaDrawCardInteralAward);
					}
				}
			);
		}

		private void OnCloseClick( GameObject go )
		{
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.oaDrawCardInteralAward);
		}
	}
}
