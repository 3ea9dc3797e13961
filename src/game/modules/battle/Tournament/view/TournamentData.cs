/*
 * Shared tournament constants: slot counts, level limits, name prefixes and event name strings.
 */
namespace game.modules.battle.tournament.view
{
  public class TournamentData
  {
    /// <summary>
    /// Slots per side; it sizes the marker list and the slot loops in the embattle controller.
    /// </summary>
    public const int ROLE_MAX = 6;
    /// <summary>
    /// Equals the literal four that the robot placement uses as its processed-hero limit.
    /// </summary>
    public const int ROLE_BATTLE_MAX = 4;
    public const int DAN_LEVEL_MAX = 7;
    public const int DAN_SMALL_LEVEL_MAX = 3;
    
    public const string DwName = "eff_Image_dw_";
    public const string TalkingName = "UI_room_";
    public const string DwIconName = "icon_dan_grading_";
    
    /// <summary>
    /// Event names; the sender and the listener must use the same constant.
    /// </summary>
    public const string Match_Event = "MatchEvent";
    public const string Match_SUCC_Event = "MatchSuccEvent";
    public const string Select_Hero_Event = "SelectHeroEvent";
    public const string Change_Select_Event = "ChangeSelectEvent";
    public const string Select_Over_Event = "SelectOverEvent";
    public const string Extra_Award_Change = "ExtraAwardChange";
    public const string Auto_Cancel_Room = "AutoCancelRoom";
    public const string Award_Refresh_UI = "AwardRefreshUI";
    public const string Refresh_Red = "RefreshRed";

  }
}
