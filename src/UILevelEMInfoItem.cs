/*
 * Shows one campaign level card and its reward box, driven by a ChapterEMData that pairs the
 * level's static config row with its server progress record (null when there is none). SetData
 * parses the level's unlock conditions and then calls SetDynamicData. SetDynamicData picks the
 * locked, newly unlocked or played look, fades in the hero card, starts the star coroutine and
 * rebuilds the box through SetLevelBox. Two one-shot values on CampaignDataManager, OpenLevelId
 * and LevelStarInfo, are cleared by the item they name so their animations play once. Raycasting
 * is switched off while those animations run.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.modules;
using game.modules.campaign.newsript;
using game.modules.share;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;
using jalvonia.game.common.ui.model;
using game.CsvObj;

/// <summary>
/// Pairs a level's static row with its server record. A null retData is treated as "never played":
/// the level has no stars and no box progress.
/// </summary>
public class ChapterEMData
{
    public CustomeLevelObj customeLevelObj;
    public MsgPb.retMiss retData;

    public ChapterEMData(CustomeLevelObj customeLevelObj, MsgPb.retMiss retData)
    {
        this.customeLevelObj = customeLevelObj;
        this.retData = retData;
    }
}
public class UILevelEMInfoItem : MonoBehaviour
{
    [UIChild("Click")]
    GameObject _click;
    /// <summary>
    /// 锁
    /// </summary>
    [UIChild("Panel_level_lose")]
    GameObject _lockRoot;
    [UIChild("Panel_level_open")]
    GameObject _openRoot;
    [UIChild("Image_card")]
    Image _heroCardImage;
    [UIChild("Text_num")]
    Text _levelIndex;
    [UIChild("Text_name_unlock")]
    Text _unlockLevelName;

    /// <summary>
    /// Ordered list of star objects. Star i is shown when i is less than the level's star count.
    /// </summary>
    [UIList("Image_star", 1, 3)] ///有序
    List<GameObject> _starList;
    private List<GameObject> _levelStarEffect = new List<GameObject>();

    /// <summary>
    /// 未解锁
    /// </summary>
    [UIChild("Image_lose")]
    GameObject _lockObj;
    /// <summary>
    /// Minimum player level taken from a type-2 condition; 0 means there is no level requirement.
    /// </summary>
    private int _needPlayerLevel;
    /// <summary>
    /// 如果是首页 则id 为0
    /// </summary>
    private int _needLevelId;
    /// <summary>
    /// 关卡星星数
    /// </summary>
    private int _curStarNum = 0;
    [UIChild("Panel_box")]
    private GameObject _panel_box;
    private GameObject _levelBox;
    private GameObject _effectStar;
    private GameObject _boxClose;
    private GameObject _boxOpen;
    private GameObject _boxRedRoot;
    private bool _isNewLevel;
    private ChapterEMData m_data;
    private bool _isCenter = false;

    private void Awake()
    {
        this.InitAllChildren();
        _click.GetComponent<Button>().onClick.AddListener(OnClick);

        for (int i = 0; i < _starList.Count; i++)
        {
            _starList[i].SetActive(false);
        }
        _openRoot.SetActive(true);
        UiUtils.SetGaryMaskMaterial(_heroCardImage.gameObject, false);
    }

    private void OnClick()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The player level is checked before the prerequisite level, and each failed check shows
        // its own alert and returns. The info panel opens only when both checks pass, and it
        // receives the current star count and whether the level is new.
        if (_needPlayerLevel > UserManager.Instance.UserInfo.level)
        {
            AlertPup.Instance().Alert(TextCsv.Load("Tips_changeChapter_4", new object[] { _needPlayerLevel }));
            return;
        }
        if (_needLevelId != 0 && !CampaignDataManager.Instance.LevelIsOpen(_needLevelId))
        {
            AlertPup.Instance().Alert(CampaignDataManager.Instance.GetPassLevelContent(_needLevelId));
            return;
        }
        LevelItemModel model = new LevelItemModel(m_data.customeLevelObj, _curStarNum);
        model.isNewLevel = _isNewLevel;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.emLevelInfo, model);
    }


    public void SetData(ChapterEMData data)
    {
        m_data = data;
        // level_condition holds entries joined by '$', each written "type%value". For example
        // "1%1001$2%15" gives _needLevelId 1001 and _needPlayerLevel 15. Type 0 clears both
        // requirements, and a later entry overrides an earlier one of the same type.
        string[] limits = m_data.customeLevelObj.level_condition.Split('$');
        foreach (string limit in limits)
        {
            string[] single = limit.Split('%');
            if (Convert.ToInt32(single[0]) == 0)
            {
                _needLevelId = 0;
                _needPlayerLevel = 0;
            }
            else if (Convert.ToInt32(single[0]) == 1)
            {
                _needLevelId = Convert.ToInt32(single[1]);
            }
            else if (Convert.ToInt32(single[0]) == 2)
            {
                _needPlayerLevel = Convert.ToInt32(single[1]);
            }
        }

        // OnClick and the box handler read m_data, so SetData has to run before the item is
        // clicked.
        SetDynamicData();
    }

    /// <summary>
    /// 带进度条的星星(当前星数动画效果)
    /// </summary>
    private IEnumerator SetStarNum(int num)
    {
        // Waits one frame before touching the stars.
        yield return 0;
        int lastStar = -1;
        // LevelStarInfo names the level whose stars just changed and holds the star count it had
        // before. Only the matching item reads it and sets it to null, so the animation plays
        // once. Clicks are blocked until the animation ends.
        if (CampaignDataManager.Instance.LevelStarInfo != null &&
            CampaignDataManager.Instance.LevelStarInfo.levelId == m_data.customeLevelObj.ID)
        {
            lastStar = CampaignDataManager.Instance.LevelStarInfo.lastStar;
            CampaignDataManager.Instance.LevelStarInfo = null;
            SuperRaycast.SetIsOpen(false, "UILevelInfoItem->SetStarNum");
            SuperGraphicRaycast.SetIsOpen(false, "UILevelInfoItem->SetStarNum");
        }
        for (int i = 0; i < _starList.Count; i++)
        {
            if (i >= num)
            {
                _starList[i].SetActive(false);
            }
            else
            {
                _starList[i].SetActive(true);
                // Stars at or above the old count are newly earned. With lastStar 1 and num 3,
                // star 0 appears at once, and stars 1 and 2 each play "open", get an effect and
                // wait 0.3 s.
                if (lastStar != -1 && i >= lastStar) ///星星动画，暂时播放前星星
                {
                    _starList[i].GetComponent<Animator>().SetTrigger("open");
                    int index = i;
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_level_star.prefab", go =>
                    {
                        go.name = "levelStar";
                        go.transform.SetParent(_starList[index].transform, false);
                        _levelStarEffect.Add(go);
                    }, true);
                    yield return Yielders.WaitForSeconds(0.3f);
                }
            }
        }
        // This uses the same condition that disabled raycasting, so blocking and unblocking stay
        // paired. It also removes the effects spawned above.
        if (lastStar != -1)
        {
            for (int i = 0; i < _levelStarEffect.Count; i++)
            {
                Destroy(_levelStarEffect[i]);
            }
            _levelStarEffect.Clear();
            SuperRaycast.SetIsOpen(true, "UILevelInfoItem->SetStarNum");
            SuperGraphicRaycast.SetIsOpen(true, "UILevelInfoItem->SetStarNum");
        }
    }

    /// <summary>
    /// 服务器请求回来数据以后，数据需要刷新
    /// </summary>
    private void SetDynamicData()
    {
        // Label is the chapter id modulo 100, then the level index. For example, chapter_id 1203
        // with level_index 4 gives "3-4".
        string levelIdStr = string.Format(m_data.customeLevelObj.chapter_id % 100 + "-" + m_data.customeLevelObj.level_index, new object[] { });

        _unlockLevelName.text = TextCsv.Load(m_data.customeLevelObj.level_name, new object[] { });
        _levelIndex.text = levelIdStr;

        //有数据
        if (m_data.retData != null)
        {
            _curStarNum = m_data.retData.star_num;
            _lockRoot.SetActive(false);
            _isNewLevel = false;
            UiUtils.SetGaryMask(_heroCardImage.gameObject, 0);
        }
        else //没数据
        {
            _lockObj.SetActive(true);
            //没数据 但是满足条件
            if ((_needLevelId == 0 || CampaignDataManager.Instance.LevelIsOpen(_needLevelId)) && _needPlayerLevel <= UserManager.Instance.UserInfo.level)
            {
                _lockRoot.SetActive(true);
                // OpenLevelId marks a level unlocked just now. It is reset so the unlock effect
                // plays once. After the 1-second delay the lock is hidden, the gray mask is
                // removed, the effect is destroyed and clicks are allowed again.
                if (CampaignDataManager.Instance.OpenLevelId == m_data.customeLevelObj.ID)
                {
                    CampaignDataManager.Instance.OpenLevelId = 0;
                    SuperRaycast.SetIsOpen(false, "UILevelInfoItem->SetDynamicData");
                    SuperGraphicRaycast.SetIsOpen(false, "UILevelInfoItem->SetDynamicData");
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_chapter_lock.prefab", go =>
                    {
                        SoundPlay.Instance.PlayEffectByID(69);
                        _lockObj.SetActive(false);
                        go.transform.name = "effectopen";
                        go.transform.SetParent(_lockRoot.transform, false);
                        SuperTween.Instance.DelayCall(1.0f, () =>
                        {
                            _lockRoot.SetActive(false);
                            UiUtils.SetGaryMask(_heroCardImage.gameObject, 0);
                            Destroy(go);
                            _isNewLevel = true;
                            SuperRaycast.SetIsOpen(true, "UILevelInfoItem->SetDynamicData");
                            SuperGraphicRaycast.SetIsOpen(true, "UILevelInfoItem->SetDynamicData");
                        });
                    }, true);
                }
                else
                {
                    // Requirements met without a pending unlock effect, so the unlocked state is
                    // shown at once.
                    _lockRoot.SetActive(false);
                    UiUtils.SetGaryMask(_heroCardImage.gameObject, 0);
                    _isNewLevel = true;
                }

            }
            //没有数据 也不满足条件
            else
            {
                // Requirements not met: the lock stays visible and the card is grayed.
                _lockRoot.SetActive(true);
                UiUtils.SetGaryMask(_heroCardImage.gameObject, 1);
                _isNewLevel = false;
            }
            _curStarNum = 0;
        }
        //设置卡片
        CanvasGroup cg = _heroCardImage.GetComponent<CanvasGroup>();
        // The card starts invisible and its alpha is tweened up from 0 only after the image has
        // loaded, so the card never shows an empty image. The tween is tagged "CHAPTERTAG".
        cg.alpha = 0f;
        TextureUtil.SetImageWithPng(_heroCardImage.gameObject, "card_detail_" + m_data.customeLevelObj.em_show_heroId, GameUIPath.CardHero, () =>
        {
            _heroCardImage.SetNativeSize();
            int tweenId = SuperTween.Instance.To(0, 1.0f, 1, v =>
            {
                cg.alpha = v;
            });
            SuperTween.Instance.SetTag(tweenId, "CHAPTERTAG");
        });
        //设置星星
        StartCoroutineManager.Start(SetStarNum(_curStarNum));
        //设置关卡宝箱
        SetLevelBox();
    }

    /// <summary>
    /// 设置关卡宝箱不同显示状态
    /// </summary>
    private void SetLevelBox()
    {
        //关卡有宝箱
        if (!m_data.customeLevelObj.level_reward.Equals(string.Empty))
        {
            //第一次添加宝箱预制
            if (_levelBox == null)
            {
                // The box prefab is created only on the first call and its child references are
                // cached. Later calls reuse it and only reparent it and refresh its state.
                _levelBox = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UILevelBox.prefab", null, true);
                _effectStar = PublicTools.FindChild(_levelBox, "eff_box_star");
                _effectStar.transform.localPosition = new Vector3(0f, 0f, 301f);
                _boxClose = PublicTools.FindChild(_levelBox, "Image_star_box");
                _boxOpen = PublicTools.FindChild(_levelBox, "Image_box_open");
                _boxRedRoot = PublicTools.FindChild(_levelBox, "Root");
            }

            _levelBox.transform.SetParent(_panel_box.transform, false);
            _levelBox.transform.localPosition = Vector3.zero;
            SetBoxImage();

            _levelBox.SetActive(true);
            // The nightmare box has two rewards: opening the box and the three-star award. The
            // pending branch comes first. With box_opened 1, night_award_state 0 and star_num 3
            // the box still shows as pending with a red dot. With star_num 2 the same values fall
            // through to the opened look.
            if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff)
            {
                //没有数据 星星为0
                if (m_data.retData == null)
                {
                    _boxOpen.SetActive(false);
                    _boxClose.SetActive(true);
                    _effectStar.SetActive(false);
                    RedDotCreater.Instance.HideRedDot(_boxRedRoot);
                }
                //宝箱未打开或者条件达到，未领取
                else if ((m_data.retData.box_opened == 0) || (m_data.retData.night_award_state == 0 && m_data.retData.star_num == 3))
                {
                    _boxOpen.SetActive(false);
                    _boxClose.SetActive(true);
                    _effectStar.SetActive(true);
                    _levelBox.GetComponent<Animator>().enabled = true;
                    _levelBox.GetComponent<Animator>().SetTrigger("open");
                    RedDotCreater.Instance.ShowRedDot(_boxRedRoot, RedPosition.Top_Right);
                }
                //宝箱打开或者领取条件已领取
                else if ((m_data.retData.box_opened == 1) || (m_data.retData.night_award_state == 1))
                {
                    _boxOpen.SetActive(true);
                    _boxClose.SetActive(false);
                    _levelBox.GetComponent<Animator>().enabled = false;
                    _effectStar.SetActive(false);
                    RedDotCreater.Instance.HideRedDot(_boxRedRoot);
                }
            }
            else
            {
                //没有数据 星星为0
                if (m_data.retData == null)
                {
                    _boxOpen.SetActive(false);
                    _boxClose.SetActive(true);
                    _effectStar.SetActive(false);
                    RedDotCreater.Instance.HideRedDot(_boxRedRoot);
                }
                else if (m_data.retData.box_opened == 0) ///宝箱未打开
                {
                    _boxOpen.SetActive(false);
                    _boxClose.SetActive(true);
                    _effectStar.SetActive(true);
                    _levelBox.GetComponent<Animator>().enabled = true;
                    _levelBox.GetComponent<Animator>().SetTrigger("open");
                    RedDotCreater.Instance.ShowRedDot(_boxRedRoot, RedPosition.Top_Right);
                }
                else if (m_data.retData.box_opened == 1) ///宝箱已打开
                {
                    _boxOpen.SetActive(true);
                    _boxClose.SetActive(false);
                    _levelBox.GetComponent<Animator>().enabled = false;
                    _effectStar.SetActive(false);
                    RedDotCreater.Instance.HideRedDot(_boxRedRoot);
                }
            }
            PointerClickComponent clickcom = _levelBox.GetComponent<PointerClickComponent>();
            // The handler is assigned rather than added, so repeated calls never stack click
            // handlers.
            clickcom.OnClick = OnBoxClick;
        }
        else //关卡没有宝箱
        {
            // Levels without a reward hide a box left over from earlier data. If no box was ever
            // created there is nothing to hide.
            if (_levelBox)
            {
                _levelBox.SetActive(false);
            }
        }

    }

    /// <summary>
    /// 设置宝箱图标
    /// </summary>
    private void SetBoxImage()
    {
        // Only nightmare levels swap in their own box images. Other difficulties keep the prefab's
        // images.
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff) ///噩梦关卡
        {
            TextureUtil.SetImageWithPng(_boxClose, "level_box_emeng", GameUIPath.Level);
            TextureUtil.SetImageWithPng(_boxOpen, "level_box_emeng2", GameUIPath.Level);
        }
    }

    private void OnBoxClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // Box clicks act only on nightmare levels. The panel's callbacks write the claimed state
        // into retData and rerun SetLevelBox, so the box updates without new server data.
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff) ///噩梦关卡
        {
            LevelBoxModel model = new LevelBoxModel();
            model.levelId = m_data.customeLevelObj.ID;
            model.resmiss = m_data.retData;
            model.FirstGetAction = () =>
            {
                m_data.retData.box_opened = 1;
                SetLevelBox();
            };
            model.starGetAction = () =>
             {
                 m_data.retData.night_award_state = 1;
                 SetLevelBox();
             };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.emLevelBoxView, model);
        }
    }
}
