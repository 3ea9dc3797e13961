/*
 * Reads ID and then society_max_damage as two consecutive Int32 values, then calls Fix.
 */
using UnityEngine;
using System.IO;

/// <summary>
///	HurtCheckObj
/// </summary>
public class HurtCheckObj_c
{

    static public void Init(HurtCheckObj _csv, BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.society_max_damage = _br.ReadInt32();
        _csv.Fix();
    }
}
