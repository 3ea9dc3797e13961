/*
 * Declares string constants used as trial keys, plus two plain field holders: one pairs an
 * attribute type with a bonus given as both text and a number, the other holds one ranking entry.
 */
using game.common;
using UnityEngine;
using game.data;

public class TrialData {
    public const string TrialUpdateDiffHeroData = "TrialUpdateDiffHeroData";
    public const string TrialUpateMainStar = "TrialUpateStar";
    /// <summary>
    /// Holds the same string as TrialUpateMainStar, so both constants resolve to one key.
    /// </summary>
    public const string TrialUpateBuyBuffStar = "TrialUpateStar";
    public const string TrialUpateTip = "TrialUpateTip";
    public const string UpdateBuffId = "UpdateBuffId";
    public const string TrialBuyBuff = "TrialBuyBuff";
    public const string UpdateBuffItem = "UpdateBuffItem";
    public const string TrialShowRankView = "TrialShowRankView";
    public const string TrialHideRankView = "TrialHideRankView";
    public const string ShowAddEffect = "ShowAddEffect";
    public const string HideAddEffect = "HideAddEffect";
    public const string UpdateTrialRedDot="UpdateTrialRedDot";
    public const string OneKeyJumpOk="OneKeyJumpOk";
    public const string SelectOneBuffAndBuy="SelectOneBuffAndBuy";
    public const string camera1MoveOver="move1Over";
    public const string camera2MoveOver="move2Over";
}


public class TrialBuffData{
    public AttributeType type;
    public string addValue;
    public double value;
    public string name;
}

/// <summary>
/// A plain holder with no logic; all fields are public and stay at their defaults until set.
/// </summary>
public class TrialRankData{
    public ulong userId;
    public int HeroId;
    public int Rank;
    public int floorNum;
    //象征值
    public int score;
    public string Name;
    public string headIcon;
    public int Power;
    public int Level;
    public string declaration;
    public int vip;
}
