/*
 * Reads ID, then speak_test as an Int32 count followed by that many strings, and then calls Fix. A
 * count of 0 gives an empty array.
 */
using System.IO;
using UnityEngine;

public class HeroFirstlySpeakObj_c
{
	public static void Init(HeroFirstlySpeakObj _csv, BinaryReader _br)
	{
		_csv.ID = _br.ReadInt32();
		int speakCount = _br.ReadInt32();
		_csv.speak_test = new string[speakCount];
		for (int i = 0; i < speakCount; i++)
		{
			_csv.speak_test[i] = _br.ReadString();
		}
		_csv.Fix();
	}
}
