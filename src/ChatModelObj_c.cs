/// <summary>
/// Reads priority, unlock and ID as Int32, then three strings, in an order unlike the field
/// declarations; the stream must match it exactly.
/// </summary>
public class ChatModelObj_c{public static void Init(ChatModelObj _csv, System.IO.BinaryReader _br){_csv.chat_model_priority = _br.ReadInt32();_csv.chat_model_unlock = _br.ReadInt32();_csv.ID = _br.ReadInt32();_csv.chat_model_desc_myLook = _br.ReadString();_csv.chat_model_text_id = _br.ReadString();_csv.chat_model_text_mylook = _br.ReadString();_csv.Fix();}
}
