/*
 * Loads one LoadingResouceObj record. It reads the ID, then five count-prefixed Int32 arrays in
 * the order base_rate, hero_get, level_clear, rate_change_1, rate_change_2, which is not their
 * declaration order. It then reads the comments string and the images string array, and calls Fix.
 */
using UnityEngine;
using System.IO;

/// <summary>
///	LoadingResouceObj
/// </summary>
public class LoadingResouceObj_c
{

    static public void Init(LoadingResouceObj _csv, BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        // Every array is an Int32 count followed by that many Int32 values, and a zero count
        // yields an empty array. Nothing here ties the five lengths to each other or to images.
        int _len_base_rate = _br.ReadInt32();
        _csv.base_rate = new int[_len_base_rate];
        for (int i = 0; i < _len_base_rate; ++i)
        {
            _csv.base_rate[i] =  _br.ReadInt32();
        }
		
        int _len_hero_get = _br.ReadInt32();
        _csv.hero_get = new int[_len_hero_get];
        for (int i = 0; i < _len_hero_get; ++i)
        {
            _csv.hero_get[i] =  _br.ReadInt32();
        }
		
        int _len_level_clear = _br.ReadInt32();
        _csv.level_clear = new int[_len_level_clear];
        for (int i = 0; i < _len_level_clear; ++i)
        {
            _csv.level_clear[i] =  _br.ReadInt32();
        }
		
        int _len_rate_change_1 = _br.ReadInt32();
        _csv.rate_change_1 = new int[_len_rate_change_1];
        for (int i = 0; i < _len_rate_change_1; ++i)
        {
            _csv.rate_change_1[i] =  _br.ReadInt32();
        }
		
        int _len_rate_change_2 = _br.ReadInt32();
        _csv.rate_change_2 = new int[_len_rate_change_2];
        for (int i = 0; i < _len_rate_change_2; ++i)
        {
            _csv.rate_change_2[i] =  _br.ReadInt32();
        }
        _csv.comments = _br.ReadString();
        int _len_images = _br.ReadInt32();
        _csv.images = new string[_len_images];
        for (int i = 0; i < _len_images; ++i)
        {
            _csv.images[i] = _br.ReadString();
        };
        _csv.Fix();
    }
}
