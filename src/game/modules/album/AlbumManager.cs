/*
 * Keeps the client state of the album feature: the server's album data, per-grid scores from the
 * heroes placed in grids, the attribute bonus each album grants, and red-dot flags for album
 * unlocking and quality breaks. RetAlbumDataResult loads the data and derives lock dots, grades,
 * bonuses, break dots and a flat list of every grid, in that order, before opening the main view.
 * Join, remove, break and unlock requests change that same data in place on success and recount
 * what they touched, and most then dispatch refresh events on the EventBus. A grid's score maps
 * the hero's album fight power through GetScoreByPower, scaled by the album's quality rate, and an
 * album's bonus is its summed grade times a table factor. Many actions act on the current album
 * and grid set by EnterOneAlbum and the UI, and confirmation dialogs defer requests through fields
 * holding the pending hero, grid id or grid.
 */
namespace game.modules.album
{
	using AssemblyCSharp;
	using Assets.Scripts.lib.eventBus;
	using jalvonia.game.common.manager;
	using jalvonia.game.common.network;
	using jalvonia.game.common.ui;
	using jalvonia.game.common.ui.model;
	using game.common;
	using game.common.manager;
	using game.common.timer;
	using game.data;
	using game.modules.gamemain;
	using game.modules.phpcount;
	using MsgPb;
	using System;
	using System.Collections.Generic;

	public class AlbumManager
	{
		private static AlbumManager _instance;
		public UIAlbumMainView UiAlbumMainView;
		private int openLevel;
		/// <summary>
		/// Common album row with the HHMM daily entry window, the level that starts the first-open
		/// period and its length. InitRedDotState loads it, not the constructor, so
		/// GetAlbumCanEnter and HeroLevelUp need that event to have fired.
		/// </summary>
		private AlbumCommonObj albumCommonObj;
		/// <summary>
		/// Fallback red-dot states from the red-dot init data, returned by canUnLock and canBreak
		/// only while no album data is loaded.
		/// </summary>
		private bool _canUnLock;
		private bool _canBreak;
		private List<AlbumQualityObj> _qualityList;
		private List<AlbumObj> _albumObjList;
		private CommonObj _commonObj;
		/// <summary>
		/// Flat references to every grid of every album, filled by LoadAllGrid; the entries are the
		/// same objects as in _albumData, so writing hero_id through this list also changes the
		/// album data.
		/// </summary>
		private List<Grid> _allGridDataList = new List<Grid>();
		/// <summary>
		/// Reused result buffer of GetSelectShowHeroData; every call clears it, so a caller keeping
		/// the list sees it change.
		/// </summary>
		private List<HeroData> _heroList = new List<HeroData>();
		/// <summary>
		/// Heroes picked by GetCanJoinHero, each later given a target grid id by AutoJoin.
		/// </summary>
		private List<AutoJoionHeroData> _autoJoinList = new List<AutoJoionHeroData>();
		/// <summary>
		/// Album id to one score per grid index, written by CountOneAlbumGrade and summed by
		/// GetOneAlbumGrade.
		/// </summary>
		private Dictionary<int, List<float>> _albumGradeValueDic = new Dictionary<int, List<float>>();
		/// <summary>
		/// Album id to bonus percent rounded to one decimal, seeded by InitPropertyDic and
		/// overwritten by CountAlbnumAddProperty.
		/// </summary>
		private Dictionary<int, double> _albumAddPropertyDic = new Dictionary<int, double>();
		/// <summary>
		/// One flag per album whose table type is not 0, in the order of _albumData.data; the
		/// Update methods index by album id % 10 - 1 instead, so the two orders must agree.
		/// </summary>
		private List<bool> _albumLockRedDot = new List<bool>();
		private List<bool> _albumBreakRedDot = new List<bool>();
		private RespAlbumData _albumData;
		private AlbumInfo _curAlbumInfo;
		/// <summary>
		/// Grid the UI is working on; join, remove and the hero sort read it.
		/// </summary>
		private Grid _curGridData;
		/// <summary>
		/// needJoinHeroId and gridId hold the pending join so the parameterless ReqJoinHero can run
		/// as a dialog callback.
		/// </summary>
		private int needJoinHeroId;
		private int gridId;
		/// <summary>
		/// Grid pending unlock, set by UnlockGrid and read by ReqUnlockGrid after confirmation.
		/// </summary>
		private Grid _gridData;

		/// <summary>
		/// Reads the album, quality and common tables; the common album table with the entry times
		/// comes later from InitRedDotState.
		/// </summary>
		public AlbumManager()
		{
			this._qualityList = StaticData.GetList<AlbumQualityObj>();
			this._albumObjList = StaticData.GetList<AlbumObj>();
			this._commonObj = StaticData.GetData<CommonObj>(1);
			return;
		}

		public static AlbumManager Instance
		{
			get
			{
				return _instance ?? (_instance = new AlbumManager());
			}
		}

		/// <summary>
		/// With album data loaded, true when any lock red dot is set; before that, the state from
		/// the red-dot init event.
		/// </summary>
		public bool canUnLock
		{
			get
			{
				if (this._albumData != null)
				{
					return this.GetAllAlbumLockRedDot();
				}
				return this._canUnLock;
			}
		}

		/// <summary>
		/// Recounts the break red dots on every read so bag items and gold are current; falls back
		/// to the init state before data is loaded.
		/// </summary>
		public bool canBreak
		{
			get
			{
				if (this._albumData != null)
				{
					this.CountAlbumBreakRedDot();
					return this.GetAllAlbumBreakRedDot();
				}
				return this._canBreak;
			}
		}

		public RespAlbumData AlbumMainData
		{
			get
			{
				return this._albumData;
			}
		}

