/*
 * Fills the end-of-round summary from a SwimmingFinishMdoel. isPrefect chooses between the two
 * titles, and the round text is built from the "UI_pool_round" string with turn number and jump
 * index. Each reward shows base plus extra, and its "（+extra）" label appears only when the extra
 * is above zero. A click anywhere on the panel leaves it: to the swimming view with a guild, to
 * the main panel without one.
 */
using Assets.Scripts.game.modules.DailyActivity;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using game.common.ui.events;
using game.modules.guild;
using UnityEngine;
using UnityEngine.UI;

public class UISwimmingFinishView:ViewBase
{
	[UIChild("score_num")]
	private Text _scoreText;
	
	[UIChild("integral_num")]
	private Text _integralText;
	
	[UIChild("diamond_num")]
	private Text _diamondText;
	
	[UIChild("gold_num")]
	private Text _goldText;
	
	[UIChild("gold_num_extra")]
	private Text _goldExtraText;
	
	[UIChild("diamond_num_extra")]
	private Text _diamondExtraText;
	
	[UIChild("integral_num_extra")]
	private Text _integralExtraText;
	
	[UIChild("Image_title_1")]
	private GameObject _titleFinish;
	
	[UIChild("Image_title_2")]
	private GameObject _titlePrefect;
	
	private SwimmingFinishMdoel _model;

	private void Awake()
	{
		this.InitAllChildren();
		
		// The listener is on the panel's own root object, so any click on the panel closes it.
		UIEventListener.Get(gameObject).onClick = ClosePanel;
	}
	
	public override void Open(PanelModelBase model)
	{
		base.Open(model);
		// Cast with "as", so a model of another type leaves _model null.
		_model =  model as SwimmingFinishMdoel;
		_titleFinish.SetActive(!_model.isPrefect);
		_titlePrefect.SetActive(_model.isPrefect);
		_scoreText.text = TextCsv.Load("UI_pool_round", _model.turnNum, _model.jumpIndex);
		// Totals include the bonus, e.g. integral 120 plus extra 30 shows 150 with "（+30）" beside
		// it.
		_integralText.text = (_model.integralNum + _model.integralExtraNum).ToString();
		_diamondText.text = (_model.diamondNum + _model.diamondExtraNum).ToString();
		_goldText.text = (_model.goldNum + _model.goldExtraNum).ToString();
		
		// An extra of 0 or less hides the label instead of showing "（+0）".
		if(_model.diamondExtraNum > 0)
		{
			_diamondExtraText.gameObject.SetActive(true);
			_diamondExtraText.text = string.Format("（+{0}）", _model.diamondExtraNum);
		}else
		{
			_diamondExtraText.gameObject.SetActive(false);
		}
		
		if(_model.goldExtraNum > 0)
		{
			_goldExtraText.gameObject.SetActive(true);
			_goldExtraText.text = string.Format("（+{0}）", _model.goldExtraNum);
		}else
		{
			_goldExtraText.gameObject.SetActive(false);
		}
		
		if(_model.integralExtraNum > 0)
		{
			_integralExtraText.gameObject.SetActive(true);
			_integralExtraText.text = string.Format("（+{0}）", _model.integralExtraNum);
		}else
		{
			_integralExtraText.gameObject.SetActive(false);
		}
	}
	
	private void ClosePanel(GameObject go)
	{
		if(GuildManager.Instance.HasGuild)
		{
			SwimmingManager.Instance.OpenSwimmingView(false);
		}else
		{
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
		}
		
	}
}
