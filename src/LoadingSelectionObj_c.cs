/*
 * Loads one LoadingSelectionObj record: five Int32 fields starting with ID, the comments string,
 * then tips as an Int32 count followed by that many strings. It then calls Fix.
 */
using UnityEngine;
using System.IO;

/// <summary>
///	LoadingSelectionObj
/// </summary>
public class LoadingSelectionObj_c
{

    static public void Init(LoadingSelectionObj _csv, BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.resouce_id = _br.ReadInt32();
        _csv.situation_id = _br.ReadInt32();
        _csv.special_type = _br.ReadInt32();
        _csv.special_type_value = _br.ReadInt32();
        _csv.comments = _br.ReadString();
        int _len_tips = _br.ReadInt32();
        _csv.tips = new string[_len_tips];
        for (int i = 0; i < _len_tips; ++i)
        {
            _csv.tips[i] = _br.ReadString();
        };
        _csv.Fix();
    }
}
