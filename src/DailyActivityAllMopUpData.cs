/*
 * Carries one daily resource run's sweep result for display. Every shared value goes to the
 * MopUpData base, and only the activity type is kept here, for the overridden Title to pick a
 * localized heading.
 */
using jalvonia.game.common.ui.model;
using game.common.info.data;
using MsgPb;
using System.Collections.Generic;

/// <summary>
/// 日常资源副本扫荡数据
/// </summary>
public class DailyActivityAllMopUpData : MopUpData
{
    /// <summary>
    /// 资源类型
    /// </summary>
    private Assets.Scripts.game.modules.DailyActivity.DailyActivityType mTP;

    public DailyActivityAllMopUpData(Assets.Scripts.game.modules.DailyActivity.DailyActivityType tp, int index, int teamExp, int coin, List<ItemData> itemDataList, bool extra, int totalindex = 0
        , int flag = 0)
        : base(index, teamExp, coin, itemDataList, extra, totalindex, flag)
    {
        // Kept so Title can resolve its text later, because the base constructor has no parameter
        // for it.
        this.mTP = tp;
    }

    /// <summary>
    /// 章节名称
    /// </summary>
    public override string Title
    {
        get
        {
            switch (mTP)
            {
                case Assets.Scripts.game.modules.DailyActivity.DailyActivityType.DailyGold:
                    return TextCsv.Load("name_system_46");
                case Assets.Scripts.game.modules.DailyActivity.DailyActivityType.DailyGodnessFight:
                    return TextCsv.Load("name_system_48");
                case Assets.Scripts.game.modules.DailyActivity.DailyActivityType.DailyExp:
                    return TextCsv.Load("name_system_47");
                case Assets.Scripts.game.modules.DailyActivity.DailyActivityType.VirtualBattle:
                    return TextCsv.Load("name_system_49");
                case Assets.Scripts.game.modules.DailyActivity.DailyActivityType.DailyDrift:
                    return TextCsv.Load("name_system_51");
            }
            // Any activity type without a case above gets an empty title instead of an error.
            return string.Empty;
        }
    }
}
