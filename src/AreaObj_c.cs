/*
 * Defines AreaObj and its reader, which consumes seven Int32 scalars, two counted Int32 arrays, a
 * float, a counted float array and two strings in that sequence, then calls Fix.
 */
using System.IO;

public class AreaObj_c
{
    public static void Init(AreaObj _csv,BinaryReader _br)
    {
        // The seven scalars come in alphabetical name order, so rebot_x_max precedes the robot_
        // fields and ID is third.
        _csv.begin = _br.ReadInt32();//begin
        _csv.end = _br.ReadInt32();//end
        _csv.ID = _br.ReadInt32();//ID
        _csv.rebot_x_max = _br.ReadInt32();//rebot_x_max
        _csv.robot_first_attack = _br.ReadInt32();//robot_first_attack
        _csv.robot_level = _br.ReadInt32();//robot_level
        _csv.robot_power = _br.ReadInt32();//robot_power
        // npc_hero_id and user_head_id have separate counts; reading does not require them to
        // match in length.
        var len_npc_hero_id = _br.ReadInt32();
        _csv.npc_hero_id = new int[len_npc_hero_id];
        for (var i=0;i<len_npc_hero_id;i++){
            _csv.npc_hero_id[i] = _br.ReadInt32();//npc_hero_id
        }
        var len_user_head_id = _br.ReadInt32();
        _csv.user_head_id = new int[len_user_head_id];
        for (var i=0;i<len_user_head_id;i++){
            _csv.user_head_id[i] = _br.ReadInt32();//user_head_id
        }
        // robot_power_k is read with ReadSingle as four bytes, although robot_power itself is an
        // Int32.
        _csv.robot_power_k = _br.ReadSingle();//robot_power_k
        var len_area_parameter = _br.ReadInt32();
        _csv.area_parameter = new float[len_area_parameter];
        for (var i=0;i<len_area_parameter;i++){
            _csv.area_parameter[i] = _br.ReadSingle();//area_parameter
        }
        _csv.formt = _br.ReadString();//formt
        _csv.formt_observe = _br.ReadString();//formt_observe
        _csv.Fix();
    }
}
public class AreaObj : CsvBase { public AreaObj(){} 	public override void Build(){}  
	public int begin ;
	public int end ;
	public float[] area_parameter ;
	public string formt ;
	public int robot_first_attack ;
	public string formt_observe ;
	public int[] npc_hero_id ;
	public int[] user_head_id ;
	public int robot_level ;
	public int robot_power ;
	public float robot_power_k ;
	public int rebot_x_max ;
}
