/*
 * Turns the '%'-joined text columns of one story step into lookups after the row's fields are
 * filled. Both position lists go through GetModelPositions. The effect list is grouped by
 * zero-based role slot, keeping file order. Any non-numeric part makes int.Parse throw, and a null
 * array throws on its Length.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Story (avg) step row. Build turns the '%'-separated position and effect strings into the
/// lookups the story players read: sceneModelStart/sceneModelEnd by role slot (six values in
/// thousandths: position x, y, z, then angles x, y, z; a slot without six values is left out, so
/// the role stays where it is) and avg_scene_model_effects by role slot ("slot%effectId", slot
/// counted from 1).
/// </summary>
public class AvgObj : CsvBase
{
    /// <summary>
    /// A role's placement is already scaled from thousandths to units and degrees.
    /// </summary>
    public class ModelPosition
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public int avg_battle_ui_speaker_id;
    public int avg_bgm;
    public int avg_cv;
    public int avg_next_id;
    public int avg_scene_camera_time;
    public int avg_scene_id;
    public int avg_select_pos;
    public int avg_type;
    public int avg_ui_card_id;
    public int avg_ui_LR;
    public int avg_ui_model_id;
    public int avg_video;
    public int startsone_select_pic;
    public int[] avg_battle_ui_card_id;
    public int[] avg_model_need_reset_act;
    public int[] avg_scene_camera;
    public int[] avg_scene_camera2;
    public int[] avg_scene_effect;
    public int[] avg_scene_effect_end;
    public int[] avg_scene_light_positon;
    public int[] avg_scene_model_act_fade_time;
    public int[] avg_scene_model_id;
    public string avc_storyboard_mylook;
    public string avg_character_rotation;
    public string avg_scene_light_color;
    public string avg_ui_conversation;
    public string avg_ui_item;
    public string avg_ui_model_act;
    public string[] avg_scene_effect_position;
    public string[] avg_scene_model_act;
    public string[] avg_scene_model_effect;
    public string[] avg_scene_model_effect_end;
    public string[] avg_scene_model_position_end;
    public string[] avg_scene_model_position_start;
    public string[] avg_select_talk;
    public string[] avg_ui_bubble_prefab;

    public Dictionary<int, ModelPosition> sceneModelStart;
    public Dictionary<int, ModelPosition> sceneModelEnd;
    /// <summary>
    /// The key is the role slot minus one. The list holds the effect ids given for that slot, in
    /// order.
    /// </summary>
    public Dictionary<int, List<int>> avg_scene_model_effects;

    public override void Build()
    {
        sceneModelStart = GetModelPositions(avg_scene_model_position_start);
        sceneModelEnd = GetModelPositions(avg_scene_model_position_end);

        avg_scene_model_effects = new Dictionary<int, List<int>>();
        for (int i = 0; i < avg_scene_model_effect.Length; i++)
        {
            string[] infos = avg_scene_model_effect[i].Split('%');
            if (infos.Length < 2)
            {
                continue;
            }
            // For example, "2%301" puts 301 into the list for key 1. Another "2%305" later adds
            // 305 after it. Parts after the second are ignored.
            int roleIdx = int.Parse(infos[0]) - 1;
            List<int> effects;
            if (!avg_scene_model_effects.TryGetValue(roleIdx, out effects))
            {
                effects = new List<int>();
                avg_scene_model_effects.Add(roleIdx, effects);
            }
            effects.Add(int.Parse(infos[1]));
        }
    }

    private static Dictionary<int, ModelPosition> GetModelPositions(string[] _positions)
    {
        Dictionary<int, ModelPosition> positions = new Dictionary<int, ModelPosition>();
        // The key is the entry's index in the array, so a skipped entry leaves a gap rather than
        // shifting later slots.
        for (int i = 0; i < _positions.Length; i++)
        {
            string[] infos = _positions[i].Split('%');
            if (infos.Length < 6)
            {
                continue;
            }
            ModelPosition data = new ModelPosition();
            // For example, "1500%0%-2000%0%180000%0" gives position (1.5, 0, -2) and angles (0,
            // 180, 0). Parts after the sixth are ignored.
            data.position = new Vector3(int.Parse(infos[0]) / 1000.0f, int.Parse(infos[1]) / 1000.0f, int.Parse(infos[2]) / 1000.0f);
            data.eulerAngles = new Vector3(int.Parse(infos[3]) / 1000.0f, int.Parse(infos[4]) / 1000.0f, int.Parse(infos[5]) / 1000.0f);
            positions.Add(i, data);
        }
        return positions;
    }
}
