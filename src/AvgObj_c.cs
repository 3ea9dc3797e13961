/*
 * Fills an AvgObj from a binary stream in a fixed sequence that the writer must match exactly.
 * Fourteen Int32 scalars come first, then nine counted Int32 arrays, six strings and eight counted
 * string arrays, each group in name order ignoring case. Every array is an Int32 count followed by
 * its elements, and Fix is called once the last value is read.
 */
using System.IO;

public class AvgObj_c
{
    public static void Init(AvgObj _csv,BinaryReader _br)
    {
        // The fourteen scalars occupy the first 56 bytes of the record, four bytes each.
        _csv.avg_battle_ui_speaker_id = _br.ReadInt32();//avg_battle_ui_speaker_id
        _csv.avg_bgm = _br.ReadInt32();//avg_bgm
        _csv.avg_cv = _br.ReadInt32();//avg_cv
        _csv.avg_next_id = _br.ReadInt32();//avg_next_id
        _csv.avg_scene_camera_time = _br.ReadInt32();//avg_scene_camera_time
        _csv.avg_scene_id = _br.ReadInt32();//avg_scene_id
        _csv.avg_select_pos = _br.ReadInt32();//avg_select_pos
        _csv.avg_type = _br.ReadInt32();//avg_type
        _csv.avg_ui_card_id = _br.ReadInt32();//avg_ui_card_id
        _csv.avg_ui_LR = _br.ReadInt32();//avg_ui_LR
        _csv.avg_ui_model_id = _br.ReadInt32();//avg_ui_model_id
        _csv.avg_video = _br.ReadInt32();//avg_video
        // ID is the thirteenth scalar, not the first, because ordering ignores case and places it
        // between avg_video and startsone_select_pic.
        _csv.ID = _br.ReadInt32();//ID
        _csv.startsone_select_pic = _br.ReadInt32();//startsone_select_pic
        // Each counted array reads its count first; a count of 0 yields an empty array, and a
        // count of 3 consumes 4 + 3 × 4 = 16 bytes.
        var len_avg_battle_ui_card_id = _br.ReadInt32();
        _csv.avg_battle_ui_card_id = new int[len_avg_battle_ui_card_id];
        for (var i=0;i<len_avg_battle_ui_card_id;i++){
            _csv.avg_battle_ui_card_id[i] = _br.ReadInt32();//avg_battle_ui_card_id
        }
        var len_avg_model_need_reset_act = _br.ReadInt32();
        _csv.avg_model_need_reset_act = new int[len_avg_model_need_reset_act];
        for (var i=0;i<len_avg_model_need_reset_act;i++){
            _csv.avg_model_need_reset_act[i] = _br.ReadInt32();//avg_model_need_reset_act
        }
        var len_avg_scene_camera = _br.ReadInt32();
        _csv.avg_scene_camera = new int[len_avg_scene_camera];
        for (var i=0;i<len_avg_scene_camera;i++){
            _csv.avg_scene_camera[i] = _br.ReadInt32();//avg_scene_camera
        }
        // avg_scene_camera2 is a separate array with its own count, read directly after
        // avg_scene_camera.
        var len_avg_scene_camera2 = _br.ReadInt32();
        _csv.avg_scene_camera2 = new int[len_avg_scene_camera2];
        for (var i=0;i<len_avg_scene_camera2;i++){
            _csv.avg_scene_camera2[i] = _br.ReadInt32();//avg_scene_camera2
        }
        var len_avg_scene_effect = _br.ReadInt32();
        _csv.avg_scene_effect = new int[len_avg_scene_effect];
        for (var i=0;i<len_avg_scene_effect;i++){
            _csv.avg_scene_effect[i] = _br.ReadInt32();//avg_scene_effect
        }
        // avg_scene_effect and avg_scene_effect_end are counted independently, so their lengths
        // are not required to match.
        var len_avg_scene_effect_end = _br.ReadInt32();
        _csv.avg_scene_effect_end = new int[len_avg_scene_effect_end];
        for (var i=0;i<len_avg_scene_effect_end;i++){
            _csv.avg_scene_effect_end[i] = _br.ReadInt32();//avg_scene_effect_end
        }
        var len_avg_scene_light_positon = _br.ReadInt32();
        _csv.avg_scene_light_positon = new int[len_avg_scene_light_positon];
        for (var i=0;i<len_avg_scene_light_positon;i++){
            _csv.avg_scene_light_positon[i] = _br.ReadInt32();//avg_scene_light_positon
        }
        var len_avg_scene_model_act_fade_time = _br.ReadInt32();
        _csv.avg_scene_model_act_fade_time = new int[len_avg_scene_model_act_fade_time];
        for (var i=0;i<len_avg_scene_model_act_fade_time;i++){
            _csv.avg_scene_model_act_fade_time[i] = _br.ReadInt32();//avg_scene_model_act_fade_time
        }
        // avg_scene_model_id, avg_scene_model_act_fade_time and the string arrays for model act,
        // effect and positions each carry their own count; nothing in this reader checks that they
        // line up element for element.
        var len_avg_scene_model_id = _br.ReadInt32();
        _csv.avg_scene_model_id = new int[len_avg_scene_model_id];
        for (var i=0;i<len_avg_scene_model_id;i++){
            _csv.avg_scene_model_id[i] = _br.ReadInt32();//avg_scene_model_id
        }
        // Each of the six strings is a 7-bit-encoded byte length followed by text in the reader's
        // encoding; avc_storyboard_mylook sorts before the avg_ names, so it comes first.
        _csv.avc_storyboard_mylook = _br.ReadString();//avc_storyboard_mylook
        _csv.avg_character_rotation = _br.ReadString();//avg_character_rotation
        _csv.avg_scene_light_color = _br.ReadString();//avg_scene_light_color
        _csv.avg_ui_conversation = _br.ReadString();//avg_ui_conversation
        _csv.avg_ui_item = _br.ReadString();//avg_ui_item
        // avg_ui_model_act is a single string here, while avg_scene_model_act below is a string
        // array.
        _csv.avg_ui_model_act = _br.ReadString();//avg_ui_model_act
        // From here to the end come the eight counted string arrays.
        var len_avg_scene_effect_position = _br.ReadInt32();
        _csv.avg_scene_effect_position = new string[len_avg_scene_effect_position];
        for (var i=0;i<len_avg_scene_effect_position;i++){
            _csv.avg_scene_effect_position[i] = _br.ReadString();//avg_scene_effect_position
        }
        var len_avg_scene_model_act = _br.ReadInt32();
        _csv.avg_scene_model_act = new string[len_avg_scene_model_act];
        for (var i=0;i<len_avg_scene_model_act;i++){
            _csv.avg_scene_model_act[i] = _br.ReadString();//avg_scene_model_act
        }
        var len_avg_scene_model_effect = _br.ReadInt32();
        _csv.avg_scene_model_effect = new string[len_avg_scene_model_effect];
        for (var i=0;i<len_avg_scene_model_effect;i++){
            _csv.avg_scene_model_effect[i] = _br.ReadString();//avg_scene_model_effect
        }
        var len_avg_scene_model_effect_end = _br.ReadInt32();
        _csv.avg_scene_model_effect_end = new string[len_avg_scene_model_effect_end];
        for (var i=0;i<len_avg_scene_model_effect_end;i++){
            _csv.avg_scene_model_effect_end[i] = _br.ReadString();//avg_scene_model_effect_end
        }
        // position_end is read before position_start because of the alphabetical ordering.
        var len_avg_scene_model_position_end = _br.ReadInt32();
        _csv.avg_scene_model_position_end = new string[len_avg_scene_model_position_end];
        for (var i=0;i<len_avg_scene_model_position_end;i++){
            _csv.avg_scene_model_position_end[i] = _br.ReadString();//avg_scene_model_position_end
        }
        var len_avg_scene_model_position_start = _br.ReadInt32();
        _csv.avg_scene_model_position_start = new string[len_avg_scene_model_position_start];
        for (var i=0;i<len_avg_scene_model_position_start;i++){
            _csv.avg_scene_model_position_start[i] = _br.ReadString();//avg_scene_model_position_start
        }
        var len_avg_select_talk = _br.ReadInt32();
        _csv.avg_select_talk = new string[len_avg_select_talk];
        for (var i=0;i<len_avg_select_talk;i++){
            _csv.avg_select_talk[i] = _br.ReadString();//avg_select_talk
        }
        var len_avg_ui_bubble_prefab = _br.ReadInt32();
        _csv.avg_ui_bubble_prefab = new string[len_avg_ui_bubble_prefab];
        for (var i=0;i<len_avg_ui_bubble_prefab;i++){
            _csv.avg_ui_bubble_prefab[i] = _br.ReadString();//avg_ui_bubble_prefab
        }
        // Fix is called only after the last array, avg_ui_bubble_prefab, has been read; an early
        // end of stream throws EndOfStreamException before Fix is reached.
        _csv.Fix();
    }
}
