/*
 * Draws one row of the difficulty list. SetData stores a DiffSelectItemData, and InitView reads
 * the activity info for its type. It then shows either the open panel or the lock panel with the
 * difficulty title and star image, lights the one star panel that matches the earned star count,
 * and shows the sweep button only at three stars. The open panel's button feeds the list cell's
 * pointer-click handling, and the sweep button asks DailyActivityManager to mop up this
 * difficulty.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superList;
using game.modules;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;

public class UIDailySelectItemCell : SuperListCell
{
    private DiffSelectItemData _itemData;
    private GameObject _bgObj;
    private Text _diffName_open;
    private Text _diffName_lock;
    private GameObject _lockObj;

    [UIChild("Btn_cyan_sd")]
    private Button _sdBtn;

    private GameObject _imgOpen;
    private GameObject _imgLock;

    [UIChild("Panel_daily_cyan_1")]
    private Button _openRoot;

    private bool _isOpen;
    private GameObject _starObj;
    private ActivityInfoItem info;
    /// <summary>
    /// Holds the children Panel_star1 to Panel_star3, which are hidden in Awake and again on each
    /// InitView.
    /// </summary>
    private GameObject[] starArr = new GameObject[3];


    void Awake()
    {
        this.InitAllChildren();
        _diffName_lock = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_title_lock").GetComponent<Text>();
        _imgLock = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_cyan_star_lock");

        _bgObj = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_cyan1");
        _diffName_open = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_title").GetComponent<Text>();

        _lockObj = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_cyan_lock");

        _imgOpen = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_cyan_star1");



        _sdBtn.onClick.AddListener(OnSdBtnClick);
        // Passing the button click to base.OnPointerClick lets the open panel trigger the same
        // cell click as the cell itself; the lock panel has no such hook.
        _openRoot.onClick.AddListener(() => 
        {
            base.OnPointerClick(null);
        });

        for (int i = 0; i < starArr.Length; i++)
        {
            int j = i + 1;
            starArr[i] = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_star" + j);
            starArr[i].SetActive(false);
        }

        





    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override bool SetData(object _data)
    {
        _itemData = _data as DiffSelectItemData;
        // The view is refreshed before the base class receives the data.
        InitView();
        return base.SetData(_data);
    }

    public override void SetSelected(bool _value)
    {
        base.SetSelected(_value);

    }

    private void InitView()
    {
        info = DailyActivityManager.Instance.GetActivityInfoByType((int)_itemData.adt);
        // A row is open only when the player's level reaches limitLevel and diffId is at most
        // max_pass_id + 1. Otherwise the lock panel shows the same title and star image.
        if (UserManager.Instance.UserInfo.level >= _itemData.limitLevel)
        {
            if (info.max_pass_id + 1 >= _itemData.diffId)
            {
                _lockObj.SetActive(false);
                _openRoot.gameObject.SetActive(true);

                _diffName_open.text = TextCsv.Load(_itemData.titleName);
                TextureUtil.SetImageWithPng(_imgOpen, _itemData.starNmae, GameUIPath.Daily);
                _isOpen = true;
            }
            else
            {
                _lockObj.SetActive(true);
                _openRoot.gameObject.SetActive(false);

                _diffName_lock.text = TextCsv.Load(_itemData.titleName);
                TextureUtil.SetImageWithPng(_imgLock, _itemData.starNmae, GameUIPath.Daily);
                _isOpen = false;
            }
        }
        else
        {
            _lockObj.SetActive(true);
            _openRoot.gameObject.SetActive(false);

            _diffName_lock.text = TextCsv.Load(_itemData.titleName);
            TextureUtil.SetImageWithPng(_imgLock, _itemData.starNmae, GameUIPath.Daily);
            _isOpen = false;
        }

        for (int i = 0; i < starArr.Length; i++)
	    {
            starArr[i].SetActive(false);
	    }

        int starNub;
        // info.star holds one star count per difficulty, indexed by diffId − 1, and a missing
        // entry counts as 0. Example: diffId 2 with star [3, 1] gives 1, so Panel_star1 shows and
        // the sweep button stays hidden.
        if(info.star.Count > _itemData.diffId - 1)
        {
            starNub = info.star[_itemData.diffId - 1];
        }
        else
        {
            starNub = 0;
        }
        // Counts of 1 to 3 light Panel_star1 to Panel_star3 respectively, and a count of 0 lights
        // none.
        if(starNub  > 0)
        {
            starArr[starNub - 1].SetActive(true);
           
        }

        _sdBtn.gameObject.SetActive(starNub == 3);



    }

    private void OnSdBtnClick()
    {
        DailyActivityManager.Instance.DailyActivityMopUp(_itemData.diffId);
    }
   
    
}
