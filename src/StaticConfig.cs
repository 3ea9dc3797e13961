/*
 * Keeps process-wide static lookup tables, keyed by type, id or enum, for red packets, tasks,
 * equipment, name parts, shops, guild functions and skills, treasure patrols, levels and world
 * boss rewards. Init empties each of them and does not refill them, so whatever fills them has to
 * run after it. The two getters look up the current main scene and its passway row on every access
 * instead of caching them.
 */
using System.Collections.Generic;
using game.data;
using game.CsvObj;

public class StaticConfig {
	public StaticConfig() {}

	
	public static Dictionary<int, List<SocietyRedenvelopesObj>> DictRedPacketAllType = new Dictionary<int, List<SocietyRedenvelopesObj>>();
	/// <summary>
	/// int[] keys compare by reference, so a lookup only matches the same array instance that was
	/// stored, not another array with equal contents.
	/// </summary>
	public static Dictionary<int[] , List<DailyTaskActiveObj>> dictTaskActive = new Dictionary<int[],List<DailyTaskActiveObj>>();
	public static Dictionary< int, List< DailyTaskObj > > DictTaskByType = new Dictionary< int, List< DailyTaskObj > >();
	public static Dictionary<int, List<int>> AllEquipFate = new Dictionary<int,List<int>> ();
	public static Dictionary< game.modules.equip.EEquipType, List<ItemObj> > EquipMaterials = new Dictionary< game.modules.equip.EEquipType, List<ItemObj> >();
	public static List< string > FirstNamesOfHuman = new List<string>();
	public static List< string > FirstNamesOfSkill = new List<string>();
	public static List< string > MiddleNamesOfAll = new List<string>();
	public static List< string > LastNamesOfHuman = new List<string>();
	public static List< string > LastNamesOfSkill = new List<string>();
	public static Dictionary< int, ShopBasicRuleObj > ShopBasicRuleObjDic = new Dictionary<int, ShopBasicRuleObj>();
	public static Dictionary< MsgPb.ShopType, ShopConfigObj > ShopConfigObjDic = new Dictionary<MsgPb.ShopType, ShopConfigObj>();
	public static Dictionary< int, List<ShopGroupObj> > ShopGroupObjDic = new Dictionary<int, List<ShopGroupObj>>();
	public static Dictionary<game.modules.guild.EGuildFuncType, int> DictGuildFuncUnlock = new Dictionary<game.modules.guild.EGuildFuncType, int>();
	public static Dictionary< game.modules.guild.EGuildSkillType, List<SocietySkillObj> > dict_Skill = new Dictionary< game.modules.guild.EGuildSkillType, List<SocietySkillObj> >();
	public static Dictionary< int, List<SocietyTreasureAreaPatrolObj> > dictWithType = new Dictionary<int, List<SocietyTreasureAreaPatrolObj>>();
	public static Dictionary< int, CustomeLevelObj > dicLevel = new Dictionary<int, CustomeLevelObj> ();
	public static Dictionary< game.modules.WorldBoss.WorldBossAwardType, List<WorldbossDamageRankObj>> WorldBossRankAwards = new Dictionary<game.modules.WorldBoss.WorldBossAwardType, List<WorldbossDamageRankObj>>();
	public static Dictionary< game.modules.WorldBoss.WBSimulationFightHurtType , WorldbossNewspaperObj > WorldBossHurtType = new Dictionary<game.modules.WorldBoss.WBSimulationFightHurtType, WorldbossNewspaperObj>();
	public static Dictionary< int, ShopGroupObj > equipLevelUpMaterialDic = new Dictionary<int, ShopGroupObj>();
	
	
	/// <summary>
	/// Clears every collection above in place, so other code holding references to these same
	/// objects sees them emptied too.
	/// </summary>
	public static void Init() {
		DictRedPacketAllType.Clear();
		dictTaskActive.Clear();
		DictTaskByType.Clear();
		AllEquipFate.Clear();
		EquipMaterials.Clear();
		FirstNamesOfHuman.Clear();
		FirstNamesOfSkill.Clear();
		MiddleNamesOfAll.Clear();
		LastNamesOfHuman.Clear();
		LastNamesOfSkill.Clear();
		ShopBasicRuleObjDic.Clear();
		ShopConfigObjDic.Clear();
		ShopGroupObjDic.Clear();
		DictGuildFuncUnlock.Clear();
		dict_Skill.Clear();
		dictWithType.Clear();
		dicLevel.Clear();
		WorldBossRankAwards.Clear();
		WorldBossHurtType.Clear();
		equipLevelUpMaterialDic.Clear();
	}

	/// <summary>
	/// Goes through GetMainSceneObj and then reads scene_passway_id; if the scene lookup yields
	/// null, that read throws NullReferenceException.
	/// </summary>
	public static MainScenePasswayObj GetMainScenePasswayObj {
		get {
			MainSceneObj obj = GetMainSceneObj;
			return StaticData.GetData< MainScenePasswayObj >( obj.scene_passway_id );
		}
	}

	public static MainSceneObj GetMainSceneObj {
		get {
			// The current scene id is read on every access, so the result follows scene changes
			// without any refresh.
			int mainSceneId = game.modules.gamemain.MainGameManager.CurrentMainSceneId;
			return StaticData.GetData< MainSceneObj >( mainSceneId );
		}
	}
}
