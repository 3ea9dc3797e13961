/*
 * Shows the arena points reward list and handles claiming rewards one at a time or all at once.
 * Awake resizes the background from the static reward table and finds the VIP ID to copy onto each
 * entry. Open calls InitView, which loads IntergDataList from ArenaDataManager, fills the
 * SuperList and scrolls to the first claimable entry. Each claim path marks entries isGet,
 * refreshes the arena red dot, re-pushes the list without moving the scroll, and updates the
 * one-click button. The one-click path asks the server first and changes local state only when the
 * server returns success.
 */
using jalvonia.game.common.ui;
using game.common.info.data;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using game.common;
using jalvonia.game.common.network;
using MsgPb;
using game.modules.arena;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using System.Collections.Generic;
using utils;
using game.common.ui.events;
using jalvonia.game.common.ui.model;

namespace Assets.Scripts.game.modules.Arena.Integral{
	public class UIArenaIntegralView:ViewBase{
		private int _integralValue ;
		private SuperList _superList;

		public RectTransform _bg; //背景图

		private ret_queryward queryWard;
		
		private Text _pointText;//公共的 奖杯数量

		/// <summary>
		/// List that the SuperList displays; InitView loads it, and ResetDataList and the claim-all
		/// callback set isGet on its entries before pushing it back.
		/// </summary>
		private List<IntegralItemData> intergDataList;
		private Button _btnYiJianLingQu;
		private Text _txtYiJianLingQu;
		private CanvasGroup _cg;
		/// <summary>
		/// VIP ID from GetArenaAddInteral, or -1 when no VIP row matches; InitView writes it into
		/// every entry's addVipLevel.
		/// </summary>
		private int _addInteralVipLevel;

		public UIArenaIntegralView(){
		}

		void Awake(){
			//初始化容器
			_superList = PublicTools.FindChild (this.gameObject, "ScrollView").GetComponent<SuperList> ();
			_bg = PublicTools.FindChild (this.gameObject, "Image_integral_bg3").GetComponent<RectTransform> ();
			_pointText = PublicTools.FindChild (this.gameObject, "Text_integral_jf_num").GetComponent<Text> ();
			_btnYiJianLingQu = PublicTools.FindChild (this.gameObject, "btn_yjlq").GetComponent<Button> ();
			_btnYiJianLingQu.onClick.AddListener (YiJianLingQuClicked);
			_txtYiJianLingQu = PublicTools.FindChild (this.gameObject, "Text_tips").GetComponent<Text> ();

			var btnClose = PublicTools.FindChild (this.gameObject, "btn_close");
			UIEventListener.Get (btnClose).onClick = this.OnCloseBtnClick;

			// Both handlers are added in Awake and removed in OnDestroy.
			EventBus.Instance.Add (ArenaEvent.GetIntegralAward, ResetDataList);
			EventBus.Instance.Add (ArenaEvent.RefreshIntegralView, RefreshIntegralView);

			// InitData resizes _bg, so it must run after _bg is looked up above.
			this.InitData ();
		}

		void Start(){
		}

		void OnDestroy(){
			EventBus.Instance.Remove (ArenaEvent.GetIntegralAward, ResetDataList);
			EventBus.Instance.Remove (ArenaEvent.RefreshIntegralView, RefreshIntegralView);
		}

		void Update(){
		}

		public override void Open(PanelModelBase model)
		{
			// InitView runs before base.Open so the list and button state are rebuilt from current
			// manager data on every open.
			InitView();
			base.Open(model);
		}

		public override void Close(){
			// The list is cleared on close and rebuilt by InitView on the next Open.
			_superList.Clear();
			base.Close ();
		}

		private void OnCloseBtnClick(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (52);
			Back();
		}

		private void RefreshIntegralView(SimpleEvent se){
			// Events that arrive while the panel's State is anything other than 1 are ignored.
			if (ModuleVoAssemble.battleIntegral.State == 1) {
				InitView();
			} 
		}

		private void InitView(){
			
			intergDataList = ArenaDataManager.Instance.IntergDataList;
			//积分总量的显示
			_pointText.text = ArenaDataManager.Instance.integralAwardData.point.ToString ();

			// Stays 0 when no entry is claimable, so the list starts at the top. Example: grades
			// 100/200/300, total 250, first entry already claimed, both others have items: the
			// second is unclaimed and reached, so index = 1.
			int index = 0;
			for(int i =0; i<intergDataList.Count; i++){
				intergDataList[i].addVipLevel = _addInteralVipLevel;
				if(intergDataList[i].totalIntragel >= intergDataList[i].intragelGrade)//当前积分大于等于积分段
				{
					if(intergDataList[i].isGet == false )//是否获取
					{
						if(intergDataList[i].itemdataList.Count > 0){//数量大于0
							index = i;	
							break;
						}						
					}
				}
			}
			// Init, SetData and DisplayIndex run in this order, so the scroll target exists when
			// it is displayed.
			_superList.Init<UIArenaIntegralCell> ();
			_superList.SetData (intergDataList);
			_superList.DisplayIndex (index);
			UpdateYiJianLingQuButton ();
		}
		
		private void InitData() {
			//得奖池数据
			List<PvpRewardIntegralObj> data = StaticData.GetList<PvpRewardIntegralObj> ();
			//set容器大小
			_bg.anchoredPosition = new Vector2(-358,709);
			// Height grows with the reward table size: 5 rows gives 129*5-9 = 636.
			_bg.sizeDelta = new Vector2 (128, 129 * (data.Count) - 9);
			_addInteralVipLevel = GetArenaAddInteral ();
		}

