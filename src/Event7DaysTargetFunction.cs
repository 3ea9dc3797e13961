/*
 * Data record for one day's target cell, holding the day, its SevenTarget message and a type
 * number, plus two string event keys.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using MsgPb;
using UnityEngine;

public class Event7DaysTargetCellDataInfo
{
    public uint m_Day;
    public SevenTarget m_CellData;
    public int m_TargetType;
}

public static class Event7DaysTargetEvent
{
    public static string UPDATE_TOTAL_PROGRESS = "UpdateTotalProgress";
    public static string UPDATE_DAY_LIST_INFO = "UpdateDayListInfo";
}