		public AlbumInfo CurAlbumInfo
		{
			get
			{
				return this._curAlbumInfo;
			}
			set
			{
				this._curAlbumInfo = value;
			}
		}

		public Grid CurGridData
		{
			get
			{
				return this._curGridData;
			}
			set
			{
				this._curGridData = value;
			}
		}

		public List<Grid> AllGridDataList
		{
			get
			{
				return this._allGridDataList;
			}
		}

		/// <summary>
		/// Fills every grid of the current album with unlock 1 and hero_id 0 using the strongest
		/// heroes of its type that sit in no grid of any album. Example: grid 1 empty, grid 2
		/// filled, grid 3 empty, free heroes A then B: A gets grid 1, B gets grid 3, and two join
		/// requests are sent.
		/// </summary>
		public void AutoJoin()
		{
			int emptyCount = 0;
			for (int i = 0; i < this._curAlbumInfo.grid.Count; i++)
			{
				if (this._curAlbumInfo.grid[i].unlock == 1 && this._curAlbumInfo.grid[i].hero_id == 0)
				{
					emptyCount++;
				}
			}
			if (emptyCount == 0)
			{
				AlertPup.Instance().AlertOfTextID("UI_album_marksure5", new object[0]);
				return;
			}
			// At most emptyCount heroes are picked, so every picked hero finds a grid; the break
			// below stops once the heroes run out.
			this.GetCanJoinHero(emptyCount);
			if (this._autoJoinList.Count <= 0)
			{
				AlertPup.Instance().AlertOfTextID("UI_album_marksure4", new object[0]);
				return;
			}
			int joinIndex = 0;
			for (int i = 0; i < this._curAlbumInfo.grid.Count; i++)
			{
				if (this._curAlbumInfo.grid[i].unlock == 1 && this._curAlbumInfo.grid[i].hero_id == 0)
				{
					if (joinIndex >= this._autoJoinList.Count)
					{
						break;
					}
					this._autoJoinList[joinIndex].GridId = this._curAlbumInfo.grid[i].grid_id;
					joinIndex++;
				}
			}
			// One request per hero; each callback keeps its own hero and grid pair.
			for (int i = 0; i < this._autoJoinList.Count; i++)
			{
				this.ReqJoinHero(this._autoJoinList[i].heroId, this._autoJoinList[i].GridId);
			}
		}

		public void ClearCurAlbumInfo()
		{
			this._curAlbumInfo = null;
			return;
		}

		public void ClearCurGridData()
		{
			this._curGridData = null;
			return;
		}

		/// <summary>
		/// Sets hero_id to 0 on the first grid holding the hero within each album; the break leaves
		/// only the inner loop, so every album is scanned.
		/// </summary>
		private void ClearAlbumHeroData(int HeroId)
		{
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				for (int j = 0; j < this._albumData.data[i].grid.Count; j++)
				{
					if (this._albumData.data[i].grid[j].hero_id == HeroId)
					{
						this._albumData.data[i].grid[j].hero_id = 0;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the grid holding the hero, or null. The break ends only the current album's
		/// scan, so if several albums hold the hero the match from the last one is returned.
		/// </summary>
		private Grid CheckOutHeroCanUse(int heroId)
		{
			Grid found = null;
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				for (int j = 0; j < this._albumData.data[i].grid.Count; j++)
				{
					if (this._albumData.data[i].grid[j].hero_id == heroId)
					{
						found = this._albumData.data[i].grid[j];
						break;
					}
				}
			}
			return found;
		}

		private void CountAllAlbumGrade()
		{
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				this.CountOneAlbumGrade(this._albumData.data[i]);
			}
		}

		/// <summary>
		/// Bonus per album = summed grade × aibum_point_value_k × 100, rounded to one decimal away
		/// from zero; grade 1234 with k 0.0005 gives 61.7. It reads _albumGradeValueDic, so grades
		/// must be counted first.
		/// </summary>
		private void CountAlbnumAddProperty()
		{
			int grade = 0;
			AlbumObj albumObj;
			double property = 0;
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				grade = this.GetOneAlbumGrade(this._albumData.data[i].id);
				albumObj = StaticData.GetData<AlbumObj>(this._albumData.data[i].id);
				property = (double)Math.Round((decimal)(grade * albumObj.aibum_point_value_k * 100f), 1, MidpointRounding.AwayFromZero);
				if (this._albumAddPropertyDic.ContainsKey(this._albumData.data[i].id))
				{
					this._albumAddPropertyDic[this._albumData.data[i].id] = property;
				}
				else
				{
					this._albumAddPropertyDic.Add(this._albumData.data[i].id, property);
				}
			}
		}

		/// <summary>
		/// Rebuilds the break flags by checking bag items and gold against the quality row for each
		/// album's current quality.
		/// </summary>
		public void CountAlbumBreakRedDot()
		{
			if (this._albumData == null)
			{
				return;
			}
			this._albumBreakRedDot.Clear();
			AlbumQualityObj qualityObj = null;
			int itemNum = 0;
			int gold = 0;
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				if (StaticData.GetData<AlbumObj>(this._albumData.data[i].id).album_type == 0)
				{
					continue;
				}
				// Quality 25 yields false without any quality row lookup.
				if (this._albumData.data[i].quality == 25)
				{
					this._albumBreakRedDot.Add(false);
					continue;
				}
				qualityObj = this.GetQuailtyObj(this._albumData.data[i].id, this._albumData.data[i].quality);
				// album_quality_item holds the item id at 0 and the required count at 1; gold is
				// checked against album_quality_coin[1].
				itemNum = BagManager.Instance.GetItemDataByTid(qualityObj.album_quality_item[0]).num;
				gold = UserManager.Instance.UserInfo.gold;
				if (itemNum >= qualityObj.album_quality_item[1] && gold >= qualityObj.album_quality_coin[1])
				{
					this._albumBreakRedDot.Add(true);
				}
				else
				{
					this._albumBreakRedDot.Add(false);
				}
			}
		}

