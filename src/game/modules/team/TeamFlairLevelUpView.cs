/*
 * Popup for raising one team talent by a level. It shows the talent's art, its name, its current
 * level out of 10, the computed attribute values and the gold and talent-point cost of the next
 * step. Refresh builds all of this from the model passed to Open and records whether each cost is
 * affordable. The level-up button reads those flags before it sends the upgrade request. A
 * successful reply reports the spend, plays the effect and runs the model callback, then either
 * closes at level 10 or refreshes and pulses the level label. Open subscribes to resource-change
 * events and Close unsubscribes.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.ui.events;
using game.modules;
using game.modules.phpcount;
using game.modules.Shop;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.team
{
	public class TeamFlairLevelUpView : ViewBase
	{
		[UIChild("Btn_close")]
		private GameObject Btn_close;

		[UIChild("Btn_sj")]
		private GameObject Btn_sj;

		private TeamAttrItemViewModel _teamModel;

		[UIChild("number_1")]
		private Text number_1;

		/// <summary>
		/// Set by Refresh: true when the user's talent points are at least the current step's
		/// talent-point cost, so an equal amount counts as enough.
		/// </summary>
		private bool isFlair;

		/// <summary>
		/// Set by Refresh in the same way against the user's gold. It is tested first on click, so
		/// a lack of gold is reported ahead of a lack of points.
		/// </summary>
		private bool isGold;

		[UIChild("Text_flair_number")]
		private Text Text_flair_number;

		[UIChild("Text_gold_number")]
		private Text Text_gold_number;

		[UIChild("Text_miaoshu1")]
		private Text Text_miaoshu1;

		[UIChild("Text_miaoshu2")]
		private Text Text_miaoshu2;

		[UIChild("Text_title_gjjdz")]
		private Text Text_title_gjjdz;

		[UIChild("Image_linshi")]
		private GameObject Image_linshi;

		[UIChild("eff_ui_UITeamFlairPopUP2Prefab_shengji")]
		private GameObject eff_ui_UITeamFlairPopUP2Prefab_shengji;

		[UIChild("dizmian4")]
		private GameObject dizmian4;

		[UIChild("dizmian3")]
		private GameObject dizmian3;

		/// <summary>
		/// Id of the running scale tween on the level label, or 0 when none is running; it stops a
		/// second pulse from starting over the first.
		/// </summary>
		private int _tweenid;

		/// <summary>
		/// Peak scale of the level-label pulse.
		/// </summary>
		private Vector3 v3 = new Vector3(1.5f, 1.5f, 1.5f);

		[UIChild("Text_sjxh_wz")]
		private Text Text_sjxh_wz;

		private void Awake()
		{
			this.InitAllChildren();
			// The effect starts hidden and is shown only by a successful upgrade reply.
			this.eff_ui_UITeamFlairPopUP2Prefab_shengji.SetActive(false);
			UIEventListener.Get(this.Btn_sj).onClick = delegate(GameObject param0)
			{
				this.OnLevelUpClick(param0);
			};
			UIEventListener.Get(this.Btn_close).onClick = delegate(GameObject param0)
			{
				this.OnCloseClick(param0);
			};
		}

		private void OnCloseClick(GameObject gameObject)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamFlairLevelUpView);
		}

		private void OnLevelUpClick(GameObject gameObject)
		{
			// The flags come from the last Refresh, not from a fresh check. Without enough gold
			// the gold-purchase confirmation opens and no request is sent.
			if (!this.isGold)
			{
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				ShopTool.DoubleConfirmOpenAddGold();
			}
			else if (!this.isFlair)
			{
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
				AlertPup.Instance().Alert(TextCsv.Load("UI_team_talent_czqn02"));
			}
			else
			{
				SoundPlay.Instance.PlayEffectByID(56);
				// The request carries only the talent id, and RetTalup handles the reply.
				ReqTlup reqTlup = new ReqTlup();
				reqTlup.tlid = this._teamModel.TeamObj.ID;
				DOAService.Instance.CallRemote<ReqTlup>(Command.REQ_TALUP, reqTlup, Command.RET_TALUP, new Action<byte[]>(this.RetTalup));
			}
		}

		private void RetTalup(byte[] obj)
		{
			RetTlup retTlup = ProtobufHelper.DeSerialize<RetTlup>(obj);
			if (retTlup.retcode == 0)
			{
				SoundPlay.Instance.PlayEffectByID(41);
				// Subtracts 1 from the level TrainManager now reports and maps the result to a
				// cost tier, using the same bands as Refresh. For example, a reported 4 gives 3,
				// which is tier 1.
				int previousLevel = TrainManager.Instance.GetLvByTal(this._teamModel.TeamObj.ID) - 1;
				// Bands: below 3 gives 0, 3 to 5 gives 1, 6 to 8 gives 2 and exactly 9 gives 3.
				// Any other value keeps 0.
				int costIndex = 0;
				if (previousLevel < 3)
				{
					costIndex = 0;
				}
				else if (previousLevel >= 3 && previousLevel < 6)
				{
					costIndex = 1;
				}
				else if (previousLevel >= 6 && previousLevel < 9)
				{
					costIndex = 2;
				}
				else if (previousLevel == 9)
				{
					costIndex = 3;
				}
				PhpCountManager.Instance.TeamTalent(this._teamModel.TeamObj.ID, previousLevel, this._teamModel.TeamObj.talent_point_expend[costIndex], this._teamModel.TeamObj.coin_expend[costIndex]);
				// The effect starts only if it is not already active. Its "effect_stop" handler
				// removes the listeners on the effect object and hides it, so a later success can
				// play it again.
				if (!this.eff_ui_UITeamFlairPopUP2Prefab_shengji.activeSelf)
				{
					this.eff_ui_UITeamFlairPopUP2Prefab_shengji.SetActive(true);
					// The two background pieces appear only when there is a second attribute line.
					bool active = !string.IsNullOrEmpty(Text_miaoshu2.text);
					this.dizmian4.SetActive(active);
					this.dizmian3.SetActive(active);
					SuperFunction.Instance.AddEventListener(this.eff_ui_UITeamFlairPopUP2Prefab_shengji, "effect_stop", delegate(SuperEvent se)
					{
						SuperFunction.Instance.RemoveEventListener(this.eff_ui_UITeamFlairPopUP2Prefab_shengji);
						this.eff_ui_UITeamFlairPopUP2Prefab_shengji.SetActive(false);
					});
				}
				this._teamModel.CallBack();
				int lvByTal = TrainManager.Instance.GetLvByTal(this._teamModel.TeamObj.ID);
				// At level 10 the popup closes instead of refreshing, matching the "/10" cap shown
				// in the label.
				if (lvByTal == 10)
				{
					DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamFlairLevelUpView);
				}
				else
				{
					this.Refresh();
					// The pulse scales the level label from 1 to 1.5 over 0.3 and back over 0.2,
					// then clears _tweenid. A success that arrives while a pulse runs only
					// refreshes.
					if (this._tweenid == 0)
					{
						this._tweenid = SuperTween.Instance.To(Vector3.one, this.v3, 0.3f, delegate(Vector3 value)
						{
							this.number_1.transform.localScale = value;
						}, delegate()
						{
							this._tweenid = SuperTween.Instance.To(this.v3, Vector3.one, 0.2f, delegate(Vector3 value)
							{
								this.number_1.transform.localScale = value;
							}, delegate()
							{
								this._tweenid = 0;
							});
						});
					}
				}
			}
			else
			{
				// Any non-zero retcode shows the same alert and leaves the view unchanged.
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_81"));
			}
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			// Every resource change reruns Refresh, so the cost colours and the affordability
			// flags follow the user's current gold and talent points.
			EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", new Action<SimpleEvent>(this.GoldChangeHandler));
			// The model must be a TeamAttrItemViewModel, because Refresh and the click handlers
			// dereference its TeamObj.
			this._teamModel = (model as TeamAttrItemViewModel);
			this.Refresh();
		}

		private void GoldChangeHandler(SimpleEvent obj)
		{
			this.Refresh();
		}

		public override void Close()
		{
			base.Close();
			EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", new Action<SimpleEvent>(this.GoldChangeHandler));
			// Hides the effect so it is not left visible when the popup is opened again.
			this.eff_ui_UITeamFlairPopUP2Prefab_shengji.SetActive(false);
		}

		private void Refresh()
		{
			this.Text_sjxh_wz.text = TextCsv.Load("UI_team_talent_levelup");
			this.Image_linshi.SetImageWithPng(this._teamModel.TeamObj.art_name, GameUIPath.Team, null);
			int lvByTal = TrainManager.Instance.GetLvByTal(this._teamModel.TeamObj.ID);
			this.Text_title_gjjdz.text = TextCsv.Load(this._teamModel.TeamObj.talent_name);
			// Level 0 counts as 1 for the multiplied terms. Each value sums index 0, index 1 times
			// that level and index 2 of both arrays. For example, juedui {10,5,2} and baifenbi
			// {0,1,0} at level 3 give 10+15+2+0+3+0 = 30.
			float attribute1Value = (float)this._teamModel.TeamObj.attribute1_value_juedui[0] + (float)this._teamModel.TeamObj.attribute1_value_juedui[1] * (float)((lvByTal == 0) ? 1 : lvByTal) + (float)this._teamModel.TeamObj.attribute1_value_juedui[2] + (float)this._teamModel.TeamObj.attribute1_value_baifenbi[0] + (float)this._teamModel.TeamObj.attribute1_value_baifenbi[1] * (float)((lvByTal == 0) ? 1 : lvByTal) + (float)this._teamModel.TeamObj.attribute1_value_baifenbi[2];
			float attribute2Value = (float)this._teamModel.TeamObj.attribute2_value_juedui[0] + (float)this._teamModel.TeamObj.attribute2_value_juedui[1] * (float)((lvByTal == 0) ? 1 : lvByTal) + (float)this._teamModel.TeamObj.attribute2_value_juedui[2] + (float)this._teamModel.TeamObj.attribute2_value_baifenbi[0] + (float)this._teamModel.TeamObj.attribute2_value_baifenbi[1] * (float)((lvByTal == 0) ? 1 : lvByTal) + (float)this._teamModel.TeamObj.attribute2_value_baifenbi[2];
			this.Text_miaoshu1.text = TextCsv.Load(this._teamModel.TeamObj.attribute1_desc, new object[]
			{
				attribute1Value
			});
			// With no second description key the second line is empty, which also hides the two
			// background pieces on the next success.
			this.Text_miaoshu2.text = ((!string.IsNullOrEmpty(this._teamModel.TeamObj.attribute2_desc)) ? TextCsv.Load(this._teamModel.TeamObj.attribute2_desc, new object[]
			{
				attribute2Value
			}) : string.Empty);
			this.number_1.text = lvByTal + "/" + 10;
			int costIndex = 0;
			// Applies the tier bands to the current level to pick the cost of the next step. Level
			// 10 falls through to tier 0.
			if (lvByTal < 3)
			{
				costIndex = 0;
			}
			else if (lvByTal >= 3 && lvByTal < 6)
			{
				costIndex = 1;
			}
			else if (lvByTal >= 6 && lvByTal < 9)
			{
				costIndex = 2;
			}
			else if (lvByTal == 9)
			{
				costIndex = 3;
			}
			this.Text_gold_number.text = this._teamModel.TeamObj.coin_expend[costIndex].ToString();
			// A cost strictly above what the user holds marks it short and red; an equal or
			// smaller cost shows green.
			if (this._teamModel.TeamObj.coin_expend[costIndex] > UserManager.Instance.UserInfo.gold)
			{
				this.isGold = false;
				this.Text_gold_number.color = ColorConst.LackRed;
			}
			else
			{
				this.isGold = true;
				this.Text_gold_number.color = ColorConst.EnoughGreen;
			}
			this.Text_flair_number.text = this._teamModel.TeamObj.talent_point_expend[costIndex].ToString();
			if (this._teamModel.TeamObj.talent_point_expend[costIndex] > UserManager.Instance.UserInfo.tlpt)
			{
				this.isFlair = false;
				this.Text_flair_number.color = ColorConst.LackRed;
			}
			else
			{
				this.isFlair = true;
				this.Text_flair_number.color = ColorConst.EnoughGreen;
			}
		}
	}
}
