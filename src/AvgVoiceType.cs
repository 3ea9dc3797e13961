/// <summary>
/// The sources give no values: numbered in one order.
/// </summary>
public enum AvgVoiceType
{
    RoleVoice,
    AvgVoice,
    LoopVoice,
}
