/// <summary>
/// Daily activity module state read against ModuleVoAssemble.dailyActivityMain.State (1 = open).
/// </summary>
public static class DailyActivityOpenState
{
    public const int InTime = 1;
}
