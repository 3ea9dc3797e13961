/*
 * Controls one buff slot in the trial buff shop. SetData resets the slot to unbought, looks up the
 * buff's config and its star price, and InitView draws the name, icon, description and value. A
 * click passes the buff, its bought flag and its price to TrialManager.BuyBuffClick along with
 * BuyEndCallBack. That callback marks the slot bought, shows the bought badge, stops the slot
 * taking clicks and passes the buff id to the owning view.
 */
using System;
using Assets.Scripts.utils;
using game.common.ui.events;
using game.modules;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using MsgPb;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.publicTools;


public class UITrialBuybuffItem : MonoBehaviour
{

    private int _curBuffId;

    private int _index;

    private TowerObj _towerObj;

    private TowerBuffGroupObj _buffObj;

    private bool isValue;

    private int _addValue;

    private GameObject _buffTitle;
    private GameObject _buffIcon;
    private Text _valueText;
    private Text _buffDesc;
    private Text _needStarNum;
    private GameObject _alreadyBuy;
    private int _price;
    public bool IsBuy = false;

    private Action<int> _buySuccessAction;

    void Awake()
    {
        _buffTitle = PublicTools.FindChild(gameObject, "Text_name");
        _buffIcon = PublicTools.FindChild(gameObject, "Image_iconbuff");
        // The icon stays transparent until its texture finishes loading in InitView.
        _buffIcon.GetComponent<CanvasGroup>().alpha = 0;
        _alreadyBuy = PublicTools.FindChild(gameObject, "Image_ygm");
        _valueText = PublicTools.FindChild(gameObject, "Text_label").GetComponent<Text>();
        _buffDesc = PublicTools.FindChild(gameObject, "Text_miaoshu").GetComponent<Text>();
        _needStarNum = PublicTools.FindChild(gameObject, "Text_num").GetComponent<Text>();

        UIEventListener.Get(gameObject).onClick = OnItemClick;
    }
    
    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }



    public void SetData(TowerObj towerObj, int buffId, int index, Action<int> buySuccessAction)
    {
        IsBuy = false;
        _curBuffId = buffId;
        _index = index;
        _towerObj = towerObj;
        _buySuccessAction = buySuccessAction;
        _buffObj = StaticData.GetData<TowerBuffGroupObj>(_curBuffId);

        var str = _towerObj.buff_content.Split('$');
        // The slot's index picks its entry in the tower's '$'-separated buff list, and that
        // entry's second '%' field is the price.
        var itemStr = str[_index].Split('%');
        _price = Convert.ToInt32(itemStr[1]);

        // The shown amount is value[0] when it is positive, otherwise value[1].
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
        string addValue = string.Empty;
        if (isValue)
        {
            addValue = _addValue.ToString();
        }
        else
        {
            // Rate buffs get a percent sign; for example, value {0, 15} with is_rate true shows
            // "15%" and the label "+15%".
            addValue = string.Format("{0}%", _addValue);
        }

        AttributeTypeConfigObj configObj = StaticData.GetData<AttributeTypeConfigObj>(_buffObj.buff_type);

        _buffTitle.GetComponent<Text>().text = TextCsv.Load(configObj.attribute_text);


        TextureUtil.SetImageWithPng(_buffIcon, _buffObj.buff_icon, GameUIPath.Trial, () =>
        {
            _buffIcon.GetComponent<CanvasGroup>().alpha = 1;
        });

        _buffDesc.text = TextCsv.Load(_buffObj.buff_content, new object[] { addValue });

        _needStarNum.text = _price.ToString();

        _valueText.text = string.Format("+{0}", addValue);

        _alreadyBuy.SetActive(false);

        // Turned back on because BuyEndCallBack switched clicks off for a slot bought earlier.
        transform.GetComponent<NoDrawGraphic>().raycastTarget = true;

    }

    void OnItemClick(GameObject go)
    {
         // The slot does not check IsBuy or the price here; both are passed to TrialManager
         // together with BuyEndCallBack.
         TrialManager.Instance.BuyBuffClick(_buffObj, IsBuy, _price, BuyEndCallBack);
    }

    public void BuyEndCallBack()
    {
        IsBuy = true;
        _alreadyBuy.SetActive(true);

        transform.GetComponent<NoDrawGraphic>().raycastTarget = false;

        if (_buySuccessAction != null)
        {
            _buySuccessAction(_curBuffId);
        }
    }
}
