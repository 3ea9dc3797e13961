/*
 * Loads one HeroStarObj record grouped by type: the star_max flag, six Int32 values including ID,
 * six Singles for growth and per-star values, then the name string. It then calls Fix.
 */
using UnityEngine;
using System.IO;

/// <summary>
///	HeroStarObj
/// </summary>
public class HeroStarObj_c
{

    static public void Init(HeroStarObj _csv, BinaryReader _br)
    {
        // One byte; any nonzero value reads as true.
        _csv.star_max = _br.ReadBoolean();
        _csv.addstar_fragment = _br.ReadInt32();
        _csv.addstar_money = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.skill_point = _br.ReadInt32();
        _csv.star_add_firstattack = _br.ReadInt32();
        _csv.star_type = _br.ReadInt32();
        _csv.growth_atk = _br.ReadSingle();
        _csv.growth_def = _br.ReadSingle();
        _csv.growth_hp = _br.ReadSingle();
        _csv.star_atk_value = _br.ReadSingle();
        _csv.star_def_value = _br.ReadSingle();
        _csv.star_hp_value = _br.ReadSingle();
        _csv.name = _br.ReadString();
        _csv.Fix();
    }
}
