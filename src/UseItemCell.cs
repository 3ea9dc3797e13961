/*
 * A list cell for choosing how many of an item to use, with minus and plus controls driven by a
 * CommonGetNumWithTime counter. Pressing either control sets up the counter with 0, the item's num
 * and its useNum, and turns on OpenUpdate; releasing turns it off, and a click steps the count by
 * one. Each count change writes useNum back, redraws the item and calls UseAction with the cell
 * index and direction. The item data can lock the cell through StateAction, and while locked the
 * plus control calls UnuseAction instead.
 */
using Assets.Scripts.lib.superList;
using game.modules;
using UnityEngine;
using game.common.ui;
using game.common.ui.events;
using game.common.info.data;
using MsgPb;

public class UseItemCell : SuperListCell
{
    private ItemData _itemData;
    private UIItem _uiItem;
    private CommonGetNumWithTime m_commonGetNumWithTime; //+ -按钮
    private bool _unclick; //是否可点
    private void Awake()
    {
        _uiItem = GetComponent<UIItem>();

        //修改按钮回调
        UIEventListener.Get(_uiItem._cutBtn).onClick = OnBtnCutClickedCallback;
        UIEventListener.Get(_uiItem._cutBtn).onDown = OnBtnCutPressedCallback;
        UIEventListener.Get(_uiItem._cutBtn).onUp = OnBtnCutUpCallback;

        UIEventListener.Get(_uiItem.gameObject).onClick = OnBtnAddClickedCallback;
        UIEventListener.Get(_uiItem.gameObject).onDown = OnBtnAddPressedCallback;
        UIEventListener.Get(_uiItem.gameObject).onUp = OnBtnAddUpCallback;

        //commonNum
        m_commonGetNumWithTime = _uiItem.gameObject.AddComponent<CommonGetNumWithTime>();
        m_commonGetNumWithTime.OnNumChange += MCommonGetNumWithTimeOnOnNumChange;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    override public bool SetData(object _data)
    {
        base.SetData(_data);
        _itemData = (_data as ItemData);
        // Registering StateAction lets the holder of the item data lock or unlock this cell. It is
        // rebound on every SetData, so a reused cell follows its new item.
        _itemData.StateAction = StateAction; //马上使用回调
        _uiItem.IsIconSetNativeSize = false;
        _uiItem.SetItemInfo(_itemData);
        return false;
    }

    #region - 按钮事件回调

    private void OnBtnCutClickedCallback(GameObject obj)
    {
        // NumAdd is set first because the change handler passes it to UseAction as the direction
        // of the change.
        m_commonGetNumWithTime.NumAdd = false;
        m_commonGetNumWithTime.CurrentNum -= 1;
    }

    private void OnBtnCutPressedCallback(GameObject obj)
    {
        m_commonGetNumWithTime.NumAdd = false;
        m_commonGetNumWithTime.Setup(0, _itemData.num, _itemData.useNum, true);
        m_commonGetNumWithTime.OpenUpdate = true;
    }

    private void OnBtnCutUpCallback(GameObject obj)
    {
        m_commonGetNumWithTime.OpenUpdate = false;
    }

    private void OnBtnAddClickedCallback(GameObject obj)
    {
        // While locked, plus input leaves the count alone and reports this cell's index through
        // UnuseAction, if one is set.
        if (!_unclick)
        {
            m_commonGetNumWithTime.NumAdd = true;
            m_commonGetNumWithTime.CurrentNum += 1;
        }
        else if(_itemData.UnuseAction!=null)
        {
            _itemData.UnuseAction(index);
        }
    }

    private void OnBtnAddPressedCallback(GameObject obj)
    {
        if (!_unclick)
        {
            m_commonGetNumWithTime.NumAdd = true;
            m_commonGetNumWithTime.Setup(0, _itemData.num, _itemData.useNum, true);
            m_commonGetNumWithTime.OpenUpdate = true;
        }
        else if (_itemData.UnuseAction != null)
        {
            _itemData.UnuseAction(index);
        }
    }

    private void OnBtnAddUpCallback(GameObject obj)
    {
        m_commonGetNumWithTime.OpenUpdate = false;
    }
    
    private void MCommonGetNumWithTimeOnOnNumChange(int currentNum)
    {
        _itemData.useNum = currentNum;
        _uiItem.SetItemInfo(_itemData);
        // The index is the cell's list position, so the receiver can tell which item changed.
        _itemData.UseAction(index, m_commonGetNumWithTime.NumAdd);
    }

    #endregion

    private void StateAction(bool b)
    {
        _unclick = b;
        // Locking also turns off OpenUpdate, so a press that is still held stops changing the
        // count.
        if (_unclick)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }
    }
}
