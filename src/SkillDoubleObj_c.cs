/*
 * Fills a SkillDoubleObj: the has_pose bool, four ints, hit_sound_effectId as ints, attack_offset
 * and pose_offset as floats, and three animation strings, then Fix.
 */
using System.IO;

public class SkillDoubleObj_c {
    public static void Init(SkillDoubleObj _csv, BinaryReader _br){//Init
        _csv.has_pose = _br.ReadBoolean(); //has_pose
        _csv.hero_id = _br.ReadInt32(); //hero_id
        // ID takes the third value, between hero_id and pose_type, whatever the column comment
        // calls it.
        _csv.ID = _br.ReadInt32(); //skill_id
        _csv.pose_type = _br.ReadInt32(); //pose_type
        _csv.pose_type_posi = _br.ReadInt32(); //pose_type_posi
        {//hit_sound_effectId [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.hit_sound_effectId = new int[len];
        for(int i = 0; i< len ; i++){
           _csv.hit_sound_effectId[i]= _br.ReadInt32();
        }
        }

        {//attack_offset [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // attack_offset comes before pose_offset in the data, though pose_offset is declared
        // first; both read 4-byte singles after their counts.
        int len=_br.ReadInt32();
        _csv.attack_offset = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.attack_offset[i]= _br.ReadSingle();
        }
        }

        {//pose_offset [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.pose_offset = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.pose_offset[i]= _br.ReadSingle();
        }
        }

        _csv.camera_anim = _br.ReadString(); //camera_anim
        _csv.pose_anim = _br.ReadString(); //pose_anim
        _csv.pose_camera_anim = _br.ReadString(); //pose_camera_anim
 
    _csv.Fix();

    }
}
