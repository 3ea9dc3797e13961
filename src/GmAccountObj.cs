//gm配置表
public class GmAccountObj : CsvBase {
    public string account;
    public int level;
    public int[] heros;
    public string[] filter_heros;//英雄过滤ids
    public string[] hero_quality;//英雄品阶
    public string[] hero_star;//英雄星级
    public string[] coins;//money
    public string[] guide;//引导
    public bool superman;//机器人
    public string[] hero_skill;//英雄技能
    public string[] items;//道具
    public string[] filter_items;//物品过滤指定IDs
    public string[] copies;//副本
    public string[] hero_equipment;//一键装备
    public GmAccountObj() { }
    public override void Build() {
    }
}

public class GmAccountObj_c {
    public GmAccountObj_c() { }
    public static void Init(GmAccountObj _csv, System.IO.BinaryReader _br) {
        // superman is a one-byte bool read before everything else.
        _csv.superman = _br.ReadBoolean();
        _csv.ID = _br.ReadInt32();
        // level is the second Int32 after ID.
        _csv.level = _br.ReadInt32();
        // heros is the only int array: an Int32 count followed by that many Int32 values.
        int _herosCount = _br.ReadInt32();
        _csv.heros = new int[_herosCount];
        for (int i = 0; i < _herosCount; ++i) {
            _csv.heros[i] = _br.ReadInt32();
        }
        // account is the only single string. It is read before all the string arrays.
        _csv.account = _br.ReadString();
        // Ten string arrays follow alphabetically: coins, copies, filter_heros, filter_items,
        // guide, hero_equipment, hero_quality, hero_skill, hero_star, items. Each has its own
        // Int32 count.
        int _coinsCount = _br.ReadInt32();
        _csv.coins = new string[_coinsCount];
        for (int i = 0; i < _coinsCount; ++i) {
            _csv.coins[i] = _br.ReadString();
        }
        // Each array is assigned a new instance even for a count of 0. After Init completes, none
        // of these fields is null.
        int _copiesCount = _br.ReadInt32();
        _csv.copies = new string[_copiesCount];
        for (int i = 0; i < _copiesCount; ++i) {
            _csv.copies[i] = _br.ReadString();
        }
        int _filter_herosCount = _br.ReadInt32();
        _csv.filter_heros = new string[_filter_herosCount];
        for (int i = 0; i < _filter_herosCount; ++i) {
            _csv.filter_heros[i] = _br.ReadString();
        }
        int _filter_itemsCount = _br.ReadInt32();
        _csv.filter_items = new string[_filter_itemsCount];
        for (int i = 0; i < _filter_itemsCount; ++i) {
            _csv.filter_items[i] = _br.ReadString();
        }
        int _guideCount = _br.ReadInt32();
        _csv.guide = new string[_guideCount];
        for (int i = 0; i < _guideCount; ++i) {
            _csv.guide[i] = _br.ReadString();
        }
        int _hero_equipmentCount = _br.ReadInt32();
        _csv.hero_equipment = new string[_hero_equipmentCount];
        for (int i = 0; i < _hero_equipmentCount; ++i) {
            _csv.hero_equipment[i] = _br.ReadString();
        }
        int _hero_qualityCount = _br.ReadInt32();
        _csv.hero_quality = new string[_hero_qualityCount];
        for (int i = 0; i < _hero_qualityCount; ++i) {
            _csv.hero_quality[i] = _br.ReadString();
        }
        int _hero_skillCount = _br.ReadInt32();
        _csv.hero_skill = new string[_hero_skillCount];
        for (int i = 0; i < _hero_skillCount; ++i) {
            _csv.hero_skill[i] = _br.ReadString();
        }
        int _hero_starCount = _br.ReadInt32();
        _csv.hero_star = new string[_hero_starCount];
        for (int i = 0; i < _hero_starCount; ++i) {
            _csv.hero_star[i] = _br.ReadString();
        }
        // items is the last array read. If its count exceeds the remaining data, ReadString throws
        // and Fix is never called.
        int _itemsCount = _br.ReadInt32();
        _csv.items = new string[_itemsCount];
        for (int i = 0; i < _itemsCount; ++i) {
            _csv.items[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
