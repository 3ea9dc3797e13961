/*
 * Holds the seaside activity's common settings: the dice point rates as raw strings, a dice
 * setting, the model shown on the start screen and the background music id. The reader takes the
 * four integers in name order, then the count-prefixed rate strings, and calls Fix. Build parses
 * nothing, so the rates stay unparsed here.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivitySeashoreCommonObj : CsvBase {
    public string[] dice_point_rate; /// dice_point_rate 骰子点数概率 1点%1点概率%2点概率%3点概率%4点概率%5点概率%6点概率
    public int set_dice_num; /// set_dice_num 定制每次发的骰子 改为通用骰子
    public int card_hero; /// card_hero 开始界面观看的模型 英雄表
    public int seashore_bgm; /// seashore_bgm 海岛探险BGM 音效表
	
	public ActivitySeashoreCommonObj() {
	}
	
    public override void Build() {
    }

}

public class ActivitySeashoreCommonObj_c {
    public ActivitySeashoreCommonObj_c() {}
    public static void Init( ActivitySeashoreCommonObj _csv, BinaryReader _br ) {
        _csv.card_hero = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.seashore_bgm = _br.ReadInt32();
        _csv.set_dice_num = _br.ReadInt32();

        int array_size_dice_point_rate;
        array_size_dice_point_rate = _br.ReadInt32();
        _csv.dice_point_rate = new string[ array_size_dice_point_rate ];
        for( int i = 0; i < array_size_dice_point_rate; ++i ) {
            _csv.dice_point_rate[ i ] = _br.ReadString();
        }
        _csv.Fix();
    }
}
