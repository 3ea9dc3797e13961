/*
 * Static helpers for the swimming mode. One sums island_integral over every user island in all
 * common config rows to get the top score; the other merges reward entries that share an item id
 * into a single group.
 */
using System;
using System.Collections.Generic;

public static class SwimmingTools
{
	/// <summary>
	/// 获取当前服务器版本的最大游泳分数
	/// </summary>
	/// <returns></returns>
	public static int GetSwimmingFullScore()
	{
		// For example, two config rows with three islands worth 10 each give 60. AI islands are
		// not counted.
		int fullScore = 0;
		List<DailyPoorCommonObj> dailyPoorCommonlist = StaticData.GetList<DailyPoorCommonObj>();
		for(int i = 0; i < dailyPoorCommonlist.Count; i ++) {
			for(int j = 0; j < dailyPoorCommonlist[i].island_id_user.Length; j ++) {
				fullScore += StaticData.GetData<DailyPoolLevelObj>(dailyPoorCommonlist[i].island_id_user[j]).island_integral;
			}
		}

		return fullScore;
	}

	/// <summary>
	/// 合并相同物品
	/// </summary>
	/// <param name="retMissAward"></param>
	public static void CombineTheSame(ref MsgPb.retMissAward retMissAward)
	{
		// The first entry seen for each itemid is kept in order, and later entries with that id
		// add their itemnum to it and are dropped. That first object is changed in place. For
		// example, groups [A×2] and [B×1, A×3] become one group [A×5, B×1].
		List<MsgPb.passAward> passAwardList = new List<MsgPb.passAward>();

		Action<MsgPb.passAward> combineAction = (passAward) => 
		{
			for(int i = 0; i < passAwardList.Count; i ++) {
				if(passAwardList[i].itemid == passAward.itemid) {
					passAwardList[i].itemnum += passAward.itemnum;
					return;
				}
			}

			passAwardList.Add(passAward);
		};

		for(int i = 0; i < retMissAward.award.Count; i ++) {
			for(int j = 0; j < retMissAward.award[i].award.Count; j ++) {
				combineAction.Invoke(retMissAward.award[i].award[j]);
			}
		}

		MsgPb.saodang_award saodangAward = new MsgPb.saodang_award();
		for(int i = 0; i < passAwardList.Count; i ++) {
			saodangAward.award.Add(passAwardList[i]);
		}
		// After this, award holds exactly one saodang_award with all merged entries.
		retMissAward.award.Clear();
		retMissAward.award.Add(saodangAward);
	}
}
