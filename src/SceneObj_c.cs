/*
 * Builds a SceneObj from the reader: ID and the scene_skybox float, seven float arrays, the two
 * scene strings, and last the scene_avg_hide_go string array. Each array is an Int32 count
 * followed by that many elements, read back to back, so one wrong count throws off every later
 * field.
 */
using System.IO;

public class SceneObj_c {
    public static void Init(SceneObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        // scene_skybox is a single float read right after ID, before any array.
        _csv.scene_skybox = _br.ReadSingle(); //scene_skybox
        {//derection_light_place1 [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // The three light arrays come first, then place_1 to place_3, then show_role_info; this
        // order differs from the declaration order and must match the data.
        int len=_br.ReadInt32();
        _csv.derection_light_place1 = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.derection_light_place1[i]= _br.ReadSingle();
        }
        }

        {//derection_light_place2 [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.derection_light_place2 = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.derection_light_place2[i]= _br.ReadSingle();
        }
        }

        {//derection_light_place3 [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.derection_light_place3 = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.derection_light_place3[i]= _br.ReadSingle();
        }
        }

        {//place_1 [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // No length is checked, so a place array may hold any number of floats, including none.
        int len=_br.ReadInt32();
        _csv.place_1 = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.place_1[i]= _br.ReadSingle();
        }
        }

        {//place_2 [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.place_2 = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.place_2[i]= _br.ReadSingle();
        }
        }

        {//place_3 [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.place_3 = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.place_3[i]= _br.ReadSingle();
        }
        }

        {//show_role_info [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.show_role_info = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.show_role_info[i]= _br.ReadSingle();
        }
        }

        // my_look is read before scene_path, the reverse of their declaration order.
        _csv.my_look = _br.ReadString(); //my_look
        _csv.scene_path = _br.ReadString(); //scene_path
        {//scene_avg_hide_go [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.scene_avg_hide_go = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.scene_avg_hide_go[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
