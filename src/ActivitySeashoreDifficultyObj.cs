/*
 * Holds one seaside difficulty row whose attack and health reduction ratios stay as strings; the
 * reader takes ID and then both strings before calling Fix.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivitySeashoreDifficultyObj : CsvBase {
    public string atk_ratiio; /// atk_ratiio 攻击力减少比例
    public string hp_ratio; /// hp_ratio 血量减少比例
	
	public ActivitySeashoreDifficultyObj() {
	}
	
    public override void Build() {
    }

}

public class ActivitySeashoreDifficultyObj_c {
    public ActivitySeashoreDifficultyObj_c() {}
    public static void Init( ActivitySeashoreDifficultyObj _csv, BinaryReader _br ) {
        _csv.ID = _br.ReadInt32();
        _csv.atk_ratiio = _br.ReadString();
        _csv.hp_ratio = _br.ReadString();
        _csv.Fix();
    }
}
