/*
 * Holds one reward row, which Init reads as accord_num, then ID, then a length-prefixed reward
 * string list, before calling Fix.
 */
using System.IO;
using UnityEngine;

public class SocietyLotteryRewardObj : CsvBase {

		public	int	accord_num;
		public	string[]	reward;
		
	public SocietyLotteryRewardObj() {
	}

	public override void Build() {
	}
}
public class SocietyLotteryRewardObj_c {
	
	public SocietyLotteryRewardObj_c() {}
	
	public static void Init(SocietyLotteryRewardObj _csv, System.IO.BinaryReader _br)
	{
			// accord_num comes before ID in the stream, so these reads can't be reordered.
			_csv.accord_num = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			int reward_1_i = _br.ReadInt32();
			_csv.reward = new string[reward_1_i];
			for(int i = 0; i < reward_1_i; i++)
			{
				_csv.reward[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