		/// <summary>
		/// Scans VIP rows in list order and returns the first ID with a function string whose text
		/// before the first '%' is exactly "27". "27%5" matches, but "270%5" does not.
		/// </summary>
		private int GetArenaAddInteral() {
			int vipId = -1;
			List<VipObj> vipList = StaticData.GetList<VipObj> ();
			for (int i = 0; i < vipList.Count; i++) {
				for (int j = 0; j < vipList[i].functions.Length; j++) {
					if (vipList[i].functions[j].Split ('%')[0].Equals ("27")) {
						return vipList[i].ID;
					}
				}
			}
			return vipId;
		}

		private void ResetDataList(SimpleEvent se)
		{
			// data[0] holds the claimed entry's id; only the first match is flagged, and an
			// unknown id still refreshes the red dot and the list.
			int id = (int)se.data [0];
			for (int i = 0; i < intergDataList.Count; i++) {
				if(intergDataList[i].id == id){
					intergDataList[i].isGet = true;
					break;
				}
			}
			ArenaDataManager.Instance.UpdateIntegralRedDotData ();
			EventBus.Instance.Dispatch (ArenaEvent.UpdateArenaRedDot);
			// Unlike SetData plus DisplayIndex in InitView, this keeps the current scroll position
			// after a claim.
			_superList.SetDataAndKeepLocation (intergDataList);
			UpdateYiJianLingQuButton ();
		}

		private void ShowIntegralView(SimpleEvent se)
		{
			gameObject.SetActive (true);
		}

		private void HideIntegralView(SimpleEvent se)
		{
			gameObject.SetActive (false);
		}

		private void UpdateYiJianLingQuButton() {
			var userLevel = (int)UserManager.Instance.UserInfo.level;
			var userVip = UserManager.Instance.UserInfo.vip_level;
			var commonData = StaticData.GetData<CommonObj>(1);
			var level = commonData.area_dayaward_mopup[0];
			var vip = commonData.area_dayaward_mopup[1];
			// Tips replace the button only when the player is below both the level and the VIP
			// threshold. Example: thresholds level 30 and VIP 3, player level 25 with VIP 4: the
			// button is shown.
			var isShowTips = (userLevel < level && userVip < vip);
			var isShowButton = !isShowTips;
			_btnYiJianLingQu.gameObject.SetActive(isShowButton);
			_txtYiJianLingQu.gameObject.SetActive(isShowTips);
			if (isShowTips) {
				_txtYiJianLingQu.text = TextCsv.Load("UI_pvp_integral5", vip, level);
			}
			if (isShowButton) {
				// A null material restores the button's default look; with nothing claimable it is
				// grayed but still clickable.
				_btnYiJianLingQu.image.material = (AvailableAwrads() > 0 ? null : UiUtils.GrayMaterial);
			}
		}

		/// <summary>
		/// Uses the same test as InitView's scroll target: the entry has items, its grade is
		/// reached and it is unclaimed. A null list counts as 0.
		/// </summary>
		private int AvailableAwrads()
		{
			var count = 0;
			var allEarning = ArenaDataManager.Instance.IntergDataList;
			if (allEarning == null) {
				return 0;
			}
			foreach (var earning in allEarning) {
				if (earning.itemdataList.Count > 0) {
					if ((earning.intragelGrade <= earning.totalIntragel) && !earning.isGet) { //显示小红点
						count++;
					}
				}
			}
			return count;
		}

		private void YiJianLingQuClicked() {
			// Nothing is sent when no reward is claimable, so the grayed button does nothing.
			if (AvailableAwrads() <= 0) {
				return;
			}

			var request = new req_dayaward_all();
			DOAService.Instance.CallRemote<req_dayaward_all>(Command.REQ_AREA_GETDAYAWARD_ALL, request, Command.RET_AREA_GETDAYAWARD_ALL, (msg) => {
				var dayawardAll = ProtobufHelper.DeSerialize<ret_dayaward_all>(msg);
				// Any nonzero retcode leaves local entries, the red dot and the button unchanged.
				if (dayawardAll.retcode == 0) {
					var allEarning = ArenaDataManager.Instance.IntergDataList;
					if (allEarning == null) {
						return;
					}
					foreach (var earning in allEarning) {
						// This loop does not check itemdataList, so reached entries without items
						// are also marked claimed.
						if (earning.intragelGrade <= earning.totalIntragel && !earning.isGet) {
							earning.isGet = true;
						}
					}

					var itemList = new List<ItemData>();
					// itemid and count are parallel lists read by the same index.
					for (int i=0; i<dayawardAll.itemid.Count; ++i) {
						int itemId = dayawardAll.itemid[i];
						int itemCount = dayawardAll.count[i];
						itemList.Add(new ItemData(itemId, itemCount));
					}
					// The acquired-goods panel opens only when the server returned at least one
					// item.
					if (itemList.Count > 0) {
						var dataModel = new UIAcquireGoodsModel();
						dataModel.itemList = itemList;
						dataModel.dataType = DataType.ITEM;
						DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, dataModel);
					}

					ArenaDataManager.Instance.UpdateIntegralRedDotData ();
					EventBus.Instance.Dispatch (ArenaEvent.UpdateArenaRedDot);
					_superList.SetDataAndKeepLocation (intergDataList);
					UpdateYiJianLingQuButton ();
				}
			});
		}
	}
}
