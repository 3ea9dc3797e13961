/*
 * Drives one buff choice in the one-key buff purchase panel. SetData receives the tower config,
 * buff id, slot index and bought flag, then reads the buff's config and its star price from the
 * tower's buff_content. InitView then fills the name, icon, description, value and price. A click
 * forwards the buff, its bought flag and its price to TrialManager.BuyBuffClick. On success,
 * BuyEndCallBack marks the item bought, stops further clicks and notifies the owning view through
 * the stored action.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using game.common;
using game.common.ui.events;
using game.modules;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class UITrialOneKeyBuffItem : MonoBehaviour
{
    int _curBuffId;
    int _index;
    TowerObj _towerObj;
    TowerBuffGroupObj _buffObj;
    bool isValue;
    int _addValue;

    GameObject _buffTitle;
    GameObject _buffIcon;
    Text _valueText;
    Text _buffDesc;
    Text _needStarNum;
    GameObject _alreadyBuy;
    int _price;
    public bool IsBuy;
    System.Action _buySuccessAction;

    void Awake()
    {
        _buffTitle = PublicTools.FindChild(this.gameObject, "Text_name");
        _buffIcon = PublicTools.FindChild(this.gameObject, "Image_iconbuff");
        // The icon stays invisible until TextureUtil finishes loading its image in InitView, whose
        // callback sets alpha back to 1.
        _buffIcon.GetComponent<CanvasGroup>().alpha = 0;
        _alreadyBuy = PublicTools.FindChild(this.gameObject, "Image_ygm");
        _valueText = PublicTools.FindChild(this.gameObject, "Text_label").GetComponent<Text>();
        _buffDesc = PublicTools.FindChild(this.gameObject, "Text_miaoshu").GetComponent<Text>();
        _needStarNum = PublicTools.FindChild(this.gameObject, "Text_num").GetComponent<Text>();

        UIEventListener.Get(this.gameObject).onClick = OnItemClick;
    }

    void OnItemClick(GameObject obj)
    {

        var buffdata = StaticData.GetData<TowerBuffGroupObj>(_curBuffId);
        TrialManager.Instance.BuyBuffClick(buffdata, IsBuy, _price, BuyEndCallBack);

    }

    void BuyEndCallBack()
    {
        IsBuy = true;
        _alreadyBuy.SetActive(true);
        // Turning off raycasts on the NoDrawGraphic stops this item from receiving further clicks;
        // InitView turns them on again whenever data is set.
        transform.GetComponent<NoDrawGraphic>().raycastTarget = false;
        if (_buySuccessAction != null)
        {
            _buySuccessAction();
        }
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetData(TowerObj towerObj, int buffId, int index, bool isBuy, System.Action buySuccessAction = null)
    {

        IsBuy = isBuy;

        _curBuffId = buffId;
        _index = index;
        _towerObj = towerObj;
        _buySuccessAction = buySuccessAction;
        _buffObj = StaticData.GetData<TowerBuffGroupObj>(_curBuffId);

        // buff_content holds one entry per slot separated by '$', and each entry is split by '%'
        // with the price in the second field; for example "x%10$y%20" at index 1 gives "y%20" and
        // a price of 20.
        string[] arrbuffCost = _towerObj.buff_content.Split('$');
        string[] buffCost = arrbuffCost[_index].Split('%');
        _price = System.Convert.ToInt32(buffCost[1]);

        // The shown amount is the first value when it is positive, otherwise the second; is_rate
        // then decides whether it is shown as a plain number or a percentage.
        if (_buffObj.value[0] > 0)
        {
            _addValue = _buffObj.value[0];
        }
        else
        {
            _addValue = _buffObj.value[1];
        }
        isValue = !_buffObj.is_rate;

        InitView();
    }

    void InitView()
    {
        string showValueStr = string.Empty;
        if (isValue)
        {
            showValueStr = _addValue.ToString();
        }
        else
        {
            // Rate buffs get a percent sign, so an amount of 5 shows as "5%" in the description
            // and "+5%" in the value label.
            showValueStr = string.Format("{0}%", _addValue);
        }
        string textId = StaticData.GetData<AttributeTypeConfigObj>(_buffObj.buff_type).attribute_text;
        _buffTitle.GetComponent<Text>().text = TextCsv.Load(textId);

        TextureUtil.SetImageWithPng(_buffIcon, _buffObj.buff_icon, GameUIPath.Trial, () =>
        {
            _buffIcon.GetComponent<CanvasGroup>().alpha = 1;
        });

        _buffDesc.text = TextCsv.Load(_buffObj.buff_content, showValueStr);
        _needStarNum.text = _price.ToString();
        _valueText.text = string.Format("+{0}", showValueStr);
        _alreadyBuy.SetActive(IsBuy);
        transform.GetComponent<NoDrawGraphic>().raycastTarget = true;
    }

}
