using UnityEngine;

/// <summary>
/// Card UI row. It has no Build override, so CsvBase's Build applies.
/// </summary>
public class RollCardUiObj : CsvBase
{
    

    public int position_type;//select_big_bag_sp [ label ( UnityEngine.Texture ) ]  ;
    public int gold_id;//gold_id;
    public int diamonds_id;//diamonds_id;
    public int soulbox_id;//soulbox_id;
    public RollCardUiObj() { }

}
