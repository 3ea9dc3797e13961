/*
 * Drives one card in a carousel of daily activities, built on EnhanceItem. SetData takes an
 * ActivityInfoItem and shows a red dot while join times are below the activity's challenge limit.
 * It then loads the banner from static data and greys the card when the player's level is under
 * the unlock level or the activity is disabled. SetSelectState records whether the card is
 * centred. Click always calls OnClickEnhanceItem, then opens the selection panel only for a
 * centred, enabled card whose function-unlock check passes, and otherwise shows the returned
 * message.
 */
using UnityEngine;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.publicTools;
using UnityEngine.UI;
using Assets.Scripts.utils;
using MsgPb;
using game.common.timer;
using jalvonia.game.common.manager;

/// <summary>
/// 每日活动冗余列表 单项
/// </summary>
public class MyUGUIEnhanceItem : EnhanceItem
{
    private GameObject _lockObj;
    private GameObject _bg;
    private GameObject _clickBtn;

    private ActivityInfoItem infoItem;
    [SerializeField]
    private bool _isCenter=false;
    private GameObject _click;

    private DailyLevelListObj leveloObj;

    private Material _grayMat;

    /// <summary>
    /// Builds the gray material lazily on the first call and returns that same instance afterwards,
    /// so every grayed state of this card shares one material.
    /// </summary>
    private Material GetGrayMaterial()
    {
        if (_grayMat == null)
            _grayMat = new Material(Shader.Find("Custom/UI/GrayMask"));
        return _grayMat;
    }

    protected override void OnAwake()
    {
        // Child lookups run once here, and SetData and Click rely on these references already
        // being set.
        _click = PublicTools.FindChild(gameObject, "Click");
        _lockObj = PublicTools.FindChild(gameObject, "Image_5_lock");
        _bg = PublicTools.FindChild(gameObject, "Image_5");
        _click.GetComponent<Button>().onClick.AddListener(Click);
    }

    public override void SetData(object data)
    {

        infoItem = data as ActivityInfoItem;
        // Example: with a limit of 3, join_times 0 to 2 shows the dot, and 3 or more hides it.
        int maxChallengeNum = DailyActivityManager.Instance.GetActivityLevelTime((DailyActivityType)infoItem.act_id);
        if (infoItem.join_times < maxChallengeNum)
        {
            RedDotCreater.Instance.ShowRedDot(_click, RedPosition.Top_Right, RedDotType.NormalRed);
        }
        else
        { 
            RedDotCreater.Instance.HideRedDot(_click, RedDotType.NormalRed);
        }
        // The static data key is one above act_id, so act_id 0 reads entry 1.
        leveloObj = StaticData.GetData<DailyLevelListObj>(infoItem.act_id + 1);
        TextureUtil.SetImageWithPng(_bg, leveloObj.level_banner,
           game.modules.GameUIPath.LoadBg, () =>
           {
               _bg.GetComponent<Image>().SetNativeSize();
           });
        if (UserManager.Instance.UserInfo.level >= leveloObj.level_unlock)
        {
            _lockObj.SetActive(false);
            // Clearing the material first keeps a reused card from holding gray left by an earlier
            // SetData once the activity is unlocked and enabled.
            _bg.GetComponent<Image>().material = null;
            if (!infoItem.enabled)
            {
                _bg.GetComponent<Image>().material = GetGrayMaterial();
                _bg.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1);
            }
        }
        else
        {
            _lockObj.SetActive(true);
            _bg.GetComponent<Image>().material = GetGrayMaterial();
            _bg.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1);
        }
    }

    public override void SetSelectState(bool isCenter)
    {
        _isCenter = isCenter;
    }

    /// <summary>
    /// 点击进入某个活动
    /// </summary>
    private void Click()
    {
        OnClickEnhanceItem();
        // A card that is not centred, or is disabled, gets only OnClickEnhanceItem, with no sound
        // and no panel.
        if (_isCenter && infoItem.enabled)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            string unlockInfo;
            if (UserManager.Instance.CheckFuncUnlock((game.common.EFuncUnlockType)leveloObj.condition_unlock, out unlockInfo))
            {
                // The chosen type is stored on the manager before the selection panel is opened.
                DailyActivityManager.Instance.CurDailyActivityType = (DailyActivityType)infoItem.act_id;
                DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.dailyActivitySelect);
            }
            else
            {
                game.modules.AlertPup.Instance().Alert(unlockInfo);
            }
        }
    }
}
