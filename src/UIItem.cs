/*
 * Drives one item slot in the UI: icon, quality frame and background, count texts, shade and add
 * overlays, name, fashion flags, corner label and star panel, all from references assigned in the
 * Inspector. Most setters return without effect when their reference is unassigned, so one prefab
 * can leave out parts it does not show. SetItemInfo reads an ItemData and picks one of three count
 * layouts (required count, usage count, plain count). It then sets the name, icon, frame and
 * background, with the frame and background both taken from the item's Frame value. Empty and
 * OnlyFrame reset the slot to two different blank states. Awake hides the cut button, star panel
 * and corner, and subclasses that override Awake or SetItemInfo call the base version first.
 */
using game.common;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIItem : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image _goodBg;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image _goodBg2;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image _goodFrame;
    [UnityEngine.SerializeField]
    public UnityEngine.UI.Image _goods;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image _goodShade;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image _goodAdd;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image _goodDebris;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text _goodNum2;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text _goodNum1;
    [UnityEngine.SerializeField]
    private UnityEngine.RectTransform _shadeNum1;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject _selectFrame;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text _itemName;
    [UnityEngine.SerializeField]
    public UnityEngine.GameObject _cutBtn;
    [UnityEngine.SerializeField]
    private ItemData _itemData;
    [UnityEngine.SerializeField]
    private bool isIconSetNativeSize = true;

    public bool IsIconSetNativeSize
    {
        get
        {
            return this.isIconSetNativeSize;
        }
        set
        {
            this.isIconSetNativeSize = value;
        }
    }
    #region add FashionFlagActive

    [UnityEngine.SerializeField]
    private GameObject m_fashionFlag;
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("限时时装")]
    private GameObject m_fashionWithTime;
    #endregion add FashionFlagActive

    #region add hero Star

    [UnityEngine.SerializeField]
    private GameObject _corner;

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text _corner_num3;

    readonly int m_StarNumMax = 6;

    [UnityEngine.SerializeField]
    private GameObject m_StarPanel;
    [UnityEngine.SerializeField]
    private List<GameObject> m_StarList;
    

    #endregion

    /// <summary>
    /// Starts every slot with the cut button, star panel and corner hidden; SetItemInfo shows the
    /// cut button again only in usage mode.
    /// </summary>
    protected virtual void Awake()
    {
        CutBtnActive = false;
        if (m_StarPanel != null)
        {
            m_StarPanel.SetActive(false);
        }
        if (_corner != null)
        {
            _corner.SetActive(false);
        }
    }
    #region Icon
    public bool SetIconActive
    {
        set
        {
            if (_goods == null)
            {
                return;
            }
            this._goods.gameObject.SetActive(value);
        }
    }
    /// <summary>
    /// Loads the named png from the goods icon folder onto _goods; the resize runs in the load
    /// callback, after the image is set, first to native size and then through IconSizeHelper.
    /// </summary>
    public void SetIcon(string value)
    {
        if (_goods == null)
        {
            return;
        }
        TextureUtil.SetImageWithPng(this._goods.gameObject, value, game.modules.GameUIPath.GoodsIcon, delegate
        {
            this._goods.SetNativeSize();
            IconSizeHelper.SetNativeSize(this._goods);
        });
    }
    /// <summary>
    /// Same as the one-argument overload but with an explicit folder; SetItemInfo calls this with
    /// the goods icon asset path.
    /// </summary>
    public void SetIcon(string iconName, string iconPath)
    {
        if (_goods == null)
        {
            return;
        }
        TextureUtil.SetPngWithNameAndPath(this._goods.gameObject, iconName, iconPath, delegate
        {
            this._goods.SetNativeSize();
            IconSizeHelper.SetNativeSize(this._goods);
        });
    }
    #endregion

    #region QualityFrame 品质框
    /// <summary>
    /// The sprite name is the fixed prefix plus the number, so frame 3 loads "equip_icon_frame3"
    /// from the common UI folder.
    /// </summary>
    public void SetFrame(int frame)
    {
        if (_goodFrame == null)
        {
            return;
        }
        TextureUtil.SetImageWithPng(this._goodFrame.gameObject, "equip_icon_frame" + frame, game.modules.GameUIPath.Common, delegate
        {
        
        });

    }
    #endregion

    #region QualityBg 品质背景
    /// <summary>
    /// Uses the same "equip_icon_frame" + number sprite as SetFrame, so for a given quality the
    /// frame and background load the same image name.
    /// </summary>
    public void SetQualityBg(int quality)
    {
        if (_goodBg == null)
        {
            return;
        }
        //reset
        this.SetBgActive = false;
        TextureUtil.SetImageWithPng(this._goodBg.gameObject, "equip_icon_frame" + quality, game.modules.GameUIPath.Common, delegate
        {
            if (isIconSetNativeSize)
            {
                this._goodBg.SetNativeSize();
            }
        });

    }
    public bool SetBgActive
    {
        set
        {
            if (_goodBg == null)
            {
                return;
            }
            this._goodBg.gameObject.SetActive(value);
        }
    }


    /// <summary>
    /// Showing the second background also hides the first, so both never show at once through this
    /// setter; hiding it leaves the first background as it was.
    /// </summary>
    public bool SetBg2Active
    {
        set
        {
            if (_goodBg2 == null)
            {
                return;
            }
            this._goodBg2.gameObject.SetActive(value);
            if (value && _goodBg != null)
            {
                this._goodBg.gameObject.SetActive(false);
            }
        }
    }
    #endregion



    #region Select 选中
    public void SetSelect(bool select)
    {
        if (_selectFrame == null)
        {
            return;
        }
        this._selectFrame.gameObject.SetActive(select);
    }
    #endregion

    
    public void SetItemName(string strName)
    {
        if (_itemName == null)
        {
            return;
        }
        _itemName.text = strName;
    }
    /// <summary>
    /// The name is wrapped in a rich-text color tag chosen by quality, so _itemName needs rich text
    /// enabled for the tag not to show as text.
    /// </summary>
    public void SetItemName(ItemQualityType type, string strName)
    {
        if (_itemName == null)
        {
            return;
        }
        _itemName.text = game.common.ui.UICommonString.GetTextWithQualityColor(type, strName);
    }
   
   
    #region FashionFlagActive 添加时装显示图片
    public bool FashionFlagActive
    {
        set
        {
            if (m_fashionFlag == null)
            {
                return;
            }
            m_fashionFlag.SetActive(value);
        }
    }

    /// <summary>
    /// 时装外观(显示时间)
    /// </summary>
    public bool FashionTimeActive
    {
        set
        {
            if (m_fashionWithTime == null)
            {
                return;
            }
            m_fashionWithTime.SetActive(value);
        }
    }

    #endregion

    #region Num2
    public Color GoodNum2Color
    {
        get
        {
            return this._goodNum2.color;
        }
        // Writes are ignored when _goodNum2 is unassigned.
        set
        {
            if (_goodNum2 == null)
            {
                return;
            }
            this._goodNum2.color = value;
        }
    }
    public bool GoodNum2Active
    {
        set
        {
            if (_goodNum2 == null)
            {
                return;
            }
            this._goodNum2.gameObject.SetActive(value);
        }
    }
    public string GoodNum2Text
    {
        set
        {
            if (_goodNum2 == null)
            {
                return;
            }
            this._goodNum2.text = value;
        }
    }
    #endregion

    #region Num1
    public string GoodNum1Text
    {
        set
        {
            if (_goodNum1 == null)
            {
                return;
            }
            this._goodNum1.text = value;
        }
    }
    #endregion

    #region GoodShade
    public bool GoodShadeActive
    {
        set
        {
            if (_goodShade == null)
            {
                return;
            }
            this._goodShade.gameObject.SetActive(value);
        }
    }
    #endregion

    #region CutBtn
    public bool CutBtnActive
    {
        set
        {
            if (_cutBtn == null)
            {
                return;
            }
            this._cutBtn.SetActive(value);
        }
    }
    #endregion

    #region GoodAdd
    public bool GoodAddActive
    {
        set
        {
            if (_goodAdd == null)
            {
                return;
            }
            this._goodAdd.gameObject.SetActive(value);
        }
    }
    #endregion

    #region GoodDebris
    public bool GoodDebrisActive
    {
        set
        {
            if (_goodDebris == null)
            {
                return;
            }
            this._goodDebris.gameObject.SetActive(value);
        }
    }
    #endregion

    #region GoodPointer
    /// <summary>
    /// SetItemInfo sets this so the shade behind the plain count grows with the count text.
    /// </summary>
    public UnityEngine.Vector2 ShadeNum1SizeDelta
    {
        set
        {
            if (_shadeNum1 == null)
            {
                return;
            }
            this._shadeNum1.sizeDelta = value;
        }
    }
    #endregion

    /// <summary>
    /// Picks a layout in priority order: required-count mode when needNum &gt; 0, else usage mode
    /// when isUse, else plain count. Example: needNum 5 and num 3 shows "3/5" in red with shade and
    /// add overlays; num 5 shows "5/5" in white without them. Subclasses overriding this call the
    /// base first.
    /// </summary>
    public virtual void SetItemInfo(ItemData data)
    {
        // needNum takes precedence, so an item with both needNum > 0 and isUse is shown as a
        // required count.
        if (data.needNum > 0)
        {
            SetPanelNum1Active(false); 
            GoodNum2Active = true;
            GoodNum2Text = data.num + "/" + data.needNum;
            if (data.num >= data.needNum)
            {
                GoodShadeActive = false;
                GoodAddActive = false;
                GoodNum2Color = UnityEngine.Color.white;
            }
            else
            {
                GoodShadeActive = true;
                GoodAddActive = true;
                GoodNum2Color = UnityEngine.Color.red;
            }
        }
        else if (data.isUse)
        {
            SetPanelNum1Active(false);
            if (data.num > 0)
            {
                GoodNum2Active = true;
                GoodShadeActive = false;
                GoodAddActive = false;
                GoodNum2Text = data.useNum + "/" + data.num;
            }
            else
            {
                GoodNum2Active = false;
                GoodShadeActive = true;
                GoodAddActive = true;
            }
            // The cut button shows only while some amount is in use; the other two modes leave it
            // in whatever state it had.
            if (data.useNum > 0)
            {
                CutBtnActive = true;
            }
            else
            {
                CutBtnActive = false;
            }
        }
        else
        {
            // Plain mode hides the count for zero or negative num and otherwise formats it through
            // StringUtil.ShowItemGoldNum.
            if (data.num <= 0)
            {
                SetPanelNum1Active(false); 
            }
            else
            {
                SetPanelNum1Active(true);
                GoodNum1Text = StringUtil.ShowItemGoldNum(data.num);

                // The shade is 10 units wider than the text's preferred width and keeps its
                // height, so a text of preferred width 42 gives a shade 52 wide.
                if (_goodNum1 != null && _shadeNum1 != null)
                {
                    ShadeNum1SizeDelta = new UnityEngine.Vector2(_goodNum1.preferredWidth + 10f, _shadeNum1.sizeDelta.y);
                }
            }
            GoodNum2Active = false;
            GoodShadeActive = false;
            GoodAddActive = false;
            // Only plain mode hides the second background; the other two modes leave it untouched.
            SetBg2Active = false;
        }
        GoodDebrisActive = !(data.itemObj.is_debris == 0);
        this.SetIconActive = true;

        // item_name is a key looked up through TextCsv; an empty key gives an empty name, still
        // inside a color tag.
        if (!string.IsNullOrEmpty(data.itemObj.item_name))
        {
            SetItemName((ItemQualityType)data.Frame, TextCsv.Load(data.itemObj.item_name));
        }
        else
        {
            SetItemName((ItemQualityType)data.Frame, string.Empty);
        }

        // This assignment replaces the is_debris result set above, so the debris overlay finally
        // depends only on type_big being 3.
        GoodDebrisActive = data.itemObj.type_big == 3;

        // The two flags need different type_small values, so at most one of them is shown for a
        // given item.
        FashionFlagActive = data.itemObj.type_big == 4 && data.itemObj.type_small == 22;
        FashionTimeActive = data.itemObj.type_big == 4 && data.itemObj.type_small == 26;

        // The icon, frame and quality background are all loaded after the count layout is set.
        SetIcon(data.Icon, "Assets/UIResource/Icon/GoodsIcon/");
        SetFrame(data.Frame);
        SetQualityBg(data.Frame);

        // The star panel is hidden on every call.
        if (m_StarPanel != null)
        {
            m_StarPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Resets to a blank white-quality slot: icon, counts and overlays hidden and the white frame
    /// loaded. SetQualityBg hides the first background, and the cut button is left as it was.
    /// </summary>
    public void Empty()
    {
        SetPanelNum1Active(false); 
        this.SetIconActive = false;
        SetFrame((int)ItemQualityType.Type_White);
        SetQualityBg((int)ItemQualityType.Type_White);
        SetBg2Active = false;
        SetItemName(ItemQualityType.Type_White, string.Empty);
        // The count text is reset to "0" while hidden, so it does not keep the previous item's
        // value.
        this.GoodNum1Text = "0";
        GoodNum2Active = false;
                
        GoodAddActive = false;
        GoodShadeActive = false;
        GoodDebrisActive = false;

        FashionFlagActive = false;
        FashionTimeActive = false;

        if (m_StarPanel != null)
        {
            m_StarPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Like Empty, but shows the second background in place of the first and also hides the cut
    /// button. It does not reload the quality background.
    /// </summary>
    public void OnlyFrame()
    {
        SetPanelNum1Active(false); 
        SetIconActive = false;
        SetFrame((int)ItemQualityType.Type_White);
        // The first background is hidden before the second is shown; SetBg2Active would hide it
        // anyway.
        SetBgActive = false;
        SetBg2Active = true;
        SetItemName(ItemQualityType.Type_White, string.Empty);
        GoodNum1Text = "0";
        GoodNum2Active = false;        
        GoodDebrisActive = false;

        FashionFlagActive = false;
        FashionTimeActive = false;

        CutBtnActive = false;

        GoodAddActive = false;
        GoodShadeActive = false;

        if (m_StarPanel != null)
        {
            m_StarPanel.SetActive(false);
        }
    }

    /// <summary>
    /// 显示/隐藏物品变量数量
    /// </summary>
    /// <param name="isActive"></param>
    public void SetPanelNum1Active(bool isActive)
    {
        if (_goodNum1 != null)
        {
            _goodNum1.gameObject.SetActive(isActive);
        }
        if (_shadeNum1 != null)
        {
            _shadeNum1.gameObject.SetActive(isActive);
        }
    }
    /// <summary>
    /// 获得多出来的，为物品区分颜色
    /// </summary>
    public void SetNum1Color(Color color)
    {
       _goodNum1.color = color;
    }


    /// <summary>
    /// HideCorner, ShowCorner and SetCorner have no null checks, so _corner and _corner_num3 must
    /// be assigned before they are called.
    /// </summary>
    public void HideCorner()
    {
        _corner.SetActive(false);
    }


    public void ShowCorner()
    {
        _corner.SetActive(true);
    }



    public void SetCorner(string str)
    {
        _corner_num3.text = str;
    }
}
