/*
 * Reads answer and ID as Int32s, then option_a through option_d and question as five strings, and
 * calls Fix.
 */
using System.IO;
public class QuestionObj_c
{
    public static void Init( QuestionObj _csv, System.IO.BinaryReader _br )
    {
        _csv.answer = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.option_a = _br.ReadString();
        _csv.option_b = _br.ReadString();
        _csv.option_c = _br.ReadString();
        _csv.option_d = _br.ReadString();
        _csv.question = _br.ReadString();
        _csv.Fix();
    }
}
