/*
 * Holds the shared sweep count and the resource being looked up for the resource-jump screen, and
 * opens that screen. SetSaoDangTimes updates SaoDangTimes and dispatches EventChangeSaoDangTimes
 * so cells redraw their sweep text. The cells read SaoDangTimes and CurrentResourceItemData when a
 * sweep succeeds.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using UnityEngine;
using game.common.info.data;

public class UIResourceJumpManager
{
	private static UIResourceJumpManager m_Instance;
	
	public static string EventChangeSaoDangTimes = "EVENT_CHANGE_SAODANG_TIMES";
	public static string EventResourceSaoDangResult = "EVENT_RESOURCE_SAODANG_RESULT";
	
	public enum EnumSaoDangTimes
	{
		Sao_Dang_Times_1,
		Sao_Dang_Times_3,
		Sao_Dang_Times_10,
		Sao_Dang_Times_50,
	}
	
	public UIResourceJumpManager()
	{
		m_Instance = this;
		
		SaoDangTimes = 1;
		CurrentResourceItemData = null;
	}
	
	/// <summary>
	/// The constructor stores itself in m_Instance, so the first access creates the shared instance
	/// and later accesses return it.
	/// </summary>
	public static UIResourceJumpManager Instance
	{
		get
		{
			return m_Instance ?? new UIResourceJumpManager();
		}
	}
	
	public int SaoDangTimes
	{
		get;
		set;
	}

	public ItemData CurrentResourceItemData
	{
		get;
		set;
	}

	/// <summary>
	/// index follows the enum order 0–3. The 10-sweep choice falls back to 3 when canMopUp10 is
	/// false. An unknown index leaves the count unchanged, yet the event is still dispatched.
	/// </summary>
	public void SetSaoDangTimes(int index)
	{
		switch ((EnumSaoDangTimes)index)
		{
			case EnumSaoDangTimes.Sao_Dang_Times_1:
				SaoDangTimes = 1;
				break;
			case EnumSaoDangTimes.Sao_Dang_Times_10:
				SaoDangTimes = CampaignDataManager.Instance.canMopUp10() ? 10 : 3;
				break;
			case EnumSaoDangTimes.Sao_Dang_Times_50:
				SaoDangTimes = 50;
				break;
			case EnumSaoDangTimes.Sao_Dang_Times_3:
				SaoDangTimes = 3;
				break;
			default:
				break;
		}
		
		EventBus.Instance.Dispatch(EventChangeSaoDangTimes);
	}

	/// <summary>
	/// Type 1 checks the normal-difficulty record and type 2 the hard one. Any other type returns
	/// true.
	/// </summary>
	public bool CheckSaoDangUnlockedState(int stageId, int stageType)
	{
		if (stageType == 1)
		{
			if (CampaignDataManager.Instance.GetLevelInfoById(stageId, ChapterDiffType.NormalDiff) == null)
				return false;
		}
		else if (stageType == 2)
		{
			if (CampaignDataManager.Instance.GetLevelInfoById(stageId, ChapterDiffType.HardDiff) == null)
				return false;
		}
		
		return true;
	}

	public void OpenResourceJumpView(int itemId, int itemNum, int itemNeedNum, System.Action closeCallBack = null)
	{
		this.OpenResourceJumpView(itemId, itemNum, itemNeedNum, 0, closeCallBack);
	}

	/// <summary>
	/// A positive heroId is turned into that hero's career and stored as HeroTypeId on the model.
	/// </summary>
	public void OpenResourceJumpView(int itemId, int itemNum, int itemNeedNum, int heroId, System.Action closeCallBack = null)
	{
		ItemData itemInfo = new ItemData(itemId, itemNum);
		itemInfo.needNum = itemNeedNum;
		UIResourceJumpModel model = new UIResourceJumpModel(itemInfo);
		model.CloseCallback = closeCallBack;

		if (heroId > 0)
			model.HeroTypeId = StaticData.GetData<HeroObj>(heroId).career;

		DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ResourceJump, model);
	}

}
