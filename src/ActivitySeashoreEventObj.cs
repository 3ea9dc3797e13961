/*
 * Holds one seaside map event: its type code, icons, picture and colour, the texts shown at the
 * start, during the guessing step and on a win or loss, and the battle level ids it mounts. Build
 * is empty, so every value is used as read.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivitySeashoreEventObj : CsvBase {
    public string name; /// name 事件名称
    public int event_type; /// event_type 类型 1剧情，2货物，3道具，4英雄，5BOSS，6战斗
    public string event_icon; /// event_icon 开始与结束标记图标
    public string event_pic; /// event_pic 事件大图
    public string event_text; /// event_text 事件说明
    public string event_color; /// event_color 事件说明文字颜色
    public int[] event_battle_level; /// event_battle_level 事件战役关卡挂载ID
    public string start_text; /// start_text 事件开始文案
    public string guesstime_text; /// guesstime_text 猜拳文本
    public string win_text; /// win_text 战役胜利文本
    public string loes_text; /// loes_text 战记失败文本
    public string battle_win_text; /// battle_win_text 战系胜利特殊文本
    public string battle_lose_text; /// battle_lose_text 战力失败特殊文本

    public ActivitySeashoreEventObj() {
	}
	
    public override void Build() {
    }
}

public class ActivitySeashoreEventObj_c {
    public ActivitySeashoreEventObj_c() {}
    public static void Init( ActivitySeashoreEventObj _csv, BinaryReader _br ) {
        // The layout is event_type and ID, then the count-prefixed event_battle_level integers,
        // then the eleven strings in name order, then Fix; moving a read shifts every later field.
        _csv.event_type = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();

        int array_size_event_battle_level;
        array_size_event_battle_level = _br.ReadInt32();
        _csv.event_battle_level = new int[ array_size_event_battle_level ];
        for( int i = 0; i < array_size_event_battle_level; ++i ) {
            _csv.event_battle_level[ i ] = _br.ReadInt32();
        }
        _csv.battle_lose_text = _br.ReadString();
        _csv.battle_win_text = _br.ReadString();
        _csv.event_color = _br.ReadString();
        _csv.event_icon = _br.ReadString();
        _csv.event_pic = _br.ReadString();
        _csv.event_text = _br.ReadString();
        _csv.guesstime_text = _br.ReadString();
        _csv.loes_text = _br.ReadString();
        _csv.name = _br.ReadString();
        _csv.start_text = _br.ReadString();
        _csv.win_text = _br.ReadString();
        _csv.Fix();
    }
}
