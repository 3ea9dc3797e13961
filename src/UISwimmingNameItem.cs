/*
 * Shows one hero-name entry in an EnhanceItem scroller using the name image of the hero's default
 * fashion. When the item is centred it shows its highlight and root, dispatches "InitRoleInfo"
 * with its role data, and draws the name at full alpha. Other items hide the highlight and fade
 * the name to half alpha.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.modules;
using game.modules.fashion;
using UnityEngine;
using UnityEngine.UI;

public class UISwimmingNameItem:EnhanceItem
{
	[UIChild("Image_name_select")]
	private GameObject _bg;
	
	[UIChild("ItemRoot")]
	private GameObject _root;
	
	[UIChild("Image_name")]
	private Image _name;
	
	private CanvasGroup _cg;
	
	private SwimmingRoleData roleData;
	
	protected override void OnAwake()
	{
		this.InitAllChildren();
		// The CanvasGroup goes on the name image, so only the name fades when the alpha changes.
		_cg = _name.gameObject.AddComponent<CanvasGroup>();
	}
	
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	
	public override void SetData(object data)
	{
		roleData = data as SwimmingRoleData;
		FashionData fashionData = FashionTools.GetHeroDefaultFashionFromConfig(roleData.heroID);
		// SetNativeSize runs in the load callback, after the png is set, so the image takes the
		// loaded texture's size.
		TextureUtil.SetImageWithPng(_name.gameObject, fashionData.DrawCardName, GameUIPath.HeroNameIcon, ()=>{
			_name.GetComponent<Image>().SetNativeSize();
		});
		
		base.SetData(data);
	}
	
	public override void SetSelectState(bool isCenter)
	{
		if(isCenter)
		{
			_bg.SetActive(true);
			_root.SetActive(true);
			SimpleEvent se = new SimpleEvent("InitRoleInfo");
			// The array has two slots, but only the first is filled, with this item's role data.
			se.data = new object[2];
			se.data[0] = roleData;
			EventBus.Instance.Dispatch(se);
			_cg.alpha = 1;
		}else
		{
			_bg.SetActive(false);
			_cg.alpha= 0.5f;
		}
	}
}
