/*
 * Holds one activity target reward: an integer rate and an award string, read as ID, number_rate
 * and award in that order before Fix.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivityTargetAwardObj : CsvBase {
    public int number_rate; /// number_rate 比例
    public string award; /// award 奖励
	
	public ActivityTargetAwardObj() {
	}
	
    public override void Build() {
    }

}

public class ActivityTargetAwardObj_c {
    public ActivityTargetAwardObj_c() {}
    public static void Init( ActivityTargetAwardObj _csv, BinaryReader _br ) {
        _csv.ID = _br.ReadInt32();
        _csv.number_rate = _br.ReadInt32();
        _csv.award = _br.ReadString();
        _csv.Fix();
    }
}
