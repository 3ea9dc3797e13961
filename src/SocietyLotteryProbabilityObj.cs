/*
 * Holds one table row with an ID, a target_option and a string list, filled from a binary stream
 * by the static Init helper, which ends by calling Fix.
 */
using System.IO;
using UnityEngine;

public class SocietyLotteryProbabilityObj : CsvBase {

		public	string[]	probability;
		public	int	target_option;
		
	public SocietyLotteryProbabilityObj() {
	}

	public override void Build() {
	}
}
public class SocietyLotteryProbabilityObj_c {
	
	public SocietyLotteryProbabilityObj_c() {}
	
	public static void Init(SocietyLotteryProbabilityObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.target_option = _br.ReadInt32();
			// Length prefix for the list; zero gives an empty array.
			int probability_1_i = _br.ReadInt32();
			_csv.probability = new string[probability_1_i];
			for(int i = 0; i < probability_1_i; i++)
			{
				_csv.probability[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
