/*
 * Reads display_mail_limit_count, ID and mail_limit_count as Int32, then mailtype_prescription as
 * a string, then calls Fix.
 */
using UnityEngine;
using System.IO;

/// <summary>
///	MailObj
/// </summary>
public class MailObj_c
{

    static public void Init(MailObj _csv, BinaryReader _br)
    {
        _csv.display_mail_limit_count = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.mail_limit_count = _br.ReadInt32();
        _csv.mailtype_prescription = _br.ReadString();
        _csv.Fix();
    }
}
