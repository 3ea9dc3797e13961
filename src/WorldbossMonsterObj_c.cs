/// <summary>
/// Reads one WorldbossMonsterObj in a fixed order grouped by type: ten ints, then three
/// count-prefixed int arrays, five floats, five strings and five count-prefixed string arrays, and
/// finally Fix. Within each group the reads follow alphabetical field-name order, not declaration
/// order. Whatever wrote the data must use the same sequence, because any shift misreads every
/// later field.
/// </summary>
public  class WorldbossMonsterObj_c {
	public WorldbossMonsterObj_c(){}

	public static void Init(WorldbossMonsterObj _csv, System.IO.BinaryReader _br)
	{

        _csv.hero_atk = _br.ReadInt32();

        _csv.hero_hp = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

        _csv.monster = _br.ReadInt32();

        _csv.normal_effect = _br.ReadInt32();

        _csv.normal_fashion = _br.ReadInt32();

        _csv.normal_to_rage_effect = _br.ReadInt32();

        _csv.open_day = _br.ReadInt32();

        _csv.rage_effect = _br.ReadInt32();

        _csv.rage_fashion = _br.ReadInt32();
		int hit_circle_normallen = _br.ReadInt32();
		_csv.hit_circle_normal = new int[hit_circle_normallen];
		for (int i = 0; i < hit_circle_normallen; i++)
			_csv.hit_circle_normal[i] = _br.ReadInt32();
		int hit_circle_ragelen = _br.ReadInt32();
		_csv.hit_circle_rage = new int[hit_circle_ragelen];
		for (int i = 0; i < hit_circle_ragelen; i++)
			_csv.hit_circle_rage[i] = _br.ReadInt32();
		int sound_hurtlen = _br.ReadInt32();
		_csv.sound_hurt = new int[sound_hurtlen];
		for (int i = 0; i < sound_hurtlen; i++)
			_csv.sound_hurt[i] = _br.ReadInt32();

        // Floats are four-byte ReadSingle values. fail_hp_max is read before fail_hp_min here, the
        // reverse of their declaration order.
        _csv.fail_hp_max = _br.ReadSingle();

        _csv.fail_hp_min = _br.ReadSingle();

        _csv.hp = _br.ReadSingle();

        _csv.hp_max = _br.ReadSingle();

        _csv.hp_min = _br.ReadSingle();

        _csv.entrance_banner = _br.ReadString();

        _csv.normal_name = _br.ReadString();

        _csv.normal_name_icon = _br.ReadString();

        _csv.rage_name = _br.ReadString();

        _csv.rage_name_icon = _br.ReadString();
		// Each sound_state string is a textId%soundId pair that Build splits. An empty list here
		// gives an empty bubble list for that state.
		int sound_state1len = _br.ReadInt32();
		_csv.sound_state1 = new string[sound_state1len];
		for (int i = 0; i < sound_state1len; i++)
			_csv.sound_state1[i] = _br.ReadString();
		int sound_state2len = _br.ReadInt32();
		_csv.sound_state2 = new string[sound_state2len];
		for (int i = 0; i < sound_state2len; i++)
			_csv.sound_state2[i] = _br.ReadString();
		int sound_state3len = _br.ReadInt32();
		_csv.sound_state3 = new string[sound_state3len];
		for (int i = 0; i < sound_state3len; i++)
			_csv.sound_state3[i] = _br.ReadString();
		int sound_state4len = _br.ReadInt32();
		_csv.sound_state4 = new string[sound_state4len];
		for (int i = 0; i < sound_state4len; i++)
			_csv.sound_state4[i] = _br.ReadString();
		int sound_state5len = _br.ReadInt32();
		_csv.sound_state5 = new string[sound_state5len];
		for (int i = 0; i < sound_state5len; i++)
			_csv.sound_state5[i] = _br.ReadString();

		_csv.Fix();
	}
}
