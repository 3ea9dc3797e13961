/*
 * Popup for a talent that is still locked. It shows the talent's art, its name, a fixed "0 / 10"
 * level and its attribute values as they would be at level 1. Below these it builds a numbered
 * list of unlock conditions from the three condition fields, one line for each condition that is
 * present. Close only dismisses the popup.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.team
{
	public class TeamFlairLockView : ViewBase
	{
		[UIChild("Text_title_qhmkmc")]
		private Text Text_title_qhmkmc;

		[UIChild("Text_miaoshu1")]
		private Text Text_miaoshu1;

		[UIChild("Text_miaoshu2")]
		private Text Text_miaoshu2;

		[UIChild("Text_condition_wz")]
		private Text Text_condition_wz;

		[UIChild("Btn_close")]
		private GameObject Btn_close;

		[UIChild("Image_linshi")]
		private GameObject Image_linshi;

		[UIChild("number_0")]
		private Text number_0;

		private TeamAttrItemViewModel _teamModel;

		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(this.Btn_close).onClick = delegate(GameObject param0)
			{
				this.OnCloseClick(param0);
			};
		}

		private void OnCloseClick(GameObject gameObject)
		{
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamFlairLockView);
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			// The model must be a TeamAttrItemViewModel, since everything below reads its TeamObj.
			this._teamModel = (model as TeamAttrItemViewModel);
			this.Image_linshi.SetImageWithPng(this._teamModel.TeamObj.art_name, GameUIPath.Team, null);
			this.number_0.text = "0 / 10 ";
			this.Text_title_qhmkmc.text = TextCsv.Load(this._teamModel.TeamObj.talent_name);
			// Uses the same sum as the level-up view with the level multiplier fixed at 1. For
			// example, juedui {10,5,2} gives 10+5+2 = 17 when baifenbi is all zeros.
			float attribute1Value = (float)this._teamModel.TeamObj.attribute1_value_juedui[0] + (float)this._teamModel.TeamObj.attribute1_value_juedui[1] * 1f + (float)this._teamModel.TeamObj.attribute1_value_juedui[2] + (float)this._teamModel.TeamObj.attribute1_value_baifenbi[0] + (float)this._teamModel.TeamObj.attribute1_value_baifenbi[1] * 1f + (float)this._teamModel.TeamObj.attribute1_value_baifenbi[2];
			float attribute2Value = (float)this._teamModel.TeamObj.attribute2_value_juedui[0] + (float)this._teamModel.TeamObj.attribute2_value_juedui[1] * 1f + (float)this._teamModel.TeamObj.attribute2_value_juedui[2] + (float)this._teamModel.TeamObj.attribute2_value_baifenbi[0] + (float)this._teamModel.TeamObj.attribute2_value_baifenbi[1] * 1f + (float)this._teamModel.TeamObj.attribute2_value_baifenbi[2];
			this.Text_miaoshu1.text = TextCsv.Load(this._teamModel.TeamObj.attribute1_desc, new object[]
			{
				attribute1Value
			});
			// With no second description key the second line stays blank.
			this.Text_miaoshu2.text = ((!string.IsNullOrEmpty(this._teamModel.TeamObj.attribute2_desc)) ? TextCsv.Load(this._teamModel.TeamObj.attribute2_desc, new object[]
			{
				attribute2Value
			}) : string.Empty);
			// The numbers count only the conditions that are present, so if only the first and
			// third exist they read "1、" and "2、". A newline goes before a condition only when
			// text already exists.
			string conditionText = string.Empty;
			int conditionCount = 0;
			if (this._teamModel.TeamObj.unlock_condition1 > 0)
			{
				conditionCount++;
				conditionText += TextCsv.Load("UI_team_talent_unlock1", new object[]
				{
					conditionCount + "、",
					this._teamModel.TeamObj.unlock_condition1
				});
			}
			// Element 0 is used as a talent id to look up a name in static data, and element 1 is
			// the value shown. A non-empty array therefore needs both entries.
			if (this._teamModel.TeamObj.unlock_condition2.Length > 0)
			{
				conditionCount++;
				if (!string.IsNullOrEmpty(conditionText))
				{
					conditionText += "\n";
				}
				TeamTalentDevelopObj data = StaticData.GetData<TeamTalentDevelopObj>(this._teamModel.TeamObj.unlock_condition2[0]);
				conditionText += TextCsv.Load("UI_team_talent_unlock2", new object[]
				{
					conditionCount + "、",
					TextCsv.Load(data.talent_name),
					this._teamModel.TeamObj.unlock_condition2[1]
				});
			}
			// Only element 1 of the third condition is shown.
			if (this._teamModel.TeamObj.unlock_condition3.Length > 0)
			{
				conditionCount++;
				if (!string.IsNullOrEmpty(conditionText))
				{
					conditionText += "\n";
				}
				conditionText += TextCsv.Load("UI_team_talent_unlock3", new object[]
				{
					conditionCount + "、",
					this._teamModel.TeamObj.unlock_condition3[1]
				});
			}
			// Stays empty when the talent has no conditions.
			this.Text_condition_wz.text = conditionText;
		}
	}
}
