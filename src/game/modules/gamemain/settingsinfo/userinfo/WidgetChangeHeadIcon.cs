/*
 * Shows a head-icon chooser split into an owned list and a locked list, both built from the
 * UserHeadObj static config. Awake parses every config row's unlock conditions once. Each Open
 * re-checks them against the player's heroes and fashions, records a fight power per entry, sorts
 * both lists by power from high to low and hands them to two WidgetHeadList children. Clicking an
 * owned icon sends ReqSetIcon; the reply applies the icon, runs the model's callback and closes
 * the panel. Clicking a locked icon shows a hint naming the hero or fashion it needs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.data;
using MsgPb;
using game.modules.fashion;

namespace game.modules.gamemain.settingsinfo.userinfo
{
	public class UIHeadIconData : IComparable
	{
		public int ID
		{
			get;set;
		}
		public string IconName
		{
			get;set;
		}
		public int HeroFightPower
		{
			get;set;
		}
		/// <summary>
		/// Only the first entry is ever read, by the unlock check, by Init and by the locked-icon
		/// click.
		/// </summary>
		public List<UnlockIconWay> UnlockWayContainer = new List<UnlockIconWay>();

		/// <summary>
		/// Sorts by fight power from high to low. Equal powers return 0. A non-matching object
		/// returns -1.
		/// </summary>
		public int CompareTo (object obj)
		{
			UIHeadIconData data = obj as UIHeadIconData;
			if (data == null)
			{
				return -1;
			}
			return data.HeroFightPower.CompareTo(this.HeroFightPower);
		}
	}

	public class UnlockIconWay
	{
		public HeadIconUnlockType UnlockType
		{
			get;set;
		}
		public int UnlockValue
		{
			get;set;
		}
	}

	public class WidgetChangeHeadIcon : ViewBase 
	{
	
		#region msg const
		/// <summary>
		/// Values match the retcode of RetSetIcon; any other code falls to the default log branch.
		/// </summary>
		private enum RetCodeType
		{
			Success = 0,
			ConditionsAreNotSatisfied = 1,
			NoDataInConfig = 2,
		}
		#endregion
	
		#region cache fileds
		[UIChildAttribute("btn_xgtx_close")]
		private GameObject				m_btnClose				= null;
		[UIChildAttribute("Panel_jctx")]
		private WidgetHeadList			m_alreadyHaveHeadIcon	= null;
		[UIChildAttribute("Panel_jstx")]
		private WidgetHeadList			m_doNotHaveHeadIcon		= null;
		/// <summary>
		/// Keeps the id sent with the last request, because the reply carries only a return code.
		/// </summary>
		private int						m_currentChoseIcon		= 0;
		/// <summary>
		/// Stays null when Open gets another model type, and the success callback is then skipped.
		/// </summary>
		private ChangeHeadIconModel		m_model					= null;
		private List<UIHeadIconData>	m_allUserHeadDatas 		= new List<UIHeadIconData>();
		#endregion
		
		#region private function
		/// <summary>
		/// Rebuilt on every Open, so ownership reflects the current heroes and fashions. A locked
		/// entry takes its power from a HeroData built from the config id: the hero id for GetHero,
		/// or the fashion's HeroId for GetHeroFashion. Other types keep their previous power, which
		/// starts at 0.
		/// </summary>
		private void Init()
		{
			List<UIHeadIconData> alreadyHaveData = new List<UIHeadIconData>();
			List<UIHeadIconData> doNotHaveData = new List<UIHeadIconData>();
			for(int i=0; i < m_allUserHeadDatas.Count; ++i)
			{
				if (this.CheckHeadIconUnlock(m_allUserHeadDatas[i]))
				{
					alreadyHaveData.Add(m_allUserHeadDatas[i]);
				}
				else
				{
					if (m_allUserHeadDatas[i].UnlockWayContainer.Count > 0)
					{
						HeroData tempHeroData = null;
						HeadIconUnlockType type = m_allUserHeadDatas[i].UnlockWayContainer[0].UnlockType;
						if (type == HeadIconUnlockType.GetHero)
						{
							tempHeroData = new HeroData(m_allUserHeadDatas[i].UnlockWayContainer[0].UnlockValue);
						}
						else if (type == HeadIconUnlockType.GetHeroFashion)
						{
							FashionData tempFashionData = new FashionData(m_allUserHeadDatas[i].UnlockWayContainer[0].UnlockValue);
							tempHeroData = new HeroData(tempFashionData.HeroId);
						}
						if (tempHeroData != null)
						{
							m_allUserHeadDatas[i].HeroFightPower = tempHeroData.FightPower;
						}
					}
					doNotHaveData.Add(m_allUserHeadDatas[i]);
				}
			}
			// Sort uses UIHeadIconData.CompareTo, so the highest fight power comes first.
			alreadyHaveData.Sort();
			doNotHaveData.Sort();
			this.m_alreadyHaveHeadIcon.Setup(alreadyHaveData);
			this.m_doNotHaveHeadIcon.Setup(doNotHaveData);
		}

		#endregion
		
		#region mono behaviors
		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(m_btnClose).onClick = this.OnBtnCloseCallback;
			m_alreadyHaveHeadIcon.OnHeadIconClicked += this.OnAlreadyHaveHeadIconClickedCallback;
			m_doNotHaveHeadIcon.OnHeadIconClicked	+= this.OnDoNotHaveHeadIconClicked;
			// Parsed once here; Init reads this list, so Open relies on Awake having run first.
			m_allUserHeadDatas = this.ParseHeadIconConfig();
		}
		#endregion
		
		#region prase config
		private List<UIHeadIconData> ParseHeadIconConfig()
		{
			List<UIHeadIconData> datas = new List<UIHeadIconData>();
			List<UserHeadObj> configDatas = StaticData.GetList<UserHeadObj>();
			for(int i=0; i < configDatas.Count; ++i)
			{
				UIHeadIconData tempData = new UIHeadIconData();
				List<UnlockIconWay> ways = new List<UnlockIconWay>();
				foreach(string unlockWay in configDatas[i].beblock_conditon)
				{
					// Each condition is "type%value", for example "2%300" gives
					// (HeadIconUnlockType)2 with value 300. A string without '%' or with a
					// non-number makes the index or int.Parse throw.
					string[] splitStr = unlockWay.Split(new char[]{'%'});
					UnlockIconWay way = new UnlockIconWay();
					way.UnlockType	= (HeadIconUnlockType)int.Parse(splitStr[0]);
					way.UnlockValue	= int.Parse(splitStr[1]);
					ways.Add(way);
				}
				tempData.UnlockWayContainer = ways;
				tempData.ID					= configDatas[i].ID;
				tempData.IconName			= configDatas[i].user_head_icon;
				datas.Add(tempData);
			}
			return datas;
		}
		#endregion
		
		#region mis
		/// <summary>
		/// Returns true only when the first condition holds. An unlock also records the
		/// owned hero's fight power as a side effect. An entry with no conditions always counts as
		/// locked.
		/// </summary>
		private bool CheckHeadIconUnlock(UIHeadIconData headData)
		{
			Dictionary<int, HeroData> heroDataContainer = HeroDataManager.Instance.HeroDataDic;
			if (headData.UnlockWayContainer.Count == 0)
			{
				return false;
			}
			switch (headData.UnlockWayContainer[0].UnlockType)
			{
				case HeadIconUnlockType.GetHero:
				{
					if (heroDataContainer.ContainsKey(headData.UnlockWayContainer[0].UnlockValue))
					{
						headData.HeroFightPower = heroDataContainer[headData.UnlockWayContainer[0].UnlockValue].FightPower;
						return true;
					}
					return false;
				}
				case HeadIconUnlockType.GetHeroFashion:
				{
					// This instance is built from the config id only to learn HeroId and
					// FashionID. The player's own copy from DictAllFashion replaces it, and only a
					// permanent one unlocks.
					FashionData tempData = new FashionData(headData.UnlockWayContainer[0].UnlockValue);
					if (!heroDataContainer.ContainsKey(tempData.HeroId))
					{
						return false;
					}
					if (FashionManager.Instance.DictAllFashion.ContainsKey(tempData.FashionID))
					{
						tempData = FashionManager.Instance.DictAllFashion[tempData.FashionID];
						if (tempData.IsPermanent)
						{
							headData.HeroFightPower = heroDataContainer[tempData.HeroId].FightPower;
							return true;
						}
					}
					return false;
				}
				default:
					return false;
			}
		}
		#endregion
		
		#region UI Callback
		private void OnBtnCloseCallback(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			this.Back();
		}
		
		private void OnAlreadyHaveHeadIconClickedCallback(UIHeadIconData data)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// Picking the icon already in use closes the panel without a request.
			if (data.ID == UserManager.Instance.UserInfo.icon)
			{
				this.Back();
				return;
			}
			this.m_currentChoseIcon = data.ID;
			ReqSetIcon request = new ReqSetIcon();
			request.icon = data.ID;
			DOAService.Instance.CallRemote(Command.REQ_SET_ICON, request, Command.RET_SET_ICON, this.RetSetIconCallback);
		}

		private void OnDoNotHaveHeadIconClicked(UIHeadIconData data)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			FashionData tempData = null;
			// GetHero names the hero through its default fashion from config. GetHeroFashion names
			// both the hero and the fashion. Any other type shows no alert.
			switch (data.UnlockWayContainer[0].UnlockType)
			{
				case HeadIconUnlockType.GetHero:
				{
					tempData = FashionTools.GetHeroDefaultFashionFromConfig(data.UnlockWayContainer[0].UnlockValue);
					AlertPup.Instance().AlertOfTextID("Tips_belock_herohead", new object[]{tempData.Name});
					break;
				}
				case HeadIconUnlockType.GetHeroFashion:
				{
					tempData = new FashionData(data.UnlockWayContainer[0].UnlockValue);
					AlertPup.Instance().AlertOfTextID("Tips_belock_herohead_01", new object[]{tempData.Name, tempData.FashionName});
					break;
				}
			}
		}
		#endregion
		
		#region net call back
		private void RetSetIconCallback(byte[] obj)
		{
			MsgPb.RetSetIcon ret = ProtobufHelper.DeSerialize<MsgPb.RetSetIcon>(obj);
			if (ret == null)
			{
				SuperDebug.LogError("error set icon callback : obj = null");
				return;
			}
			// Only success changes state, and it does so in order: apply the icon in UserManager,
			// alert, run the model callback with the id, then close. Failures are only logged, and
			// the panel stays open.
			switch((RetCodeType)ret.retcode)
			{
				case RetCodeType.Success:
				{
					UserManager.Instance.PlayerIconChange(this.m_currentChoseIcon);
					AlertPup.Instance().Alert(TextCsv.Load("Tips_success_head"));
					if (this.m_model != null && this.m_model.OnChangeHeadIconSuccess != null)
					{
						this.m_model.OnChangeHeadIconSuccess(this.m_currentChoseIcon);
					}
   					this.Back();
					break;
				}
				case RetCodeType.ConditionsAreNotSatisfied:
				{
					SuperDebug.LogError("error set icon callback : conditions are not satisfied");
					break;
				}
				case RetCodeType.NoDataInConfig:
				{
					SuperDebug.LogError("error set icon callback : no this data in config");
					break;
				}
				default:
				{
					SuperDebug.LogError("error set icon callback : type of retcode not found:" + ret.retcode);
					break;
				}
			}
		}
		#endregion
		
		#region override function
		public override void Open (PanelModelBase model)
		{
			base.Open (model);
			this.m_model = model as ChangeHeadIconModel;
			// Init runs after the model is stored.
			this.Init();
		}
		#endregion
	}
}
