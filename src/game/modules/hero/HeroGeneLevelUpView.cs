/*
 * Popup for one sub-gene of a hero. It shows the gene's name, effect text and icon, then one of
 * three things: the unlock conditions, a level-up panel with gene point and gold costs, or a
 * max-level marker. Open stores the HeroGeneLevelUpViewModel and calls RefeshUI, which runs again
 * whenever MAIN_RESOURCE_CHANGE is raised on the EventBus. Level-up checks gene points, then gold,
 * before sending REQ_UP_SUBGENE, and a successful reply calls the model's callBack with mainObj.
 * Tapping the locked button lists the unmet conditions in an alert and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.network;
using MsgPb;
using game.data;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.eventBus;
using game.common;
using utils;
namespace game.modules.hero {
	public class HeroGeneLevelUpView : ViewBase {

		[UIChild ("Text_jy_name")]
		private Text Text_jy_name;
		/// <summary>
		/// 当前解锁级数
		/// </summary>
		[UIChild ("Text_lv_num1")]
		private  Text Text_lv_num1;
		/// <summary>
		/// 解锁升级级数
		/// </summary>
		[UIChild ("Text_lv_num2")]
		private  Text Text_lv_num2;
		/// <summary>
		/// 当前解锁信息
		/// </summary>
		[UIChild ("Text_caption")]
		private  Text Text_caption;
		[UIChild ("Text_gene_jyd")]
		private Text Text_gene_jyd;
		[UIChild ("Panel_gene")]
		private Image Panel_gene;

		[UIChild ("Image_icon")]
		private GameObject Image_icon;
		/// <summary>
		/// 级数
		/// </summary>
		[UIChild ("Panel_lv")]
		private GameObject Panel_lv;
		/// <summary>
		/// 羁绊点
		/// </summary>
		[UIChild ("Panel_jy")]
		private GameObject Panel_jy;
		/// <summary>
		/// 需要羁绊值数量，解锁需要信息
		/// </summary>
		[UIChild ("Text_jy_num")]
		private  Text Text_jy_num;
		/// <summary>
		/// 需要金币
		/// </summary>
		[UIChild ("Text_gold_num")]
		private  Text Text_gold_num;
		[UIChild ("Text_caption3")]
		private  Text Text_caption3;
		[UIChild ("Text_caption1")]
		private  Text Text_caption1;

		[UIChild ("btn_close")]
		GameObject btn_close;
		[UIChild ("btn_sj")]
		GameObject btn_sj;
		[UIChild ("btn_wjs")]
		GameObject btn_wjs;

		[UIChild ("Image_manji")]
		private GameObject Image_manji;
		/// <summary>
		/// 界面cs数据
		/// </summary>
		private HeroGeneLevelUpViewModel _geneModel;
		/// <summary>
		/// Row chosen by RefeshUI: the current level's row when upgradable, otherwise the level-1
		/// row. The click handlers read it, so RefeshUI must run before them.
		/// </summary>
		private GeneEffectObj _effectObj;
		

		private void Awake () {

			this.InitAllChildren ();
			UiUtils.SetGaryMaskMaterial (btn_sj,false);
			UiUtils.SetGaryMaskMaterial (btn_wjs,false);
			UIEventListener.Get (btn_close).onClick = OnCloseHandler;
			UIEventListener.Get (btn_sj).onClick = OnLevelHandler;
			UIEventListener.Get (btn_wjs).onClick = OnDeblockingHandler;
			// Subscribed here and removed in OnDestroy, so a resource change redraws costs and
			// colours while the popup exists.
			EventBus.Instance.Add ("MAIN_RESOURCE_CHANGE", CallBack);
		}

		private void OnDestroy () {
			EventBus.Instance.Remove ("MAIN_RESOURCE_CHANGE", CallBack);
		}

		private void CallBack(SimpleEvent simpleEvent){
			RefeshUI ();
		}

		//点击未解锁按钮
		private void OnDeblockingHandler(GameObject obj){
			SoundPlay.Instance.PlayEffectByID (69);
			string deblockingString = string.Empty;
			// Each condition is a type and a value joined by '%': type 1 is compared with the
			// hero's quality and type 2 with the player level. For "2%30" at level 25 a
			// Tips_gene_unlock3 line for 30 is appended; met conditions add nothing.
			for (int i = 0; i < _effectObj.gene_condition.Length; i++) {
				string[] msgArray = _effectObj.gene_condition [i].Split (new char[] { '%' });
				if (msgArray [0] == "1" && int.Parse (msgArray [1]) > _geneModel.heroData.GetQuality ()) {
					QualityFameBigObj _qualiltyObj = StaticData.GetData<QualityFameBigObj> (_geneModel.heroData.GetQualityId (int.Parse (msgArray [1])));
					deblockingString += TextCsv.Load ("Tips_gene_unlock2", "<color=" + HeroCommon.GetColorStr (_qualiltyObj.quality_colour) + ">" + _qualiltyObj.quality_lv_translate + "</color>");
				}
				if (msgArray [0] == "2" && int.Parse (msgArray [1]) > UserManager.Instance.UserInfo.level) {
					deblockingString += TextCsv.Load ("Tips_gene_unlock3", msgArray [1]);
				}
			}
			AlertPup.Instance ().Alert (deblockingString);
			DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.GeneLevel);
		}

		//点击升级按钮
		private void OnLevelHandler(GameObject obj){
			SoundPlay.Instance.PlayEffectByID (56);
			// Row IDs step by one per level, so ID + 1 is the next level's cost row. Gene points
			// are checked before gold, and each shortfall opens its own purchase flow instead of
			// sending the request.
			GeneEffectObj _geneEffectObj = StaticData.GetData<GeneEffectObj>(_effectObj.ID + 1);
			if (UserManager.Instance.UserInfo.gene_pt < _geneEffectObj.gene_point) {
				DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.GeneBuy);
				return;
			}
			else if (UserManager.Instance.UserInfo.gold < _geneEffectObj.gene_consume_num [1]) {
				game.modules.Shop.ShopTool.DoubleConfirmOpenAddGold();
				return;
			}
			reqSubGeneUp _data = new reqSubGeneUp ();
			_data.hero_id = _geneModel.heroData.heroObj.ID;
			_data.geneid = _geneModel.id;
			DOAService.Instance.CallRemote (game.common.Command.REQ_UP_SUBGENE, _data, game.common.Command.RET_UP_SUBGENE, ReqSubGeneUp);
		}

		private void ReqSubGeneUp(byte[] bytes){
			retSubGeneUp _ret = ProtobufHelper.DeSerialize<retSubGeneUp> (bytes);
			if (_ret.retcode == 0) {
				// The caller's callBack receives mainObj so it can redraw its own view; this
				// handler leaves the popup open.
				this._geneModel.callBack (this._geneModel.mainObj);
				AlertPup.Instance ().Alert (TextCsv.Load("Localize_Text_Tool_558"));
			} else if (_ret.retcode == 1) {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_61"));
			} else if (_ret.retcode == 2) {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_62"));
			} else if (_ret.retcode == 3) {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_63"));
			} else if (_ret.retcode == 4) {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_64"));
			} else if (_ret.retcode == 5) {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_65"));
			}
		}

		private void OnCloseHandler(GameObject obj){	
			SoundPlay.Instance.PlayEffectByID (52);
			DOAUIPanelManager.Instance.CloseAlert (ModuleVoAssemble.GeneLevel);
		}

		public override void Open(jalvonia.game.common.ui.model.PanelModelBase model){
			base.Open (model);
			_geneModel = model as HeroGeneLevelUpViewModel;
			RefeshUI ();
		}

		public void RefeshUI(){
			//索引
			int tempIndex = _geneModel.heroData.GetImprintingLevel (_geneModel.id);
			int state = HeroGeneManager.Instance.CheckSmallGeneLock (_geneModel.id, _geneModel.heroData);
			// Only the upgradable state uses the actual level; the other states show the level-1
			// row.
			if (state == 2) {
				_effectObj = StaticData.GetData<GeneEffectObj>(_geneModel.id * 100 + tempIndex);
			} else {
				_effectObj = StaticData.GetData<GeneEffectObj>(_geneModel.id * 100 + 1);
			}
			Text_jy_name.text = TextCsv.Load(_effectObj.gene_son_name);
			string caption = string.Empty;
			// gene_son[0] is the effect type and picks which gene_son entries fill the
			// description; unlisted types leave the caption empty.
			switch ((int)_effectObj.gene_son [0]) {
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 11:
				// Type 11 passes its value multiplied by 100, so 2 would show as 200; the other
				// types pass it unchanged.
				caption = TextCsv.Load (_effectObj.gene_son_desc, _effectObj.gene_son [0] != 11 ? _effectObj.gene_son [1] : _effectObj.gene_son [1] * 100);
				break;
			case 8:
				// gene_son[1] chooses between two text keys, [2] and [3] pick the career and
				// attribute names, and the value is [4], or [5] when [4] is 0.
				caption = TextCsv.Load (_effectObj.gene_son_desc, _effectObj.gene_son [1] != 1 ? TextCsv.Load("Localize_Text_Manual_Replace_187") : TextCsv.Load("Localize_Text_Tool_649"),TextCsv.Load("career_" + _effectObj.gene_son [2]), TextCsv.Load("attribute_" + _effectObj.gene_son [3]), _effectObj.gene_son [4] != 0 ? _effectObj.gene_son [4] : _effectObj.gene_son [5] );
				break;
			case 9:
			case 10:
				// The attribute name comes from gene_son[1]; the value is [2], or [3] when [2] is
				// 0.
				caption = TextCsv.Load (_effectObj.gene_son_desc,TextCsv.Load("attribute_" + _effectObj.gene_son [1]), _effectObj.gene_son [2] != 0 ? _effectObj.gene_son [2] : _effectObj.gene_son [3]);
				break;
			default:
				break;
			}
			Text_caption.text = caption;
			Text_gene_jyd.text = UserManager.Instance.UserInfo.gene_pt + "";
			TextureUtil.SetImageWithPng (Image_icon, _effectObj.gene_icon, GameUIPath.Gene);
			//0为未解锁   1为等级为0或者满级     2为升级状态   （-1为条件不满足）
			if (state == 0) {
				btn_sj.SetActive (false);
				btn_wjs.SetActive (true);
				UiUtils.SetGaryMask (btn_wjs, 1);
				Text_caption3.gameObject.SetActive (true);
				Panel_lv.SetActive (false);
				Text_caption1.gameObject.SetActive (true);
				Panel_jy.SetActive (false);
				Image_manji.SetActive (false);
				//如果羁绊条件设置没有达到
				string deblockingString = string.Empty;
				for (int i = 0; i < _effectObj.gene_condition.Length; i++) {
					string[] msgArray = _effectObj.gene_condition [i].Split (new char[] { '%' });
					if (msgArray[0] == "1" && int.Parse(msgArray [1]) > _geneModel.heroData.GetQuality ()) {
						QualityFameBigObj _qualiltyObj = StaticData.GetData<QualityFameBigObj> (_geneModel.heroData.GetQualityId (int.Parse (msgArray [1])));
						deblockingString +=TextCsv.Load ("Tips_gene_unlock2", "<color=" + HeroCommon.GetColorStr (_qualiltyObj.quality_colour) + ">" + _qualiltyObj.quality_lv_translate + "</color>" );
					}
					if (msgArray[0] == "2" && int.Parse(msgArray [1]) > UserManager.Instance.UserInfo.level) {
						deblockingString += TextCsv.Load ("Tips_gene_unlock3",msgArray [1]);
					}
				}
				Text_caption3.text = deblockingString;
			}else if (state == 1) {	
				btn_sj.SetActive (false);
				btn_wjs.SetActive (true);
				UiUtils.SetGaryMask (btn_wjs, 0);
				Text_caption3.gameObject.SetActive (false);
				Text_caption1.gameObject.SetActive (false);
				Panel_lv.SetActive (false);
				Panel_jy.SetActive (false);
				Image_manji.SetActive (false);
			} else {
				btn_wjs.SetActive (false);
				Text_caption3.gameObject.SetActive (false);
				Text_caption1.gameObject.SetActive (false);
				Panel_lv.SetActive (true);
				Text_lv_num1.text = tempIndex + "";
				//如果满级，则显示的下一级为当前等级
				//如果没有满级，显示的下一级为当前等级加一
				if (_effectObj.lv_max) {
					Text_lv_num2.text = tempIndex + "";
					Image_manji.SetActive (true);
					Panel_jy.SetActive (false);
					btn_sj.SetActive (false);
				} else {
					Text_lv_num2.text = (tempIndex + 1) + "";
					Image_manji.SetActive (false);
					btn_sj.SetActive (true);
					Panel_jy.SetActive (true);
					// Costs come from the next level's row, such as 1204 for gene 12 at level 3;
					// gene_consume_num[1] is the gold amount.
					GeneEffectObj _geneEffectObj = StaticData.GetData<GeneEffectObj>(_geneModel.id * 100 + tempIndex + 1);
					Text_jy_num.text = _geneEffectObj.gene_point  + "";
					Text_jy_num.color = _geneEffectObj.gene_point <= UserManager.Instance.UserInfo.gene_pt ? Color.white : Color.red;
					Text_gold_num.text = _geneEffectObj.gene_consume_num [1] + "";
					Text_gold_num.color = _geneEffectObj.gene_consume_num [1] <= UserManager.Instance.UserInfo.gold ? Color.white : Color.red;
					// The upgrade button is greyed if either cost is short but keeps its click
					// listener; OnLevelHandler then routes to the matching purchase flow.
					if (UserManager.Instance.UserInfo.gene_pt < _geneEffectObj.gene_point || UserManager.Instance.UserInfo.gold < _geneEffectObj.gene_consume_num [1]) {
						UiUtils.SetGaryMask (btn_sj, 1);
						if (UserManager.Instance.UserInfo.gene_pt < _geneEffectObj.gene_point) {
							Text_jy_num.color = Color.red;
						} else {
							Text_jy_num.color = Color.white;
						}
						if (UserManager.Instance.UserInfo.gold < _geneEffectObj.gene_consume_num [1]) {
							Text_gold_num.color = Color.red;
						} else {
							Text_gold_num.color = Color.white;
						}
					} else {
						UiUtils.SetGaryMask (btn_sj, 0);
					}
				}
			}

		}
	}

	/// <summary>
	/// Input for the popup: the hero, the gene id used as the row base, and the callback run with
	/// mainObj after a successful level-up.
	/// </summary>
	public class HeroGeneLevelUpViewModel : jalvonia.game.common.ui.model.PanelModelBase {

		public HeroData heroData;
		public int id;
		public System.Action<GeneObj> callBack;
		public GeneObj mainObj;
	}

}
