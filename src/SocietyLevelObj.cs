/*
 * Holds one guild level row and, in Build, publishes data derived from it. Each function id in
 * unlock_function is mapped to this row's ID in the shared StaticConfig.DictGuildFuncUnlock. The
 * three award string arrays are parsed into guildPositionAwards, keyed by position. Because the
 * dictionary is shared, rows that list the same function overwrite each other, and the row whose
 * Build runs last decides the stored ID.
 */
using System.Collections.Generic;
using game.modules.guild;
using UnityEngine;

public class SocietyLevelObj : CsvBase
{
	//Your Script Code
    public int exp_now;
    public int exp_all;
    public int exp_daily;
    public int people_num;
    public int[] unlock_function;
    public int lottery_num;
    public int lottery_free_num;
    public string[] president_award;
    public string[] vicepresident_award;
    public string[] elite_award;
    public int vicepresident_count;
    public int elite_count;

    public int gold_redenvelopes_quota;
    public int gold_redenvelopes_num;
    public int diamonds_redenvelopes_quota;
    public int diamonds_redenvelopes_num;
    public int scientific_redenvelopes_quota;
    public int scientific_redenvelopes_num;


public struct GuildPositionAward
{
	public int itemId;
	public int count;
	public GuildPositionAward(int itemId, int count)
	{
		this.itemId = itemId;
		this.count = count;
	}
}

	public Dictionary<EGuildMBRPositionType, List<GuildPositionAward>> guildPositionAwards;

	public override void Build()
	{
	    if (unlock_function.Length > 0)
	    {
	        for (int i = 0; i < unlock_function.Length; i++)
	        {
	            if (!StaticConfig.DictGuildFuncUnlock.ContainsKey((EGuildFuncType)unlock_function[i]))
                    StaticConfig.DictGuildFuncUnlock.Add((EGuildFuncType)unlock_function[i], 1);
	            // After the add-then-assign, the entry always equals ID; the value 1 from Add is
	            // overwritten at once.
	            StaticConfig.DictGuildFuncUnlock[(EGuildFuncType)unlock_function[i]] = ID;
	        }
	    }
		// ç¤¾ä¼å¥å±æè¯»è¡¨
		guildPositionAwards = new Dictionary<EGuildMBRPositionType, List<GuildPositionAward>>();
		// Each Build creates a new dictionary with all three keys, so a position with no awards
		// maps to an empty list rather than being missing.
		guildPositionAwards[EGuildMBRPositionType.Leader] = new List<GuildPositionAward>();
		for(int i = 0; i < president_award.Length; i++)
		{
			// An entry such as "1001%5" gives itemId 1001 and count 5, and any parts after a
			// second '%' are ignored. A string with no '%' makes aa[1] throw
			// IndexOutOfRangeException, and a non-numeric part makes int.Parse throw
			// FormatException.
			var aa = president_award[i].Split('%');
			guildPositionAwards[EGuildMBRPositionType.Leader].Add(new GuildPositionAward(int.Parse(aa[0]), int.Parse(aa[1])));
		}
		guildPositionAwards[EGuildMBRPositionType.ViceChairman] = new List<GuildPositionAward>();
		for(int i = 0; i < vicepresident_award.Length; i++)
		{
			var aa = vicepresident_award[i].Split('%');
			guildPositionAwards[EGuildMBRPositionType.ViceChairman].Add(new GuildPositionAward(int.Parse(aa[0]), int.Parse(aa[1])));
		}
		guildPositionAwards[EGuildMBRPositionType.Elite] = new List<GuildPositionAward>();
		for(int i = 0; i < elite_award.Length; i++)
		{
			var aa = elite_award[i].Split('%');
			guildPositionAwards[EGuildMBRPositionType.Elite].Add(new GuildPositionAward(int.Parse(aa[0]), int.Parse(aa[1])));
		}
	}
}
//end of file
