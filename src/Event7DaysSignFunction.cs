/*
 * Data record for one day's sign-in cell, holding its day number and whether its award was taken,
 * plus two string event keys.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common.info.data;
using MsgPb;
using UnityEngine;

public class Event7DaysSignCellDataInfo
{
    public uint m_Day;
    public bool m_IsGetAward;
}

public static class Event7DaysSignEvent
{
    public static string UPDATE_SIGN_LIST_INFO = "Update7DaysSignListInfo";
    public static string EVENT_SEVEN_SIGN_STATE_CHANGE = "EventSevenSignStateChange";
}