		/// <summary>
		/// Marks an album whose unlock value is 1; UnlockOneAlbum sets 2 on success, which clears
		/// the mark.
		/// </summary>
		private void CountAlbumLockRedDot()
		{
			this._albumLockRedDot.Clear();
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				if (StaticData.GetData<AlbumObj>(this._albumData.data[i].id).album_type == 0)
				{
					continue;
				}
				if (this._albumData.data[i].unlock == 1)
				{
					this._albumLockRedDot.Add(true);
				}
				else
				{
					this._albumLockRedDot.Add(false);
				}
			}
		}

		/// <summary>
		/// An occupied grid scores its hero's AlbumFightPower through GetScoreByPower with the
		/// quality rate, an empty one 0. A new album's list starts with three zero slots and grid i
		/// writes slot i.
		/// </summary>
		private void CountOneAlbumGrade(AlbumInfo _info)
		{
			float score = 0;
			for (int i = 0; i < _info.grid.Count; i++)
			{
				if (_info.grid[i].hero_id > 0)
				{
					HeroData heroData = HeroDataManager.Instance.HeroDataDic[_info.grid[i].hero_id];
					score = this.GetScoreByPower(_info.id, heroData.AlbumFightPower, true);
				}
				else
				{
					score = 0;
				}
				if (this._albumGradeValueDic.ContainsKey(_info.id))
				{
					this._albumGradeValueDic[_info.id][i] = score;
				}
				else
				{
					this._albumGradeValueDic.Add(_info.id, new List<float> { 0f, 0f, 0f });
					this._albumGradeValueDic[_info.id][i] = score;
				}
			}
		}

		/// <summary>
		/// GetAlbumCanEnter reads _albumData.time and the common table, so album data must already
		/// be loaded, for example by GetAlbumMainData. The reply goes to RetAlbumDataResult, which
		/// derives all state and opens the main view.
		/// </summary>
		public void OpenAlbumMainView()
		{
			if (this.GetAlbumCanEnter().canEnter)
			{
				ReqAlbumData request = new ReqAlbumData();
				request.flush = 0;
				DOAService.Instance.CallRemote<ReqAlbumData>(Command.REQ_ALBUM_DATA, request, Command.RESP_ALBUM_DATA, new Action<byte[]>(this.RetAlbumDataResult));
			}
			else
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_23", new object[0]));
			}
		}

		/// <summary>
		/// Refresh with flush 1: replaces _albumData and recounts only the lock red dots, leaving
		/// grades, bonuses and the flat grid list as they were.
		/// </summary>
		public void GetAlbumMainData()
		{
			ReqAlbumData request = new ReqAlbumData();
			request.flush = 1;
			DOAService.Instance.CallRemote<ReqAlbumData>(Command.REQ_ALBUM_DATA, request, Command.RESP_ALBUM_DATA, new Action<byte[]>(msg =>
			{
				this._albumData = ProtobufHelper.DeSerialize<RespAlbumData>(msg);
				this.CountAlbumLockRedDot();
			}));
		}

		/// <summary>
		/// Sets the current album that join, remove, break and grid unlock requests act on.
		/// </summary>
		public void EnterOneAlbum(int albumId)
		{
			AlbumModuleModel model1 = new AlbumModuleModel();
			model1.albumId = albumId;
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.albumModuleView, model1);
			this._curAlbumInfo = this.GetAlbumInfoById(albumId);
			return;
		}

		public void OpenLevelUpView()
		{
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.albumLevelUpView, (PanelModelBase)null);
		}

		/// <summary>
		/// For attack, defence and hp only, adds the bonus of every album whose type equals the
		/// hero's career or sex + 4. Stored values are percents, so bonuses 61.7 and 12.3 give 0.74
		/// as the first element; the second is 0.
		/// </summary>
		public double[] GetAddPropertyByHeroId(int heroId, AttributeType type)
		{
			HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
			double total = 0;
			if (type == AttributeType.attack || type == AttributeType.defence || type == AttributeType.hp)
			{
				for (int i = 0; i < this._albumObjList.Count; i++)
				{
					if (this._albumObjList[i].album_type == heroObj.career)
					{
						total += this.GetOneAlbumAddProperty(this._albumObjList[i].ID);
					}
					if (this._albumObjList[i].album_type == heroObj.sex + 4)
					{
						total += this.GetOneAlbumAddProperty(this._albumObjList[i].ID);
					}
				}
			}
			double[] result = new double[] { total / 100, 0 };
			return result;
		}

		/// <summary>
		/// Appends without clearing; RetAlbumDataResult clears the list first so grids are not
		/// duplicated.
		/// </summary>
		private void LoadAllGrid()
		{
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				for (int j = 0; j < this._albumData.data[i].grid.Count; j++)
				{
					this._allGridDataList.Add(this._albumData.data[i].grid[j]);
				}
			}
		}

		/// <summary>
		/// Linear search of the flat grid list; null when the id is absent, as before the first
		/// RetAlbumDataResult.
		/// </summary>
		public MsgPb.Grid GetGirdDataById(int gridId)
		{
			Grid found = null;
			for (int i = 0; i < this._allGridDataList.Count; i++)
			{
				if (this._allGridDataList[i].grid_id == gridId)
				{
					found = this._allGridDataList[i];
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// First grid holding the hero across all albums, or null; GetCanJoinHero treats null as a
		/// free hero.
		/// </summary>
		public MsgPb.Grid GetGirdDataByHeroId(int heroId)
		{
			Grid found = null;
			for (int i = 0; i < this._allGridDataList.Count; i++)
			{
				if (this._allGridDataList[i].hero_id == heroId)
				{
					found = this._allGridDataList[i];
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// Requires album data to be loaded; null when the id is not in it.
		/// </summary>
		public MsgPb.AlbumInfo GetAlbumInfoById(int albumId)
		{
			AlbumInfo found = null;
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				if (this._albumData.data[i].id == albumId)
				{
					found = this._albumData.data[i];
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// The index follows the break flag order, which counts only albums of non-zero type.
		/// </summary>
		public bool GetOneAlbumBreakRedDot(int index)
		{
			return this._albumBreakRedDot[index];
		}

		public bool GetAllAlbumBreakRedDot()
		{
			for (int i = 0; i < this._albumBreakRedDot.Count; i++)
			{
				if (this._albumBreakRedDot[i])
				{
					return true;
				}
			}
			return false;
		}

		public bool GetAllAlbumLockRedDot()
		{
			for (int i = 0; i < this._albumLockRedDot.Count; i++)
			{
				if (this._albumLockRedDot[i])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Table times are HHMM integers: 1930 becomes 19 × 3600 + 30 × 60 = 70200 seconds of the
		/// day. Outside a first-open period, entry runs from start up to but not including end, and
		/// lastTime counts to today's end: window 1200–1400 at 13:15 gives canEnter true and
		/// lastTime 2700.
		/// </summary>
		public AlbumOpenData GetAlbumCanEnter()
		{
			AlbumOpenData openData = new AlbumOpenData();
			int now = ServerTime.Instance.GetTime();
			DateTime nowTime = TimeUtils.GetTime(now);
			int nowSeconds = nowTime.Hour * 3600 + nowTime.Minute * 60 + nowTime.Second;
			int startSeconds = this.albumCommonObj.album_start_time / 100 * 3600 + this.albumCommonObj.album_start_time % 100 * 60;
			int endSeconds = this.albumCommonObj.album_end_time / 100 * 3600 + this.albumCommonObj.album_end_time % 100 * 60;
			// Today's end time without seconds, matching endSeconds, used for the countdowns.
			DateTime endTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, this.albumCommonObj.album_end_time / 100, this.albumCommonObj.album_end_time % 100, 0);
			// A positive time is a first-open deadline. Until it passes, entry is always allowed.
			if (this._albumData.time > now)
			{
				openData.canEnter = true;
				DateTime firstEndTime = TimeUtils.GetTime(this._albumData.time);
				int firstEndSeconds = firstEndTime.Hour * 3600 + firstEndTime.Minute * 60 + firstEndTime.Second;
				// A deadline whose time of day lies in the daily window counts down to today's end
				// time; when the second condition holds, the countdown runs to the deadline
				// itself; otherwise only a warning is logged and lastTime keeps its default.
				if (firstEndSeconds >= startSeconds && firstEndSeconds <= endSeconds)
				{
					SuperDebug.LogWarning(" ///首次开启结束时间 在 正常开始期间内  //正常结束时间点 - 当前时间点");
					openData.lastTime = (int)(endTime - nowTime).TotalSeconds;
				}
				else if (this._albumData.time < startSeconds || this._albumData.time > endSeconds)
				{
					SuperDebug.LogWarning("  //首次开启结束时间不在正常期间内  首次开启结束时间 - 当前时间");
					openData.lastTime = this._albumData.time - now;
				}
				else
				{
					SuperDebug.LogWarning("存在没有考虑到的情况");
				}
			}
			else if (nowSeconds >= startSeconds && nowSeconds < endSeconds)
			{
				openData.canEnter = true;
				openData.lastTime = (int)(endTime - nowTime).TotalSeconds;
			}
			else
			{
				openData.canEnter = false;
			}
			return openData;
		}

		/// <summary>
		/// Heroes allowed in the current album: career equal to the type for types 1–4, sex 1 for
		/// type 5, sex 2 for type 6; any other type, or no current album, gives an empty list.
		/// </summary>
		public List<HeroData> GetSelectShowHeroData()
		{
			this._heroList.Clear();
			List<HeroData> allHeroes = HeroDataManager.Instance.HeroDataList;
			if (this._curAlbumInfo != null)
			{
				AlbumObj albumObj = StaticData.GetData<AlbumObj>(this._curAlbumInfo.id);
				if (albumObj.album_type > 0 && albumObj.album_type <= 4)
				{
					for (int i = 0; i < allHeroes.Count; i++)
					{
						if (allHeroes[i].Career == albumObj.album_type)
						{
							this._heroList.Add(allHeroes[i]);
						}
					}
				}
				else if (albumObj.album_type == 5)
				{
					for (int i = 0; i < allHeroes.Count; i++)
					{
						if (allHeroes[i].Sex == 1)
						{
							this._heroList.Add(allHeroes[i]);
						}
					}
				}
				else if (albumObj.album_type == 6)
				{
					for (int i = 0; i < allHeroes.Count; i++)
					{
						if (allHeroes[i].Sex == 2)
						{
							this._heroList.Add(allHeroes[i]);
						}
					}
				}
				this.SortHeroList(this._heroList);
			}
			return this._heroList;
		}

		/// <summary>
		/// Sorts by SaveFightPower, then quality, star and level, all descending, after calling
		/// ResetFightPower on each hero. The hero in the current grid, if listed, is then moved to
		/// index 0.
		/// </summary>
		private void SortHeroList(List<HeroData> heroDataList)
		{
			for (int i = 0; i < heroDataList.Count; i++)
			{
				heroDataList[i].ResetFightPower();
			}
			heroDataList.Sort((x, y) =>
			{
				if (x.SaveFightPower != y.SaveFightPower)
				{
					return x.SaveFightPower > y.SaveFightPower ? -1 : 1;
				}
				if (x.GetQuality() != y.GetQuality())
				{
					return x.GetQuality() > y.GetQuality() ? -1 : 1;
				}
				if (x.Star != y.Star)
				{
					return x.Star > y.Star ? -1 : 1;
				}
				if (x.Level != y.Level)
				{
					return x.Level > y.Level ? -1 : 1;
				}
				return 0;
			});
			if (this._curGridData != null)
			{
				HeroData currentHero = null;
				for (int i = 0; i < heroDataList.Count; i++)
				{
					if (heroDataList[i].ID == this._curGridData.hero_id)
					{
						currentHero = heroDataList[i];
						heroDataList.RemoveAt(i);
						break;
					}
				}
				if (currentHero != null)
				{
					heroDataList.Insert(0, currentHero);
				}
			}
		}

		/// <summary>
		/// Takes the first num heroes in sorted order that sit in no grid of any album; GridId
		/// stays 0 until AutoJoin assigns one.
		/// </summary>
		private void GetCanJoinHero(int num)
		{
			this._autoJoinList.Clear();
			List<HeroData> heroes = this.GetSelectShowHeroData();
			int added = 0;
			for (int i = 0; i < heroes.Count; i++)
			{
				if (added >= num)
				{
					break;
				}
				Grid grid = this.GetGirdDataByHeroId(heroes[i].ID);
				if (grid == null)
				{
					AutoJoionHeroData joinData = new AutoJoionHeroData();
					joinData.GridId = 0;
					joinData.heroId = heroes[i].ID;
					this._autoJoinList.Add(joinData);
					added++;
				}
			}
		}

		/// <summary>
		/// Thresholds are checked from index 2 down with strict comparison: with thresholds 100,
		/// 200 and 300, grades 250 and 300 both give q02.
		/// </summary>
		public string GetGradeImageName(int gradeValue)
		{
			if (gradeValue > this._commonObj.album_score_observe[2])
			{
				return "q01";
			}
			if (gradeValue > this._commonObj.album_score_observe[1])
			{
				return "q02";
			}
			if (gradeValue > this._commonObj.album_score_observe[0])
			{
				return "q03";
			}
			return "q04";
		}

		/// <summary>
		/// Counts set lock flags; the list must have been counted first.
		/// </summary>
		public int GetAlbumLockCount()
		{
			int count = 0;
			for (int i = 0; i < this._albumLockRedDot.Count; i++)
			{
				if (this._albumLockRedDot[i])
				{
					count++;
				}
			}
			return count;
		}

		public int GetAlbumBreakCount()
		{
			int count = 0;
			for (int i = 0; i < this._albumBreakRedDot.Count; i++)
			{
				if (this._albumBreakRedDot[i])
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Returns 0 for an album with no stored bonus.
		/// </summary>
		public double GetOneAlbumAddProperty(int albumId)
		{
			if (this._albumAddPropertyDic.ContainsKey(albumId))
			{
				return this._albumAddPropertyDic[albumId];
			}
			return 0;
		}

		/// <summary>
		/// Sum of the album's grid scores, truncated toward zero: 120.6 + 80.7 gives 201; 0 for an
		/// unknown album.
		/// </summary>
		public int GetOneAlbumGrade(int albumId)
		{
			float total = 0;
			if (this._albumGradeValueDic.ContainsKey(albumId))
			{
				List<float> grades = this._albumGradeValueDic[albumId];
				for (int i = 0; i < grades.Count; i++)
				{
					total += grades[i];
				}
			}
			return (int)total;
		}

		public bool GetOneAlbumLockRedDot(int index)
		{
			return this._albumLockRedDot[index];
		}

		/// <summary>
		/// 0 when the album has no scores yet; index must be below that album's slot count.
		/// </summary>
		public float GetOneGridGrade(int albumId, int index)
		{
			float grade = 0;
			if (this._albumGradeValueDic.ContainsKey(albumId))
			{
				grade = this._albumGradeValueDic[albumId][index];
			}
			return grade;
		}

		/// <summary>
		/// No break, so the last matching row wins; null when none matches.
		/// </summary>
		public AlbumQualityObj GetQuailtyObj(int albumId, int qualityId)
		{
			AlbumQualityObj found = null;
			for (int i = 0; i < this._qualityList.Count; i++)
			{
				if (this._qualityList[i].album_id == albumId && this._qualityList[i].album_quality_id == qualityId)
				{
					found = this._qualityList[i];
				}
			}
			return found;
		}

		/// <summary>
		/// Piecewise-linear curve: thresholds in aibum_return_value, one slope per segment in
		/// aibum_return_value_k, the last slope applying past the last threshold. Thresholds 0,
		/// 1000, 3000 with slopes 0.1, 0.05, 0.01 give 100 + 50 = 150 for power 2000 and 100 + 100
		/// + 20 = 220 for power 5000. A quality value of 20 turns 220 into 264.
		/// </summary>
		public float GetScoreByPower(int albumId, int power, bool addAlbumRate = true)
		{
			AlbumInfo albumInfo = this.GetAlbumInfoById(albumId);
			// The quality row is looked up even when the rate is skipped, so album data must be
			// loaded.
			AlbumQualityObj qualityObj = this.GetQuailtyObj(albumId, albumInfo.quality);
			AlbumObj albumObj = StaticData.GetData<AlbumObj>(albumId);
			float score = 0;
			for (int i = 0; i < albumObj.aibum_return_value.Length; i++)
			{
				if (i == 0)
				{
					continue;
				}
				if (power >= albumObj.aibum_return_value[i])
				{
					score += (albumObj.aibum_return_value[i] - albumObj.aibum_return_value[i - 1]) * albumObj.aibum_return_value_k[i - 1];
					// Only the last threshold adds the open-ended tail, which reads the slope at
					// the same index, so the slope array needs one entry per threshold.
					if (i == albumObj.aibum_return_value.Length - 1 && power > albumObj.aibum_return_value[i])
					{
						score += (power - albumObj.aibum_return_value[i]) * albumObj.aibum_return_value_k[i];
					}
				}
				else
				{
					score += (power - albumObj.aibum_return_value[i - 1]) * albumObj.aibum_return_value_k[i - 1];
					break;
				}
			}
			if (addAlbumRate)
			{
				score *= 1f + qualityObj.album_quality_value / 100f;
			}
			return score;
		}

		/// <summary>
		/// On a level change, a player reaching exactly album_level starts a first-open period
		/// ending album_until_time after the current server time. Lock flags are rebuilt with a
		/// rule unlike CountAlbumLockRedDot: an album with unlock 0 is marked once the level meets
		/// its requirement. If any flag is set and entry is allowed, the main view red dot is
		/// refreshed.
		/// </summary>
		private void HeroLevelUp(SimpleEvent se)
		{
			if (this._albumData == null)
			{
				return;
			}
			if (UserManager.Instance.UserInfo.level == this.albumCommonObj.album_level)
			{
				// Set before GetAlbumCanEnter below, so the new period already counts in this
				// call.
				this._albumData.time = ServerTime.Instance.GetTime() + this.albumCommonObj.album_until_time;
			}
			AlbumObj albumObj = null;
			int needLevel = 0;
			this._albumLockRedDot.Clear();
			for (int i = 0; i < this._albumData.data.Count; i++)
			{
				if (StaticData.GetData<AlbumObj>(this._albumData.data[i].id).album_type == 0)
				{
					continue;
				}
				albumObj = StaticData.GetData<AlbumObj>(this._albumData.data[i].id);
				// The required level is the number after the first '%' of the first condition,
				// e.g. 3%25 gives 25.
				needLevel = Convert.ToInt32(albumObj.aibum_condition[0].Split(new char[] { '%' })[1]);
				if (this._albumData.data[i].unlock == 0 && UserManager.Instance.UserInfo.level >= needLevel)
				{
					this._albumLockRedDot.Add(true);
				}
				else
				{
					this._albumLockRedDot.Add(false);
				}
			}
			// canUnLock reads the flags just rebuilt, since _albumData is not null here.
			if (this.canUnLock && this.GetAlbumCanEnter().canEnter)
			{
				for (int i = 0; i < this._albumLockRedDot.Count; i++)
				{
					SuperDebug.LogWarning(this._albumLockRedDot[i]);
				}
				SimpleEvent event1 = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
				event1.data = new object[] { MainViewRedDotType.BattleTeamRedDot };
				EventBus.Instance.Dispatch(event1);
			}
		}

		/// <summary>
		/// The only place albumCommonObj is loaded; it must run before GetAlbumCanEnter or
		/// HeroLevelUp use it.
		/// </summary>
		private void InitRedDotState(SimpleEvent se)
		{
			this._canUnLock = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.AlbumUnLock);
			this._canBreak = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.AlbumBreak);
			this.albumCommonObj = StaticData.GetData<AlbumCommonObj>(1);
			return;
		}

		/// <summary>
		/// Without this call the common album table is never loaded and level changes are ignored.
		/// </summary>
		public void InitEvent()
		{
			EventBus.Instance.Add("RED_DOT_STATE_DATA_INIT_FINISH", new Action<SimpleEvent>(this.InitRedDotState));
			EventBus.Instance.Add("USER_LV_CHANGE", new Action<SimpleEvent>(this.HeroLevelUp));
			return;
		}

		/// <summary>
		/// Rounds server percents to one decimal away from zero, 12.35 becoming 12.4;
		/// CountAlbnumAddProperty later overwrites entries for the albums it counts.
		/// </summary>
		public void InitPropertyDic(List<AlbumPercent> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				double percent = (double)Math.Round((decimal)list[i].percent, 1, MidpointRounding.AwayFromZero);
				if (this._albumAddPropertyDic.ContainsKey(list[i].id))
				{
					this._albumAddPropertyDic[list[i].id] = percent;
				}
				else
				{
					this._albumAddPropertyDic.Add(list[i].id, percent);
				}
			}
		}

		/// <summary>
		/// Stores hero and target grid for the parameterless ReqJoinHero, then asks for
		/// confirmation when the move displaces a hero or takes the hero from another grid; a free
		/// hero going to an empty grid is sent directly.
		/// </summary>
		public void JoinHeroToGrid(int heroid)
		{
			this.needJoinHeroId = heroid;
			this.gridId = this._curGridData.grid_id;
			Grid usedGrid = this.CheckOutHeroCanUse(heroid);
			if (usedGrid == null)
			{
				if (this._curGridData.hero_id > 0)
				{
					CommonUITool.ShowCommonDialog("text_common_title", TextCsv.Load("UI_album_marksure1", new object[0]), "UI_button_common_2", new Action(this.ReqJoinHero), true, "UI_button_common_3", null, null);
				}
				else
				{
					this.ReqJoinHero();
				}
			}
			else
			{
				// The message names the album holding the hero and its grid number from grid_id %
				// 10, so grid 10023 shows as 3; the text differs by whether the target grid is
				// occupied.
				AlbumListObj listObj = StaticData.GetData<AlbumListObj>(usedGrid.grid_id);
				AlbumObj albumObj = StaticData.GetData<AlbumObj>(listObj.album_belong);
				string message = string.Empty;
				if (this._curGridData.hero_id > 0)
				{
					message = TextCsv.Load("UI_album_marksure6", new object[] { TextCsv.Load(albumObj.aibum_name, new object[0]), GameTextConst.GetCnNumText(usedGrid.grid_id % 10) });
				}
				else
				{
					message = TextCsv.Load("UI_album_marksure3", new object[] { TextCsv.Load(albumObj.aibum_name, new object[0]), GameTextConst.GetCnNumText(usedGrid.grid_id % 10) });
				}
				CommonUITool.ShowCommonDialog("text_common_title", message, "UI_button_common_2", new Action(this.ReqJoinHero), true, "UI_button_common_3", null, null);
			}
		}

		/// <summary>
		/// On success the state is derived in order: lock dots, grades, bonuses (which read the
		/// grades), break dots, then the flat grid list, and the main view opens with
		/// curClickAlbumIndex -1. On failure _albumData still holds the failed reply.
		/// </summary>
		private void RetAlbumDataResult(byte[] msg)
		{
			this._allGridDataList.Clear();
			this._albumData = ProtobufHelper.DeSerialize<RespAlbumData>(msg);
			if (this._albumData.res_code == 0)
			{
				this.CountAlbumLockRedDot();
				this.CountAllAlbumGrade();
				this.CountAlbnumAddProperty();
				this.CountAlbumBreakRedDot();
				this.LoadAllGrid();
				AlbumMainModel model = new AlbumMainModel();
				model.curClickAlbumIndex = -1;
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.albumMainView, model);
			}
			else
			{
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_23", new object[0]));
			}
		}

		/// <summary>
		/// Join used by AutoJoin: the callback uses the captured hero and grid ids, unlike the
		/// field-based overload. The grid is found in the flat list, which RetAlbumDataResult must
		/// have filled; only the current album is regraded.
		/// </summary>
		private void ReqJoinHero(int heroId, int gridId)
		{
			ReqAlbumHeroJoin join1 = new ReqAlbumHeroJoin();
			join1.id = this._curAlbumInfo.id;
			join1.grid_id = gridId;
			join1.hero_id = heroId;
			DOAService.Instance.CallRemote<ReqAlbumHeroJoin>(Command.REQ_ALBUM_HERO_JOIN, join1, Command.RESP_ALBUM_HERO_JOIN, new Action<byte[]>(data =>
			{
				RespAlbumHeroJoin resp = ProtobufHelper.DeSerialize<RespAlbumHeroJoin>(data);
				if (resp.res_code == 0)
				{
					SuperDebug.Log(gridId);
					this.GetGirdDataById(gridId).hero_id = heroId;
					this.CountOneAlbumGrade(this._curAlbumInfo);
					this.CountAlbnumAddProperty();
					EventBus.Instance.Dispatch("RefreshModuelView");
					EventBus.Instance.Dispatch("FightPowerChange");
				}
			}));
		}

		/// <summary>
		/// Field-based join, called directly or as a dialog callback; the reply reads
		/// needJoinHeroId and _curGridData as they are when it arrives.
		/// </summary>
		private void ReqJoinHero()
		{
			ReqAlbumHeroJoin join1 = new ReqAlbumHeroJoin();
			join1.id = this._curAlbumInfo.id;
			join1.grid_id = this.gridId;
			join1.hero_id = this.needJoinHeroId;
			DOAService.Instance.CallRemote<ReqAlbumHeroJoin>(Command.REQ_ALBUM_HERO_JOIN, join1, Command.RESP_ALBUM_HERO_JOIN, new Action<byte[]>(data =>
			{
				RespAlbumHeroJoin resp = ProtobufHelper.DeSerialize<RespAlbumHeroJoin>(data);
				if (resp.res_code != 0)
				{
					return;
				}
				AlertPup.Instance().AlertOfTextID("Tips_album_operation_success", new object[0]);
				// The old grid is looked up and cleared before the current grid is set; in the
				// other order the lookups would also match the new placement. An old grid in
				// another album causes that album to be regraded too.
				Grid oldGrid = this.CheckOutHeroCanUse(this.needJoinHeroId);
				if (oldGrid != null)
				{
					this.ClearAlbumHeroData(this.needJoinHeroId);
					int oldAlbumId = StaticData.GetData<AlbumListObj>(oldGrid.grid_id).album_belong;
					if (oldAlbumId != this._curAlbumInfo.id)
					{
						SuperDebug.LogWarning("本来：" + oldAlbumId + "   现在+" + this._curAlbumInfo.id);
						this.CountOneAlbumGrade(this.GetAlbumInfoById(oldAlbumId));
					}
				}
				this._curGridData.hero_id = this.needJoinHeroId;
				this.CountOneAlbumGrade(this._curAlbumInfo);
				this.CountAlbnumAddProperty();
				EventBus.Instance.Dispatch("RefreshModuelView");
				EventBus.Instance.Dispatch("FightPowerChange");
				if (ModuleVoAssemble.albumSelectHeroView.State == 1)
				{
					DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.albumSelectHeroView);
				}
			}));
		}

		/// <summary>
		/// Uses _curGridData for the request; on success that grid is emptied locally, its album
		/// regraded and the selection view closed.
		/// </summary>
		public void ReqRemoveHero(int heroId)
		{
			ReqAlbumHeroLeave leave1 = new ReqAlbumHeroLeave();
			leave1.id = this._curAlbumInfo.id;
			leave1.grid_id = this._curGridData.grid_id;
			leave1.hero_id = heroId;
			DOAService.Instance.CallRemote<ReqAlbumHeroLeave>(Command.REQ_ALBUM_HERO_LEAVE, leave1, Command.RESP_ALBUM_HERO_LEAVE, new Action<byte[]>(data =>
			{
				RespAlbumHeroLeave resp = ProtobufHelper.DeSerialize<RespAlbumHeroLeave>(data);
				if (resp.res_code == 0)
				{
					AlertPup.Instance().AlertOfTextID("Tips_album_operation_success1", new object[0]);
					this._curGridData.hero_id = 0;
					this.CountOneAlbumGrade(this._curAlbumInfo);
					this.CountAlbnumAddProperty();
					EventBus.Instance.Dispatch("RefreshModuelView");
					EventBus.Instance.Dispatch("FightPowerChange");
					DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.albumSelectHeroView);
				}
			}));
		}

		/// <summary>
		/// On success quality rises by one locally; grades are recounted because the quality rate
		/// in GetScoreByPower changes, and break dots because the next quality row sets new costs.
		/// </summary>
		public void ReqUpGradeAlbum()
		{
			ReqAlbumBreak break1 = new ReqAlbumBreak();
			break1.id = this._curAlbumInfo.id;
			DOAService.Instance.CallRemote<ReqAlbumBreak>(Command.REQ_ALBUM_BREAK, break1, Command.RESP_ALBUM_BREAK, new Action<byte[]>(data =>
			{
				RespAlbumBreak resp = ProtobufHelper.DeSerialize<RespAlbumBreak>(data);
				if (resp.res_code == 0)
				{
					this._curAlbumInfo.quality += 1;
					this.CountOneAlbumGrade(this._curAlbumInfo);
					this.CountAlbumBreakRedDot();
					this.CountAlbnumAddProperty();
					EventBus.Instance.Dispatch("RefreshModuelView");
					EventBus.Instance.Dispatch("RefreshLevelUpView");
					EventBus.Instance.Dispatch("FightPowerChange");
				}
			}));
		}

		/// <summary>
		/// album_list_condition[1] is the cost UnlockGrid compared with the ticket balance, passed
		/// on to DiamondCost; on success the grid gets unlock 1, which AutoJoin treats as usable.
		/// </summary>
		private void ReqUnlockGrid()
		{
			ReqAlbumGridUnlock unlock1 = new ReqAlbumGridUnlock();
			unlock1.id = this._curAlbumInfo.id;
			unlock1.grid_id = this._gridData.grid_id;
			DOAService.Instance.CallRemote<ReqAlbumGridUnlock>(Command.REQ_ALBUM_GRID_UNLOCK, unlock1, Command.RESP_ALBUM_GRID_UNLOCK, new Action<byte[]>(data =>
			{
				// The diamond cost is reported only when the response succeeds.
				RespAlbumGridUnlock resp = ProtobufHelper.DeSerialize<RespAlbumGridUnlock>(data);
				if (resp.res_code == 0)
				{
					AlbumListObj listObj = StaticData.GetData<AlbumListObj>(this._gridData.grid_id);
					SuperDebug.Log(listObj.album_list_condition[1]);
					PhpCountManager.Instance.DiamondCost(50, listObj.album_list_condition[1]);
					AlertPup.Instance().AlertOfTextID("Tips_album_operation_success2", new object[0]);
					this._gridData.unlock = 1;
					EventBus.Instance.Dispatch("RefreshModuelView");
				}
			}));
		}

		/// <summary>
		/// Confirms when the ticket balance covers album_list_condition[1], showing that cost;
		/// otherwise opens the charge view and sends nothing.
		/// </summary>
		public void UnlockGrid(Grid gridData)
		{
			this._gridData = gridData;
			AlbumListObj obj1 = StaticData.GetData<AlbumListObj>(this._gridData.grid_id);
			if (UserManager.Instance.UserInfo.ticket >= obj1.album_list_condition[1])
			{
				CommonUITool.ShowCommonDialog("text_common_title", TextCsv.Load("UI_album_marksure2", new object[] { obj1.album_list_condition[1] }), "UI_button_common_2", new Action(this.ReqUnlockGrid), true, "UI_button_common_3", null, null);
			}
			else
			{
				WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, new object[] { true });
			}
		}

		/// <summary>
		/// On success the album's unlock becomes 2, which clears its lock dot; callBack runs only
		/// on success and may be null.
		/// </summary>
		public void UnlockOneAlbum(int albumId, Action callBack)
		{
			ReqAlbumUnlock unlock1 = new ReqAlbumUnlock();
			unlock1.id = albumId;
			DOAService.Instance.CallRemote<ReqAlbumUnlock>(Command.REQ_ALBUM_UNLOCK, unlock1, Command.RESP_ALBUM_UNLOCK, new Action<byte[]>(data =>
			{
				RespAlbumUnlock resp = ProtobufHelper.DeSerialize<RespAlbumUnlock>(data);
				if (resp.res_code != 0)
				{
					return;
				}
				for (int i = 0; i < this._albumData.data.Count; i++)
				{
					if (this._albumData.data[i].id == albumId)
					{
						this._albumData.data[i].unlock = 2;
						this.UpdateOneAlbumLockRedDot(this._albumData.data[i]);
						break;
					}
				}
				if (callBack != null)
				{
					callBack();
				}
			}));
		}

		/// <summary>
		/// Updates one flag in place at slot album id % 10 - 1, so album 103 maps to index 2.
		/// </summary>
		private void UpdateOneAlbumBreakRedDot(AlbumInfo info)
		{
			AlbumQualityObj qualityObj = this.GetQuailtyObj(info.id, info.quality);
			int itemNum = BagManager.Instance.GetItemDataByTid(qualityObj.album_quality_item[0]).num;
			int gold = UserManager.Instance.UserInfo.gold;
			int index = info.id % 10 - 1;
			if (itemNum >= qualityObj.album_quality_item[1] && gold >= qualityObj.album_quality_coin[1])
			{
				this._albumBreakRedDot[index] = true;
			}
			else
			{
				this._albumBreakRedDot[index] = false;
			}
		}

		/// <summary>
		/// Same slot rule as the break flags; after UnlockOneAlbum sets unlock 2, the flag becomes
		/// false.
		/// </summary>
		private void UpdateOneAlbumLockRedDot(AlbumInfo info)
		{
			int index = info.id % 10 - 1;
			if (info.unlock == 1)
			{
				this._albumLockRedDot[index] = true;
			}
			else
			{
				this._albumLockRedDot[index] = false;
			}
		}
	}
}
