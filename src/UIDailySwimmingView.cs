/*
 * Entry panel for the daily swimming activity. Awake binds child widgets and button handlers; Open
 * plays music, builds the view with InitView, shows the picture guide if it has not been shown,
 * and then opens the base panel. InitView works out the challenge limit from common config plus
 * any VIP bonus and fills the award list. When a cooldown remains, it registers UpdateCd on a
 * repeating one-second timer that counts down the shared PoolInfo.left_cd_sec. The fight button
 * checks the count, the cooldown and the roles before opening a loading panel, and Close stops the
 * timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.modules;
using MsgPb;
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using game.common.ui.events;
using Assets.Scripts.lib.publicTools;
using game.common.info.data;
using game.common.timer;
using Assets.Scripts.lib.superList;
using game.modules.loading;
using game.modules.vip;
using game.modules.guide;

public class UIDailySwimmingView : ViewBase
{
	[UIChildAttribute("btn_kstz")]
	private GameObject _fightBtn;
	[UIChildAttribute("Text_xctzsj")]
	private Text _challengeTime;
	[UIChildAttribute("Text_ycpd_tips_wz")]
	private Text _openTime;
	[UIChildAttribute("Text_cd")]
	private Text _challengeCd;
	[UIChildAttribute("btn_ph")]
	private GameObject _rankBtn;
	[UIChildAttribute("btn_question")]
	private GameObject _tipBtn;
	[UIChildAttribute("Button_jx")]
	private GameObject guideBtn;

	private int _maxChallengeNum;

	private SuperList _superList;

	private Dictionary<int, ItemData> _AwardDic = new Dictionary<int, ItemData>();

	private int _leftSec;

	public UIDailySwimmingView()
	{
	}

	private void Awake()
	{
		this.InitAllChildren ();
		_superList = PublicTools.FindChild(this.gameObject, "Panel_item_list").GetComponent<SuperList>();
		
		UIEventListener.Get(_fightBtn).onClick += OnFightBtnClick;
		UIEventListener.Get(_rankBtn).onClick = OnRankBtnClick;
		_challengeTime.gameObject.SetActive(false);
		_challengeCd.gameObject.SetActive(false);
		UIEventListener.Get(_tipBtn).onClick = OnTipBtnClick;
		UIEventListener.Get(guideBtn).onClick = OnTeachingBtnClick;
		
		_rankBtn.SetActive(false);
	}

	void Start ()
	{
	}

	public override void Open(PanelModelBase model)
	{
		SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
		InitView();

		AutoShowTeachingView();
		
		base.Open(model);
	}

	private void AutoShowTeachingView()
	{
		//已经教学过
		if (UIPictureGuideManager.Instance.IsShowed((int)EnumPictureGuideType.ENUM_TYPE_POOL))
			return;

		OnTeachingBtnClick(this.gameObject);
	}

	private void InitView()
	{
		CommonObj commonObj = StaticData.GetData<CommonObj>(1);
		//最大挑战次数
		int curVipLevel = (int)jalvonia.game.common.manager.UserManager.Instance.UserInfo.vip_level;
		int maxChallengeTimes = commonObj.pool_level_time;
		// The VIP bonus is added only when the function is unlocked for the user's level; a base
		// of 3 plus a bonus of 2 gives 5.
		if(VipDataManager.Instance.CheckVipFuncIsUnlock(curVipLevel, VipFuncType.VipFuncType_SwimmingPoolPartyAddCount)) {
			maxChallengeTimes += VipDataManager.Instance.GetVipFuncWithCount(curVipLevel, VipFuncType.VipFuncType_SwimmingPoolPartyAddCount);
		}
		_maxChallengeNum = maxChallengeTimes;
		
		_challengeTime.gameObject.SetActive(false);
		_challengeCd.gameObject.SetActive(false);
		
		SwimmingManager.Instance.UpdateLeftSec();
		
		UpdateAwardList();
		UpdateOpenTime();
		// Adds one second before the first UpdateCd call, because UpdateCd decrements before it
		// displays; 30 becomes 31, and the first display shows 30. This changes the shared
		// PoolInfo.
		if (SwimmingManager.Instance.PoolInfo.left_cd_sec > 0)
		{
			SwimmingManager.Instance.PoolInfo.left_cd_sec += 1;
		}
		UpdateCd();
		if (SwimmingManager.Instance.PoolInfo.left_cd_sec > 0)
		{
			// The timer is needed only while a cooldown runs; otherwise the single call above has
			// already shown the remaining count.
			TimerManager.Instance.Register(UpdateCd, 1, true);
		}
	}
	
	void UpdateCd()
	{
		// At 1 or less the countdown ends: a value of 1 is set to 0, remaining challenges (limit
		// minus join_times) are shown, an event is dispatched and the timer stops. Otherwise the
		// value is decremented and shown as MM:SS.
		if (SwimmingManager.Instance.PoolInfo.left_cd_sec <= 1) {
			if(SwimmingManager.Instance.PoolInfo.left_cd_sec == 1) {
				SwimmingManager.Instance.PoolInfo.left_cd_sec = 0;
			}
			_challengeTime.gameObject.SetActive(true);
			_challengeCd.gameObject.SetActive(false);
			_challengeTime.text = TextCsv.Load("UI_daily_gold_challage", _maxChallengeNum - SwimmingManager.Instance.PoolInfo.join_times, _maxChallengeNum);
			EventBus.Instance.Dispatch("GUILD_CONTRIBUTE_CHANGE");
			TimerManager.Instance.UnRegister(UpdateCd);
		} else {			
			_challengeTime.gameObject.SetActive(false);
			_challengeCd.gameObject.SetActive(true);
			SwimmingManager.Instance.PoolInfo.left_cd_sec -= 1;
			_challengeCd.text = string.Format("{0}{1}", TextCsv.Load("UI_daily_gold_nextChallage"), TimeUtils.SecondsToMMSS(SwimmingManager.Instance.PoolInfo.left_cd_sec));
		}
	}
	
	private void OnFightBtnClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		// Checks run in order: challenge count, then cooldown, then roles, and each failure shows
		// a message and stops.
		if (SwimmingManager.Instance.PoolInfo.join_times >= _maxChallengeNum)
		{
			//挑战次数不足
			AlertPup.Instance().AlertOfTextID("Tips_pool_time1");
			return;
		}
		
		if (SwimmingManager.Instance.PoolInfo.left_cd_sec > 0)
		{
			//挑战cd中
			AlertPup.Instance().AlertOfTextID("Tips_pool_cd1");
			return;
		}

		// Roles are fetched on demand; if the list is still empty afterwards, the fight is
		// refused.
		if (SwimmingManager.Instance.SwimmingRoleList.Count <= 0)
		{
			SwimmingManager.Instance.GetSwimmingRole();
			if (SwimmingManager.Instance.SwimmingRoleList.Count <= 0)
			{
				AlertPup.Instance().Alert (TextCsv.Load ("Localize_Text_Manual_Replace_31"));
				return;
			}
		}

		// The loading panel preloads the pool scene prefab, then opens the SwimmingSelect panel.
		List<string> loadPathList = new List<string>();
		loadPathList.Add("Assets/Prefabs/map/P_Map_Main_Pool.prefab");

		UILoadingModel uiLoadingModel = new UILoadingModel();
		uiLoadingModel.LoadPathAndName = loadPathList;
		uiLoadingModel.openPanelVO = ModuleVoAssemble.SwimmingSelect;
		uiLoadingModel.openPanelModel = null;
		uiLoadingModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.SwimmingParty;
		DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.uiLoadingView, uiLoadingModel);
	}

	private void UpdateAwardList()
	{
		// Award ids come from the user islands of common config row 1; each island_award entry is
		// split on '%' and its first field parsed as the item id, which throws on a non-numeric
		// field.
		DailyPoorCommonObj cur = StaticData.GetData<DailyPoorCommonObj>(1);
		for (int i = 0; i < cur.island_id_user.Length; i++)
		{
			DailyPoolLevelObj dailyObj = StaticData.GetData<DailyPoolLevelObj>(cur.island_id_user[i]);
			for (int j = 0; j < dailyObj.island_award.Length; j++)
			{
				string[] str = dailyObj.island_award[j].Split('%');
				int awardId = Convert.ToInt32(str[0]);
				// The dictionary drops duplicate ids so each item appears once; it is never
				// cleared, so ids from earlier Open calls remain.
				if (!_AwardDic.ContainsKey(awardId))
				{
					_AwardDic[awardId] = new ItemData(awardId);
				}
			}
		}
		_superList.Init<ItemCell>();
		_superList.SetData(new List<ItemData>(_AwardDic.Values));
	}

	private void UpdateOpenTime()
	{

	}
	
	private void OnRankBtnClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SwimmingRank);
	}
	
	private void OnTipBtnClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		UIRuleModel model = new UIRuleModel();
		model.ruleStr = TextCsv.Load("rule_swimming");
		DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
	}

	private void OnTeachingBtnClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_POOL);
	}

	public override void Close()
	{
		// Unregisters the countdown so the timer stops calling UpdateCd once the view is closed.
		TimerManager.Instance.UnRegister(UpdateCd);
		base.Close();
	}
}
