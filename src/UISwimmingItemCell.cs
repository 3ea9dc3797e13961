/*
 * Shows an item in a SuperList cell. SetData loads the item's icon from its static config and
 * writes the owned count, and the list turns the selection highlight on and off through
 * SetSelected.
 */
using Assets.Scripts.lib.superList;
using game.common.info.data;
using game.modules;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 鱼塘的Cell
/// </summary>
public class UISwimmingItemCell:SuperListCell
{
	[UIChild("Image_goods")]
	private GameObject _goodsImage;
	
	[UIChild("Image_add")]
	private GameObject _addImage;
	
	[UIChild("Image_lock")]
	private GameObject _lockImage;
	//锁所在的父级
	[UIChild("Image_frame")]
	private GameObject _bg;
	
	[UIChild("Image_select")]
	private GameObject _select;
	
	[UIChild("Text_num")]
	private Text _itemNum;
	
	private ItemData itemdata;

	private void Awake()
	{
		this.InitAllChildren();

		// Fixed starting state: lock and add markers hidden, goods icon and frame shown.
		_lockImage.SetActive(false);
		_addImage.SetActive(false);
		_goodsImage.SetActive(true);
		_bg.SetActive(true);	
	}
	
	// Use this for initialization
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{

	}
	
	/// <summary>
	/// InitView runs before base.SetData and clears the highlight, so a reused cell starts
	/// unselected until SetSelected is called.
	/// </summary>
	public override bool SetData(object _data)
	{
		itemdata = _data as ItemData;
		InitView();
		return base.SetData(_data);
	}
	
	private void InitView()
	{
		ItemObj item = StaticData.GetData<ItemObj>(itemdata.itemid);
		TextureUtil.SetImageWithPng(_goodsImage, item.item_icon, GameUIPath.GoodsIcon, null);
		_itemNum.text = itemdata.num.ToString();
		_select.SetActive(false);
	}
	
	public override void SetSelected(bool _value)
	{
		// Only toggles the highlight; base.SetSelected is not called.
		_select.SetActive(_value);
	}
}
