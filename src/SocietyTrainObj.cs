/*
 * Holds one row of unlock, award and model_position settings, read by Init from a binary stream
 * and finished with Fix; Build does nothing.
 */
using System.IO;
using UnityEngine;

public class SocietyTrainObj : CsvBase {

		public	int	room_unlock_playerlv;
		public	int	room_unlock_viplv;
		public	string[]	unlock_money;
		public	int	award_cd;
		public	int	exp_award;
		public	int	exp_award_k;
		public	int	exp_award_b;
		public	float[]	model_position;
		
	public SocietyTrainObj() {
	}

	public override void Build() {
	}
}
public class SocietyTrainObj_c {
	
	public SocietyTrainObj_c() {}
	
	public static void Init(SocietyTrainObj _csv, System.IO.BinaryReader _br)
	{
			// Seven Int32 fields come first, award_cd through room_unlock_viplv, then
			// model_position as counted floats and unlock_money as counted strings; the stream
			// must use this exact order.
			_csv.award_cd = _br.ReadInt32();
			_csv.exp_award = _br.ReadInt32();
			_csv.exp_award_b = _br.ReadInt32();
			_csv.exp_award_k = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.room_unlock_playerlv = _br.ReadInt32();
			_csv.room_unlock_viplv = _br.ReadInt32();
			int model_position_1_i = _br.ReadInt32();
			_csv.model_position = new float[model_position_1_i];
			for(int i = 0; i < model_position_1_i; i++)
			{
				_csv.model_position[i] = _br.ReadSingle();
			}
			
			int unlock_money_2_i = _br.ReadInt32();
			_csv.unlock_money = new string[unlock_money_2_i];
			for(int i = 0; i < unlock_money_2_i; i++)
			{
				_csv.unlock_money[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
