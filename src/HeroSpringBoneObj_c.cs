/*
 * Loads one HeroSpringBoneObj record: an Int32 ID, the name string, then five string arrays, and
 * finally Fix. The arrays are read in the order all_bones, bone_collider, bone_content, collider,
 * collider_pos, each as an Int32 count followed by that many strings.
 */
using UnityEngine;
using System.IO;

/// <summary>
///	HeroSpringBoneObj
/// </summary>
public class HeroSpringBoneObj_c
{

    static public void Init(HeroSpringBoneObj _csv, BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.name = _br.ReadString();
        // A zero count yields an empty array, and a negative count throws OverflowException at
        // allocation.
        int _len_all_bones = _br.ReadInt32();
        _csv.all_bones = new string[_len_all_bones];
        for (int i = 0; i < _len_all_bones; ++i)
        {
            _csv.all_bones[i] =  _br.ReadString();
        }
		
        int _len_bone_collider = _br.ReadInt32();
        _csv.bone_collider = new string[_len_bone_collider];
        for (int i = 0; i < _len_bone_collider; ++i)
        {
            _csv.bone_collider[i] =  _br.ReadString();
        }
		
        int _len_bone_content = _br.ReadInt32();
        _csv.bone_content = new string[_len_bone_content];
        for (int i = 0; i < _len_bone_content; ++i)
        {
            _csv.bone_content[i] =  _br.ReadString();
        }
		
        int _len_collider = _br.ReadInt32();
        _csv.collider = new string[_len_collider];
        for (int i = 0; i < _len_collider; ++i)
        {
            _csv.collider[i] =  _br.ReadString();
        }
		
        int _len_collider_pos = _br.ReadInt32();
        _csv.collider_pos = new string[_len_collider_pos];
        for (int i = 0; i < _len_collider_pos; ++i)
        {
            _csv.collider_pos[i] =  _br.ReadString();
        };
        // HeroSpringBoneObj overrides only Build, so this call runs the inherited Fix.
        _csv.Fix();
    }
}
