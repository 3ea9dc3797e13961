/*
 * Reads ID as an Int32, then question as a string, and calls Fix.
 */
using System.IO;
public class QuestionTimeObj_c
{
    public static void Init( QuestionTimeObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.question = _br.ReadString();
        _csv.Fix();
    }
}
