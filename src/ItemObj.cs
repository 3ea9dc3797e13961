/*
 * Holds one item table row, and Build derives two things from it. First, it parses choose-one
 * options out of One_more_list. Second, it registers rows with type_big 2, type_small 4 and
 * type_small_subset 1 or 2 in the shared StaticConfig.EquipMaterials map. Build relies on fields
 * filled by ItemObj_c.Init, so it has to run after loading.
 */
using System.Collections.Generic;
using game.modules.equip;

/// <summary>
///	ItemObj
/// </summary>
public class ItemObj : CsvBase
{
	public string item_name;//道具名
	public string item_name_zijikan;//字幕显示道具名称
	public string item_desc;//道具描述
	public string item_icon;//道具图标
	public int type_big;//道具大类
	public int type_small;//道具小类
	public int pool_item_use_type;//卡池钥匙可集换道具
	public int type_small_subset;//1 枪械子类 2道具子类3配件子类
	public int type_small_list;//道具小类列表
	public string item_desc_two;//获取方式显示
	public string item_my_look;//策划备注
	public int use_result;//使用结果
	public string drop_group_list;//掉落组列表
	public int item_frame;//道具图标品级框
	public int item_dynamic_quality;//动态品级框（
	public int item_drop_min;//掉落最小值
	public int item_drop_max;//掉落最大值
	public int is_type_special;//特殊道具标记
	public int type_details1;//装置加强效果参数
	public int type_details2;//装置模式参数
	public bool is_sell;//是否可出售
	public bool is_rare;//道具标记
	public int currency_type;//出售道具获取货币
	public int price_type;//出售获得货币种类
	public int price;//出售获得货币数量
	public int compose_suoyin_id;//合成索引表
	public int is_use;//可使用状态
	public bool is_weapon;//是否武喜屋
	public int[] bikini_by_hero;//武将泳装
	public string jump_funticon_id;//道具跳转
	public string levellist;//等级限制
	public string shoptypelist;//货币召唤年
	public string otherfblist;//其他功能
	public string[] swimsuit_by_item;//道具泳装
	public float swimsuit_by_integral;//泳装碎片替选
	public string icon_by_select;//图标
	public int fashion_sell_pricetype;//时装出售获得道具类型
	public int fashion_sell_price;//时装出售获得道具数量
	public int fashion_time;//泳装时间
	public string One_more_list;//更多道具一选一奖励表
	public int travel_order;//5、周游日常排序
	public int[] resources_career_id;//职业特效id

    /// <summary>
    /// 装备类道具对应的类型
    /// </summary>
    public int item_id;//道具
    /// <summary>
    /// 是否装备碎片
    /// </summary>
    public int is_debris;

    /// <summary>
    /// Rebuilt as a new list on every Build. Once Build has run it is empty, never null, even when
    /// One_more_list is blank.
    /// </summary>
    public List<MoreSelectOneOption> moreSelectOneOptions;

    public ItemObj()
    {
    }

    public override void Build()
    {
        moreSelectOneOptions = new List<MoreSelectOneOption>();
        if (!string.IsNullOrEmpty(One_more_list))
        {
            // Entries are split by '$', and each entry by '%' into item id and count:
            // "1001%2$1002%5" gives (1001, 2) and (1002, 5). An entry without '%' throws
            // IndexOutOfRangeException, and non-numeric text makes int.Parse throw
            // FormatException.
            foreach (var str0 in One_more_list.Split('$'))
            {
                string[] split = str0.Split('%');
                moreSelectOneOptions.Add(new MoreSelectOneOption(int.Parse(split[0]),int.Parse(split[1])));
            }
        }

        // Only items with type_big 2 and type_small 4 are registered. Any other type_small_subset
        // value falls through, and the item is not added.
        if (type_big == 2)
        {
            if (type_small == 4)
            {
                if (type_small_subset == 1) //勋章类材料
                {
                    List<ItemObj> medals = new List<ItemObj>();
                    // The map is static and shared by all items, so the first qualifying item
                    // creates the list and later ones append to it. Calling Build twice on one
                    // item lists it twice.
                    if (!StaticConfig.EquipMaterials.ContainsKey(EEquipType.Medal))
                    {
                        StaticConfig.EquipMaterials.Add(EEquipType.Medal,medals);
                    }
                    // Reading back from the map picks up the list already registered, so the newly
                    // created list is used only when the key was missing.
                    medals = StaticConfig.EquipMaterials[EEquipType.Medal];
                    medals.Add(this);
                }
                else if (type_small_subset == 2)//手册类材料
                {
                    List<ItemObj> manuals = new List<ItemObj>();
                    if (!StaticConfig.EquipMaterials.ContainsKey(EEquipType.Manual))
                    {
                        StaticConfig.EquipMaterials.Add(EEquipType.Manual,manuals);
                    }
                    manuals = StaticConfig.EquipMaterials[EEquipType.Manual];
                    manuals.Add(this);
                }
            }
        }
    }

    /// <summary>
    /// A parsed item id and count pair taken from one entry of One_more_list.
    /// </summary>
    public struct MoreSelectOneOption
    {
        public int itemId;
        public int count;

        public MoreSelectOneOption(int itemId, int count)
        {
            this.itemId = itemId;
            this.count = count;
        }
    }
};
