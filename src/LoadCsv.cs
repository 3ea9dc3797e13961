/*
 * Turns one binary blob into a set of lookup tables, one per record type, and returns them keyed
 * by each type's System.Type. The blob is read strictly in sequence: for every type, a 4-byte row
 * count comes first, then that many records, each parsed by the matching X_c.Init helper, which
 * fills a new object straight from the shared BinaryReader. Each object is stored in a
 * Dictionary<int, X> under its ID, and that dictionary goes into the outer map under typeof(X).
 * The blocks carry no markers or lengths, so they must run in exactly the order the data was
 * written.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using game.CsvObj;

/// <summary>
/// Has no fields or instance state; the single static Init does all the work, so each call builds
/// fresh dictionaries that share nothing with an earlier call.
/// </summary>
public class LoadCsv{

	/// <summary>
	/// Takes the whole table blob and returns a map from record type to an IDictionary that is
	/// really a Dictionary&lt;int, ThatType&gt;. Any exception from reading, parsing or a duplicate
	/// key escapes from here, so the caller gets either every table or none.
	/// </summary>
	public static Dictionary<System.Type, IDictionary> Init(byte[] _bytes){

		// Reading starts at position 0 of _bytes and moves only forward; a null _bytes makes the
		// MemoryStream constructor throw ArgumentNullException before anything is read.
		MemoryStream stream = new MemoryStream(_bytes);  
		// Every ReadInt32 below takes four bytes in little-endian order, so the bytes 03 00 00 00
		// give a count of 3; if fewer than four bytes remain, it throws EndOfStreamException.
		BinaryReader reader = new BinaryReader(stream);
		// Each block adds one distinct typeof(...) key to this map, so dic.Add never sees a
		// duplicate Type within one call.
		Dictionary<System.Type, IDictionary> dic = new Dictionary<System.Type, IDictionary>();

		//----------AchievementObj---------
		Dictionary<int, AchievementObj> tempKeyDic_AchievementObj = new Dictionary<int, AchievementObj>();
		// _max is read once in the loop initializer, at the current stream position, here the very
		// start. A count of 3 runs _ii through 0, 1 and 2; a count of 0 or a negative value skips
		// the body and leaves this table empty.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			// Each row gets its own new instance, so no two dictionary values share an object;
			// Init fills it in place and returns nothing.
			AchievementObj obj = new AchievementObj();
			// AchievementObj_c.Init moves the reader forward by one record. Wherever it stops is
			// where the next row, or the next table's count, is read from.
			global::AchievementObj_c.Init(obj, reader);
			// obj.ID is read only after Init, so Init must set it. Dictionary.Add throws
			// ArgumentException on a repeated ID, which aborts the whole load rather than
			// overwriting the earlier row.
			tempKeyDic_AchievementObj.Add(obj.ID, obj);
		}
		// The table is registered even when empty, and the value stored under
		// typeof(AchievementObj) is exactly a Dictionary<int, AchievementObj>, so a caller can
		// cast it back to that type.
		dic.Add(typeof(AchievementObj), tempKeyDic_AchievementObj);
		//----------Activity2048CommonObj---------
		Dictionary<int, Activity2048CommonObj> tempKeyDic_Activity2048CommonObj = new Dictionary<int, Activity2048CommonObj>();
		// Reads the Activity2048CommonObj count immediately after the last AchievementObj record,
		// so it lines up only if AchievementObj_c.Init consumed every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			Activity2048CommonObj obj = new Activity2048CommonObj();
			global::Activity2048CommonObj_c.Init(obj, reader);
			tempKeyDic_Activity2048CommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(Activity2048CommonObj), tempKeyDic_Activity2048CommonObj);
		//----------Activity2048ZackObj---------
		Dictionary<int, Activity2048ZackObj> tempKeyDic_Activity2048ZackObj = new Dictionary<int, Activity2048ZackObj>();
		// Activity2048ZackObj's row count follows Activity2048CommonObj's final record; any over-
		// or under-read in Activity2048CommonObj_c.Init shifts this value and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			Activity2048ZackObj obj = new Activity2048ZackObj();
			global::Activity2048ZackObj_c.Init(obj, reader);
			tempKeyDic_Activity2048ZackObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(Activity2048ZackObj), tempKeyDic_Activity2048ZackObj);
		//----------ActivityArrowLevelObj---------
		Dictionary<int, ActivityArrowLevelObj> tempKeyDic_ActivityArrowLevelObj = new Dictionary<int, ActivityArrowLevelObj>();
		// This count is taken wherever ActivityArrowLevelObj's predecessor,
		// Activity2048ZackObj_c.Init, stopped, so ActivityArrowLevelObj parses correctly only if
		// those rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivityArrowLevelObj obj = new ActivityArrowLevelObj();
			global::ActivityArrowLevelObj_c.Init(obj, reader);
			tempKeyDic_ActivityArrowLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivityArrowLevelObj), tempKeyDic_ActivityArrowLevelObj);
		//----------ActivityArrowMonsterObj---------
		Dictionary<int, ActivityArrowMonsterObj> tempKeyDic_ActivityArrowMonsterObj = new Dictionary<int, ActivityArrowMonsterObj>();
		// Starts ActivityArrowMonsterObj where the ActivityArrowLevelObj table ended; a count of
		// zero or less leaves it empty but still registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivityArrowMonsterObj obj = new ActivityArrowMonsterObj();
			global::ActivityArrowMonsterObj_c.Init(obj, reader);
			tempKeyDic_ActivityArrowMonsterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivityArrowMonsterObj), tempKeyDic_ActivityArrowMonsterObj);
		//----------ActivityArrowObj---------
		Dictionary<int, ActivityArrowObj> tempKeyDic_ActivityArrowObj = new Dictionary<int, ActivityArrowObj>();
		// If ActivityArrowMonsterObj_c.Init left the reader mid-record, this ReadInt32 takes
		// unrelated bytes as the ActivityArrowObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivityArrowObj obj = new ActivityArrowObj();
			global::ActivityArrowObj_c.Init(obj, reader);
			tempKeyDic_ActivityArrowObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivityArrowObj), tempKeyDic_ActivityArrowObj);
		//----------ActivityBuyArrowObj---------
		Dictionary<int, ActivityBuyArrowObj> tempKeyDic_ActivityBuyArrowObj = new Dictionary<int, ActivityBuyArrowObj>();
		// ActivityBuyArrowObj rows begin right after the ActivityArrowObj rows, so moving or
		// removing the ActivityArrowObj block would misalign this count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivityBuyArrowObj obj = new ActivityBuyArrowObj();
			global::ActivityBuyArrowObj_c.Init(obj, reader);
			tempKeyDic_ActivityBuyArrowObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivityBuyArrowObj), tempKeyDic_ActivityBuyArrowObj);
		//----------ActivitySeashoreCommonObj---------
		Dictionary<int, ActivitySeashoreCommonObj> tempKeyDic_ActivitySeashoreCommonObj = new Dictionary<int, ActivitySeashoreCommonObj>();
		// Reads the ActivitySeashoreCommonObj count directly after the last ActivityBuyArrowObj
		// record; it is correct only if ActivityBuyArrowObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivitySeashoreCommonObj obj = new ActivitySeashoreCommonObj();
			global::ActivitySeashoreCommonObj_c.Init(obj, reader);
			tempKeyDic_ActivitySeashoreCommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivitySeashoreCommonObj), tempKeyDic_ActivitySeashoreCommonObj);
		//----------ActivitySeashoreDifficultyObj---------
		Dictionary<int, ActivitySeashoreDifficultyObj> tempKeyDic_ActivitySeashoreDifficultyObj = new Dictionary<int, ActivitySeashoreDifficultyObj>();
		// ActivitySeashoreDifficultyObj's count follows the final ActivitySeashoreCommonObj
		// record; a length mismatch in ActivitySeashoreCommonObj_c.Init corrupts this and all
		// later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivitySeashoreDifficultyObj obj = new ActivitySeashoreDifficultyObj();
			global::ActivitySeashoreDifficultyObj_c.Init(obj, reader);
			tempKeyDic_ActivitySeashoreDifficultyObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivitySeashoreDifficultyObj), tempKeyDic_ActivitySeashoreDifficultyObj);
		//----------ActivitySeashoreEventObj---------
		Dictionary<int, ActivitySeashoreEventObj> tempKeyDic_ActivitySeashoreEventObj = new Dictionary<int, ActivitySeashoreEventObj>();
		// This count is read where ActivitySeashoreDifficultyObj_c.Init stopped, so
		// ActivitySeashoreEventObj is right only if those rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivitySeashoreEventObj obj = new ActivitySeashoreEventObj();
			global::ActivitySeashoreEventObj_c.Init(obj, reader);
			tempKeyDic_ActivitySeashoreEventObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivitySeashoreEventObj), tempKeyDic_ActivitySeashoreEventObj);
		//----------ActivitySeashoreMapObj---------
		Dictionary<int, ActivitySeashoreMapObj> tempKeyDic_ActivitySeashoreMapObj = new Dictionary<int, ActivitySeashoreMapObj>();
		// ActivitySeashoreMapObj begins where ActivitySeashoreEventObj ended; a zero or negative
		// count here still registers an empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivitySeashoreMapObj obj = new ActivitySeashoreMapObj();
			global::ActivitySeashoreMapObj_c.Init(obj, reader);
			tempKeyDic_ActivitySeashoreMapObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivitySeashoreMapObj), tempKeyDic_ActivitySeashoreMapObj);
		//----------ActivitySignObj---------
		Dictionary<int, ActivitySignObj> tempKeyDic_ActivitySignObj = new Dictionary<int, ActivitySignObj>();
		// If ActivitySeashoreMapObj_c.Init over- or under-reads, this ReadInt32 returns a
		// meaningless ActivitySignObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivitySignObj obj = new ActivitySignObj();
			global::ActivitySignObj_c.Init(obj, reader);
			tempKeyDic_ActivitySignObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivitySignObj), tempKeyDic_ActivitySignObj);
		//----------ActivityTargetAwardObj---------
		Dictionary<int, ActivityTargetAwardObj> tempKeyDic_ActivityTargetAwardObj = new Dictionary<int, ActivityTargetAwardObj>();
		// ActivityTargetAwardObj data sits right after the ActivitySignObj rows, so the block
		// order here must match the order the data was written.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivityTargetAwardObj obj = new ActivityTargetAwardObj();
			global::ActivityTargetAwardObj_c.Init(obj, reader);
			tempKeyDic_ActivityTargetAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivityTargetAwardObj), tempKeyDic_ActivityTargetAwardObj);
		//----------ActivityTargetObj---------
		Dictionary<int, ActivityTargetObj> tempKeyDic_ActivityTargetObj = new Dictionary<int, ActivityTargetObj>();
		// Reads the ActivityTargetObj count immediately after the last ActivityTargetAwardObj
		// record; it lines up only if ActivityTargetAwardObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ActivityTargetObj obj = new ActivityTargetObj();
			global::ActivityTargetObj_c.Init(obj, reader);
			tempKeyDic_ActivityTargetObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ActivityTargetObj), tempKeyDic_ActivityTargetObj);
		//----------AlbumCommonObj---------
		Dictionary<int, AlbumCommonObj> tempKeyDic_AlbumCommonObj = new Dictionary<int, AlbumCommonObj>();
		// AlbumCommonObj's count follows ActivityTargetObj's last record; any misread in
		// ActivityTargetObj_c.Init carries into this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AlbumCommonObj obj = new AlbumCommonObj();
			global::AlbumCommonObj_c.Init(obj, reader);
			tempKeyDic_AlbumCommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AlbumCommonObj), tempKeyDic_AlbumCommonObj);
		//----------AlbumListObj---------
		Dictionary<int, AlbumListObj> tempKeyDic_AlbumListObj = new Dictionary<int, AlbumListObj>();
		// This count is taken where AlbumCommonObj_c.Init stopped, so AlbumListObj is right only
		// if the AlbumCommonObj rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AlbumListObj obj = new AlbumListObj();
			global::AlbumListObj_c.Init(obj, reader);
			tempKeyDic_AlbumListObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AlbumListObj), tempKeyDic_AlbumListObj);
		//----------AlbumObj---------
		Dictionary<int, AlbumObj> tempKeyDic_AlbumObj = new Dictionary<int, AlbumObj>();
		// AlbumObj starts where the AlbumListObj table ended; a count of zero or less gives an
		// empty but registered table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AlbumObj obj = new AlbumObj();
			global::AlbumObj_c.Init(obj, reader);
			tempKeyDic_AlbumObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AlbumObj), tempKeyDic_AlbumObj);
		//----------AlbumQualityObj---------
		Dictionary<int, AlbumQualityObj> tempKeyDic_AlbumQualityObj = new Dictionary<int, AlbumQualityObj>();
		// If AlbumObj_c.Init left the reader inside a record, this ReadInt32 reads unrelated bytes
		// as the AlbumQualityObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AlbumQualityObj obj = new AlbumQualityObj();
			global::AlbumQualityObj_c.Init(obj, reader);
			tempKeyDic_AlbumQualityObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AlbumQualityObj), tempKeyDic_AlbumQualityObj);
		//----------AptitudeObj---------
		Dictionary<int, AptitudeObj> tempKeyDic_AptitudeObj = new Dictionary<int, AptitudeObj>();
		// AptitudeObj rows follow the AlbumQualityObj rows directly, so this block has to stay
		// after the AlbumQualityObj block.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AptitudeObj obj = new AptitudeObj();
			global::AptitudeObj_c.Init(obj, reader);
			tempKeyDic_AptitudeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AptitudeObj), tempKeyDic_AptitudeObj);
		//----------AreaObj---------
		Dictionary<int, AreaObj> tempKeyDic_AreaObj = new Dictionary<int, AreaObj>();
		// Reads the AreaObj count directly after the last AptitudeObj record; it is only correct
		// if AptitudeObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AreaObj obj = new AreaObj();
			global::AreaObj_c.Init(obj, reader);
			tempKeyDic_AreaObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AreaObj), tempKeyDic_AreaObj);
		//----------AssetbundleObj---------
		Dictionary<int, AssetbundleObj> tempKeyDic_AssetbundleObj = new Dictionary<int, AssetbundleObj>();
		// AssetbundleObj's count follows AreaObj's final record; a wrong record length in
		// AreaObj_c.Init shifts this and all tables after it.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AssetbundleObj obj = new AssetbundleObj();
			global::AssetbundleObj_c.Init(obj, reader);
			tempKeyDic_AssetbundleObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AssetbundleObj), tempKeyDic_AssetbundleObj);
		//----------AttributeTypeConfigObj---------
		Dictionary<int, AttributeTypeConfigObj> tempKeyDic_AttributeTypeConfigObj = new Dictionary<int, AttributeTypeConfigObj>();
		// This count comes from where AssetbundleObj_c.Init left the reader, so
		// AttributeTypeConfigObj parses only if those rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AttributeTypeConfigObj obj = new AttributeTypeConfigObj();
			global::AttributeTypeConfigObj_c.Init(obj, reader);
			tempKeyDic_AttributeTypeConfigObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AttributeTypeConfigObj), tempKeyDic_AttributeTypeConfigObj);
		//----------AvgLoadingObj---------
		Dictionary<int, AvgLoadingObj> tempKeyDic_AvgLoadingObj = new Dictionary<int, AvgLoadingObj>();
		// AvgLoadingObj begins where AttributeTypeConfigObj ended; a count of zero or less still
		// adds an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AvgLoadingObj obj = new AvgLoadingObj();
			global::AvgLoadingObj_c.Init(obj, reader);
			tempKeyDic_AvgLoadingObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AvgLoadingObj), tempKeyDic_AvgLoadingObj);
		//----------AvgObj---------
		Dictionary<int, AvgObj> tempKeyDic_AvgObj = new Dictionary<int, AvgObj>();
		// If AvgLoadingObj_c.Init misread its rows, this ReadInt32 returns a garbage AvgObj count,
		// and a large one can run past the end of the stream.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AvgObj obj = new AvgObj();
			global::AvgObj_c.Init(obj, reader);
			tempKeyDic_AvgObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AvgObj), tempKeyDic_AvgObj);
		//----------AvgQteObj---------
		Dictionary<int, AvgQteObj> tempKeyDic_AvgQteObj = new Dictionary<int, AvgQteObj>();
		// AvgQteObj data comes straight after the AvgObj rows, so inserting a block between them
		// would misalign this count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			AvgQteObj obj = new AvgQteObj();
			global::AvgQteObj_c.Init(obj, reader);
			tempKeyDic_AvgQteObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(AvgQteObj), tempKeyDic_AvgQteObj);
		//----------BattleObj---------
		Dictionary<int, BattleObj> tempKeyDic_BattleObj = new Dictionary<int, BattleObj>();
		// Reads the BattleObj count right after the last AvgQteObj record; it lines up only if
		// AvgQteObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			BattleObj obj = new BattleObj();
			global::BattleObj_c.Init(obj, reader);
			tempKeyDic_BattleObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(BattleObj), tempKeyDic_BattleObj);
		//----------BuffObj---------
		Dictionary<int, BuffObj> tempKeyDic_BuffObj = new Dictionary<int, BuffObj>();
		// BuffObj's count follows BattleObj's final record; any over- or under-read in
		// BattleObj_c.Init corrupts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			BuffObj obj = new BuffObj();
			global::BuffObj_c.Init(obj, reader);
			tempKeyDic_BuffObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(BuffObj), tempKeyDic_BuffObj);
		//----------BuyGoldObj---------
		Dictionary<int, BuyGoldObj> tempKeyDic_BuyGoldObj = new Dictionary<int, BuyGoldObj>();
		// Taken where BuffObj_c.Init stopped, so BuyGoldObj is right only if every BuffObj row was
		// consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			BuyGoldObj obj = new BuyGoldObj();
			global::BuyGoldObj_c.Init(obj, reader);
			tempKeyDic_BuyGoldObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(BuyGoldObj), tempKeyDic_BuyGoldObj);
		//----------BuyPowerObj---------
		Dictionary<int, BuyPowerObj> tempKeyDic_BuyPowerObj = new Dictionary<int, BuyPowerObj>();
		// BuyPowerObj starts where BuyGoldObj ended; a zero or negative count leaves it empty but
		// registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			BuyPowerObj obj = new BuyPowerObj();
			global::BuyPowerObj_c.Init(obj, reader);
			tempKeyDic_BuyPowerObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(BuyPowerObj), tempKeyDic_BuyPowerObj);
		//----------BuyPveTimeObj---------
		Dictionary<int, BuyPveTimeObj> tempKeyDic_BuyPveTimeObj = new Dictionary<int, BuyPveTimeObj>();
		// If BuyPowerObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated bytes
		// as the BuyPveTimeObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			BuyPveTimeObj obj = new BuyPveTimeObj();
			global::BuyPveTimeObj_c.Init(obj, reader);
			tempKeyDic_BuyPveTimeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(BuyPveTimeObj), tempKeyDic_BuyPveTimeObj);
		//----------BuyTowerBoxObj---------
		Dictionary<int, BuyTowerBoxObj> tempKeyDic_BuyTowerBoxObj = new Dictionary<int, BuyTowerBoxObj>();
		// BuyTowerBoxObj rows follow the BuyPveTimeObj rows directly, so the two blocks must keep
		// this order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			BuyTowerBoxObj obj = new BuyTowerBoxObj();
			global::BuyTowerBoxObj_c.Init(obj, reader);
			tempKeyDic_BuyTowerBoxObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(BuyTowerBoxObj), tempKeyDic_BuyTowerBoxObj);
		//----------ChampionBoxCommonObj---------
		Dictionary<int, ChampionBoxCommonObj> tempKeyDic_ChampionBoxCommonObj = new Dictionary<int, ChampionBoxCommonObj>();
		// Reads the ChampionBoxCommonObj count immediately after the last BuyTowerBoxObj record;
		// it is correct only if BuyTowerBoxObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ChampionBoxCommonObj obj = new ChampionBoxCommonObj();
			global::ChampionBoxCommonObj_c.Init(obj, reader);
			tempKeyDic_ChampionBoxCommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ChampionBoxCommonObj), tempKeyDic_ChampionBoxCommonObj);
		//----------ChampionBoxObj---------
		Dictionary<int, ChampionBoxObj> tempKeyDic_ChampionBoxObj = new Dictionary<int, ChampionBoxObj>();
		// ChampionBoxObj's count follows ChampionBoxCommonObj's last record; a misread there
		// shifts this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ChampionBoxObj obj = new ChampionBoxObj();
			global::ChampionBoxObj_c.Init(obj, reader);
			tempKeyDic_ChampionBoxObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ChampionBoxObj), tempKeyDic_ChampionBoxObj);
		//----------ChatModelObj---------
		Dictionary<int, ChatModelObj> tempKeyDic_ChatModelObj = new Dictionary<int, ChatModelObj>();
		// Taken where ChampionBoxObj_c.Init stopped, so ChatModelObj parses only if those rows
		// were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ChatModelObj obj = new ChatModelObj();
			global::ChatModelObj_c.Init(obj, reader);
			tempKeyDic_ChatModelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ChatModelObj), tempKeyDic_ChatModelObj);
		//----------CloneAwardObj---------
		Dictionary<int, CloneAwardObj> tempKeyDic_CloneAwardObj = new Dictionary<int, CloneAwardObj>();
		// CloneAwardObj begins where ChatModelObj ended; a count of zero or less registers an
		// empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CloneAwardObj obj = new CloneAwardObj();
			global::CloneAwardObj_c.Init(obj, reader);
			tempKeyDic_CloneAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CloneAwardObj), tempKeyDic_CloneAwardObj);
		//----------CloneCustomObj---------
		Dictionary<int, CloneCustomObj> tempKeyDic_CloneCustomObj = new Dictionary<int, CloneCustomObj>();
		// If CloneAwardObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// CloneCustomObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CloneCustomObj obj = new CloneCustomObj();
			global::CloneCustomObj_c.Init(obj, reader);
			tempKeyDic_CloneCustomObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CloneCustomObj), tempKeyDic_CloneCustomObj);
		//----------ClonePoolObj---------
		Dictionary<int, ClonePoolObj> tempKeyDic_ClonePoolObj = new Dictionary<int, ClonePoolObj>();
		// ClonePoolObj data sits right after the CloneCustomObj rows, so this block's position in
		// the sequence cannot change alone.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ClonePoolObj obj = new ClonePoolObj();
			global::ClonePoolObj_c.Init(obj, reader);
			tempKeyDic_ClonePoolObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ClonePoolObj), tempKeyDic_ClonePoolObj);
		//----------CommonObj---------
		Dictionary<int, CommonObj> tempKeyDic_CommonObj = new Dictionary<int, CommonObj>();
		// Reads the CommonObj count directly after the last ClonePoolObj record; it lines up only
		// if ClonePoolObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CommonObj obj = new CommonObj();
			global::CommonObj_c.Init(obj, reader);
			tempKeyDic_CommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CommonObj), tempKeyDic_CommonObj);
		//----------ComposeObj---------
		Dictionary<int, ComposeObj> tempKeyDic_ComposeObj = new Dictionary<int, ComposeObj>();
		// ComposeObj's count follows CommonObj's final record; a wrong length in CommonObj_c.Init
		// shifts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ComposeObj obj = new ComposeObj();
			// From here through DailyDriftNewGroupObj the reader helpers are called by their
			// game.CsvObj-qualified names instead of global::, so those helper classes are
			// resolved from that namespace.
			game.CsvObj.ComposeObj_c.Init(obj, reader);
			tempKeyDic_ComposeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ComposeObj), tempKeyDic_ComposeObj);
		//----------ConditionObj---------
		Dictionary<int, ConditionObj> tempKeyDic_ConditionObj = new Dictionary<int, ConditionObj>();
		// Taken where game.CsvObj.ComposeObj_c.Init stopped, so ConditionObj is right only if the
		// ComposeObj rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ConditionObj obj = new ConditionObj();
			game.CsvObj.ConditionObj_c.Init(obj, reader);
			tempKeyDic_ConditionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ConditionObj), tempKeyDic_ConditionObj);
		//----------CorpsStudyConsumeObj---------
		Dictionary<int, CorpsStudyConsumeObj> tempKeyDic_CorpsStudyConsumeObj = new Dictionary<int, CorpsStudyConsumeObj>();
		// CorpsStudyConsumeObj starts where ConditionObj ended; a count of zero or less leaves it
		// empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CorpsStudyConsumeObj obj = new CorpsStudyConsumeObj();
			game.CsvObj.CorpsStudyConsumeObj_c.Init(obj, reader);
			tempKeyDic_CorpsStudyConsumeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CorpsStudyConsumeObj), tempKeyDic_CorpsStudyConsumeObj);
		//----------CorpsStudyObj---------
		Dictionary<int, CorpsStudyObj> tempKeyDic_CorpsStudyObj = new Dictionary<int, CorpsStudyObj>();
		// If CorpsStudyConsumeObj_c.Init left the reader mid-record, this ReadInt32 reads
		// unrelated bytes as the CorpsStudyObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CorpsStudyObj obj = new CorpsStudyObj();
			game.CsvObj.CorpsStudyObj_c.Init(obj, reader);
			tempKeyDic_CorpsStudyObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CorpsStudyObj), tempKeyDic_CorpsStudyObj);
		//----------CorpsStudyStageObj---------
		Dictionary<int, CorpsStudyStageObj> tempKeyDic_CorpsStudyStageObj = new Dictionary<int, CorpsStudyStageObj>();
		// CorpsStudyStageObj rows follow the CorpsStudyObj rows directly, so this block must stay
		// right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CorpsStudyStageObj obj = new CorpsStudyStageObj();
			game.CsvObj.CorpsStudyStageObj_c.Init(obj, reader);
			tempKeyDic_CorpsStudyStageObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CorpsStudyStageObj), tempKeyDic_CorpsStudyStageObj);
		//----------CounterObj---------
		Dictionary<int, CounterObj> tempKeyDic_CounterObj = new Dictionary<int, CounterObj>();
		// Reads the CounterObj count immediately after the last CorpsStudyStageObj record; it is
		// correct only if CorpsStudyStageObj_c.Init consumed every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CounterObj obj = new CounterObj();
			game.CsvObj.CounterObj_c.Init(obj, reader);
			tempKeyDic_CounterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CounterObj), tempKeyDic_CounterObj);
		//----------CustomeChapterObj---------
		Dictionary<int, CustomeChapterObj> tempKeyDic_CustomeChapterObj = new Dictionary<int, CustomeChapterObj>();
		// CustomeChapterObj's count follows CounterObj's last record; any misread in
		// CounterObj_c.Init carries into this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CustomeChapterObj obj = new CustomeChapterObj();
			game.CsvObj.CustomeChapterObj_c.Init(obj, reader);
			tempKeyDic_CustomeChapterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CustomeChapterObj), tempKeyDic_CustomeChapterObj);
		//----------CustomeLevelObj---------
		Dictionary<int, CustomeLevelObj> tempKeyDic_CustomeLevelObj = new Dictionary<int, CustomeLevelObj>();
		// Taken where CustomeChapterObj_c.Init stopped, so CustomeLevelObj parses only if those
		// rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CustomeLevelObj obj = new CustomeLevelObj();
			game.CsvObj.CustomeLevelObj_c.Init(obj, reader);
			tempKeyDic_CustomeLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CustomeLevelObj), tempKeyDic_CustomeLevelObj);
		//----------CustomeRegionObj---------
		Dictionary<int, CustomeRegionObj> tempKeyDic_CustomeRegionObj = new Dictionary<int, CustomeRegionObj>();
		// CustomeRegionObj begins where CustomeLevelObj ended; a zero or negative count still
		// registers an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			CustomeRegionObj obj = new CustomeRegionObj();
			game.CsvObj.CustomeRegionObj_c.Init(obj, reader);
			tempKeyDic_CustomeRegionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(CustomeRegionObj), tempKeyDic_CustomeRegionObj);
		//----------DailyDriftAwardObj---------
		Dictionary<int, DailyDriftAwardObj> tempKeyDic_DailyDriftAwardObj = new Dictionary<int, DailyDriftAwardObj>();
		// If CustomeRegionObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// DailyDriftAwardObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyDriftAwardObj obj = new DailyDriftAwardObj();
			game.CsvObj.DailyDriftAwardObj_c.Init(obj, reader);
			tempKeyDic_DailyDriftAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyDriftAwardObj), tempKeyDic_DailyDriftAwardObj);
		//----------DailyDriftNewGroupObj---------
		Dictionary<int, DailyDriftNewGroupObj> tempKeyDic_DailyDriftNewGroupObj = new Dictionary<int, DailyDriftNewGroupObj>();
		// DailyDriftNewGroupObj data comes straight after the DailyDriftAwardObj rows, so their
		// relative order must match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyDriftNewGroupObj obj = new DailyDriftNewGroupObj();
			game.CsvObj.DailyDriftNewGroupObj_c.Init(obj, reader);
			tempKeyDic_DailyDriftNewGroupObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyDriftNewGroupObj), tempKeyDic_DailyDriftNewGroupObj);
		//----------DailyDriftObj---------
		Dictionary<int, DailyDriftObj> tempKeyDic_DailyDriftObj = new Dictionary<int, DailyDriftObj>();
		// Reads the DailyDriftObj count directly after the last DailyDriftNewGroupObj record; it
		// lines up only if game.CsvObj.DailyDriftNewGroupObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyDriftObj obj = new DailyDriftObj();
			// The helper is again taken from the global namespace, as in the blocks before
			// ComposeObj, and stays so for every table from here to the end.
			global::DailyDriftObj_c.Init(obj, reader);
			tempKeyDic_DailyDriftObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyDriftObj), tempKeyDic_DailyDriftObj);
		//----------DailyExpLevelObj---------
		Dictionary<int, DailyExpLevelObj> tempKeyDic_DailyExpLevelObj = new Dictionary<int, DailyExpLevelObj>();
		// DailyExpLevelObj's count follows DailyDriftObj's final record; any wrong length in
		// DailyDriftObj_c.Init shifts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyExpLevelObj obj = new DailyExpLevelObj();
			global::DailyExpLevelObj_c.Init(obj, reader);
			tempKeyDic_DailyExpLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyExpLevelObj), tempKeyDic_DailyExpLevelObj);
		//----------DailyGoldLevelObj---------
		Dictionary<int, DailyGoldLevelObj> tempKeyDic_DailyGoldLevelObj = new Dictionary<int, DailyGoldLevelObj>();
		// Taken where DailyExpLevelObj_c.Init stopped, so DailyGoldLevelObj is right only if every
		// DailyExpLevelObj row was consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyGoldLevelObj obj = new DailyGoldLevelObj();
			global::DailyGoldLevelObj_c.Init(obj, reader);
			tempKeyDic_DailyGoldLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyGoldLevelObj), tempKeyDic_DailyGoldLevelObj);
		//----------DailyLevelListObj---------
		Dictionary<int, DailyLevelListObj> tempKeyDic_DailyLevelListObj = new Dictionary<int, DailyLevelListObj>();
		// DailyLevelListObj starts where DailyGoldLevelObj ended; a count of zero or less leaves
		// it empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyLevelListObj obj = new DailyLevelListObj();
			global::DailyLevelListObj_c.Init(obj, reader);
			tempKeyDic_DailyLevelListObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyLevelListObj), tempKeyDic_DailyLevelListObj);
		//----------DailyPoolItemObj---------
		Dictionary<int, DailyPoolItemObj> tempKeyDic_DailyPoolItemObj = new Dictionary<int, DailyPoolItemObj>();
		// If DailyLevelListObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated
		// bytes as the DailyPoolItemObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyPoolItemObj obj = new DailyPoolItemObj();
			global::DailyPoolItemObj_c.Init(obj, reader);
			tempKeyDic_DailyPoolItemObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyPoolItemObj), tempKeyDic_DailyPoolItemObj);
		//----------DailyPoolLevelObj---------
		Dictionary<int, DailyPoolLevelObj> tempKeyDic_DailyPoolLevelObj = new Dictionary<int, DailyPoolLevelObj>();
		// DailyPoolLevelObj rows follow the DailyPoolItemObj rows directly, so the two blocks must
		// stay in this order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyPoolLevelObj obj = new DailyPoolLevelObj();
			global::DailyPoolLevelObj_c.Init(obj, reader);
			tempKeyDic_DailyPoolLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyPoolLevelObj), tempKeyDic_DailyPoolLevelObj);
		//----------DailyPoolRankingAwardObj---------
		Dictionary<int, DailyPoolRankingAwardObj> tempKeyDic_DailyPoolRankingAwardObj = new Dictionary<int, DailyPoolRankingAwardObj>();
		// Reads the DailyPoolRankingAwardObj count immediately after the last DailyPoolLevelObj
		// record; it is correct only if DailyPoolLevelObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyPoolRankingAwardObj obj = new DailyPoolRankingAwardObj();
			global::DailyPoolRankingAwardObj_c.Init(obj, reader);
			tempKeyDic_DailyPoolRankingAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyPoolRankingAwardObj), tempKeyDic_DailyPoolRankingAwardObj);
		//----------DailyPoorCommonObj---------
		Dictionary<int, DailyPoorCommonObj> tempKeyDic_DailyPoorCommonObj = new Dictionary<int, DailyPoorCommonObj>();
		// DailyPoorCommonObj's count follows DailyPoolRankingAwardObj's last record; a misread
		// there corrupts this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyPoorCommonObj obj = new DailyPoorCommonObj();
			global::DailyPoorCommonObj_c.Init(obj, reader);
			tempKeyDic_DailyPoorCommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyPoorCommonObj), tempKeyDic_DailyPoorCommonObj);
		//----------DailyPoorRandomEventObj---------
		Dictionary<int, DailyPoorRandomEventObj> tempKeyDic_DailyPoorRandomEventObj = new Dictionary<int, DailyPoorRandomEventObj>();
		// Taken where DailyPoorCommonObj_c.Init stopped, so DailyPoorRandomEventObj parses only if
		// those rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyPoorRandomEventObj obj = new DailyPoorRandomEventObj();
			global::DailyPoorRandomEventObj_c.Init(obj, reader);
			tempKeyDic_DailyPoorRandomEventObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyPoorRandomEventObj), tempKeyDic_DailyPoorRandomEventObj);
		//----------DailyShowObj---------
		Dictionary<int, DailyShowObj> tempKeyDic_DailyShowObj = new Dictionary<int, DailyShowObj>();
		// DailyShowObj begins where DailyPoorRandomEventObj ended; a count of zero or less
		// registers an empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyShowObj obj = new DailyShowObj();
			global::DailyShowObj_c.Init(obj, reader);
			tempKeyDic_DailyShowObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyShowObj), tempKeyDic_DailyShowObj);
		//----------DailyTargetObj---------
		Dictionary<int, DailyTargetObj> tempKeyDic_DailyTargetObj = new Dictionary<int, DailyTargetObj>();
		// If DailyShowObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// DailyTargetObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyTargetObj obj = new DailyTargetObj();
			global::DailyTargetObj_c.Init(obj, reader);
			tempKeyDic_DailyTargetObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyTargetObj), tempKeyDic_DailyTargetObj);
		//----------DailyTaskActiveObj---------
		Dictionary<int, DailyTaskActiveObj> tempKeyDic_DailyTaskActiveObj = new Dictionary<int, DailyTaskActiveObj>();
		// DailyTaskActiveObj data sits right after the DailyTargetObj rows, so this block cannot
		// be moved on its own.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyTaskActiveObj obj = new DailyTaskActiveObj();
			global::DailyTaskActiveObj_c.Init(obj, reader);
			tempKeyDic_DailyTaskActiveObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyTaskActiveObj), tempKeyDic_DailyTaskActiveObj);
		//----------DailyTaskObj---------
		Dictionary<int, DailyTaskObj> tempKeyDic_DailyTaskObj = new Dictionary<int, DailyTaskObj>();
		// Reads the DailyTaskObj count directly after the last DailyTaskActiveObj record; it lines
		// up only if DailyTaskActiveObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyTaskObj obj = new DailyTaskObj();
			global::DailyTaskObj_c.Init(obj, reader);
			tempKeyDic_DailyTaskObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyTaskObj), tempKeyDic_DailyTaskObj);
		//----------DailyTaskUnlockObj---------
		Dictionary<int, DailyTaskUnlockObj> tempKeyDic_DailyTaskUnlockObj = new Dictionary<int, DailyTaskUnlockObj>();
		// DailyTaskUnlockObj's count follows DailyTaskObj's final record; any wrong length in
		// DailyTaskObj_c.Init shifts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyTaskUnlockObj obj = new DailyTaskUnlockObj();
			global::DailyTaskUnlockObj_c.Init(obj, reader);
			tempKeyDic_DailyTaskUnlockObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyTaskUnlockObj), tempKeyDic_DailyTaskUnlockObj);
		//----------DailyVirtualBattleObj---------
		Dictionary<int, DailyVirtualBattleObj> tempKeyDic_DailyVirtualBattleObj = new Dictionary<int, DailyVirtualBattleObj>();
		// Taken where DailyTaskUnlockObj_c.Init stopped, so DailyVirtualBattleObj is right only if
		// those rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyVirtualBattleObj obj = new DailyVirtualBattleObj();
			global::DailyVirtualBattleObj_c.Init(obj, reader);
			tempKeyDic_DailyVirtualBattleObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyVirtualBattleObj), tempKeyDic_DailyVirtualBattleObj);
		//----------DailyWelfareObj---------
		Dictionary<int, DailyWelfareObj> tempKeyDic_DailyWelfareObj = new Dictionary<int, DailyWelfareObj>();
		// DailyWelfareObj starts where DailyVirtualBattleObj ended; a zero or negative count still
		// adds an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyWelfareObj obj = new DailyWelfareObj();
			global::DailyWelfareObj_c.Init(obj, reader);
			tempKeyDic_DailyWelfareObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyWelfareObj), tempKeyDic_DailyWelfareObj);
		//----------DailyWomanLevelObj---------
		Dictionary<int, DailyWomanLevelObj> tempKeyDic_DailyWomanLevelObj = new Dictionary<int, DailyWomanLevelObj>();
		// If DailyWelfareObj_c.Init left the reader mid-record, this ReadInt32 reads unrelated
		// bytes as the DailyWomanLevelObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DailyWomanLevelObj obj = new DailyWomanLevelObj();
			global::DailyWomanLevelObj_c.Init(obj, reader);
			tempKeyDic_DailyWomanLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DailyWomanLevelObj), tempKeyDic_DailyWomanLevelObj);
		//----------DefaultItemObj---------
		Dictionary<int, DefaultItemObj> tempKeyDic_DefaultItemObj = new Dictionary<int, DefaultItemObj>();
		// DefaultItemObj rows follow the DailyWomanLevelObj rows directly, so this block must stay
		// right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DefaultItemObj obj = new DefaultItemObj();
			global::DefaultItemObj_c.Init(obj, reader);
			tempKeyDic_DefaultItemObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DefaultItemObj), tempKeyDic_DefaultItemObj);
		//----------DefaultUserObj---------
		Dictionary<int, DefaultUserObj> tempKeyDic_DefaultUserObj = new Dictionary<int, DefaultUserObj>();
		// Reads the DefaultUserObj count immediately after the last DefaultItemObj record; it is
		// correct only if DefaultItemObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DefaultUserObj obj = new DefaultUserObj();
			global::DefaultUserObj_c.Init(obj, reader);
			tempKeyDic_DefaultUserObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DefaultUserObj), tempKeyDic_DefaultUserObj);
		//----------DropGroupObj---------
		Dictionary<int, DropGroupObj> tempKeyDic_DropGroupObj = new Dictionary<int, DropGroupObj>();
		// DropGroupObj's count follows DefaultUserObj's last record; any misread in
		// DefaultUserObj_c.Init carries into this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DropGroupObj obj = new DropGroupObj();
			global::DropGroupObj_c.Init(obj, reader);
			tempKeyDic_DropGroupObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DropGroupObj), tempKeyDic_DropGroupObj);
		//----------DropType01Obj---------
		Dictionary<int, DropType01Obj> tempKeyDic_DropType01Obj = new Dictionary<int, DropType01Obj>();
		// Taken where DropGroupObj_c.Init stopped, so DropType01Obj parses only if the
		// DropGroupObj rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DropType01Obj obj = new DropType01Obj();
			global::DropType01Obj_c.Init(obj, reader);
			tempKeyDic_DropType01Obj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DropType01Obj), tempKeyDic_DropType01Obj);
		//----------DropTypeObj---------
		Dictionary<int, DropTypeObj> tempKeyDic_DropTypeObj = new Dictionary<int, DropTypeObj>();
		// DropTypeObj begins where DropType01Obj ended; a count of zero or less leaves it empty
		// but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DropTypeObj obj = new DropTypeObj();
			global::DropTypeObj_c.Init(obj, reader);
			tempKeyDic_DropTypeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DropTypeObj), tempKeyDic_DropTypeObj);
		//----------DropUserLevelObj---------
		Dictionary<int, DropUserLevelObj> tempKeyDic_DropUserLevelObj = new Dictionary<int, DropUserLevelObj>();
		// If DropTypeObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// DropUserLevelObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DropUserLevelObj obj = new DropUserLevelObj();
			global::DropUserLevelObj_c.Init(obj, reader);
			tempKeyDic_DropUserLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DropUserLevelObj), tempKeyDic_DropUserLevelObj);
		//----------DwaBasicObj---------
		Dictionary<int, DwaBasicObj> tempKeyDic_DwaBasicObj = new Dictionary<int, DwaBasicObj>();
		// DwaBasicObj data comes straight after the DropUserLevelObj rows, so their relative order
		// must match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DwaBasicObj obj = new DwaBasicObj();
			global::DwaBasicObj_c.Init(obj, reader);
			tempKeyDic_DwaBasicObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DwaBasicObj), tempKeyDic_DwaBasicObj);
		//----------DwaBattlePatternObj---------
		Dictionary<int, DwaBattlePatternObj> tempKeyDic_DwaBattlePatternObj = new Dictionary<int, DwaBattlePatternObj>();
		// Reads the DwaBattlePatternObj count directly after the last DwaBasicObj record; it lines
		// up only if DwaBasicObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DwaBattlePatternObj obj = new DwaBattlePatternObj();
			global::DwaBattlePatternObj_c.Init(obj, reader);
			tempKeyDic_DwaBattlePatternObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DwaBattlePatternObj), tempKeyDic_DwaBattlePatternObj);
		//----------DwaBetObj---------
		Dictionary<int, DwaBetObj> tempKeyDic_DwaBetObj = new Dictionary<int, DwaBetObj>();
		// DwaBetObj's count follows DwaBattlePatternObj's final record; a wrong length there
		// shifts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DwaBetObj obj = new DwaBetObj();
			global::DwaBetObj_c.Init(obj, reader);
			tempKeyDic_DwaBetObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DwaBetObj), tempKeyDic_DwaBetObj);
		//----------DwaRewardRankObj---------
		Dictionary<int, DwaRewardRankObj> tempKeyDic_DwaRewardRankObj = new Dictionary<int, DwaRewardRankObj>();
		// Taken where DwaBetObj_c.Init stopped, so DwaRewardRankObj is right only if every
		// DwaBetObj row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DwaRewardRankObj obj = new DwaRewardRankObj();
			global::DwaRewardRankObj_c.Init(obj, reader);
			tempKeyDic_DwaRewardRankObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DwaRewardRankObj), tempKeyDic_DwaRewardRankObj);
		//----------DwaRewardRoundObj---------
		Dictionary<int, DwaRewardRoundObj> tempKeyDic_DwaRewardRoundObj = new Dictionary<int, DwaRewardRoundObj>();
		// DwaRewardRoundObj starts where DwaRewardRankObj ended; a count of zero or less registers
		// an empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DwaRewardRoundObj obj = new DwaRewardRoundObj();
			global::DwaRewardRoundObj_c.Init(obj, reader);
			tempKeyDic_DwaRewardRoundObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DwaRewardRoundObj), tempKeyDic_DwaRewardRoundObj);
		//----------DwaRobotObj---------
		Dictionary<int, DwaRobotObj> tempKeyDic_DwaRobotObj = new Dictionary<int, DwaRobotObj>();
		// If DwaRewardRoundObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated
		// bytes as the DwaRobotObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DwaRobotObj obj = new DwaRobotObj();
			global::DwaRobotObj_c.Init(obj, reader);
			tempKeyDic_DwaRobotObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DwaRobotObj), tempKeyDic_DwaRobotObj);
		//----------DwaTimeObj---------
		Dictionary<int, DwaTimeObj> tempKeyDic_DwaTimeObj = new Dictionary<int, DwaTimeObj>();
		// DwaTimeObj rows follow the DwaRobotObj rows directly, so the two blocks must keep this
		// order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DwaTimeObj obj = new DwaTimeObj();
			global::DwaTimeObj_c.Init(obj, reader);
			tempKeyDic_DwaTimeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DwaTimeObj), tempKeyDic_DwaTimeObj);
		//----------DynamicCombatAwardObj---------
		Dictionary<int, DynamicCombatAwardObj> tempKeyDic_DynamicCombatAwardObj = new Dictionary<int, DynamicCombatAwardObj>();
		// Reads the DynamicCombatAwardObj count immediately after the last DwaTimeObj record; it
		// is correct only if DwaTimeObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DynamicCombatAwardObj obj = new DynamicCombatAwardObj();
			global::DynamicCombatAwardObj_c.Init(obj, reader);
			tempKeyDic_DynamicCombatAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DynamicCombatAwardObj), tempKeyDic_DynamicCombatAwardObj);
		//----------DynamicCombatrankAwardObj---------
		Dictionary<int, DynamicCombatrankAwardObj> tempKeyDic_DynamicCombatrankAwardObj = new Dictionary<int, DynamicCombatrankAwardObj>();
		// DynamicCombatrankAwardObj's count follows DynamicCombatAwardObj's last record; any
		// misread there corrupts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DynamicCombatrankAwardObj obj = new DynamicCombatrankAwardObj();
			global::DynamicCombatrankAwardObj_c.Init(obj, reader);
			tempKeyDic_DynamicCombatrankAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DynamicCombatrankAwardObj), tempKeyDic_DynamicCombatrankAwardObj);
		//----------DynamicEverydaytargetAwardObj---------
		Dictionary<int, DynamicEverydaytargetAwardObj> tempKeyDic_DynamicEverydaytargetAwardObj = new Dictionary<int, DynamicEverydaytargetAwardObj>();
		// Taken where DynamicCombatrankAwardObj_c.Init stopped, so DynamicEverydaytargetAwardObj
		// parses only if those rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DynamicEverydaytargetAwardObj obj = new DynamicEverydaytargetAwardObj();
			global::DynamicEverydaytargetAwardObj_c.Init(obj, reader);
			tempKeyDic_DynamicEverydaytargetAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DynamicEverydaytargetAwardObj), tempKeyDic_DynamicEverydaytargetAwardObj);
		//----------DynamicFortuneCatObj---------
		Dictionary<int, DynamicFortuneCatObj> tempKeyDic_DynamicFortuneCatObj = new Dictionary<int, DynamicFortuneCatObj>();
		// DynamicFortuneCatObj begins where DynamicEverydaytargetAwardObj ended; a zero or
		// negative count still registers an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DynamicFortuneCatObj obj = new DynamicFortuneCatObj();
			global::DynamicFortuneCatObj_c.Init(obj, reader);
			tempKeyDic_DynamicFortuneCatObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DynamicFortuneCatObj), tempKeyDic_DynamicFortuneCatObj);
		//----------DynamicOnlineAwardObj---------
		Dictionary<int, DynamicOnlineAwardObj> tempKeyDic_DynamicOnlineAwardObj = new Dictionary<int, DynamicOnlineAwardObj>();
		// If DynamicFortuneCatObj_c.Init over- or under-reads, this ReadInt32 returns a
		// meaningless DynamicOnlineAwardObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			DynamicOnlineAwardObj obj = new DynamicOnlineAwardObj();
			global::DynamicOnlineAwardObj_c.Init(obj, reader);
			tempKeyDic_DynamicOnlineAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(DynamicOnlineAwardObj), tempKeyDic_DynamicOnlineAwardObj);
		//----------EffectObj---------
		Dictionary<int, EffectObj> tempKeyDic_EffectObj = new Dictionary<int, EffectObj>();
		// EffectObj data sits right after the DynamicOnlineAwardObj rows, so this block's place in
		// the sequence is fixed by the data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			EffectObj obj = new EffectObj();
			global::EffectObj_c.Init(obj, reader);
			tempKeyDic_EffectObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(EffectObj), tempKeyDic_EffectObj);
		//----------EmojiObj---------
		Dictionary<int, EmojiObj> tempKeyDic_EmojiObj = new Dictionary<int, EmojiObj>();
		// Reads the EmojiObj count directly after the last EffectObj record; it lines up only if
		// EffectObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			EmojiObj obj = new EmojiObj();
			global::EmojiObj_c.Init(obj, reader);
			tempKeyDic_EmojiObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(EmojiObj), tempKeyDic_EmojiObj);
		//----------EquipmentExpObj---------
		Dictionary<int, EquipmentExpObj> tempKeyDic_EquipmentExpObj = new Dictionary<int, EquipmentExpObj>();
		// EquipmentExpObj's count follows EmojiObj's final record; a wrong length in
		// EmojiObj_c.Init shifts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			EquipmentExpObj obj = new EquipmentExpObj();
			global::EquipmentExpObj_c.Init(obj, reader);
			tempKeyDic_EquipmentExpObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(EquipmentExpObj), tempKeyDic_EquipmentExpObj);
		//----------EquipmentLvObj---------
		Dictionary<int, EquipmentLvObj> tempKeyDic_EquipmentLvObj = new Dictionary<int, EquipmentLvObj>();
		// Taken where EquipmentExpObj_c.Init stopped, so EquipmentLvObj is right only if those
		// rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			EquipmentLvObj obj = new EquipmentLvObj();
			global::EquipmentLvObj_c.Init(obj, reader);
			tempKeyDic_EquipmentLvObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(EquipmentLvObj), tempKeyDic_EquipmentLvObj);
		//----------EquipmentObj---------
		Dictionary<int, EquipmentObj> tempKeyDic_EquipmentObj = new Dictionary<int, EquipmentObj>();
		// EquipmentObj starts where EquipmentLvObj ended; a count of zero or less leaves it empty
		// but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			EquipmentObj obj = new EquipmentObj();
			global::EquipmentObj_c.Init(obj, reader);
			tempKeyDic_EquipmentObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(EquipmentObj), tempKeyDic_EquipmentObj);
		//----------EquipmentQualityObj---------
		Dictionary<int, EquipmentQualityObj> tempKeyDic_EquipmentQualityObj = new Dictionary<int, EquipmentQualityObj>();
		// If EquipmentObj_c.Init left the reader mid-record, this ReadInt32 reads unrelated bytes
		// as the EquipmentQualityObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			EquipmentQualityObj obj = new EquipmentQualityObj();
			global::EquipmentQualityObj_c.Init(obj, reader);
			tempKeyDic_EquipmentQualityObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(EquipmentQualityObj), tempKeyDic_EquipmentQualityObj);
		//----------EquipmentStarObj---------
		Dictionary<int, EquipmentStarObj> tempKeyDic_EquipmentStarObj = new Dictionary<int, EquipmentStarObj>();
		// EquipmentStarObj rows follow the EquipmentQualityObj rows directly, so this block must
		// stay right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			EquipmentStarObj obj = new EquipmentStarObj();
			global::EquipmentStarObj_c.Init(obj, reader);
			tempKeyDic_EquipmentStarObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(EquipmentStarObj), tempKeyDic_EquipmentStarObj);
		//----------EquipmentSuitValueObj---------
		Dictionary<int, EquipmentSuitValueObj> tempKeyDic_EquipmentSuitValueObj = new Dictionary<int, EquipmentSuitValueObj>();
		// Reads the EquipmentSuitValueObj count immediately after the last EquipmentStarObj
		// record; it is correct only if EquipmentStarObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			EquipmentSuitValueObj obj = new EquipmentSuitValueObj();
			global::EquipmentSuitValueObj_c.Init(obj, reader);
			tempKeyDic_EquipmentSuitValueObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(EquipmentSuitValueObj), tempKeyDic_EquipmentSuitValueObj);
		//----------FightingLevelObj---------
		Dictionary<int, FightingLevelObj> tempKeyDic_FightingLevelObj = new Dictionary<int, FightingLevelObj>();
		// FightingLevelObj's count follows EquipmentSuitValueObj's last record; any misread there
		// carries into this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			FightingLevelObj obj = new FightingLevelObj();
			global::FightingLevelObj_c.Init(obj, reader);
			tempKeyDic_FightingLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(FightingLevelObj), tempKeyDic_FightingLevelObj);
		//----------FortuneCatObj---------
		Dictionary<int, FortuneCatObj> tempKeyDic_FortuneCatObj = new Dictionary<int, FortuneCatObj>();
		// Taken where FightingLevelObj_c.Init stopped, so FortuneCatObj parses only if the
		// FightingLevelObj rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			FortuneCatObj obj = new FortuneCatObj();
			global::FortuneCatObj_c.Init(obj, reader);
			tempKeyDic_FortuneCatObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(FortuneCatObj), tempKeyDic_FortuneCatObj);
		//----------FriendObj---------
		Dictionary<int, FriendObj> tempKeyDic_FriendObj = new Dictionary<int, FriendObj>();
		// FriendObj begins where FortuneCatObj ended; a count of zero or less registers an empty
		// table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			FriendObj obj = new FriendObj();
			global::FriendObj_c.Init(obj, reader);
			tempKeyDic_FriendObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(FriendObj), tempKeyDic_FriendObj);
		//----------GeneEffectObj---------
		Dictionary<int, GeneEffectObj> tempKeyDic_GeneEffectObj = new Dictionary<int, GeneEffectObj>();
		// If FriendObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// GeneEffectObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GeneEffectObj obj = new GeneEffectObj();
			global::GeneEffectObj_c.Init(obj, reader);
			tempKeyDic_GeneEffectObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GeneEffectObj), tempKeyDic_GeneEffectObj);
		//----------GeneObj---------
		Dictionary<int, GeneObj> tempKeyDic_GeneObj = new Dictionary<int, GeneObj>();
		// GeneObj data comes straight after the GeneEffectObj rows, so their relative order must
		// match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GeneObj obj = new GeneObj();
			global::GeneObj_c.Init(obj, reader);
			tempKeyDic_GeneObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GeneObj), tempKeyDic_GeneObj);
		//----------GiftsObj---------
		Dictionary<int, GiftsObj> tempKeyDic_GiftsObj = new Dictionary<int, GiftsObj>();
		// Reads the GiftsObj count directly after the last GeneObj record; it lines up only if
		// GeneObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GiftsObj obj = new GiftsObj();
			global::GiftsObj_c.Init(obj, reader);
			tempKeyDic_GiftsObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GiftsObj), tempKeyDic_GiftsObj);
		//----------GmAccountObj---------
		Dictionary<int, GmAccountObj> tempKeyDic_GmAccountObj = new Dictionary<int, GmAccountObj>();
		// GmAccountObj's count follows GiftsObj's final record; a wrong length in GiftsObj_c.Init
		// shifts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GmAccountObj obj = new GmAccountObj();
			global::GmAccountObj_c.Init(obj, reader);
			tempKeyDic_GmAccountObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GmAccountObj), tempKeyDic_GmAccountObj);
		//----------GmToolObj---------
		Dictionary<int, GmToolObj> tempKeyDic_GmToolObj = new Dictionary<int, GmToolObj>();
		// Taken where GmAccountObj_c.Init stopped, so GmToolObj is right only if every
		// GmAccountObj row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GmToolObj obj = new GmToolObj();
			global::GmToolObj_c.Init(obj, reader);
			tempKeyDic_GmToolObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GmToolObj), tempKeyDic_GmToolObj);
		//----------GoldCultivateObj---------
		Dictionary<int, GoldCultivateObj> tempKeyDic_GoldCultivateObj = new Dictionary<int, GoldCultivateObj>();
		// GoldCultivateObj starts where GmToolObj ended; a zero or negative count still adds an
		// empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GoldCultivateObj obj = new GoldCultivateObj();
			global::GoldCultivateObj_c.Init(obj, reader);
			tempKeyDic_GoldCultivateObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GoldCultivateObj), tempKeyDic_GoldCultivateObj);
		//----------GuideActivityObj---------
		Dictionary<int, GuideActivityObj> tempKeyDic_GuideActivityObj = new Dictionary<int, GuideActivityObj>();
		// If GoldCultivateObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated
		// bytes as the GuideActivityObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GuideActivityObj obj = new GuideActivityObj();
			global::GuideActivityObj_c.Init(obj, reader);
			tempKeyDic_GuideActivityObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GuideActivityObj), tempKeyDic_GuideActivityObj);
		//----------GuideBattleObj---------
		Dictionary<int, GuideBattleObj> tempKeyDic_GuideBattleObj = new Dictionary<int, GuideBattleObj>();
		// GuideBattleObj rows follow the GuideActivityObj rows directly, so the two blocks must
		// keep this order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GuideBattleObj obj = new GuideBattleObj();
			global::GuideBattleObj_c.Init(obj, reader);
			tempKeyDic_GuideBattleObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GuideBattleObj), tempKeyDic_GuideBattleObj);
		//----------GuideObj---------
		Dictionary<int, GuideObj> tempKeyDic_GuideObj = new Dictionary<int, GuideObj>();
		// Reads the GuideObj count immediately after the last GuideBattleObj record; it is correct
		// only if GuideBattleObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			GuideObj obj = new GuideObj();
			global::GuideObj_c.Init(obj, reader);
			tempKeyDic_GuideObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(GuideObj), tempKeyDic_GuideObj);
		//----------HeroCameraObj---------
		Dictionary<int, HeroCameraObj> tempKeyDic_HeroCameraObj = new Dictionary<int, HeroCameraObj>();
		// HeroCameraObj's count follows GuideObj's last record; any misread in GuideObj_c.Init
		// corrupts this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroCameraObj obj = new HeroCameraObj();
			global::HeroCameraObj_c.Init(obj, reader);
			tempKeyDic_HeroCameraObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroCameraObj), tempKeyDic_HeroCameraObj);
		//----------HeroFashionObj---------
		Dictionary<int, HeroFashionObj> tempKeyDic_HeroFashionObj = new Dictionary<int, HeroFashionObj>();
		// Taken where HeroCameraObj_c.Init stopped, so HeroFashionObj parses only if those rows
		// were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroFashionObj obj = new HeroFashionObj();
			global::HeroFashionObj_c.Init(obj, reader);
			tempKeyDic_HeroFashionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroFashionObj), tempKeyDic_HeroFashionObj);
		//----------HeroFateLevelExpObj---------
		Dictionary<int, HeroFateLevelExpObj> tempKeyDic_HeroFateLevelExpObj = new Dictionary<int, HeroFateLevelExpObj>();
		// HeroFateLevelExpObj begins where HeroFashionObj ended; a count of zero or less leaves it
		// empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroFateLevelExpObj obj = new HeroFateLevelExpObj();
			global::HeroFateLevelExpObj_c.Init(obj, reader);
			tempKeyDic_HeroFateLevelExpObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroFateLevelExpObj), tempKeyDic_HeroFateLevelExpObj);
		//----------HeroFateObj---------
		Dictionary<int, HeroFateObj> tempKeyDic_HeroFateObj = new Dictionary<int, HeroFateObj>();
		// If HeroFateLevelExpObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// HeroFateObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroFateObj obj = new HeroFateObj();
			global::HeroFateObj_c.Init(obj, reader);
			tempKeyDic_HeroFateObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroFateObj), tempKeyDic_HeroFateObj);
		//----------HeroFirstlyQualityObj---------
		Dictionary<int, HeroFirstlyQualityObj> tempKeyDic_HeroFirstlyQualityObj = new Dictionary<int, HeroFirstlyQualityObj>();
		// HeroFirstlyQualityObj data sits right after the HeroFateObj rows, so this block cannot
		// be moved on its own.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroFirstlyQualityObj obj = new HeroFirstlyQualityObj();
			global::HeroFirstlyQualityObj_c.Init(obj, reader);
			tempKeyDic_HeroFirstlyQualityObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroFirstlyQualityObj), tempKeyDic_HeroFirstlyQualityObj);
		//----------HeroFirstlySpeakObj---------
		Dictionary<int, HeroFirstlySpeakObj> tempKeyDic_HeroFirstlySpeakObj = new Dictionary<int, HeroFirstlySpeakObj>();
		// Reads the HeroFirstlySpeakObj count directly after the last HeroFirstlyQualityObj
		// record; it lines up only if that table's Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroFirstlySpeakObj obj = new HeroFirstlySpeakObj();
			global::HeroFirstlySpeakObj_c.Init(obj, reader);
			tempKeyDic_HeroFirstlySpeakObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroFirstlySpeakObj), tempKeyDic_HeroFirstlySpeakObj);
		//----------HeroFirstlyTeamObj---------
		Dictionary<int, HeroFirstlyTeamObj> tempKeyDic_HeroFirstlyTeamObj = new Dictionary<int, HeroFirstlyTeamObj>();
		// HeroFirstlyTeamObj's count follows HeroFirstlySpeakObj's final record; a wrong length
		// there shifts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroFirstlyTeamObj obj = new HeroFirstlyTeamObj();
			global::HeroFirstlyTeamObj_c.Init(obj, reader);
			tempKeyDic_HeroFirstlyTeamObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroFirstlyTeamObj), tempKeyDic_HeroFirstlyTeamObj);
		//----------HeroLevelExpObj---------
		Dictionary<int, HeroLevelExpObj> tempKeyDic_HeroLevelExpObj = new Dictionary<int, HeroLevelExpObj>();
		// Taken where HeroFirstlyTeamObj_c.Init stopped, so HeroLevelExpObj is right only if those
		// rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroLevelExpObj obj = new HeroLevelExpObj();
			global::HeroLevelExpObj_c.Init(obj, reader);
			tempKeyDic_HeroLevelExpObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroLevelExpObj), tempKeyDic_HeroLevelExpObj);
		//----------HeroObj---------
		Dictionary<int, HeroObj> tempKeyDic_HeroObj = new Dictionary<int, HeroObj>();
		// HeroObj starts where HeroLevelExpObj ended; a count of zero or less registers an empty
		// table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroObj obj = new HeroObj();
			global::HeroObj_c.Init(obj, reader);
			tempKeyDic_HeroObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroObj), tempKeyDic_HeroObj);
		//----------HeroSpringBoneObj---------
		Dictionary<int, HeroSpringBoneObj> tempKeyDic_HeroSpringBoneObj = new Dictionary<int, HeroSpringBoneObj>();
		// If HeroObj_c.Init left the reader mid-record, this ReadInt32 reads unrelated bytes as
		// the HeroSpringBoneObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroSpringBoneObj obj = new HeroSpringBoneObj();
			global::HeroSpringBoneObj_c.Init(obj, reader);
			tempKeyDic_HeroSpringBoneObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroSpringBoneObj), tempKeyDic_HeroSpringBoneObj);
		//----------HeroStarObj---------
		Dictionary<int, HeroStarObj> tempKeyDic_HeroStarObj = new Dictionary<int, HeroStarObj>();
		// HeroStarObj rows follow the HeroSpringBoneObj rows directly, so this block must stay
		// right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HeroStarObj obj = new HeroStarObj();
			global::HeroStarObj_c.Init(obj, reader);
			tempKeyDic_HeroStarObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HeroStarObj), tempKeyDic_HeroStarObj);
		//----------HurtCheckObj---------
		Dictionary<int, HurtCheckObj> tempKeyDic_HurtCheckObj = new Dictionary<int, HurtCheckObj>();
		// Reads the HurtCheckObj count immediately after the last HeroStarObj record; it is
		// correct only if HeroStarObj_c.Init consumed every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			HurtCheckObj obj = new HurtCheckObj();
			global::HurtCheckObj_c.Init(obj, reader);
			tempKeyDic_HurtCheckObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(HurtCheckObj), tempKeyDic_HurtCheckObj);
		//----------ItemObj---------
		Dictionary<int, ItemObj> tempKeyDic_ItemObj = new Dictionary<int, ItemObj>();
		// ItemObj's count follows HurtCheckObj's last record; any misread in HurtCheckObj_c.Init
		// carries into this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ItemObj obj = new ItemObj();
			global::ItemObj_c.Init(obj, reader);
			tempKeyDic_ItemObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ItemObj), tempKeyDic_ItemObj);
		//----------LoadingResouceObj---------
		Dictionary<int, LoadingResouceObj> tempKeyDic_LoadingResouceObj = new Dictionary<int, LoadingResouceObj>();
		// Taken where ItemObj_c.Init stopped, so LoadingResouceObj parses only if every ItemObj
		// row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			LoadingResouceObj obj = new LoadingResouceObj();
			global::LoadingResouceObj_c.Init(obj, reader);
			tempKeyDic_LoadingResouceObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(LoadingResouceObj), tempKeyDic_LoadingResouceObj);
		//----------LoadingSelectionObj---------
		Dictionary<int, LoadingSelectionObj> tempKeyDic_LoadingSelectionObj = new Dictionary<int, LoadingSelectionObj>();
		// LoadingSelectionObj begins where LoadingResouceObj ended; a zero or negative count still
		// registers an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			LoadingSelectionObj obj = new LoadingSelectionObj();
			global::LoadingSelectionObj_c.Init(obj, reader);
			tempKeyDic_LoadingSelectionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(LoadingSelectionObj), tempKeyDic_LoadingSelectionObj);
		//----------MailModelObj---------
		Dictionary<int, MailModelObj> tempKeyDic_MailModelObj = new Dictionary<int, MailModelObj>();
		// If LoadingSelectionObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// MailModelObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MailModelObj obj = new MailModelObj();
			global::MailModelObj_c.Init(obj, reader);
			tempKeyDic_MailModelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MailModelObj), tempKeyDic_MailModelObj);
		//----------MailObj---------
		Dictionary<int, MailObj> tempKeyDic_MailObj = new Dictionary<int, MailObj>();
		// MailObj data comes straight after the MailModelObj rows, so their relative order must
		// match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MailObj obj = new MailObj();
			global::MailObj_c.Init(obj, reader);
			tempKeyDic_MailObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MailObj), tempKeyDic_MailObj);
		//----------MainRightNoticeObj---------
		Dictionary<int, MainRightNoticeObj> tempKeyDic_MainRightNoticeObj = new Dictionary<int, MainRightNoticeObj>();
		// Reads the MainRightNoticeObj count directly after the last MailObj record; it lines up
		// only if MailObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MainRightNoticeObj obj = new MainRightNoticeObj();
			global::MainRightNoticeObj_c.Init(obj, reader);
			tempKeyDic_MainRightNoticeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MainRightNoticeObj), tempKeyDic_MainRightNoticeObj);
		//----------MainSceneObj---------
		Dictionary<int, MainSceneObj> tempKeyDic_MainSceneObj = new Dictionary<int, MainSceneObj>();
		// MainSceneObj's count follows MainRightNoticeObj's final record; a wrong length there
		// shifts this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MainSceneObj obj = new MainSceneObj();
			global::MainSceneObj_c.Init(obj, reader);
			tempKeyDic_MainSceneObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MainSceneObj), tempKeyDic_MainSceneObj);
		//----------MainScenePasswayObj---------
		Dictionary<int, MainScenePasswayObj> tempKeyDic_MainScenePasswayObj = new Dictionary<int, MainScenePasswayObj>();
		// Taken where MainSceneObj_c.Init stopped, so MainScenePasswayObj is right only if those
		// rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MainScenePasswayObj obj = new MainScenePasswayObj();
			global::MainScenePasswayObj_c.Init(obj, reader);
			tempKeyDic_MainScenePasswayObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MainScenePasswayObj), tempKeyDic_MainScenePasswayObj);
		//----------MakeNameIllegalObj---------
		Dictionary<int, MakeNameIllegalObj> tempKeyDic_MakeNameIllegalObj = new Dictionary<int, MakeNameIllegalObj>();
		// MakeNameIllegalObj starts where MainScenePasswayObj ended; a count of zero or less
		// leaves it empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MakeNameIllegalObj obj = new MakeNameIllegalObj();
			global::MakeNameIllegalObj_c.Init(obj, reader);
			tempKeyDic_MakeNameIllegalObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MakeNameIllegalObj), tempKeyDic_MakeNameIllegalObj);
		//----------MakeNameListObj---------
		Dictionary<int, MakeNameListObj> tempKeyDic_MakeNameListObj = new Dictionary<int, MakeNameListObj>();
		// If MakeNameIllegalObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated
		// bytes as the MakeNameListObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MakeNameListObj obj = new MakeNameListObj();
			global::MakeNameListObj_c.Init(obj, reader);
			tempKeyDic_MakeNameListObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MakeNameListObj), tempKeyDic_MakeNameListObj);
		//----------MiscObj---------
		Dictionary<int, MiscObj> tempKeyDic_MiscObj = new Dictionary<int, MiscObj>();
		// MiscObj rows follow the MakeNameListObj rows directly, so the two blocks must keep this
		// order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MiscObj obj = new MiscObj();
			global::MiscObj_c.Init(obj, reader);
			tempKeyDic_MiscObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MiscObj), tempKeyDic_MiscObj);
		//----------ModelActiveObj---------
		Dictionary<int, ModelActiveObj> tempKeyDic_ModelActiveObj = new Dictionary<int, ModelActiveObj>();
		// Reads the ModelActiveObj count immediately after the last MiscObj record; it is correct
		// only if MiscObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ModelActiveObj obj = new ModelActiveObj();
			global::ModelActiveObj_c.Init(obj, reader);
			tempKeyDic_ModelActiveObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ModelActiveObj), tempKeyDic_ModelActiveObj);
		//----------ModelObj---------
		Dictionary<int, ModelObj> tempKeyDic_ModelObj = new Dictionary<int, ModelObj>();
		// ModelObj's count follows ModelActiveObj's last record; any misread there corrupts this
		// and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ModelObj obj = new ModelObj();
			global::ModelObj_c.Init(obj, reader);
			tempKeyDic_ModelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ModelObj), tempKeyDic_ModelObj);
		//----------MonsterObj---------
		Dictionary<int, MonsterObj> tempKeyDic_MonsterObj = new Dictionary<int, MonsterObj>();
		// Taken where ModelObj_c.Init stopped, so MonsterObj parses only if the ModelObj rows were
		// read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MonsterObj obj = new MonsterObj();
			global::MonsterObj_c.Init(obj, reader);
			tempKeyDic_MonsterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MonsterObj), tempKeyDic_MonsterObj);
		//----------MonthCardForeignObj---------
		Dictionary<int, MonthCardForeignObj> tempKeyDic_MonthCardForeignObj = new Dictionary<int, MonthCardForeignObj>();
		// MonthCardForeignObj begins where MonsterObj ended; a count of zero or less registers an
		// empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MonthCardForeignObj obj = new MonthCardForeignObj();
			global::MonthCardForeignObj_c.Init(obj, reader);
			tempKeyDic_MonthCardForeignObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MonthCardForeignObj), tempKeyDic_MonthCardForeignObj);
		//----------MonthCardObj---------
		Dictionary<int, MonthCardObj> tempKeyDic_MonthCardObj = new Dictionary<int, MonthCardObj>();
		// If MonthCardForeignObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// MonthCardObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			MonthCardObj obj = new MonthCardObj();
			global::MonthCardObj_c.Init(obj, reader);
			tempKeyDic_MonthCardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(MonthCardObj), tempKeyDic_MonthCardObj);
		//----------NationalWelfareObj---------
		Dictionary<int, NationalWelfareObj> tempKeyDic_NationalWelfareObj = new Dictionary<int, NationalWelfareObj>();
		// NationalWelfareObj data sits right after the MonthCardObj rows, so this block's place is
		// fixed by the data layout.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			NationalWelfareObj obj = new NationalWelfareObj();
			global::NationalWelfareObj_c.Init(obj, reader);
			tempKeyDic_NationalWelfareObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(NationalWelfareObj), tempKeyDic_NationalWelfareObj);
		//----------NoviceGoalObj---------
		Dictionary<int, NoviceGoalObj> tempKeyDic_NoviceGoalObj = new Dictionary<int, NoviceGoalObj>();
		// Reads the NoviceGoalObj count directly after the last NationalWelfareObj record; it
		// lines up only if NationalWelfareObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			NoviceGoalObj obj = new NoviceGoalObj();
			global::NoviceGoalObj_c.Init(obj, reader);
			tempKeyDic_NoviceGoalObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(NoviceGoalObj), tempKeyDic_NoviceGoalObj);
		//----------OperateActivityObj---------
		Dictionary<int, OperateActivityObj> tempKeyDic_OperateActivityObj = new Dictionary<int, OperateActivityObj>();
		// OperateActivityObj's count follows NoviceGoalObj's final record; a wrong length in
		// NoviceGoalObj_c.Init shifts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			OperateActivityObj obj = new OperateActivityObj();
			global::OperateActivityObj_c.Init(obj, reader);
			tempKeyDic_OperateActivityObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(OperateActivityObj), tempKeyDic_OperateActivityObj);
		//----------PayMoneyObj---------
		Dictionary<int, PayMoneyObj> tempKeyDic_PayMoneyObj = new Dictionary<int, PayMoneyObj>();
		// Taken where OperateActivityObj_c.Init stopped, so PayMoneyObj is right only if every
		// OperateActivityObj row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PayMoneyObj obj = new PayMoneyObj();
			global::PayMoneyObj_c.Init(obj, reader);
			tempKeyDic_PayMoneyObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PayMoneyObj), tempKeyDic_PayMoneyObj);
		//----------PictureGuideObj---------
		Dictionary<int, PictureGuideObj> tempKeyDic_PictureGuideObj = new Dictionary<int, PictureGuideObj>();
		// PictureGuideObj starts where PayMoneyObj ended; a zero or negative count still adds an
		// empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PictureGuideObj obj = new PictureGuideObj();
			global::PictureGuideObj_c.Init(obj, reader);
			tempKeyDic_PictureGuideObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PictureGuideObj), tempKeyDic_PictureGuideObj);
		//----------PlayerLevelExpObj---------
		Dictionary<int, PlayerLevelExpObj> tempKeyDic_PlayerLevelExpObj = new Dictionary<int, PlayerLevelExpObj>();
		// If PictureGuideObj_c.Init left the reader mid-record, this ReadInt32 reads unrelated
		// bytes as the PlayerLevelExpObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PlayerLevelExpObj obj = new PlayerLevelExpObj();
			global::PlayerLevelExpObj_c.Init(obj, reader);
			tempKeyDic_PlayerLevelExpObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PlayerLevelExpObj), tempKeyDic_PlayerLevelExpObj);
		//----------PushMessageObj---------
		Dictionary<int, PushMessageObj> tempKeyDic_PushMessageObj = new Dictionary<int, PushMessageObj>();
		// PushMessageObj rows follow the PlayerLevelExpObj rows directly, so this block must stay
		// right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PushMessageObj obj = new PushMessageObj();
			global::PushMessageObj_c.Init(obj, reader);
			tempKeyDic_PushMessageObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PushMessageObj), tempKeyDic_PushMessageObj);
		//----------PvpChallengeTimesObj---------
		Dictionary<int, PvpChallengeTimesObj> tempKeyDic_PvpChallengeTimesObj = new Dictionary<int, PvpChallengeTimesObj>();
		// Reads the PvpChallengeTimesObj count immediately after the last PushMessageObj record;
		// it is correct only if PushMessageObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PvpChallengeTimesObj obj = new PvpChallengeTimesObj();
			global::PvpChallengeTimesObj_c.Init(obj, reader);
			tempKeyDic_PvpChallengeTimesObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PvpChallengeTimesObj), tempKeyDic_PvpChallengeTimesObj);
		//----------PvpRankingSentenceObj---------
		Dictionary<int, PvpRankingSentenceObj> tempKeyDic_PvpRankingSentenceObj = new Dictionary<int, PvpRankingSentenceObj>();
		// PvpRankingSentenceObj's count follows PvpChallengeTimesObj's last record; any misread
		// there carries into this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PvpRankingSentenceObj obj = new PvpRankingSentenceObj();
			global::PvpRankingSentenceObj_c.Init(obj, reader);
			tempKeyDic_PvpRankingSentenceObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PvpRankingSentenceObj), tempKeyDic_PvpRankingSentenceObj);
		//----------PvpRankingTitleObj---------
		Dictionary<int, PvpRankingTitleObj> tempKeyDic_PvpRankingTitleObj = new Dictionary<int, PvpRankingTitleObj>();
		// Taken where PvpRankingSentenceObj_c.Init stopped, so PvpRankingTitleObj parses only if
		// those rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PvpRankingTitleObj obj = new PvpRankingTitleObj();
			global::PvpRankingTitleObj_c.Init(obj, reader);
			tempKeyDic_PvpRankingTitleObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PvpRankingTitleObj), tempKeyDic_PvpRankingTitleObj);
		//----------PvpRefreshTimesObj---------
		Dictionary<int, PvpRefreshTimesObj> tempKeyDic_PvpRefreshTimesObj = new Dictionary<int, PvpRefreshTimesObj>();
		// PvpRefreshTimesObj begins where PvpRankingTitleObj ended; a count of zero or less leaves
		// it empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PvpRefreshTimesObj obj = new PvpRefreshTimesObj();
			global::PvpRefreshTimesObj_c.Init(obj, reader);
			tempKeyDic_PvpRefreshTimesObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PvpRefreshTimesObj), tempKeyDic_PvpRefreshTimesObj);
		//----------PvpRewardIntegralObj---------
		Dictionary<int, PvpRewardIntegralObj> tempKeyDic_PvpRewardIntegralObj = new Dictionary<int, PvpRewardIntegralObj>();
		// If PvpRefreshTimesObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// PvpRewardIntegralObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PvpRewardIntegralObj obj = new PvpRewardIntegralObj();
			global::PvpRewardIntegralObj_c.Init(obj, reader);
			tempKeyDic_PvpRewardIntegralObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PvpRewardIntegralObj), tempKeyDic_PvpRewardIntegralObj);
		//----------PvpRewardListObj---------
		Dictionary<int, PvpRewardListObj> tempKeyDic_PvpRewardListObj = new Dictionary<int, PvpRewardListObj>();
		// PvpRewardListObj data comes straight after the PvpRewardIntegralObj rows, so their
		// relative order must match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PvpRewardListObj obj = new PvpRewardListObj();
			global::PvpRewardListObj_c.Init(obj, reader);
			tempKeyDic_PvpRewardListObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PvpRewardListObj), tempKeyDic_PvpRewardListObj);
		//----------PvpRewardRankObj---------
		Dictionary<int, PvpRewardRankObj> tempKeyDic_PvpRewardRankObj = new Dictionary<int, PvpRewardRankObj>();
		// Reads the PvpRewardRankObj count directly after the last PvpRewardListObj record; it
		// lines up only if PvpRewardListObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			PvpRewardRankObj obj = new PvpRewardRankObj();
			global::PvpRewardRankObj_c.Init(obj, reader);
			tempKeyDic_PvpRewardRankObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(PvpRewardRankObj), tempKeyDic_PvpRewardRankObj);
		//----------QualityFameBigObj---------
		Dictionary<int, QualityFameBigObj> tempKeyDic_QualityFameBigObj = new Dictionary<int, QualityFameBigObj>();
		// QualityFameBigObj's count follows PvpRewardRankObj's final record; a wrong length there
		// shifts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			QualityFameBigObj obj = new QualityFameBigObj();
			global::QualityFameBigObj_c.Init(obj, reader);
			tempKeyDic_QualityFameBigObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(QualityFameBigObj), tempKeyDic_QualityFameBigObj);
		//----------QualityFameSmallObj---------
		Dictionary<int, QualityFameSmallObj> tempKeyDic_QualityFameSmallObj = new Dictionary<int, QualityFameSmallObj>();
		// Taken where QualityFameBigObj_c.Init stopped, so QualityFameSmallObj is right only if
		// those rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			QualityFameSmallObj obj = new QualityFameSmallObj();
			global::QualityFameSmallObj_c.Init(obj, reader);
			tempKeyDic_QualityFameSmallObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(QualityFameSmallObj), tempKeyDic_QualityFameSmallObj);
		//----------QuestionObj---------
		Dictionary<int, QuestionObj> tempKeyDic_QuestionObj = new Dictionary<int, QuestionObj>();
		// QuestionObj starts where QualityFameSmallObj ended; a count of zero or less registers an
		// empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			QuestionObj obj = new QuestionObj();
			global::QuestionObj_c.Init(obj, reader);
			tempKeyDic_QuestionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(QuestionObj), tempKeyDic_QuestionObj);
		//----------QuestionTimeObj---------
		Dictionary<int, QuestionTimeObj> tempKeyDic_QuestionTimeObj = new Dictionary<int, QuestionTimeObj>();
		// If QuestionObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated bytes
		// as the QuestionTimeObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			QuestionTimeObj obj = new QuestionTimeObj();
			global::QuestionTimeObj_c.Init(obj, reader);
			tempKeyDic_QuestionTimeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(QuestionTimeObj), tempKeyDic_QuestionTimeObj);
		//----------RanklistObj---------
		Dictionary<int, RanklistObj> tempKeyDic_RanklistObj = new Dictionary<int, RanklistObj>();
		// RanklistObj rows follow the QuestionTimeObj rows directly, so the two blocks must keep
		// this order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RanklistObj obj = new RanklistObj();
			global::RanklistObj_c.Init(obj, reader);
			tempKeyDic_RanklistObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RanklistObj), tempKeyDic_RanklistObj);
		//----------RebornObj---------
		Dictionary<int, RebornObj> tempKeyDic_RebornObj = new Dictionary<int, RebornObj>();
		// Reads the RebornObj count immediately after the last RanklistObj record; it is correct
		// only if RanklistObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RebornObj obj = new RebornObj();
			global::RebornObj_c.Init(obj, reader);
			tempKeyDic_RebornObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RebornObj), tempKeyDic_RebornObj);
		//----------RebotNameListObj---------
		Dictionary<int, RebotNameListObj> tempKeyDic_RebotNameListObj = new Dictionary<int, RebotNameListObj>();
		// RebotNameListObj's count follows RebornObj's last record; any misread in
		// RebornObj_c.Init corrupts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RebotNameListObj obj = new RebotNameListObj();
			global::RebotNameListObj_c.Init(obj, reader);
			tempKeyDic_RebotNameListObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RebotNameListObj), tempKeyDic_RebotNameListObj);
		//----------RecruitFighterObj---------
		Dictionary<int, RecruitFighterObj> tempKeyDic_RecruitFighterObj = new Dictionary<int, RecruitFighterObj>();
		// Taken where RebotNameListObj_c.Init stopped, so RecruitFighterObj parses only if every
		// RebotNameListObj row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RecruitFighterObj obj = new RecruitFighterObj();
			global::RecruitFighterObj_c.Init(obj, reader);
			tempKeyDic_RecruitFighterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RecruitFighterObj), tempKeyDic_RecruitFighterObj);
		//----------ResouseTypeObserveObj---------
		Dictionary<int, ResouseTypeObserveObj> tempKeyDic_ResouseTypeObserveObj = new Dictionary<int, ResouseTypeObserveObj>();
		// ResouseTypeObserveObj begins where RecruitFighterObj ended; a zero or negative count
		// still registers an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ResouseTypeObserveObj obj = new ResouseTypeObserveObj();
			global::ResouseTypeObserveObj_c.Init(obj, reader);
			tempKeyDic_ResouseTypeObserveObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ResouseTypeObserveObj), tempKeyDic_ResouseTypeObserveObj);
		//----------RollBoxObj---------
		Dictionary<int, RollBoxObj> tempKeyDic_RollBoxObj = new Dictionary<int, RollBoxObj>();
		// If ResouseTypeObserveObj_c.Init over- or under-reads, this ReadInt32 returns a
		// meaningless RollBoxObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RollBoxObj obj = new RollBoxObj();
			global::RollBoxObj_c.Init(obj, reader);
			tempKeyDic_RollBoxObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RollBoxObj), tempKeyDic_RollBoxObj);
		//----------RollBoxSmallDropObj---------
		Dictionary<int, RollBoxSmallDropObj> tempKeyDic_RollBoxSmallDropObj = new Dictionary<int, RollBoxSmallDropObj>();
		// RollBoxSmallDropObj data sits right after the RollBoxObj rows, so this block cannot be
		// moved on its own.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RollBoxSmallDropObj obj = new RollBoxSmallDropObj();
			global::RollBoxSmallDropObj_c.Init(obj, reader);
			tempKeyDic_RollBoxSmallDropObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RollBoxSmallDropObj), tempKeyDic_RollBoxSmallDropObj);
		//----------RollBoxSmallObj---------
		Dictionary<int, RollBoxSmallObj> tempKeyDic_RollBoxSmallObj = new Dictionary<int, RollBoxSmallObj>();
		// Reads the RollBoxSmallObj count directly after the last RollBoxSmallDropObj record; it
		// lines up only if that table's Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RollBoxSmallObj obj = new RollBoxSmallObj();
			global::RollBoxSmallObj_c.Init(obj, reader);
			tempKeyDic_RollBoxSmallObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RollBoxSmallObj), tempKeyDic_RollBoxSmallObj);
		//----------RollCardObj---------
		Dictionary<int, RollCardObj> tempKeyDic_RollCardObj = new Dictionary<int, RollCardObj>();
		// RollCardObj's count follows RollBoxSmallObj's final record; a wrong length there shifts
		// this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RollCardObj obj = new RollCardObj();
			global::RollCardObj_c.Init(obj, reader);
			tempKeyDic_RollCardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RollCardObj), tempKeyDic_RollCardObj);
		//----------RollCardSmallDropObj---------
		Dictionary<int, RollCardSmallDropObj> tempKeyDic_RollCardSmallDropObj = new Dictionary<int, RollCardSmallDropObj>();
		// Taken where RollCardObj_c.Init stopped, so RollCardSmallDropObj is right only if those
		// rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RollCardSmallDropObj obj = new RollCardSmallDropObj();
			global::RollCardSmallDropObj_c.Init(obj, reader);
			tempKeyDic_RollCardSmallDropObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RollCardSmallDropObj), tempKeyDic_RollCardSmallDropObj);
		//----------RollCardSmallObj---------
		Dictionary<int, RollCardSmallObj> tempKeyDic_RollCardSmallObj = new Dictionary<int, RollCardSmallObj>();
		// RollCardSmallObj starts where RollCardSmallDropObj ended; a count of zero or less leaves
		// it empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RollCardSmallObj obj = new RollCardSmallObj();
			global::RollCardSmallObj_c.Init(obj, reader);
			tempKeyDic_RollCardSmallObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RollCardSmallObj), tempKeyDic_RollCardSmallObj);
		//----------RollCardSpecialObj---------
		Dictionary<int, RollCardSpecialObj> tempKeyDic_RollCardSpecialObj = new Dictionary<int, RollCardSpecialObj>();
		// If RollCardSmallObj_c.Init left the reader mid-record, this ReadInt32 reads unrelated
		// bytes as the RollCardSpecialObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RollCardSpecialObj obj = new RollCardSpecialObj();
			global::RollCardSpecialObj_c.Init(obj, reader);
			tempKeyDic_RollCardSpecialObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RollCardSpecialObj), tempKeyDic_RollCardSpecialObj);
		//----------RollCardUiObj---------
		Dictionary<int, RollCardUiObj> tempKeyDic_RollCardUiObj = new Dictionary<int, RollCardUiObj>();
		// RollCardUiObj rows follow the RollCardSpecialObj rows directly, so this block must stay
		// right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RollCardUiObj obj = new RollCardUiObj();
			global::RollCardUiObj_c.Init(obj, reader);
			tempKeyDic_RollCardUiObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RollCardUiObj), tempKeyDic_RollCardUiObj);
		//----------RoomCommonObj---------
		Dictionary<int, RoomCommonObj> tempKeyDic_RoomCommonObj = new Dictionary<int, RoomCommonObj>();
		// Reads the RoomCommonObj count immediately after the last RollCardUiObj record; it is
		// correct only if RollCardUiObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RoomCommonObj obj = new RoomCommonObj();
			global::RoomCommonObj_c.Init(obj, reader);
			tempKeyDic_RoomCommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RoomCommonObj), tempKeyDic_RoomCommonObj);
		//----------RoomMonsterObj---------
		Dictionary<int, RoomMonsterObj> tempKeyDic_RoomMonsterObj = new Dictionary<int, RoomMonsterObj>();
		// RoomMonsterObj's count follows RoomCommonObj's last record; any misread there carries
		// into this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RoomMonsterObj obj = new RoomMonsterObj();
			global::RoomMonsterObj_c.Init(obj, reader);
			tempKeyDic_RoomMonsterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RoomMonsterObj), tempKeyDic_RoomMonsterObj);
		//----------RoomRewardObj---------
		Dictionary<int, RoomRewardObj> tempKeyDic_RoomRewardObj = new Dictionary<int, RoomRewardObj>();
		// Taken where RoomMonsterObj_c.Init stopped, so RoomRewardObj parses only if the
		// RoomMonsterObj rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RoomRewardObj obj = new RoomRewardObj();
			global::RoomRewardObj_c.Init(obj, reader);
			tempKeyDic_RoomRewardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RoomRewardObj), tempKeyDic_RoomRewardObj);
		//----------RoomSettlementObj---------
		Dictionary<int, RoomSettlementObj> tempKeyDic_RoomSettlementObj = new Dictionary<int, RoomSettlementObj>();
		// RoomSettlementObj begins where RoomRewardObj ended; a count of zero or less registers an
		// empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RoomSettlementObj obj = new RoomSettlementObj();
			global::RoomSettlementObj_c.Init(obj, reader);
			tempKeyDic_RoomSettlementObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RoomSettlementObj), tempKeyDic_RoomSettlementObj);
		//----------RoomVitalityObj---------
		Dictionary<int, RoomVitalityObj> tempKeyDic_RoomVitalityObj = new Dictionary<int, RoomVitalityObj>();
		// If RoomSettlementObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// RoomVitalityObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RoomVitalityObj obj = new RoomVitalityObj();
			global::RoomVitalityObj_c.Init(obj, reader);
			tempKeyDic_RoomVitalityObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RoomVitalityObj), tempKeyDic_RoomVitalityObj);
		//----------RoomWayObj---------
		Dictionary<int, RoomWayObj> tempKeyDic_RoomWayObj = new Dictionary<int, RoomWayObj>();
		// RoomWayObj data comes straight after the RoomVitalityObj rows, so their relative order
		// must match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			RoomWayObj obj = new RoomWayObj();
			global::RoomWayObj_c.Init(obj, reader);
			tempKeyDic_RoomWayObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(RoomWayObj), tempKeyDic_RoomWayObj);
		//----------SaleCostObj---------
		Dictionary<int, SaleCostObj> tempKeyDic_SaleCostObj = new Dictionary<int, SaleCostObj>();
		// Reads the SaleCostObj count directly after the last RoomWayObj record; it lines up only
		// if RoomWayObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SaleCostObj obj = new SaleCostObj();
			global::SaleCostObj_c.Init(obj, reader);
			tempKeyDic_SaleCostObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SaleCostObj), tempKeyDic_SaleCostObj);
		//----------SceneObj---------
		Dictionary<int, SceneObj> tempKeyDic_SceneObj = new Dictionary<int, SceneObj>();
		// SceneObj's count follows SaleCostObj's final record; a wrong length in
		// SaleCostObj_c.Init shifts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SceneObj obj = new SceneObj();
			global::SceneObj_c.Init(obj, reader);
			tempKeyDic_SceneObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SceneObj), tempKeyDic_SceneObj);
		//----------ServerNameObj---------
		Dictionary<int, ServerNameObj> tempKeyDic_ServerNameObj = new Dictionary<int, ServerNameObj>();
		// Taken where SceneObj_c.Init stopped, so ServerNameObj is right only if every SceneObj
		// row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ServerNameObj obj = new ServerNameObj();
			global::ServerNameObj_c.Init(obj, reader);
			tempKeyDic_ServerNameObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ServerNameObj), tempKeyDic_ServerNameObj);
		//----------ShopBasicRuleObj---------
		Dictionary<int, ShopBasicRuleObj> tempKeyDic_ShopBasicRuleObj = new Dictionary<int, ShopBasicRuleObj>();
		// ShopBasicRuleObj starts where ServerNameObj ended; a zero or negative count still adds
		// an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ShopBasicRuleObj obj = new ShopBasicRuleObj();
			global::ShopBasicRuleObj_c.Init(obj, reader);
			tempKeyDic_ShopBasicRuleObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ShopBasicRuleObj), tempKeyDic_ShopBasicRuleObj);
		//----------ShopConfigObj---------
		Dictionary<int, ShopConfigObj> tempKeyDic_ShopConfigObj = new Dictionary<int, ShopConfigObj>();
		// If ShopBasicRuleObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated
		// bytes as the ShopConfigObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ShopConfigObj obj = new ShopConfigObj();
			global::ShopConfigObj_c.Init(obj, reader);
			tempKeyDic_ShopConfigObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ShopConfigObj), tempKeyDic_ShopConfigObj);
		//----------ShopGroupObj---------
		Dictionary<int, ShopGroupObj> tempKeyDic_ShopGroupObj = new Dictionary<int, ShopGroupObj>();
		// ShopGroupObj rows follow the ShopConfigObj rows directly, so the two blocks must keep
		// this order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ShopGroupObj obj = new ShopGroupObj();
			global::ShopGroupObj_c.Init(obj, reader);
			tempKeyDic_ShopGroupObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ShopGroupObj), tempKeyDic_ShopGroupObj);
		//----------ShopGroupTypeObj---------
		Dictionary<int, ShopGroupTypeObj> tempKeyDic_ShopGroupTypeObj = new Dictionary<int, ShopGroupTypeObj>();
		// Reads the ShopGroupTypeObj count immediately after the last ShopGroupObj record; it is
		// correct only if ShopGroupObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ShopGroupTypeObj obj = new ShopGroupTypeObj();
			global::ShopGroupTypeObj_c.Init(obj, reader);
			tempKeyDic_ShopGroupTypeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ShopGroupTypeObj), tempKeyDic_ShopGroupTypeObj);
		//----------ShopUserLevelObj---------
		Dictionary<int, ShopUserLevelObj> tempKeyDic_ShopUserLevelObj = new Dictionary<int, ShopUserLevelObj>();
		// ShopUserLevelObj's count follows ShopGroupTypeObj's last record; any misread there
		// corrupts this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			ShopUserLevelObj obj = new ShopUserLevelObj();
			global::ShopUserLevelObj_c.Init(obj, reader);
			tempKeyDic_ShopUserLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(ShopUserLevelObj), tempKeyDic_ShopUserLevelObj);
		//----------SignCumulativeObj---------
		Dictionary<int, SignCumulativeObj> tempKeyDic_SignCumulativeObj = new Dictionary<int, SignCumulativeObj>();
		// Taken where ShopUserLevelObj_c.Init stopped, so SignCumulativeObj parses only if those
		// rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SignCumulativeObj obj = new SignCumulativeObj();
			global::SignCumulativeObj_c.Init(obj, reader);
			tempKeyDic_SignCumulativeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SignCumulativeObj), tempKeyDic_SignCumulativeObj);
		//----------SignObj---------
		Dictionary<int, SignObj> tempKeyDic_SignObj = new Dictionary<int, SignObj>();
		// SignObj begins where SignCumulativeObj ended; a count of zero or less leaves it empty
		// but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SignObj obj = new SignObj();
			global::SignObj_c.Init(obj, reader);
			tempKeyDic_SignObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SignObj), tempKeyDic_SignObj);
		//----------SkillDoubleObj---------
		Dictionary<int, SkillDoubleObj> tempKeyDic_SkillDoubleObj = new Dictionary<int, SkillDoubleObj>();
		// If SignObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// SkillDoubleObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SkillDoubleObj obj = new SkillDoubleObj();
			global::SkillDoubleObj_c.Init(obj, reader);
			tempKeyDic_SkillDoubleObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SkillDoubleObj), tempKeyDic_SkillDoubleObj);
		//----------SkillExpObj---------
		Dictionary<int, SkillExpObj> tempKeyDic_SkillExpObj = new Dictionary<int, SkillExpObj>();
		// SkillExpObj data sits right after the SkillDoubleObj rows, so this block's place is
		// fixed by the data layout.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SkillExpObj obj = new SkillExpObj();
			global::SkillExpObj_c.Init(obj, reader);
			tempKeyDic_SkillExpObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SkillExpObj), tempKeyDic_SkillExpObj);
		//----------SkillModelObj---------
		Dictionary<int, SkillModelObj> tempKeyDic_SkillModelObj = new Dictionary<int, SkillModelObj>();
		// Reads the SkillModelObj count directly after the last SkillExpObj record; it lines up
		// only if SkillExpObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SkillModelObj obj = new SkillModelObj();
			global::SkillModelObj_c.Init(obj, reader);
			tempKeyDic_SkillModelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SkillModelObj), tempKeyDic_SkillModelObj);
		//----------SkillModelPositionObj---------
		Dictionary<int, SkillModelPositionObj> tempKeyDic_SkillModelPositionObj = new Dictionary<int, SkillModelPositionObj>();
		// SkillModelPositionObj's count follows SkillModelObj's final record; a wrong length there
		// shifts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SkillModelPositionObj obj = new SkillModelPositionObj();
			global::SkillModelPositionObj_c.Init(obj, reader);
			tempKeyDic_SkillModelPositionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SkillModelPositionObj), tempKeyDic_SkillModelPositionObj);
		//----------SkillObj---------
		Dictionary<int, SkillObj> tempKeyDic_SkillObj = new Dictionary<int, SkillObj>();
		// Taken where SkillModelPositionObj_c.Init stopped, so SkillObj is right only if those
		// rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SkillObj obj = new SkillObj();
			global::SkillObj_c.Init(obj, reader);
			tempKeyDic_SkillObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SkillObj), tempKeyDic_SkillObj);
		//----------SocietyBadgeObj---------
		Dictionary<int, SocietyBadgeObj> tempKeyDic_SocietyBadgeObj = new Dictionary<int, SocietyBadgeObj>();
		// SocietyBadgeObj starts where SkillObj ended; a count of zero or less registers an empty
		// table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyBadgeObj obj = new SocietyBadgeObj();
			global::SocietyBadgeObj_c.Init(obj, reader);
			tempKeyDic_SocietyBadgeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyBadgeObj), tempKeyDic_SocietyBadgeObj);
		//----------SocietyBattleBuffObj---------
		Dictionary<int, SocietyBattleBuffObj> tempKeyDic_SocietyBattleBuffObj = new Dictionary<int, SocietyBattleBuffObj>();
		// If SocietyBadgeObj_c.Init left the reader mid-record, this ReadInt32 reads unrelated
		// bytes as the SocietyBattleBuffObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyBattleBuffObj obj = new SocietyBattleBuffObj();
			global::SocietyBattleBuffObj_c.Init(obj, reader);
			tempKeyDic_SocietyBattleBuffObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyBattleBuffObj), tempKeyDic_SocietyBattleBuffObj);
		//----------SocietyBattleCurrencyObj---------
		Dictionary<int, SocietyBattleCurrencyObj> tempKeyDic_SocietyBattleCurrencyObj = new Dictionary<int, SocietyBattleCurrencyObj>();
		// SocietyBattleCurrencyObj rows follow the SocietyBattleBuffObj rows directly, so this
		// block must stay right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyBattleCurrencyObj obj = new SocietyBattleCurrencyObj();
			global::SocietyBattleCurrencyObj_c.Init(obj, reader);
			tempKeyDic_SocietyBattleCurrencyObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyBattleCurrencyObj), tempKeyDic_SocietyBattleCurrencyObj);
		//----------SocietyBattleRewardRankObj---------
		Dictionary<int, SocietyBattleRewardRankObj> tempKeyDic_SocietyBattleRewardRankObj = new Dictionary<int, SocietyBattleRewardRankObj>();
		// Reads the SocietyBattleRewardRankObj count immediately after the last
		// SocietyBattleCurrencyObj record; it is correct only if that table's Init consumed each
		// row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyBattleRewardRankObj obj = new SocietyBattleRewardRankObj();
			global::SocietyBattleRewardRankObj_c.Init(obj, reader);
			tempKeyDic_SocietyBattleRewardRankObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyBattleRewardRankObj), tempKeyDic_SocietyBattleRewardRankObj);
		//----------SocietyBossCommonObj---------
		Dictionary<int, SocietyBossCommonObj> tempKeyDic_SocietyBossCommonObj = new Dictionary<int, SocietyBossCommonObj>();
		// SocietyBossCommonObj's count follows SocietyBattleRewardRankObj's last record; any
		// misread there carries into this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyBossCommonObj obj = new SocietyBossCommonObj();
			global::SocietyBossCommonObj_c.Init(obj, reader);
			tempKeyDic_SocietyBossCommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyBossCommonObj), tempKeyDic_SocietyBossCommonObj);
		//----------SocietyBossLevelObj---------
		Dictionary<int, SocietyBossLevelObj> tempKeyDic_SocietyBossLevelObj = new Dictionary<int, SocietyBossLevelObj>();
		// Taken where SocietyBossCommonObj_c.Init stopped, so SocietyBossLevelObj parses only if
		// every SocietyBossCommonObj row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyBossLevelObj obj = new SocietyBossLevelObj();
			global::SocietyBossLevelObj_c.Init(obj, reader);
			tempKeyDic_SocietyBossLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyBossLevelObj), tempKeyDic_SocietyBossLevelObj);
		//----------SocietyBossRewardListObj---------
		Dictionary<int, SocietyBossRewardListObj> tempKeyDic_SocietyBossRewardListObj = new Dictionary<int, SocietyBossRewardListObj>();
		// SocietyBossRewardListObj begins where SocietyBossLevelObj ended; a zero or negative
		// count still registers an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyBossRewardListObj obj = new SocietyBossRewardListObj();
			global::SocietyBossRewardListObj_c.Init(obj, reader);
			tempKeyDic_SocietyBossRewardListObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyBossRewardListObj), tempKeyDic_SocietyBossRewardListObj);
		//----------SocietyContributeObj---------
		Dictionary<int, SocietyContributeObj> tempKeyDic_SocietyContributeObj = new Dictionary<int, SocietyContributeObj>();
		// If SocietyBossRewardListObj_c.Init over- or under-reads, this ReadInt32 returns a
		// meaningless SocietyContributeObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyContributeObj obj = new SocietyContributeObj();
			global::SocietyContributeObj_c.Init(obj, reader);
			tempKeyDic_SocietyContributeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyContributeObj), tempKeyDic_SocietyContributeObj);
		//----------SocietyDailyContributeObj---------
		Dictionary<int, SocietyDailyContributeObj> tempKeyDic_SocietyDailyContributeObj = new Dictionary<int, SocietyDailyContributeObj>();
		// SocietyDailyContributeObj data comes straight after the SocietyContributeObj rows, so
		// their relative order must match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyDailyContributeObj obj = new SocietyDailyContributeObj();
			global::SocietyDailyContributeObj_c.Init(obj, reader);
			tempKeyDic_SocietyDailyContributeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyDailyContributeObj), tempKeyDic_SocietyDailyContributeObj);
		//----------SocietyLevelObj---------
		Dictionary<int, SocietyLevelObj> tempKeyDic_SocietyLevelObj = new Dictionary<int, SocietyLevelObj>();
		// Reads the SocietyLevelObj count directly after the last SocietyDailyContributeObj
		// record; it lines up only if that table's Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyLevelObj obj = new SocietyLevelObj();
			global::SocietyLevelObj_c.Init(obj, reader);
			tempKeyDic_SocietyLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyLevelObj), tempKeyDic_SocietyLevelObj);
		//----------SocietyLogMessageObj---------
		Dictionary<int, SocietyLogMessageObj> tempKeyDic_SocietyLogMessageObj = new Dictionary<int, SocietyLogMessageObj>();
		// SocietyLogMessageObj's count follows SocietyLevelObj's final record; a wrong length in
		// SocietyLevelObj_c.Init shifts this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyLogMessageObj obj = new SocietyLogMessageObj();
			global::SocietyLogMessageObj_c.Init(obj, reader);
			tempKeyDic_SocietyLogMessageObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyLogMessageObj), tempKeyDic_SocietyLogMessageObj);
		//----------SocietyLotteryConsumeObj---------
		Dictionary<int, SocietyLotteryConsumeObj> tempKeyDic_SocietyLotteryConsumeObj = new Dictionary<int, SocietyLotteryConsumeObj>();
		// Taken where SocietyLogMessageObj_c.Init stopped, so SocietyLotteryConsumeObj is right
		// only if those rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyLotteryConsumeObj obj = new SocietyLotteryConsumeObj();
			global::SocietyLotteryConsumeObj_c.Init(obj, reader);
			tempKeyDic_SocietyLotteryConsumeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyLotteryConsumeObj), tempKeyDic_SocietyLotteryConsumeObj);
		//----------SocietyLotteryOptionObj---------
		Dictionary<int, SocietyLotteryOptionObj> tempKeyDic_SocietyLotteryOptionObj = new Dictionary<int, SocietyLotteryOptionObj>();
		// SocietyLotteryOptionObj starts where SocietyLotteryConsumeObj ended; a count of zero or
		// less leaves it empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyLotteryOptionObj obj = new SocietyLotteryOptionObj();
			global::SocietyLotteryOptionObj_c.Init(obj, reader);
			tempKeyDic_SocietyLotteryOptionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyLotteryOptionObj), tempKeyDic_SocietyLotteryOptionObj);
		//----------SocietyLotteryProbabilityObj---------
		Dictionary<int, SocietyLotteryProbabilityObj> tempKeyDic_SocietyLotteryProbabilityObj = new Dictionary<int, SocietyLotteryProbabilityObj>();
		// If SocietyLotteryOptionObj_c.Init left the reader mid-record, this ReadInt32 takes
		// unrelated bytes as the SocietyLotteryProbabilityObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyLotteryProbabilityObj obj = new SocietyLotteryProbabilityObj();
			global::SocietyLotteryProbabilityObj_c.Init(obj, reader);
			tempKeyDic_SocietyLotteryProbabilityObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyLotteryProbabilityObj), tempKeyDic_SocietyLotteryProbabilityObj);
		//----------SocietyLotteryRewardObj---------
		Dictionary<int, SocietyLotteryRewardObj> tempKeyDic_SocietyLotteryRewardObj = new Dictionary<int, SocietyLotteryRewardObj>();
		// SocietyLotteryRewardObj rows follow the SocietyLotteryProbabilityObj rows directly, so
		// the two blocks must keep this order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyLotteryRewardObj obj = new SocietyLotteryRewardObj();
			global::SocietyLotteryRewardObj_c.Init(obj, reader);
			tempKeyDic_SocietyLotteryRewardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyLotteryRewardObj), tempKeyDic_SocietyLotteryRewardObj);
		//----------SocietyRecruitCostObj---------
		Dictionary<int, SocietyRecruitCostObj> tempKeyDic_SocietyRecruitCostObj = new Dictionary<int, SocietyRecruitCostObj>();
		// Reads the SocietyRecruitCostObj count immediately after the last SocietyLotteryRewardObj
		// record; it is correct only if that table's Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyRecruitCostObj obj = new SocietyRecruitCostObj();
			global::SocietyRecruitCostObj_c.Init(obj, reader);
			tempKeyDic_SocietyRecruitCostObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyRecruitCostObj), tempKeyDic_SocietyRecruitCostObj);
		//----------SocietyRedenvelopesObj---------
		Dictionary<int, SocietyRedenvelopesObj> tempKeyDic_SocietyRedenvelopesObj = new Dictionary<int, SocietyRedenvelopesObj>();
		// SocietyRedenvelopesObj's count follows SocietyRecruitCostObj's last record; any misread
		// there corrupts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyRedenvelopesObj obj = new SocietyRedenvelopesObj();
			global::SocietyRedenvelopesObj_c.Init(obj, reader);
			tempKeyDic_SocietyRedenvelopesObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyRedenvelopesObj), tempKeyDic_SocietyRedenvelopesObj);
		//----------SocietySkillObj---------
		Dictionary<int, SocietySkillObj> tempKeyDic_SocietySkillObj = new Dictionary<int, SocietySkillObj>();
		// Taken where SocietyRedenvelopesObj_c.Init stopped, so SocietySkillObj parses only if
		// those rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietySkillObj obj = new SocietySkillObj();
			global::SocietySkillObj_c.Init(obj, reader);
			tempKeyDic_SocietySkillObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietySkillObj), tempKeyDic_SocietySkillObj);
		//----------SocietyTrainObj---------
		Dictionary<int, SocietyTrainObj> tempKeyDic_SocietyTrainObj = new Dictionary<int, SocietyTrainObj>();
		// SocietyTrainObj begins where SocietySkillObj ended; a count of zero or less registers an
		// empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyTrainObj obj = new SocietyTrainObj();
			global::SocietyTrainObj_c.Init(obj, reader);
			tempKeyDic_SocietyTrainObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyTrainObj), tempKeyDic_SocietyTrainObj);
		//----------SocietyTreasureAreaObj---------
		Dictionary<int, SocietyTreasureAreaObj> tempKeyDic_SocietyTreasureAreaObj = new Dictionary<int, SocietyTreasureAreaObj>();
		// If SocietyTrainObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// SocietyTreasureAreaObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyTreasureAreaObj obj = new SocietyTreasureAreaObj();
			global::SocietyTreasureAreaObj_c.Init(obj, reader);
			tempKeyDic_SocietyTreasureAreaObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyTreasureAreaObj), tempKeyDic_SocietyTreasureAreaObj);
		//----------SocietyTreasureAreaPatrolDropLogObj---------
		Dictionary<int, SocietyTreasureAreaPatrolDropLogObj> tempKeyDic_SocietyTreasureAreaPatrolDropLogObj = new Dictionary<int, SocietyTreasureAreaPatrolDropLogObj>();
		// SocietyTreasureAreaPatrolDropLogObj data sits right after the SocietyTreasureAreaObj
		// rows, so this block cannot be moved on its own.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyTreasureAreaPatrolDropLogObj obj = new SocietyTreasureAreaPatrolDropLogObj();
			global::SocietyTreasureAreaPatrolDropLogObj_c.Init(obj, reader);
			tempKeyDic_SocietyTreasureAreaPatrolDropLogObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyTreasureAreaPatrolDropLogObj), tempKeyDic_SocietyTreasureAreaPatrolDropLogObj);
		//----------SocietyTreasureAreaPatrolDropObj---------
		Dictionary<int, SocietyTreasureAreaPatrolDropObj> tempKeyDic_SocietyTreasureAreaPatrolDropObj = new Dictionary<int, SocietyTreasureAreaPatrolDropObj>();
		// Reads the SocietyTreasureAreaPatrolDropObj count directly after the last
		// SocietyTreasureAreaPatrolDropLogObj record; it lines up only if that table's Init
		// consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyTreasureAreaPatrolDropObj obj = new SocietyTreasureAreaPatrolDropObj();
			global::SocietyTreasureAreaPatrolDropObj_c.Init(obj, reader);
			tempKeyDic_SocietyTreasureAreaPatrolDropObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyTreasureAreaPatrolDropObj), tempKeyDic_SocietyTreasureAreaPatrolDropObj);
		//----------SocietyTreasureAreaPatrolObj---------
		Dictionary<int, SocietyTreasureAreaPatrolObj> tempKeyDic_SocietyTreasureAreaPatrolObj = new Dictionary<int, SocietyTreasureAreaPatrolObj>();
		// SocietyTreasureAreaPatrolObj's count follows SocietyTreasureAreaPatrolDropObj's final
		// record; a wrong length there shifts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyTreasureAreaPatrolObj obj = new SocietyTreasureAreaPatrolObj();
			global::SocietyTreasureAreaPatrolObj_c.Init(obj, reader);
			tempKeyDic_SocietyTreasureAreaPatrolObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyTreasureAreaPatrolObj), tempKeyDic_SocietyTreasureAreaPatrolObj);
		//----------SocietyUnclockObj---------
		Dictionary<int, SocietyUnclockObj> tempKeyDic_SocietyUnclockObj = new Dictionary<int, SocietyUnclockObj>();
		// Taken where SocietyTreasureAreaPatrolObj_c.Init stopped, so SocietyUnclockObj is right
		// only if every patrol row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SocietyUnclockObj obj = new SocietyUnclockObj();
			global::SocietyUnclockObj_c.Init(obj, reader);
			tempKeyDic_SocietyUnclockObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SocietyUnclockObj), tempKeyDic_SocietyUnclockObj);
		//----------SoundObj---------
		Dictionary<int, SoundObj> tempKeyDic_SoundObj = new Dictionary<int, SoundObj>();
		// SoundObj starts where SocietyUnclockObj ended; a zero or negative count still adds an
		// empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SoundObj obj = new SoundObj();
			global::SoundObj_c.Init(obj, reader);
			tempKeyDic_SoundObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SoundObj), tempKeyDic_SoundObj);
		//----------StarstaskBuytimeObj---------
		Dictionary<int, StarstaskBuytimeObj> tempKeyDic_StarstaskBuytimeObj = new Dictionary<int, StarstaskBuytimeObj>();
		// If SoundObj_c.Init left the reader mid-record, this ReadInt32 reads unrelated bytes as
		// the StarstaskBuytimeObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskBuytimeObj obj = new StarstaskBuytimeObj();
			global::StarstaskBuytimeObj_c.Init(obj, reader);
			tempKeyDic_StarstaskBuytimeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskBuytimeObj), tempKeyDic_StarstaskBuytimeObj);
		//----------StarstaskCommonObj---------
		Dictionary<int, StarstaskCommonObj> tempKeyDic_StarstaskCommonObj = new Dictionary<int, StarstaskCommonObj>();
		// StarstaskCommonObj rows follow the StarstaskBuytimeObj rows directly, so this block must
		// stay right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskCommonObj obj = new StarstaskCommonObj();
			global::StarstaskCommonObj_c.Init(obj, reader);
			tempKeyDic_StarstaskCommonObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskCommonObj), tempKeyDic_StarstaskCommonObj);
		//----------StarstaskMatchAwardObj---------
		Dictionary<int, StarstaskMatchAwardObj> tempKeyDic_StarstaskMatchAwardObj = new Dictionary<int, StarstaskMatchAwardObj>();
		// Reads the StarstaskMatchAwardObj count immediately after the last StarstaskCommonObj
		// record; it is correct only if StarstaskCommonObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskMatchAwardObj obj = new StarstaskMatchAwardObj();
			global::StarstaskMatchAwardObj_c.Init(obj, reader);
			tempKeyDic_StarstaskMatchAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskMatchAwardObj), tempKeyDic_StarstaskMatchAwardObj);
		//----------StarstaskMaxnumObj---------
		Dictionary<int, StarstaskMaxnumObj> tempKeyDic_StarstaskMaxnumObj = new Dictionary<int, StarstaskMaxnumObj>();
		// StarstaskMaxnumObj's count follows StarstaskMatchAwardObj's last record; any misread
		// there carries into this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskMaxnumObj obj = new StarstaskMaxnumObj();
			global::StarstaskMaxnumObj_c.Init(obj, reader);
			tempKeyDic_StarstaskMaxnumObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskMaxnumObj), tempKeyDic_StarstaskMaxnumObj);
		//----------StarstaskRefreshConsumeObj---------
		Dictionary<int, StarstaskRefreshConsumeObj> tempKeyDic_StarstaskRefreshConsumeObj = new Dictionary<int, StarstaskRefreshConsumeObj>();
		// Taken where StarstaskMaxnumObj_c.Init stopped, so StarstaskRefreshConsumeObj parses only
		// if those rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskRefreshConsumeObj obj = new StarstaskRefreshConsumeObj();
			global::StarstaskRefreshConsumeObj_c.Init(obj, reader);
			tempKeyDic_StarstaskRefreshConsumeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskRefreshConsumeObj), tempKeyDic_StarstaskRefreshConsumeObj);
		//----------StarstaskRefreshObj---------
		Dictionary<int, StarstaskRefreshObj> tempKeyDic_StarstaskRefreshObj = new Dictionary<int, StarstaskRefreshObj>();
		// StarstaskRefreshObj begins where StarstaskRefreshConsumeObj ended; a count of zero or
		// less leaves it empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskRefreshObj obj = new StarstaskRefreshObj();
			global::StarstaskRefreshObj_c.Init(obj, reader);
			tempKeyDic_StarstaskRefreshObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskRefreshObj), tempKeyDic_StarstaskRefreshObj);
		//----------StarstaskTaskMatchObj---------
		Dictionary<int, StarstaskTaskMatchObj> tempKeyDic_StarstaskTaskMatchObj = new Dictionary<int, StarstaskTaskMatchObj>();
		// If StarstaskRefreshObj_c.Init over- or under-reads, this ReadInt32 returns a meaningless
		// StarstaskTaskMatchObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskTaskMatchObj obj = new StarstaskTaskMatchObj();
			global::StarstaskTaskMatchObj_c.Init(obj, reader);
			tempKeyDic_StarstaskTaskMatchObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskTaskMatchObj), tempKeyDic_StarstaskTaskMatchObj);
		//----------StarstaskTaskObj---------
		Dictionary<int, StarstaskTaskObj> tempKeyDic_StarstaskTaskObj = new Dictionary<int, StarstaskTaskObj>();
		// StarstaskTaskObj data comes straight after the StarstaskTaskMatchObj rows, so their
		// relative order must match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskTaskObj obj = new StarstaskTaskObj();
			global::StarstaskTaskObj_c.Init(obj, reader);
			tempKeyDic_StarstaskTaskObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskTaskObj), tempKeyDic_StarstaskTaskObj);
		//----------StarstaskTotalObj---------
		Dictionary<int, StarstaskTotalObj> tempKeyDic_StarstaskTotalObj = new Dictionary<int, StarstaskTotalObj>();
		// Reads the StarstaskTotalObj count directly after the last StarstaskTaskObj record; it
		// lines up only if StarstaskTaskObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstaskTotalObj obj = new StarstaskTotalObj();
			global::StarstaskTotalObj_c.Init(obj, reader);
			tempKeyDic_StarstaskTotalObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstaskTotalObj), tempKeyDic_StarstaskTotalObj);
		//----------StarstoneBatchObj---------
		Dictionary<int, StarstoneBatchObj> tempKeyDic_StarstoneBatchObj = new Dictionary<int, StarstoneBatchObj>();
		// StarstoneBatchObj's count follows StarstaskTotalObj's final record; a wrong length there
		// shifts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneBatchObj obj = new StarstoneBatchObj();
			global::StarstoneBatchObj_c.Init(obj, reader);
			tempKeyDic_StarstoneBatchObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneBatchObj), tempKeyDic_StarstoneBatchObj);
		//----------StarstoneBObj---------
		Dictionary<int, StarstoneBObj> tempKeyDic_StarstoneBObj = new Dictionary<int, StarstoneBObj>();
		// Taken where StarstoneBatchObj_c.Init stopped, so StarstoneBObj is right only if every
		// StarstoneBatchObj row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneBObj obj = new StarstoneBObj();
			global::StarstoneBObj_c.Init(obj, reader);
			tempKeyDic_StarstoneBObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneBObj), tempKeyDic_StarstoneBObj);
		//----------StarstoneExpObj---------
		Dictionary<int, StarstoneExpObj> tempKeyDic_StarstoneExpObj = new Dictionary<int, StarstoneExpObj>();
		// StarstoneExpObj starts where StarstoneBObj ended; a count of zero or less registers an
		// empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneExpObj obj = new StarstoneExpObj();
			global::StarstoneExpObj_c.Init(obj, reader);
			tempKeyDic_StarstoneExpObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneExpObj), tempKeyDic_StarstoneExpObj);
		//----------StarstoneFataObj---------
		Dictionary<int, StarstoneFataObj> tempKeyDic_StarstoneFataObj = new Dictionary<int, StarstoneFataObj>();
		// If StarstoneExpObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated
		// bytes as the StarstoneFataObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneFataObj obj = new StarstoneFataObj();
			global::StarstoneFataObj_c.Init(obj, reader);
			tempKeyDic_StarstoneFataObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneFataObj), tempKeyDic_StarstoneFataObj);
		//----------StarstoneFilterObj---------
		Dictionary<int, StarstoneFilterObj> tempKeyDic_StarstoneFilterObj = new Dictionary<int, StarstoneFilterObj>();
		// StarstoneFilterObj rows follow the StarstoneFataObj rows directly, so the two blocks
		// must keep this order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneFilterObj obj = new StarstoneFilterObj();
			global::StarstoneFilterObj_c.Init(obj, reader);
			tempKeyDic_StarstoneFilterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneFilterObj), tempKeyDic_StarstoneFilterObj);
		//----------StarstoneLvObj---------
		Dictionary<int, StarstoneLvObj> tempKeyDic_StarstoneLvObj = new Dictionary<int, StarstoneLvObj>();
		// Reads the StarstoneLvObj count immediately after the last StarstoneFilterObj record; it
		// is correct only if StarstoneFilterObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneLvObj obj = new StarstoneLvObj();
			global::StarstoneLvObj_c.Init(obj, reader);
			tempKeyDic_StarstoneLvObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneLvObj), tempKeyDic_StarstoneLvObj);
		//----------StarstoneObj---------
		Dictionary<int, StarstoneObj> tempKeyDic_StarstoneObj = new Dictionary<int, StarstoneObj>();
		// StarstoneObj's count follows StarstoneLvObj's last record; any misread in
		// StarstoneLvObj_c.Init corrupts this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneObj obj = new StarstoneObj();
			global::StarstoneObj_c.Init(obj, reader);
			tempKeyDic_StarstoneObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneObj), tempKeyDic_StarstoneObj);
		//----------StarstoneSeatObj---------
		Dictionary<int, StarstoneSeatObj> tempKeyDic_StarstoneSeatObj = new Dictionary<int, StarstoneSeatObj>();
		// Taken where StarstoneObj_c.Init stopped, so StarstoneSeatObj parses only if those rows
		// were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneSeatObj obj = new StarstoneSeatObj();
			global::StarstoneSeatObj_c.Init(obj, reader);
			tempKeyDic_StarstoneSeatObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneSeatObj), tempKeyDic_StarstoneSeatObj);
		//----------StarstoneValueBonusObj---------
		Dictionary<int, StarstoneValueBonusObj> tempKeyDic_StarstoneValueBonusObj = new Dictionary<int, StarstoneValueBonusObj>();
		// StarstoneValueBonusObj begins where StarstoneSeatObj ended; a zero or negative count
		// still registers an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneValueBonusObj obj = new StarstoneValueBonusObj();
			global::StarstoneValueBonusObj_c.Init(obj, reader);
			tempKeyDic_StarstoneValueBonusObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneValueBonusObj), tempKeyDic_StarstoneValueBonusObj);
		//----------StarstoneValueMainObj---------
		Dictionary<int, StarstoneValueMainObj> tempKeyDic_StarstoneValueMainObj = new Dictionary<int, StarstoneValueMainObj>();
		// If StarstoneValueBonusObj_c.Init over- or under-reads, this ReadInt32 returns a
		// meaningless StarstoneValueMainObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StarstoneValueMainObj obj = new StarstoneValueMainObj();
			global::StarstoneValueMainObj_c.Init(obj, reader);
			tempKeyDic_StarstoneValueMainObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StarstoneValueMainObj), tempKeyDic_StarstoneValueMainObj);
		//----------StrongerHeroObj---------
		Dictionary<int, StrongerHeroObj> tempKeyDic_StrongerHeroObj = new Dictionary<int, StrongerHeroObj>();
		// StrongerHeroObj data sits right after the StarstoneValueMainObj rows, so this block's
		// place is fixed by the data layout.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StrongerHeroObj obj = new StrongerHeroObj();
			global::StrongerHeroObj_c.Init(obj, reader);
			tempKeyDic_StrongerHeroObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StrongerHeroObj), tempKeyDic_StrongerHeroObj);
		//----------StrongerLineupObj---------
		Dictionary<int, StrongerLineupObj> tempKeyDic_StrongerLineupObj = new Dictionary<int, StrongerLineupObj>();
		// Reads the StrongerLineupObj count directly after the last StrongerHeroObj record; it
		// lines up only if StrongerHeroObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			StrongerLineupObj obj = new StrongerLineupObj();
			global::StrongerLineupObj_c.Init(obj, reader);
			tempKeyDic_StrongerLineupObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(StrongerLineupObj), tempKeyDic_StrongerLineupObj);
		//----------SuperAwardObj---------
		Dictionary<int, SuperAwardObj> tempKeyDic_SuperAwardObj = new Dictionary<int, SuperAwardObj>();
		// SuperAwardObj's count follows StrongerLineupObj's final record; a wrong length there
		// shifts this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SuperAwardObj obj = new SuperAwardObj();
			global::SuperAwardObj_c.Init(obj, reader);
			tempKeyDic_SuperAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SuperAwardObj), tempKeyDic_SuperAwardObj);
		//----------SystemAdvertisementObj---------
		Dictionary<int, SystemAdvertisementObj> tempKeyDic_SystemAdvertisementObj = new Dictionary<int, SystemAdvertisementObj>();
		// Taken where SuperAwardObj_c.Init stopped, so SystemAdvertisementObj is right only if
		// those rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SystemAdvertisementObj obj = new SystemAdvertisementObj();
			global::SystemAdvertisementObj_c.Init(obj, reader);
			tempKeyDic_SystemAdvertisementObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SystemAdvertisementObj), tempKeyDic_SystemAdvertisementObj);
		//----------SystemInterfaceJumpObj---------
		Dictionary<int, SystemInterfaceJumpObj> tempKeyDic_SystemInterfaceJumpObj = new Dictionary<int, SystemInterfaceJumpObj>();
		// SystemInterfaceJumpObj starts where SystemAdvertisementObj ended; a count of zero or
		// less leaves it empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SystemInterfaceJumpObj obj = new SystemInterfaceJumpObj();
			global::SystemInterfaceJumpObj_c.Init(obj, reader);
			tempKeyDic_SystemInterfaceJumpObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SystemInterfaceJumpObj), tempKeyDic_SystemInterfaceJumpObj);
		//----------SystemStateObj---------
		Dictionary<int, SystemStateObj> tempKeyDic_SystemStateObj = new Dictionary<int, SystemStateObj>();
		// If SystemInterfaceJumpObj_c.Init left the reader mid-record, this ReadInt32 reads
		// unrelated bytes as the SystemStateObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SystemStateObj obj = new SystemStateObj();
			global::SystemStateObj_c.Init(obj, reader);
			tempKeyDic_SystemStateObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SystemStateObj), tempKeyDic_SystemStateObj);
		//----------SystemUnlockObj---------
		Dictionary<int, SystemUnlockObj> tempKeyDic_SystemUnlockObj = new Dictionary<int, SystemUnlockObj>();
		// SystemUnlockObj rows follow the SystemStateObj rows directly, so this block must stay
		// right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			SystemUnlockObj obj = new SystemUnlockObj();
			global::SystemUnlockObj_c.Init(obj, reader);
			tempKeyDic_SystemUnlockObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(SystemUnlockObj), tempKeyDic_SystemUnlockObj);
		//----------TeamCareerConditionObj---------
		Dictionary<int, TeamCareerConditionObj> tempKeyDic_TeamCareerConditionObj = new Dictionary<int, TeamCareerConditionObj>();
		// Reads the TeamCareerConditionObj count immediately after the last SystemUnlockObj
		// record; it is correct only if SystemUnlockObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TeamCareerConditionObj obj = new TeamCareerConditionObj();
			global::TeamCareerConditionObj_c.Init(obj, reader);
			tempKeyDic_TeamCareerConditionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TeamCareerConditionObj), tempKeyDic_TeamCareerConditionObj);
		//----------TeamCareerObj---------
		Dictionary<int, TeamCareerObj> tempKeyDic_TeamCareerObj = new Dictionary<int, TeamCareerObj>();
		// TeamCareerObj's count follows TeamCareerConditionObj's last record; any misread there
		// carries into this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TeamCareerObj obj = new TeamCareerObj();
			global::TeamCareerObj_c.Init(obj, reader);
			tempKeyDic_TeamCareerObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TeamCareerObj), tempKeyDic_TeamCareerObj);
		//----------TeamCareerSoltConditionObj---------
		Dictionary<int, TeamCareerSoltConditionObj> tempKeyDic_TeamCareerSoltConditionObj = new Dictionary<int, TeamCareerSoltConditionObj>();
		// Taken where TeamCareerObj_c.Init stopped, so TeamCareerSoltConditionObj parses only if
		// every TeamCareerObj row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TeamCareerSoltConditionObj obj = new TeamCareerSoltConditionObj();
			global::TeamCareerSoltConditionObj_c.Init(obj, reader);
			tempKeyDic_TeamCareerSoltConditionObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TeamCareerSoltConditionObj), tempKeyDic_TeamCareerSoltConditionObj);
		//----------TeamTalentDevelopObj---------
		Dictionary<int, TeamTalentDevelopObj> tempKeyDic_TeamTalentDevelopObj = new Dictionary<int, TeamTalentDevelopObj>();
		// TeamTalentDevelopObj begins where TeamCareerSoltConditionObj ended; a count of zero or
		// less registers an empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TeamTalentDevelopObj obj = new TeamTalentDevelopObj();
			global::TeamTalentDevelopObj_c.Init(obj, reader);
			tempKeyDic_TeamTalentDevelopObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TeamTalentDevelopObj), tempKeyDic_TeamTalentDevelopObj);
		//----------TestBakObj---------
		Dictionary<int, TestBakObj> tempKeyDic_TestBakObj = new Dictionary<int, TestBakObj>();
		// If TeamTalentDevelopObj_c.Init over- or under-reads, this ReadInt32 returns a
		// meaningless TestBakObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TestBakObj obj = new TestBakObj();
			global::TestBakObj_c.Init(obj, reader);
			tempKeyDic_TestBakObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TestBakObj), tempKeyDic_TestBakObj);
		//----------TestObj---------
		Dictionary<int, TestObj> tempKeyDic_TestObj = new Dictionary<int, TestObj>();
		// TestObj data comes straight after the TestBakObj rows, so their relative order must
		// match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TestObj obj = new TestObj();
			global::TestObj_c.Init(obj, reader);
			tempKeyDic_TestObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TestObj), tempKeyDic_TestObj);
		//----------TimeGiftEngiryObj---------
		Dictionary<int, TimeGiftEngiryObj> tempKeyDic_TimeGiftEngiryObj = new Dictionary<int, TimeGiftEngiryObj>();
		// Reads the TimeGiftEngiryObj count directly after the last TestObj record; it lines up
		// only if TestObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TimeGiftEngiryObj obj = new TimeGiftEngiryObj();
			global::TimeGiftEngiryObj_c.Init(obj, reader);
			tempKeyDic_TimeGiftEngiryObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TimeGiftEngiryObj), tempKeyDic_TimeGiftEngiryObj);
		//----------TitleObj---------
		Dictionary<int, TitleObj> tempKeyDic_TitleObj = new Dictionary<int, TitleObj>();
		// TitleObj's count follows TimeGiftEngiryObj's final record; a wrong length there shifts
		// this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TitleObj obj = new TitleObj();
			global::TitleObj_c.Init(obj, reader);
			tempKeyDic_TitleObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TitleObj), tempKeyDic_TitleObj);
		//----------TodayNoticeObj---------
		Dictionary<int, TodayNoticeObj> tempKeyDic_TodayNoticeObj = new Dictionary<int, TodayNoticeObj>();
		// Taken where TitleObj_c.Init stopped, so TodayNoticeObj is right only if those rows were
		// read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TodayNoticeObj obj = new TodayNoticeObj();
			global::TodayNoticeObj_c.Init(obj, reader);
			tempKeyDic_TodayNoticeObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TodayNoticeObj), tempKeyDic_TodayNoticeObj);
		//----------TowerBuffGroupObj---------
		Dictionary<int, TowerBuffGroupObj> tempKeyDic_TowerBuffGroupObj = new Dictionary<int, TowerBuffGroupObj>();
		// TowerBuffGroupObj starts where TodayNoticeObj ended; a zero or negative count still adds
		// an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TowerBuffGroupObj obj = new TowerBuffGroupObj();
			global::TowerBuffGroupObj_c.Init(obj, reader);
			tempKeyDic_TowerBuffGroupObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TowerBuffGroupObj), tempKeyDic_TowerBuffGroupObj);
		//----------TowerNormalMonsterObj---------
		Dictionary<int, TowerNormalMonsterObj> tempKeyDic_TowerNormalMonsterObj = new Dictionary<int, TowerNormalMonsterObj>();
		// If TowerBuffGroupObj_c.Init left the reader mid-record, this ReadInt32 takes unrelated
		// bytes as the TowerNormalMonsterObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TowerNormalMonsterObj obj = new TowerNormalMonsterObj();
			global::TowerNormalMonsterObj_c.Init(obj, reader);
			tempKeyDic_TowerNormalMonsterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TowerNormalMonsterObj), tempKeyDic_TowerNormalMonsterObj);
		//----------TowerObj---------
		Dictionary<int, TowerObj> tempKeyDic_TowerObj = new Dictionary<int, TowerObj>();
		// TowerObj rows follow the TowerNormalMonsterObj rows directly, so the two blocks must
		// keep this order.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TowerObj obj = new TowerObj();
			global::TowerObj_c.Init(obj, reader);
			tempKeyDic_TowerObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TowerObj), tempKeyDic_TowerObj);
		//----------TowerRebotGroupObj---------
		Dictionary<int, TowerRebotGroupObj> tempKeyDic_TowerRebotGroupObj = new Dictionary<int, TowerRebotGroupObj>();
		// Reads the TowerRebotGroupObj count immediately after the last TowerObj record; it is
		// correct only if TowerObj_c.Init read each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TowerRebotGroupObj obj = new TowerRebotGroupObj();
			global::TowerRebotGroupObj_c.Init(obj, reader);
			tempKeyDic_TowerRebotGroupObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TowerRebotGroupObj), tempKeyDic_TowerRebotGroupObj);
		//----------TowerRewardListObj---------
		Dictionary<int, TowerRewardListObj> tempKeyDic_TowerRewardListObj = new Dictionary<int, TowerRewardListObj>();
		// TowerRewardListObj's count follows TowerRebotGroupObj's last record; any misread there
		// corrupts this and every later table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TowerRewardListObj obj = new TowerRewardListObj();
			global::TowerRewardListObj_c.Init(obj, reader);
			tempKeyDic_TowerRewardListObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TowerRewardListObj), tempKeyDic_TowerRewardListObj);
		//----------TowerRewardRankObj---------
		Dictionary<int, TowerRewardRankObj> tempKeyDic_TowerRewardRankObj = new Dictionary<int, TowerRewardRankObj>();
		// Taken where TowerRewardListObj_c.Init stopped, so TowerRewardRankObj parses only if
		// those rows were consumed in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TowerRewardRankObj obj = new TowerRewardRankObj();
			global::TowerRewardRankObj_c.Init(obj, reader);
			tempKeyDic_TowerRewardRankObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TowerRewardRankObj), tempKeyDic_TowerRewardRankObj);
		//----------TowerSpecialMonsterObj---------
		Dictionary<int, TowerSpecialMonsterObj> tempKeyDic_TowerSpecialMonsterObj = new Dictionary<int, TowerSpecialMonsterObj>();
		// TowerSpecialMonsterObj begins where TowerRewardRankObj ended; a count of zero or less
		// leaves it empty but registered.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TowerSpecialMonsterObj obj = new TowerSpecialMonsterObj();
			global::TowerSpecialMonsterObj_c.Init(obj, reader);
			tempKeyDic_TowerSpecialMonsterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TowerSpecialMonsterObj), tempKeyDic_TowerSpecialMonsterObj);
		//----------TowerUserLevelObj---------
		Dictionary<int, TowerUserLevelObj> tempKeyDic_TowerUserLevelObj = new Dictionary<int, TowerUserLevelObj>();
		// If TowerSpecialMonsterObj_c.Init over- or under-reads, this ReadInt32 returns a
		// meaningless TowerUserLevelObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			TowerUserLevelObj obj = new TowerUserLevelObj();
			global::TowerUserLevelObj_c.Init(obj, reader);
			tempKeyDic_TowerUserLevelObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(TowerUserLevelObj), tempKeyDic_TowerUserLevelObj);
		//----------UserHeadObj---------
		Dictionary<int, UserHeadObj> tempKeyDic_UserHeadObj = new Dictionary<int, UserHeadObj>();
		// UserHeadObj data sits right after the TowerUserLevelObj rows, so this block cannot be
		// moved on its own.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			UserHeadObj obj = new UserHeadObj();
			global::UserHeadObj_c.Init(obj, reader);
			tempKeyDic_UserHeadObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(UserHeadObj), tempKeyDic_UserHeadObj);
		//----------VideoObj---------
		Dictionary<int, VideoObj> tempKeyDic_VideoObj = new Dictionary<int, VideoObj>();
		// Reads the VideoObj count directly after the last UserHeadObj record; it lines up only if
		// UserHeadObj_c.Init read every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			VideoObj obj = new VideoObj();
			global::VideoObj_c.Init(obj, reader);
			tempKeyDic_VideoObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(VideoObj), tempKeyDic_VideoObj);
		//----------VipCounterObj---------
		Dictionary<int, VipCounterObj> tempKeyDic_VipCounterObj = new Dictionary<int, VipCounterObj>();
		// VipCounterObj's count follows VideoObj's final record; a wrong length in VideoObj_c.Init
		// shifts this and later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			VipCounterObj obj = new VipCounterObj();
			global::VipCounterObj_c.Init(obj, reader);
			tempKeyDic_VipCounterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(VipCounterObj), tempKeyDic_VipCounterObj);
		//----------VipObj---------
		Dictionary<int, VipObj> tempKeyDic_VipObj = new Dictionary<int, VipObj>();
		// Taken where VipCounterObj_c.Init stopped, so VipObj is right only if every VipCounterObj
		// row was read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			VipObj obj = new VipObj();
			global::VipObj_c.Init(obj, reader);
			tempKeyDic_VipObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(VipObj), tempKeyDic_VipObj);
		//----------WorkdayWelfareActivityObj---------
		Dictionary<int, WorkdayWelfareActivityObj> tempKeyDic_WorkdayWelfareActivityObj = new Dictionary<int, WorkdayWelfareActivityObj>();
		// WorkdayWelfareActivityObj starts where VipObj ended; a count of zero or less registers
		// an empty table.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorkdayWelfareActivityObj obj = new WorkdayWelfareActivityObj();
			global::WorkdayWelfareActivityObj_c.Init(obj, reader);
			tempKeyDic_WorkdayWelfareActivityObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorkdayWelfareActivityObj), tempKeyDic_WorkdayWelfareActivityObj);
		//----------WorkdayWelfareObj---------
		Dictionary<int, WorkdayWelfareObj> tempKeyDic_WorkdayWelfareObj = new Dictionary<int, WorkdayWelfareObj>();
		// If WorkdayWelfareActivityObj_c.Init left the reader mid-record, this ReadInt32 reads
		// unrelated bytes as the WorkdayWelfareObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorkdayWelfareObj obj = new WorkdayWelfareObj();
			global::WorkdayWelfareObj_c.Init(obj, reader);
			tempKeyDic_WorkdayWelfareObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorkdayWelfareObj), tempKeyDic_WorkdayWelfareObj);
		//----------WorldbossCdObj---------
		Dictionary<int, WorldbossCdObj> tempKeyDic_WorldbossCdObj = new Dictionary<int, WorldbossCdObj>();
		// WorldbossCdObj rows follow the WorkdayWelfareObj rows directly, so this block must stay
		// right after that one.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorldbossCdObj obj = new WorldbossCdObj();
			global::WorldbossCdObj_c.Init(obj, reader);
			tempKeyDic_WorldbossCdObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorldbossCdObj), tempKeyDic_WorldbossCdObj);
		//----------WorldbossDamageRankObj---------
		Dictionary<int, WorldbossDamageRankObj> tempKeyDic_WorldbossDamageRankObj = new Dictionary<int, WorldbossDamageRankObj>();
		// Reads the WorldbossDamageRankObj count immediately after the last WorldbossCdObj record;
		// it is correct only if WorldbossCdObj_c.Init consumed each row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorldbossDamageRankObj obj = new WorldbossDamageRankObj();
			global::WorldbossDamageRankObj_c.Init(obj, reader);
			tempKeyDic_WorldbossDamageRankObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorldbossDamageRankObj), tempKeyDic_WorldbossDamageRankObj);
		//----------WorldbossHpCoefficientObj---------
		Dictionary<int, WorldbossHpCoefficientObj> tempKeyDic_WorldbossHpCoefficientObj = new Dictionary<int, WorldbossHpCoefficientObj>();
		// WorldbossHpCoefficientObj's count follows WorldbossDamageRankObj's last record; any
		// misread there carries into this and all later tables.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorldbossHpCoefficientObj obj = new WorldbossHpCoefficientObj();
			global::WorldbossHpCoefficientObj_c.Init(obj, reader);
			tempKeyDic_WorldbossHpCoefficientObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorldbossHpCoefficientObj), tempKeyDic_WorldbossHpCoefficientObj);
		//----------WorldbossMonsterObj---------
		Dictionary<int, WorldbossMonsterObj> tempKeyDic_WorldbossMonsterObj = new Dictionary<int, WorldbossMonsterObj>();
		// Taken where WorldbossHpCoefficientObj_c.Init stopped, so WorldbossMonsterObj parses only
		// if those rows were read in full.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorldbossMonsterObj obj = new WorldbossMonsterObj();
			global::WorldbossMonsterObj_c.Init(obj, reader);
			tempKeyDic_WorldbossMonsterObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorldbossMonsterObj), tempKeyDic_WorldbossMonsterObj);
		//----------WorldbossNewspaperObj---------
		Dictionary<int, WorldbossNewspaperObj> tempKeyDic_WorldbossNewspaperObj = new Dictionary<int, WorldbossNewspaperObj>();
		// WorldbossNewspaperObj begins where WorldbossMonsterObj ended; a zero or negative count
		// still registers an empty dictionary.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorldbossNewspaperObj obj = new WorldbossNewspaperObj();
			global::WorldbossNewspaperObj_c.Init(obj, reader);
			tempKeyDic_WorldbossNewspaperObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorldbossNewspaperObj), tempKeyDic_WorldbossNewspaperObj);
		//----------WorldbossObj---------
		Dictionary<int, WorldbossObj> tempKeyDic_WorldbossObj = new Dictionary<int, WorldbossObj>();
		// If WorldbossNewspaperObj_c.Init over- or under-reads, this ReadInt32 returns a
		// meaningless WorldbossObj count.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorldbossObj obj = new WorldbossObj();
			global::WorldbossObj_c.Init(obj, reader);
			tempKeyDic_WorldbossObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorldbossObj), tempKeyDic_WorldbossObj);
		//----------WorldbossPersonalDamageAwardBaseObj---------
		Dictionary<int, WorldbossPersonalDamageAwardBaseObj> tempKeyDic_WorldbossPersonalDamageAwardBaseObj = new Dictionary<int, WorldbossPersonalDamageAwardBaseObj>();
		// WorldbossPersonalDamageAwardBaseObj data comes straight after the WorldbossObj rows, so
		// their relative order must match the written data.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorldbossPersonalDamageAwardBaseObj obj = new WorldbossPersonalDamageAwardBaseObj();
			global::WorldbossPersonalDamageAwardBaseObj_c.Init(obj, reader);
			tempKeyDic_WorldbossPersonalDamageAwardBaseObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorldbossPersonalDamageAwardBaseObj), tempKeyDic_WorldbossPersonalDamageAwardBaseObj);
		//----------WorldbossPersonalDamageAwardObj---------
		Dictionary<int, WorldbossPersonalDamageAwardObj> tempKeyDic_WorldbossPersonalDamageAwardObj = new Dictionary<int, WorldbossPersonalDamageAwardObj>();
		// Reads the WorldbossPersonalDamageAwardObj count directly after the last
		// WorldbossPersonalDamageAwardBaseObj record; it lines up only if that table's Init read
		// every row exactly.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			WorldbossPersonalDamageAwardObj obj = new WorldbossPersonalDamageAwardObj();
			global::WorldbossPersonalDamageAwardObj_c.Init(obj, reader);
			tempKeyDic_WorldbossPersonalDamageAwardObj.Add(obj.ID, obj);
		}
		dic.Add(typeof(WorldbossPersonalDamageAwardObj), tempKeyDic_WorldbossPersonalDamageAwardObj);
		//----------XjObj---------
		Dictionary<int, XjObj> tempKeyDic_XjObj = new Dictionary<int, XjObj>();
		// XjObj's count follows WorldbossPersonalDamageAwardObj's final record, and XjObj is the
		// last table read, so any damage from an earlier misread shows up at the latest here.
		for(int _ii = 0, _max = reader.ReadInt32(); _ii < _max; _ii++){
			XjObj obj = new XjObj();
			global::XjObj_c.Init(obj, reader);
			tempKeyDic_XjObj.Add(obj.ID, obj);
		}
		// After this, nothing more is read; bytes left past the final XjObj record are ignored,
		// and no check is made that the stream was fully consumed.
		dic.Add(typeof(XjObj), tempKeyDic_XjObj);

		// The reader and stream are closed only after all tables are built. The parsed objects and
		// dictionaries do not use the stream afterwards, so they stay usable once it is closed.
		reader.Close();
		stream.Close();
		stream.Dispose();

		// The caller gets the outer map with one entry per table, each value being a
		// Dictionary<int, T> for its key's type, including tables whose count was zero or
		// negative.
		return dic;
    }
}
