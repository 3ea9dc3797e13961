/// <summary>
/// Reads one VipObj row from a BinaryReader in a fixed order: scalar ints, then the int array, then
/// two strings, then four string arrays, and finally Fix. This order must match the byte layout of
/// the stream exactly, and it is not the field declaration order in VipObj. Each array is read as
/// an Int32 count followed by that many elements, so a zero count gives an empty array.
/// </summary>
public  class VipObj_c {
	public VipObj_c(){}

	public static void Init(VipObj _csv, System.IO.BinaryReader _br)
	{

        _csv.crit_change = _br.ReadInt32();

        _csv.currency_type = _br.ReadInt32();

        _csv.diamonds_redenvelopes_rob_num = _br.ReadInt32();

        _csv.exp = _br.ReadInt32();

        _csv.gold_redenvelopes_rob_num = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

        _csv.itembaseid_free = _br.ReadInt32();

        _csv.itembaseid_pay = _br.ReadInt32();

        _csv.original_price = _br.ReadInt32();

        _csv.present_price = _br.ReadInt32();

        _csv.rob_all_num = _br.ReadInt32();

        _csv.scientific_redenvelopes_rob_num = _br.ReadInt32();

        _csv.send_all_num = _br.ReadInt32();

        _csv.tower_level = _br.ReadInt32();

        _csv.tower_max = _br.ReadInt32();

        _csv.vip_bonus = _br.ReadInt32();

        _csv.worldboss_flush_times = _br.ReadInt32();
		// The count is read before the array is allocated. A negative count makes the array
		// creation throw, and a stream that ends early throws EndOfStreamException from the next
		// read.
		int chat_name_colorlen = _br.ReadInt32();
		_csv.chat_name_color = new int[chat_name_colorlen];
		for (int i = 0; i < chat_name_colorlen; i++)
			_csv.chat_name_color[i] = _br.ReadInt32();

        _csv.head_icon = _br.ReadString();

        _csv.head_speak = _br.ReadString();
		int functionslen = _br.ReadInt32();
		_csv.functions = new string[functionslen];
		for (int i = 0; i < functionslen; i++)
			_csv.functions[i] = _br.ReadString();
		int room_extra_awdlen = _br.ReadInt32();
		_csv.room_extra_awd = new string[room_extra_awdlen];
		for (int i = 0; i < room_extra_awdlen; i++)
			_csv.room_extra_awd[i] = _br.ReadString();
		int vip_crit_multiplyinglen = _br.ReadInt32();
		_csv.vip_crit_multiplying = new string[vip_crit_multiplyinglen];
		for (int i = 0; i < vip_crit_multiplyinglen; i++)
			_csv.vip_crit_multiplying[i] = _br.ReadString();
		int vip_textlen = _br.ReadInt32();
		_csv.vip_text = new string[vip_textlen];
		for (int i = 0; i < vip_textlen; i++)
			_csv.vip_text[i] = _br.ReadString();

		_csv.Fix();
	}
}
