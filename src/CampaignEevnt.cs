/// <summary>
/// String constants that serve as event names for the campaign screens. Each value is compared as
/// text, so two constants with the same string would be the same event. Three of them are
/// dispatched by the challenge-letter views. UIChallengeLetterGet sends
/// ChallengeLetterStartAnimEnd, UIChallengeLetterComplete sends ChallengeLetterEndAnimEnd, and
/// UIChallengeLetterInfo sends ChallengeLetterGetAward after a successful claim. The constants keep
/// no state.
/// </summary>
public class CampaignEevnt
{
    public const string SHOWWORLDUI = "showWorldUI";
    public const string HIDEWORLDUI = "hideWorldUI";
    public const string UPDATECHAPTERBOXDATA = "updateChapterBoxData";
    public const string REFESHREDPOINT = "REFESHREDPOINT";
    public const string HARDUPDATELEVELBOXDATA = "hardupdateLevelBoxData";
    public const string ENTERREGION = "enterRegion";
    public const string CLOSEMAPOBJ = "CloseMapObj";
    public const string SHOWCHAPTERINFOVIEW = "showChapterInfoView";
    public const string HIDECHAPTERINFOVIEW = "hideChapterInfoView";
    public const string SHOWLINE = "showLine";
    public const string HIDELINE = "hideLine";
    public const string SHOWCHAPTERNAME = "showChapterName";
    public const string HIDECHAPTERNAME = "hideChapterName";
    public const string SETSCROLLVALUE = "SetScrollValue";

    public const string ShowChallengeLetterStartAnim = "SHOWCHALLENGELETTERSTARTANIM";
    public const string ShowChallengeLetterCompleteAnim = "SHOWCHALLENGELETTERCOMPLETEANIM";
    public const string ChallengeLetterStartAnimEnd = "CHALLENGELETTERSTARTANIMEND";
    public const string ChallengeLetterEndAnimEnd = "CHALLENGELETTERENDANIMEND";
    public const string ChallengeLetterGetAward = "CHALLENGELETTERGETAWARD";

}
