/*
 * Holds one sound row; Init reads ID, isLoop, loopNum and volume as Int32, then time as a counted
 * Int32 list, then four strings, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class SoundObj : CsvBase {

		public	string	desc;
		public	string	sound_beizhu;
		public	string	name;
		public	string	format;
		public	int	volume;
		/// <summary>
		/// isLoop is an int read straight from the stream, so any value, not only 0 or 1, can
		/// appear.
		/// </summary>
		public	int	isLoop;
		public	int	loopNum;
		public	int[]	time;
		
	public SoundObj() {
	}

	public override void Build() {
	}
}
public class SoundObj_c {
	
	public SoundObj_c() {}
	
	public static void Init(SoundObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.isLoop = _br.ReadInt32();
			_csv.loopNum = _br.ReadInt32();
			_csv.volume = _br.ReadInt32();
			int time_1_i = _br.ReadInt32();
			_csv.time = new int[time_1_i];
			for(int i = 0; i < time_1_i; i++)
			{
				_csv.time[i] = _br.ReadInt32();
			}
			
			_csv.desc = _br.ReadString();
			_csv.format = _br.ReadString();
			_csv.name = _br.ReadString();
			_csv.sound_beizhu = _br.ReadString();
			
		_csv.Fix();
	}
}
