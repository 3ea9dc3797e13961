/// <summary>
/// Fills a DailyVirtualBattleObj row from a binary stream: four ints, then back_color, monster,
/// name_color and team as count-prefixed int arrays in alphabetical order, then the difficulty_art
/// string array, then Fix. Moving a read changes which array gets which values; for example, a
/// stream of 2, 4, 5 then 1, 8 puts {4, 5} in back_color and {8} in monster.
/// </summary>
public class DailyVirtualBattleObj_c
{
    public static void Init(DailyVirtualBattleObj _csv, System.IO.BinaryReader _br)
    {
        _csv.custome_level_id = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.item = _br.ReadInt32();
        _csv.level = _br.ReadInt32();
        int back_colorLen = _br.ReadInt32();
        _csv.back_color = new int[back_colorLen];
        for (int i = 0; i < back_colorLen; i++)
        {
             _csv.back_color[i] = _br.ReadInt32();
        }
        int monsterLen = _br.ReadInt32();
        _csv.monster = new int[monsterLen];
        for (int i = 0; i < monsterLen; i++)
        {
             _csv.monster[i] = _br.ReadInt32();
        }
        int name_colorLen = _br.ReadInt32();
        _csv.name_color = new int[name_colorLen];
        for (int i = 0; i < name_colorLen; i++)
        {
             _csv.name_color[i] = _br.ReadInt32();
        }
        int teamLen = _br.ReadInt32();
        _csv.team = new int[teamLen];
        for (int i = 0; i < teamLen; i++)
        {
             _csv.team[i] = _br.ReadInt32();
        }
        int difficulty_artLen = _br.ReadInt32();
        _csv.difficulty_art = new string[difficulty_artLen];
        for (int i = 0; i < difficulty_artLen; i++)
        {
             _csv.difficulty_art[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
