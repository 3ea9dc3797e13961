/*
 * Loads one MailModelObj record: email_num, email_type and ID as Int32, four strings in name
 * order, then award as a count followed by strings. It then calls Fix.
 */
using UnityEngine;
using System.IO;

/// <summary>
///	MailModelObj
/// </summary>
public class MailModelObj_c
{

    static public void Init(MailModelObj _csv, BinaryReader _br)
    {
        _csv.email_num = _br.ReadInt32();
        _csv.email_type = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.email_content = _br.ReadString();
        _csv.email_theme = _br.ReadString();
        _csv.my_look = _br.ReadString();
        _csv.send_person = _br.ReadString();
        int _len_award = _br.ReadInt32();
        _csv.award = new string[_len_award];
        for (int i = 0; i < _len_award; ++i)
        {
            _csv.award[i] = _br.ReadString();
        };
        _csv.Fix();
    }
}
