/*
 * Fills an ActivityTargetObj from a binary stream in a fixed order: three Int32 values, three
 * length-prefixed strings, then an Int32 count and that many award strings, and calls Fix only
 * after every field is set.
 */
using System.IO;

public class ActivityTargetObj_c
{
    public static void Init(ActivityTargetObj _csv,BinaryReader _br)
    {
        _csv.counterid = _br.ReadInt32();//counterid
        _csv.day = _br.ReadInt32();//day
        _csv.ID = _br.ReadInt32();//ID
        _csv.act_text_id = _br.ReadString();//act_text_id
        _csv.type_rate = _br.ReadString();//type_rate
        _csv.type_text_id = _br.ReadString();//type_text_id
        var len_award = _br.ReadInt32();
        _csv.award = new string[len_award];
        for (var i=0;i<len_award;i++){
            _csv.award[i] = _br.ReadString();//award
        }
        _csv.Fix();
    }
}
