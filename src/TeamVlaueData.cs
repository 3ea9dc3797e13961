/// <summary>
/// Holds a TeamTalentDevelopObj with two float values, value1 and value2.
/// </summary>
public class TeamVlaueData
{
    public TeamTalentDevelopObj teamTalentDevelopObj;
    public float value1;
    public float value2;
}
