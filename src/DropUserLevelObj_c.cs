/// <summary>
/// Fills a DropUserLevelObj row: ID, item_quality_dynamic and quality, then act_item_id,
/// def_item_id and item_id as count-prefixed string arrays in that order, then Fix. item_id is
/// declared first but read last, so reordering these loops would hand each array another's strings.
/// </summary>
public class DropUserLevelObj_c
{
    public static void Init(DropUserLevelObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.item_quality_dynamic = _br.ReadInt32();
        _csv.quality = _br.ReadInt32();
        int act_item_idLen = _br.ReadInt32();
        _csv.act_item_id = new string[act_item_idLen];
        for (int i = 0; i < act_item_idLen; i++)
        {
             _csv.act_item_id[i] = _br.ReadString();
        }
        int def_item_idLen = _br.ReadInt32();
        _csv.def_item_id = new string[def_item_idLen];
        for (int i = 0; i < def_item_idLen; i++)
        {
             _csv.def_item_id[i] = _br.ReadString();
        }
        int item_idLen = _br.ReadInt32();
        _csv.item_id = new string[item_idLen];
        for (int i = 0; i < item_idLen; i++)
        {
             _csv.item_id[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
