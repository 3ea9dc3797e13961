/*
 * Popup for a one-key equipment level-up: it lists the required ItemData, shows the diamond cost
 * and offers two buttons, level up only or buy and level up. Open takes an EquipLevelUpModel,
 * fills the scroll list and cost text, and greys the level-up-only button when the model disallows
 * it. The button handlers then call the model's action delegates, so Open must run before any
 * button is pressed.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules.equip;
using UnityEngine;
using UnityEngine.UI;
using utils;

public class UIEquipOneKeyLevelupView : ViewBase
{
	
	[UIChild("Text_diamond_num")]
	private Text _needDiamond;
	[UIChild("btn_close")]
	private GameObject _closeBtn;
	[UIChild("btn_gmbqh")]
	private GameObject _buyAndLevelUpBtn;
	[UIChild("btn_zjqh")]
	private GameObject _onlyLevelUp;
	[UIChild("ScrollView")]
	private SuperList _superList;
	 
	EquipLevelUpModel _model;

	void Awake()
	{
		this.InitAllChildren();
		UIEventListener.Get(_onlyLevelUp).onClick = OnlyLevelUp;
		UIEventListener.Get(_buyAndLevelUpBtn).onClick = BuyAndLevelUp;
		UIEventListener.Get(_closeBtn).onClick = OnClick;
		_onlyLevelUp.SetGaryMaskMaterial(false);
	}

	void OnClick(GameObject gameObject)
	{
		DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UIHeroEquipPopupPrefab);
	}

	void OnlyLevelUp(GameObject go)
	{
		// The model flag is checked here as well as being shown by the grey mask set in Open.
		if (_model.OnlyLevelAction != null && _model.CanOnlyLevelUp)
		{
			_model.OnlyLevelAction();
		}
	}

	void BuyAndLevelUp(GameObject go)
	{
		if (_model.BuyAndLevelUpAction != null)
		{
			// A ticket balance below needDiamond opens the charge view instead of running the
			// action; e.g. 80 against 100 opens the charge view, while 100 against 100 runs the
			// action.
			if (UserManager.Instance.UserInfo.ticket < _model.needDiamond)
			{
				WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JChargeView, new object[]{true});
			}
			else
			{
				
				_model.BuyAndLevelUpAction();
			}
		}
	}

	void Start()
	{

	}
	
	void Update()
	{
		
	}

	public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
	{
		// Open expects an EquipLevelUpModel, and `as` gives null for any other model type.
		_model = model as EquipLevelUpModel;

		_superList.Init<ItemCell>();
		_superList.SetData<ItemData>(_model.equipLevelUpData);
		_needDiamond.text = _model.needDiamond.ToString();
		_onlyLevelUp.SetGaryMask(_model.CanOnlyLevelUp ? 0 : 1);
		base.Open(model);
	}
}
