/*
 * Shows one entry of a resource-source list and acts on taps: a campaign stage, a shop, or another
 * screen. SetData stores a UIResourceJumpCellData, and InitData picks a layout by m_Type: 1 stage,
 * 2 shop, 3 other. Each layout sets the tag icon, text and drop-item slots, and for stages the
 * button state. Taps on the cell, the goto buttons and the sweep shade all end in
 * ExecGotoFunction. The sweep button calls CampaignDataManager.OnMopUp, and MopUpSuccess opens the
 * MopUp panel, whose close action refreshes the counts and buttons. The sweep count comes from
 * UIResourceJumpManager.SaoDangTimes, which is kept current through EventChangeSaoDangTimes. Awake
 * must run before SetData, because it builds the slot arrays.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using game.common;
using System.Collections.Generic;
using game.common.info.data;
using game.common.tools;
using Object = UnityEngine.Object;
using game.modules.share;
using game.modules.Shop;
using DG.Tweening;
using game.CsvObj;
using game.modules;

public class UIResourceJumpCell : SuperListCell
{
	[UIChild("Panel_tag_normal")]
	private GameObject m_NormalTag;
	
	[UIChild("Panel_tag_elite")]
	private GameObject m_EliteTag;
	
	[UIChild("Panel_tag_shop")]
	private GameObject m_ShopTag;
	
	[UIChild("Panel_tag_extra")]
	private GameObject m_ExtraTag;
	
	[UIChild("Button_sd")]
	private GameObject m_SdBtn;
	
	[UIChild("Text_sd")]
	private Text m_SdText;
	
	[UIChild("Button_sd_lock")]
	private GameObject m_SdLockBtn;
	
	[UIChild("Text_sd_lock")]
	private Text m_SdLockText;
	
	[UIChild("Button_reset")]
	private GameObject m_SdTimeResetBtn;
	
	[UIChild("Text_mission_cs")]
	private Text m_SdTimesText;
	
	[UIList("Item_pos_", 1, 4)]
	private List<Transform> m_ItemPosParent;
	
	[UIChild("Text_locked_shop")]
	private GameObject m_LockedIcon;
	
	[UIChild("Button_arrow_djqw")]
	private GameObject m_ClickedGotoBtn;
	
	[UIChild("Button_qw")]
	private GameObject m_GotoBtn;
	
	[UIChild("Image_shade_sd_btn")]
	private GameObject m_SdBtnShade;
	
	[UIChild("Text_contents_describe")]
	private Text m_ContentsDesc;
	
	[UIChild("Text_mission_num")]
	private Text m_StageNum;
	
	[UIChild("Text_mission_name")]
	private Text m_StageName;
	
	private UIResourceJumpCellData m_Data;
	/// <summary>
	/// Hard-stage fights left, recorded just before a sweep request and handed to the MopUp panel
	/// model only for multi-sweeps.
	/// </summary>
	private int m_UsedSaodaoTimes;
	
	private bool m_IsInitialized;
	/// <summary>
	/// Set only in SetStageCellInfo; it also selects the elite or normal view in ExecGotoFunction
	/// and the HARD or NORMAL sweep type.
	/// </summary>
	private bool m_IsNormalStage = true;
	
	/// <summary>
	/// Config row 1; its pve_buy_challenge is the per-stage hard-fight cap used for the
	/// remaining-count math.
	/// </summary>
	private CommonObj m_CommonObj;
	
	/// <summary>
	/// Both arrays are sized to m_ItemPosParent.Count; index i in each matches slot i. Prefabs are
	/// created lazily and reused across SetData calls.
	/// </summary>
	private GameObject[] m_ItemPrefArray;
	private GameObject[] m_ItemEffectObjArray;
	
	void Awake()
	{
		// Fills the UIChild and UIList fields; every line below depends on them.
		this.InitAllChildren();

		m_SdBtn.AddComponent<PointerClickComponent>().OnClick = ClickSdBtn;
		m_SdTimeResetBtn.AddComponent<PointerClickComponent>().OnClick = OnAddVitClick;
		m_GotoBtn.AddComponent<PointerClickComponent>().OnClick = ClickGotoBtn;
		m_ClickedGotoBtn.AddComponent<PointerClickComponent>().OnClick = ClickGotoBtn;
		m_SdBtnShade.AddComponent<PointerClickComponent>().OnClick = ClickSdBtnShade;
		
		// Keeps the sweep-count text in step when the count changes elsewhere; removed again in
		// OnDestroy.
		EventBus.Instance.Add(UIResourceJumpManager.EventChangeSaoDangTimes, ChangeSdBtnText);
		
		m_CommonObj = StaticData.GetData<CommonObj>(1);

		m_ItemPrefArray = new GameObject[m_ItemPosParent.Count];
		m_ItemEffectObjArray = new GameObject[m_ItemPosParent.Count];
		
		m_SdLockBtn.SetActive(false);
		
		for (int i = 0; i < m_ItemPosParent.Count; i++)
		{
			m_ItemEffectObjArray[i] = PublicTools.FindChild(m_ItemPosParent[i].gameObject, "eff_frame_xiao");
			m_ItemEffectObjArray[i].SetActive(false);
		}
	}
	
	void OnDestroy()
	{
		EventBus.Instance.Remove(UIResourceJumpManager.EventChangeSaoDangTimes, ChangeSdBtnText);
		
		// Destroys only the item prefabs this cell created, in slots that were ever filled.
		for (int i = 0; i < m_ItemPrefArray.Length; i++)
		{
			if (m_ItemPrefArray[i] != null)
			{
				Destroy(m_ItemPrefArray[i]);
			}
		}
	}
	
	public override bool SetData (object _data)
	{
		gameObject.SetActive(true);

		m_Data = _data as UIResourceJumpCellData;
		InitData(m_Data);
		
		return base.SetData(_data);
	}
	
	// Init All Cell Infos
	private void InitData(UIResourceJumpCellData data)
	{
		// Any type other than 1–3 only logs a warning, leaving the cell showing whatever it
		// displayed before.
		switch (data.m_Type)
		{
			case 1:
				SetStageCellInfo(data.m_StageId);
				break;
			case 2:
				SetShopCellInfo();
				break;
			case 3:
				SetOtherCellInfo(data.m_TargetViewId);
				break;
			default:
				SuperDebug.LogWarning("=== ResourceJump: Type error!!! ===");
				break;
		}
	}


	/// <summary>
	/// Does nothing when the entry is locked. Shop type 10 opens the chip shop. The 9999999 stage
	/// entry opens the normal campaign main view with no chapter. A positive stage id opens its
	/// chapter in the normal or elite view. Otherwise m_TargetViewId is cast straight to
	/// EFuncUnlockType.
	/// </summary>
	private void ExecGotoFunction()
	{
		if (m_Data.m_IsUnlocked)
		{
			if (m_Data.m_ShopType == 10)
			{
				ShopTool.OpenShop(ShopType.ShopType_Chip);
			}
			else
			{
				if (CheckIsAllStage())
				{
					WrapViewManager.Instance.WrapView(EFuncUnlockType.JNormalCustomMain);
				}
				else if (m_Data.m_StageId > 0)
				{
					int chapterId = StaticData.GetData<CustomeLevelObj>(m_Data.m_StageId).chapter_id;
					if (m_IsNormalStage)
						WrapViewManager.Instance.WrapView(EFuncUnlockType.JNormalCustomMain, chapterId, m_Data.m_StageId);
					else
						WrapViewManager.Instance.WrapView(EFuncUnlockType.JEliteCustomMain, chapterId, m_Data.m_StageId);
				}
				else
				{
					WrapViewManager.Instance.WrapView((EFuncUnlockType)m_Data.m_TargetViewId);
				}
			}
		}
	}
	
	/// <summary>
	/// Scales the cell to 1.07 over 0.1 s, back to 1 over 0.05 s, and only then navigates, so the
	/// action fires after about 0.15 s.
	/// </summary>
	public override void OnPointerClick(PointerEventData eventData)
	{
		Vector3 scale = new Vector3(1.07f, 1.07f, 1.07f);
		SuperTween.Instance.To(Vector3.one, scale, 0.1f, (value) => {
			this.transform.localScale = value;
		}, () => {
			SuperTween.Instance.To(scale, Vector3.one, 0.05f, (val) => {
				this.transform.localScale = val;
			}, () => {
			    ExecGotoFunction();
			});
		});
	}
		
	/// <summary>
	/// The event argument is ignored, which is why SetStageCellInfo can call this with null.
	/// </summary>
	private void ChangeSdBtnText(SimpleEvent se)
	{
		m_SdText.text = TextCsv.Load("UI_Resources_Currency_22", UIResourceJumpManager.Instance.SaoDangTimes);
		m_SdLockText.text = m_SdText.text;
	}
	
	private bool CheckIsAllStage()
	{
		return m_Data.m_StageId == 9999999;
	}
	
	/// <summary>
	/// Needs 3 stars by default. If the level's level_sweep_star is non-zero and the user's VIP
	/// level reaches star2_sweep_viplv, 2 stars suffice. Example: threshold 4, VIP 5, star_num 2
	/// gives true. A stage with no level record returns false.
	/// </summary>
	private bool CheckIfStageStarNumSatisfiedForMupUp()
	{
		retMiss levelInfo = CampaignDataManager.Instance.GetLevelInfoById(m_Data.m_StageId, ChapterDiffType.Null);
		if (levelInfo == null)
		{
			return false;
		}
		
		CustomeLevelObj levelObj = StaticData.GetData<CustomeLevelObj>(m_Data.m_StageId);
		int starNum = 3;
		if (levelObj.level_sweep_star != 0)
		{
			if (UserManager.Instance.UserInfo.vip_level >= StaticData.GetData<CommonObj>(1).star2_sweep_viplv)
			{
				starNum = 2;
			}
		}
		
		return levelInfo.star_num >= starNum;
	}
	
	/// <summary>
	/// Locked entries show only the locked icon. The 9999999 entry shows only the clicked-goto
	/// arrow. A stage with mop-up unlocked and enough stars gets the sweep button, otherwise goto.
	/// A hard stage with no fights left shows the reset button instead, or goto if mop-up is
	/// locked.
	/// </summary>
	private void UpdateStageCellBtnState()
	{
		if (m_Data.m_IsUnlocked)
		{
			m_LockedIcon.SetActive(false);
			
			if (CheckIsAllStage())
			{
				m_SdBtn.SetActive(false);
				m_SdBtnShade.SetActive(false);
				m_GotoBtn.SetActive(false);
				m_ClickedGotoBtn.SetActive(true);
				m_SdTimeResetBtn.SetActive(false);
				
				m_SdTimesText.gameObject.SetActive(false);
			}
			else
			{
				if (m_IsNormalStage)
				{
					if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMopUp))
					{
						if (CheckIfStageStarNumSatisfiedForMupUp())
						{
							m_SdBtn.SetActive(true);
							m_SdBtnShade.SetActive(true);
							m_GotoBtn.SetActive(false);
						}
						else
						{
							m_SdBtn.SetActive(false);
							m_SdBtnShade.SetActive(false);
							m_GotoBtn.SetActive(true);
						}
					}
					else
					{
						m_SdBtn.SetActive(false);
						m_SdBtnShade.SetActive(false);
						m_GotoBtn.SetActive(true);
					}
					
					m_SdTimeResetBtn.SetActive(false);
					m_SdTimesText.gameObject.SetActive(false);
				}
				else
				{
					// The count text is shown first and hidden again below in the branches that
					// show no sweep or reset button.
					m_SdTimesText.gameObject.SetActive(true);
					
					if (GetHardLeftFightNum() > 0)
					{
						if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMopUp))
						{
							if (CheckIfStageStarNumSatisfiedForMupUp())
							{
								m_SdBtn.SetActive(true);
								m_SdBtnShade.SetActive(true);
								m_GotoBtn.SetActive(false);
							}
							else
							{
								m_SdBtn.SetActive(false);
								m_SdBtnShade.SetActive(false);
								m_GotoBtn.SetActive(true);
								
								m_SdTimesText.gameObject.SetActive(false);
							}
						}
						else
						{
							m_SdBtn.SetActive(false);
							m_SdBtnShade.SetActive(false);
							m_GotoBtn.SetActive(true);
						}
						
						m_SdTimeResetBtn.SetActive(false);
					}
					else
					{
						if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMopUp))
						{
							m_GotoBtn.SetActive(false);
							
							m_SdTimeResetBtn.SetActive(true);
						}
						else
						{
							m_GotoBtn.SetActive(true);
							m_SdTimeResetBtn.SetActive(false);
							
							m_SdTimesText.gameObject.SetActive(false);
						}
						
						// Sweep is hidden in both branches because no fights remain.
						m_SdBtn.SetActive(false);
						m_SdBtnShade.SetActive(false);
					}
				}
				
				m_ClickedGotoBtn.SetActive(false);
			}
		}
		else
		{
			m_LockedIcon.SetActive(true);
			
			m_SdBtn.SetActive(false);
			m_SdBtnShade.SetActive(false);
			m_GotoBtn.SetActive(false);
			m_SdLockBtn.SetActive(false);
			m_ClickedGotoBtn.SetActive(false);
			m_SdTimeResetBtn.SetActive(false);
			
			m_SdTimesText.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Fills up to m_ItemPosParent.Count slots from level_drop, ignoring any extra drops, then
	/// hides the remaining slots. Example with 4 slots: 6 drops fill slots 0–3; 2 drops fill slots
	/// 0–1 and hide 2–3.
	/// </summary>
	private void SetStageCellDropItemInfo(CustomeLevelObj levelObj)
	{
		// Stage Reward Info
		int i = 0;
		for (; i < levelObj.level_drop.Length; i++)
		{
			if (i < m_ItemPosParent.Count)
			{
				if (m_ItemPrefArray[i] == null)
				{
					// 创建道具预制
					m_ItemPrefArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
					m_ItemPrefArray[i].transform.SetParent(m_ItemPosParent[i]);
					m_ItemPrefArray[i].transform.localPosition = Vector3.zero;
					m_ItemPrefArray[i].transform.localScale = Vector3.one;
					
					// Removes UIItem from the new instance; the display is set through UIItemHead
					// below.
					UIItem goods = m_ItemPrefArray[i].GetComponent<UIItem>();
					if (goods != null)
					{
						Destroy(goods);
					}
				}
				
				m_ItemPrefArray[i].SetActive(true);
				ItemData itemData = new ItemData(levelObj.level_drop[i], 0);
				UIItemHead head = m_ItemPrefArray[i].GetComponent<UIItemHead>();
				if (head == null)
				{
					head = m_ItemPrefArray[i].AddComponent<UIItemHead>();
				}
				head.SetItemInfo(itemData);
				
				if (m_ItemEffectObjArray[i] != null)
					m_ItemEffectObjArray[i].SetActive(false);
				// Highlights a drop when a hero type is set, the drop is not the resource being
				// looked up, and the item's resources_career_id list contains that hero type.
				if (m_Data.m_HeroTypeId > 0 && m_Data.m_ItemId != itemData.itemid)
				{
					for (int j = 0; j < itemData.itemObj.resources_career_id.Length; j++)
					{
						if (m_Data.m_HeroTypeId == itemData.itemObj.resources_career_id[j])
						{					
							m_ItemEffectObjArray[i].SetActive(true);
							break;
						}
					}
				}
			} else
			{
				break;
			}
		}
		
		// i carries on from where the fill loop stopped, so only the slots past the shown drops
		// are hidden.
		for (; i < m_ItemPrefArray.Length; i++)
		{
			if (m_ItemPrefArray[i] == null)
				continue;
			
			m_ItemPrefArray[i].SetActive(false);
			if (m_ItemEffectObjArray[i] == null)
				continue;
			m_ItemEffectObjArray[i].SetActive(false);
		}
	}
	
	private void HideDropInfo()
	{
		for (int i = 0; i < m_ItemPrefArray.Length; i++)
		{
			if (m_ItemPrefArray[i] == null)
				continue;
			
			m_ItemPrefArray[i].SetActive(false);
			if (m_ItemEffectObjArray[i] == null)
				continue;
			m_ItemEffectObjArray[i].SetActive(false);
		}
	}
	
	private void SetStageCellInfo(int stageId)
	{
		// Refreshes the sweep-count label for the current SaoDangTimes each time the cell is
		// bound.
		ChangeSdBtnText(null);
		
		int stageType;
		
		if (CheckIsAllStage())
		{
			// The 9999999 entry has no level record and counts as a normal stage.
			stageType = 1;
			
			m_ContentsDesc.gameObject.SetActive(true);
			m_StageNum.gameObject.SetActive(false);
			m_StageName.gameObject.SetActive(false);
			m_ContentsDesc.text = TextCsv.Load("UI_Resources_Special_" + m_Data.m_StageId);
			
			HideDropInfo();
		}
		else
		{
			m_ContentsDesc.gameObject.SetActive(false);
			
			CustomeLevelObj levelObj = StaticData.GetData<CustomeLevelObj>(stageId);
			stageType = levelObj.level_type;
			
			m_StageNum.gameObject.SetActive(true);
			// Example: chapter_id 105 and level_index 3 show "5-3".
			m_StageNum.text = levelObj.chapter_id % 100 + "-" + levelObj.level_index;
			m_StageName.gameObject.SetActive(true);
			m_StageName.text = TextCsv.Load(levelObj.level_name);
			
			SetStageCellDropItemInfo(levelObj);
		}

		// level_type 1 is normal; any other value gets the elite tag and the hard-fight logic.
		m_IsNormalStage = (stageType == 1);
		
		SetCellTagIcon(m_IsNormalStage ? 1 : 2);
		
		// Returns early for normal stages; must precede the button update so the count text is
		// current.
		UpdateHardLevelTimesText();
		
		UpdateStageCellBtnState();
	}

	private void SetShopCellInfo()
	{
		HideDropInfo();
		
		m_StageNum.gameObject.SetActive(false);
		m_StageName.gameObject.SetActive(false);
		m_GotoBtn.SetActive(false);
		m_SdBtn.SetActive(false);
		m_SdBtnShade.SetActive(false);
		m_SdLockBtn.SetActive(false);
		m_SdTimeResetBtn.SetActive(false);
		m_SdTimesText.gameObject.SetActive(false);
		
		SetCellTagIcon(3);
		
		m_ContentsDesc.gameObject.SetActive(true);
		// The description key is built from the shop type, just as stage and other entries use
		// their own ids.
		m_ContentsDesc.text = TextCsv.Load("UI_Resources_Special_" + m_Data.m_ShopType);
		
		if (m_Data.m_IsUnlocked)
		{
			m_LockedIcon.SetActive(false);
			m_ClickedGotoBtn.SetActive(true);
		}
		else
		{
			m_LockedIcon.SetActive(true);
			m_ClickedGotoBtn.SetActive(false);
		}
	}

	private void SetOtherCellInfo(int targetViewId)
	{
		HideDropInfo();
		
		m_StageNum.gameObject.SetActive(false);
		m_StageName.gameObject.SetActive(false);
		m_GotoBtn.SetActive(false);
		m_SdBtn.SetActive(false);
		m_SdBtnShade.SetActive(false);
		m_SdLockBtn.SetActive(false);
		m_SdTimeResetBtn.SetActive(false);
		m_SdTimesText.gameObject.SetActive(false);
		
		SetCellTagIcon(4);
		
		m_ContentsDesc.gameObject.SetActive(true);
		m_ContentsDesc.text = TextCsv.Load("UI_Resources_Special_" + m_Data.m_TargetViewId);
		
		if (m_Data.m_IsUnlocked)
		{
			m_LockedIcon.SetActive(false);
			m_ClickedGotoBtn.SetActive(true);
		}
		else
		{
			m_LockedIcon.SetActive(true);
			m_ClickedGotoBtn.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides all four tags, then shows the one for tagType; a value outside 1–4 leaves none shown.
	/// </summary>
	private void SetCellTagIcon(int tagType)
	{
		m_NormalTag.SetActive(false);
		m_EliteTag.SetActive(false);
		m_ShopTag.SetActive(false);
		m_ExtraTag.SetActive(false);
		
		switch (tagType)
		{
			case 1:
				m_NormalTag.SetActive(true);
				break;
			case 2:
				m_EliteTag.SetActive(true);
				break;
			case 3:
				m_ShopTag.SetActive(true);
				break;
			case 4:
				m_ExtraTag.SetActive(true);
				break;
		}
	}
	
	/// <summary>
	/// Maps SaoDangTimes 1, 3, 10 and 50 to the matching mop-up type; any other count is sent as a
	/// single sweep.
	/// </summary>
	private void ClickSdBtn(GameObject obj)
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		
		int times = UIResourceJumpManager.Instance.SaoDangTimes;
		NormalMopUpType type;
		switch (times)
		{
			case 1:
				type = NormalMopUpType.one;
				break;
			case 3:
				type = NormalMopUpType.three;
				break;
			case 10:
				type = NormalMopUpType.ten;
				break;
			case 50:
				type = NormalMopUpType.fifty;
				break;
			default:
				type = NormalMopUpType.one;
				break;
		}
		
		// The hard-level fights left before this sweep, as UIHardLevelInfoView passes them.
		m_UsedSaodaoTimes = GetHardLeftFightNum();
		CampaignDataManager.Instance.OnMopUp(m_Data.m_StageId, (int)type, MopUpSuccess);
	}
	
	/// <summary>
	/// Does nothing when complete_num is 0. Panel type by SaoDangTimes: 1 or less → 0, 2–3 → 2,
	/// 4–10 → 1, more → 3. Example: 10 gives 1, 50 gives 3.
	/// </summary>
	private void MopUpSuccess(retMissAward award)
	{
		if (award.complete_num > 0)
		{
			int times = UIResourceJumpManager.Instance.SaoDangTimes;
			
			int type = 0;
			if (times <= 10)
			{
				if (times <= 3)
				{
					if (times <= 1)
						type = 0;
					else
						type = 2;
				}
				else
				{
					type = 1;
				}
			}
			else
			{
				type = 3;
			}
			
			MopUpPanelModel model;
			model = new MopUpPanelModel(award, type, m_Data.m_StageId);
			
			if (m_IsNormalStage)
			{
				model.LevelMopUpType = LevelMopUpType.NORMAL;
			}
			else
			{
				model.LevelMopUpType = LevelMopUpType.HARD;
			}
			
			// The pre-sweep fight count is passed only for multi-sweeps.
			if (times > 1)
			{
				model.HardLevelFightNum = m_UsedSaodaoTimes;
			}
			
			// Runs when the MopUp panel closes and refreshes this cell with the counts after the
			// sweep.
			model.CloseAction = () => {
				UpdateHardLevelTimesText();
				UpdateStageCellBtnState();
			};
			
			model.IsFromResourceJump = true;
			
			ItemData resourceItemData = UIResourceJumpManager.Instance.CurrentResourceItemData;
			// Builds a new ItemData for the model rather than handing over the manager's instance,
			// carrying needNum across.
			model.ResourceItemData = new ItemData(resourceItemData.itemid, resourceItemData.num);
			model.ResourceItemData.needNum = resourceItemData.needNum;
			
			OpenMopUpView(model);
		}
	}
	
	private void OpenMopUpView(PanelModelBase model)
	{
		DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MopUp, model);
	}
	
	private void ClickGotoBtn(GameObject obj)
	{
		ExecGotoFunction();
	}
	
	private void ClickSdBtnShade(GameObject obj)
	{
		ExecGotoFunction();
	}
	
	/// <summary>
	/// Buys more hard-stage fights for this stage; on success, AddNumSuccess closes the purchase
	/// alert, shows a tip and refreshes the count and buttons.
	/// </summary>
	private void OnAddVitClick(GameObject go)
	{
		CampaignDataManager.Instance.OnAddHardLevelNum(CampaignDataManager.Instance.GetLevelInfoById(m_Data.m_StageId, ChapterDiffType.Null), AddNumSuccess);
	}
	
	private void AddNumSuccess()
	{
		DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.hardLevelBuyNum);
		
		AlertPup.Instance().AlertOfTextID("Tips_jingying_challenge");
		
		UpdateHardLevelTimesText();
		
		UpdateStageCellBtnState();
	}
	
	/// <summary>
	/// Hard stages only. Writes "(left/cap)" in one colour, or in another when none are left.
	/// Example: cap 3 and use_num 1 show "(2/3)".
	/// </summary>
	private void UpdateHardLevelTimesText()
	{
		if (m_IsNormalStage)
		{
			return;
		}
		
		int leftChallengeNum = GetHardLeftFightNum();
		
		string colorStr = "<color=#7ee2adff>({0}/{1})</color>";
		if (leftChallengeNum == 0)
		{
			colorStr = "<color=#fd6262ff>({0}/{1})</color>";
		}
		
		m_SdTimesText.text = string.Format(colorStr, leftChallengeNum, m_CommonObj.pve_buy_challenge);
	}
	
	/// <summary>
	/// The cap from config minus use_num. A stage with no record counts as unused and returns the
	/// full cap.
	/// </summary>
	private int GetHardLeftFightNum()
	{
		retMiss levelInfo = CampaignDataManager.Instance.GetLevelInfoById(m_Data.m_StageId, ChapterDiffType.Null);
		int useNum = levelInfo != null ? levelInfo.use_num : 0;
		return (m_CommonObj.pve_buy_challenge - useNum);
	}
}
