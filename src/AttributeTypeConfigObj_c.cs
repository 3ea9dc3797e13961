/*
 * Defines AttributeTypeConfigObj and a reader that takes four booleans, two Int32 values and three
 * strings from a binary stream, then calls Fix.
 */
using System.IO;

public class AttributeTypeConfigObj_c
{
    public static void Init(AttributeTypeConfigObj _csv,BinaryReader _br)
    {
        // Each boolean is one byte; the booleans come first, ahead of ID, so the layout follows
        // type grouping and not field order.
        _csv.can_lt_0 = _br.ReadBoolean();//can_lt_0
        _csv.is_observe = _br.ReadBoolean();//is_observe
        _csv.is_observe_arrow = _br.ReadBoolean();//is_observe_arrow
        _csv.is_value = _br.ReadBoolean();//is_value
        _csv.ID = _br.ReadInt32();//ID
        _csv.is_value_b = _br.ReadInt32();//is_value_b
        _csv.attribute_text = _br.ReadString();//attribute_text
        _csv.name_mylook = _br.ReadString();//name_mylook
        _csv.value_icon = _br.ReadString();//value_icon
        _csv.Fix();
    }
}
public class AttributeTypeConfigObj : CsvBase { public AttributeTypeConfigObj(){} 	public override void Build(){}  
	public string name_mylook ;
	public bool is_value ;
	public string attribute_text ;
	public bool is_observe ;
	public bool is_observe_arrow ;
	public bool can_lt_0 ;
	public int is_value_b ;
	public string value_icon ;
}
