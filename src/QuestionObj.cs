/// <summary>
/// Holds a question, four option strings and the answer as an int; Build is empty.
/// </summary>
public class QuestionObj : CsvBase
{
    public string question;
    public string option_a;
    public string option_b;
    public string option_c;
    public string option_d;
    public int answer;

    public override void Build()
    {
    }
}
