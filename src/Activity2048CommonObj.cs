/*
 * Holds the common settings row of the 2048 activity and the reader that fills it from binary
 * data. Activity2048CommonObj_c.Init reads the fields grouped by type: integers first, then the
 * sound id array, the strings and the dialogue line array. Each group is in name order rather than
 * declaration order, and the reader finishes with Fix. Build does nothing, so the arrays stay as
 * read.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class Activity2048CommonObj : CsvBase {
    public int bg_sound; /// id 音效表
    public int[] preload_sound; /// preload_sound 预加载音效 id 音效表
    public int challenge_num; /// challenge_num 参与次数
    public int challenge_cd; /// challenge_cd cd时间
    public string principal_text; /// principal_text 提示语
    public string zack_start_ani; /// zack_start_ani 扎克开场动画 骨骼表
    public string zack_playing_ani; /// zack_playing_ani 进行中时扎克动画 骨骼表
    public string[] zack_playing_text; /// zack_playing_text 进行中时扎克对话 动态表
    public int zack_playing_time; /// zack_playing_time 进行中时扎克对话几秒一次
    public int zack_save_time; /// zack_save_time 存档时间(s)
	
	public Activity2048CommonObj() {
	}
	
    public override void Build() {
    }

}

public class Activity2048CommonObj_c {
    public Activity2048CommonObj_c() {}
    public static void Init( Activity2048CommonObj _csv, BinaryReader _br ) {
        _csv.bg_sound = _br.ReadInt32();
        _csv.challenge_cd = _br.ReadInt32();
        _csv.challenge_num = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.zack_playing_time = _br.ReadInt32();
        _csv.zack_save_time = _br.ReadInt32();

        // Each array in this layout is an Int32 length followed by that many elements; a zero
        // length yields an empty array, not null.
        int array_size_preload_sound;
        array_size_preload_sound = _br.ReadInt32();
        _csv.preload_sound = new int[ array_size_preload_sound ];
        for( int i = 0; i < array_size_preload_sound; ++i ) {
            _csv.preload_sound[ i ] = _br.ReadInt32();
        }
        _csv.principal_text = _br.ReadString();
        _csv.zack_playing_ani = _br.ReadString();
        _csv.zack_start_ani = _br.ReadString();

        int array_size_zack_playing_text;
        array_size_zack_playing_text = _br.ReadInt32();
        _csv.zack_playing_text = new string[ array_size_zack_playing_text ];
        for( int i = 0; i < array_size_zack_playing_text; ++i ) {
            _csv.zack_playing_text[ i ] = _br.ReadString();
        }
        _csv.Fix();
    }
}
