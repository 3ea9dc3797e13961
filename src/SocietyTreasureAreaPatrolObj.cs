/*
 * Holds one patrol row and, in Build, appends it to StaticConfig.dictWithType under
 * patrol_time_type, grouping rows that share that value.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SocietyTreasureAreaPatrolObj : CsvBase {

		public	int	patrol_time_type;
		public	int	patrol_award_type;
		public	int	award_cd;
		public	int[]	patrol_cost;

	public SocietyTreasureAreaPatrolObj() {
	}

	public override void Build() {
		// Adds an empty list the first time a patrol_time_type appears, so the next line can
		// always append; later rows with the same value join that list.
		if(!StaticConfig.dictWithType.ContainsKey (patrol_time_type))
		{
			List<SocietyTreasureAreaPatrolObj> mList = new List<SocietyTreasureAreaPatrolObj>();
			StaticConfig.dictWithType.Add(patrol_time_type,mList);
		}
		StaticConfig.dictWithType [patrol_time_type].Add(this);
	}
}
public class SocietyTreasureAreaPatrolObj_c {
	
	public SocietyTreasureAreaPatrolObj_c() {}
	
	public static void Init(SocietyTreasureAreaPatrolObj _csv, System.IO.BinaryReader _br)
	{
			_csv.award_cd = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.patrol_award_type = _br.ReadInt32();
			_csv.patrol_time_type = _br.ReadInt32();
			// patrol_cost is a counted list of Int32 values.
			int patrol_cost_1_i = _br.ReadInt32();
			_csv.patrol_cost = new int[patrol_cost_1_i];
			for(int i = 0; i < patrol_cost_1_i; i++)
			{
				_csv.patrol_cost[i] = _br.ReadInt32();
			}
			
		_csv.Fix();
	}
}
