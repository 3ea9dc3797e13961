/*
 * Holds one sign-in reward row: how many times it can be claimed, the reward strings, a banner
 * picture id and a background image name. The reader takes banner_recourse, ID and sign_day, then
 * the image name, then the count-prefixed reward strings, and calls Fix.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivitySignObj : CsvBase {
    public int	sign_day ;	/// sign_day 领取次数
    public string[] sign_award ; /// sign_award 签到奖励
    public int banner_recourse; /// banner_recourse 横幅图标资源 图片表
    public string sign_bg_image; /// sign_bg_image 图片文件名
	
	public ActivitySignObj() {
	}
	
    public override void Build() {
    }

}

public class ActivitySignObj_c {
    public ActivitySignObj_c() {}
    public static void Init( ActivitySignObj _csv, BinaryReader _br ) {
        _csv.banner_recourse = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.sign_day = _br.ReadInt32();
        _csv.sign_bg_image = _br.ReadString();

        int array_size_sign_award;
        array_size_sign_award = _br.ReadInt32();
        _csv.sign_award = new string[ array_size_sign_award ];
        for( int i = 0; i < array_size_sign_award; ++i ) {
            _csv.sign_award[ i ] = _br.ReadString();
        }
        _csv.Fix();
    }
}
