/*
 * Holds one row of 2048 activity character lines (animation name, dialogue text, voice id) and
 * reads it from binary: ID and num_cv as integers, then the three strings in name order, then Fix.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class Activity2048ZackObj : CsvBase {
    public string my_look; /// my_look 说明
    public string num_ani; /// num_ani 使用的骨骼动画 骨骼表
    public string num_text; /// num_text 使用的台词 动态表
    public int num_cv; /// num_cv 使用的CV id 音效表
	
	public Activity2048ZackObj() {
	}
	
    public override void Build() {
    }

}

public class Activity2048ZackObj_c {
    public Activity2048ZackObj_c() {}
    public static void Init( Activity2048ZackObj _csv, BinaryReader _br ) {
        _csv.ID = _br.ReadInt32();
        _csv.num_cv = _br.ReadInt32();
        _csv.my_look = _br.ReadString();
        _csv.num_ani = _br.ReadString();
        _csv.num_text = _br.ReadString();
        _csv.Fix();
    }
}
