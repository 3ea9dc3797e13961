/// <summary>
/// Holds only a question string besides ID; Build is empty.
/// </summary>
public class QuestionTimeObj : CsvBase
{
    public string question;

    public override void Build()
    {
    }
}
