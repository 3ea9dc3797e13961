using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivityTargetObj : CsvBase {
    public int day; /// day 天数
    public int counterid; /// counterid 活动目标id
    public string type_rate; /// type_rate 成就评定
    public string[] award; /// award 奖励
    public string act_text_id; /// act_text_id 活动次数文本
    public string type_text_id; /// type_text_id 成就文本
	
	public ActivityTargetObj() {
	}
	
    /// <summary>
    /// No parsing here. type_rate and award are kept as table text.
    /// </summary>
    public override void Build() {
    }

}
