/*
 * One level node on a campaign chapter map. SetLevelData parses the level's unlock conditions and
 * then calls SetDynamicData. SetDynamicData picks a locked, open or newly opened look from the
 * server record (retMiss) and the conditions, and adds a difficulty-specific hero or drop image.
 * It then starts the star coroutine and lays out the reward box. CampaignDataManager.OpenLevelId
 * and LevelStarInfo are one-shot flags that this class clears once it has played the unlock or
 * star animation. Each animation turns SuperRaycast and SuperGraphicRaycast off under one tag and
 * back on under the same tag when it ends. Box clicks open a reward panel whose callbacks update
 * retMiss and redraw the box. Node clicks recheck the conditions before opening a level info panel
 * chosen by difficulty.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.utils;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.modules;
using game.modules.share;
using MsgPb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using utils;
using game.modules.fashion;
using game.CsvObj;

public class UILevelInfoItem : MonoBehaviour, IPointerClickHandler {

    [UIChild("Panel_level_lose")]
    GameObject _lockRoot;
    [UIChild("Panel_level_open")]
    GameObject _openRoot; //战斗级
    [UIChild("Image_level_select")]
    GameObject _selectImage;
    [UIChild("Text_num")]
    Text _levelIndex;
    Text _levelName;
    [UIList("Image_star", 1, 3)]
    List<GameObject> _starList;
    GameObject _levelBox;
    GameObject _boxOpen;
    GameObject _boxRedRoot;
    GameObject _boxClose;
    //好友解锁时候使用的_lockObj
    [UIChild("Image_lose")]
    GameObject _lockObj;
    GameObject _heroHeadRoot;
    GameObject _heroHead;
    GameObject _heroBigImage;
    Text _lockLevelName;
    /// <summary>
    /// The static level row. SetDynamicData, SetLevelBox and the click handlers all read it, so
    /// SetLevelData must run before any of them.
    /// </summary>
    CustomeLevelObj _levelData;
    /// <summary>
    /// The server record for this level. Null means the player has no progress on this level yet.
    /// </summary>
    MsgPb.retMiss retMiss;
    /// <summary>
    /// 0 means no player level is required.
    /// </summary>
    int _needPlayerLevel;
    /// <summary>
    /// 0 means no prerequisite level.
    /// </summary>
    int _needLevelId;
    int _curStarNum;
    GameObject _effectStar;
    /// <summary>
    /// True only for a level with no server record whose conditions are met. It controls the guide
    /// effect and is passed on in LevelItemModel.
    /// </summary>
    bool _isNewLevel;
    GameObject _weekGuildEffect;
    Animator _weekEffectAnimator;
    CommonObj commonObj;
    /// <summary>
    /// Star effect objects created during a star replay. They are destroyed and the list is cleared
    /// when the replay ends.
    /// </summary>
    List<GameObject> _levelStarEffect = new List<GameObject>();

    void Awake() {
        //用反射机制初始化组件
        this.InitAllChildren();
        // These lookups read _lockRoot and _openRoot, so they must come after InitAllChildren.
        _lockLevelName = _lockRoot.FindChild("Text_name").GetComponent<Text>();
        _levelName = _openRoot.FindChild("Text_name").GetComponent<Text>();
        for (int i = 0; i < _starList.Count; i += 1) {
            _starList[i].SetActive(false);
        }
        // Config row 1 supplies weak_guide_level for SetWeedGuildEffect.
        commonObj = StaticData.GetData<CommonObj>(1);
    }

    void Start() {
        
    }

    void Update() {

    }

    public void SetLevelData(CustomeLevelObj data, MsgPb.retMiss sdata) {
        _levelData = data;
        retMiss = sdata;
        //解析开启条件
        string[] strArr = _levelData.level_condition.Split('$');
        // level_condition holds entries separated by '$', each written "type%value". Type 0 clears
        // both requirements, type 1 sets the prerequisite level ID, and type 2 sets the player
        // level. For example, "1%1005$2%12" gives _needLevelId 1005 and _needPlayerLevel 12.
        foreach (string item in strArr) {
            var condition = item.Split('%');
            if (System.Convert.ToInt32(condition[0]) == 0) {
                _needLevelId = 0;
                _needPlayerLevel = 0;
            } else if (System.Convert.ToInt32(condition[0]) == 1) {
                _needLevelId = System.Convert.ToInt32(condition[1]);
            } else if (System.Convert.ToInt32(condition[0]) == 2) {
                _needPlayerLevel = System.Convert.ToInt32(condition[1]);
            }
        }
        SetDynamicData();
    }

    /// <summary>
    /// 设置动态数据,有后端数据与条件决定显示状态
    /// </summary>
    public void SetDynamicData() {
        // The label is the chapter ID mod 100 joined with the level index. For example, chapter_id
        // 203 and level_index 4 give "3-4".
        string str = string.Format(_levelData.chapter_id % 100f + "-" + _levelData.level_index);
        _lockLevelName.text = str + " " + TextCsv.Load(_levelData.level_name);
        _levelName.text = TextCsv.Load(_levelData.level_name);
        _levelIndex.text = str;
        // A server record means the level is already open. The stars come from the record, the
        // select marker stays hidden and the level is not new.
        if (retMiss != null) {
            _curStarNum = retMiss.star_num;
            _lockRoot.SetActive(false);
            _openRoot.SetActive(true);
            _selectImage.SetActive(false);
            _isNewLevel = false;
            SetWeedGuildEffect();
        } else {         
            _lockObj.SetActive(true);
            // No server data but the prerequisite is open and the player's level reached means the
            // level is newly available. Otherwise it stays locked.
            if ((_needLevelId == 0 || CampaignDataManager.Instance.LevelIsOpen(_needLevelId)) && _needPlayerLevel <= UserManager.Instance.UserInfo.level) {
                _lockRoot.SetActive(true);
                _openRoot.SetActive(false);
                // The level just unlocked by the last battle plays the unlock effect once.
                // Clearing OpenLevelId stops a later redraw from replaying it, and input stays
                // blocked until the callback below reopens it.
                if (CampaignDataManager.Instance.OpenLevelId == _levelData.ID) {
                    CampaignDataManager.Instance.OpenLevelId = 0;
                    SuperRaycast.SetIsOpen(false, "UILevelInfoItem->SetDynamicData");
                    SuperGraphicRaycast.SetIsOpen(false, "UILevelInfoItem->SetDynamicData");
                    // The lock view stays visible under the effect for 1 second. Then the node
                    // switches to the open view, the effect is destroyed and input is restored.
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_chapter_lock.prefab", (GameObject go) => {
                        SoundPlay.Instance.PlayEffectByID(69);
                        _lockObj.SetActive(false);
                        go.transform.name = "effectopen";
                        go.transform.SetParent(_lockRoot.transform, false);
                        SuperTween.Instance.DelayCall(1f, () => {
                            _lockRoot.SetActive(false);
                            _openRoot.SetActive(true);
                            GameObject.Destroy(go);
                            _isNewLevel = true;
                            SetWeedGuildEffect();
                            SuperRaycast.SetIsOpen(true, "UILevelInfoItem->SetDynamicData");
                            SuperGraphicRaycast.SetIsOpen(true, "UILevelInfoItem->SetDynamicData");
                        });
                    });
                } else {
                    _lockRoot.SetActive(false);
                    _openRoot.SetActive(true);
                    _isNewLevel = true;
                    SetWeedGuildEffect();
                }
                // Both newly available paths show the select marker, including the animated one.
                _selectImage.SetActive(true);
            } else {
                _lockRoot.SetActive(true);
                _openRoot.SetActive(false);
                _selectImage.SetActive(false);
                _isNewLevel = false;
                SetWeedGuildEffect();
            }
            // A level with no server record shows no stars.
            _curStarNum = 0;
        }

        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.HardDiff) {
            _heroHeadRoot = _openRoot.FindChild("Panel_hero");
            _heroHead = _heroHeadRoot.FindChild("Image_hero");
            // level_drop_fragment holds a type at [0] and an ID at [1]. Type 1 shows the hero's
            // default fashion head icon, and type 2 shows the item icon. Any other type makes the
            // panel active but leaves the image unchanged.
            if ( _levelData.level_drop_fragment.Length > 1)
            {
                int type = int.Parse(_levelData.level_drop_fragment[ 0 ]);
                int heroId = int.Parse(_levelData.level_drop_fragment[ 1 ]);
                _heroHeadRoot.SetActive(true);
                switch (type)
                {
                    case 1://英雄觉醒碎片
                        TextureUtil.SetImageWithPng(_heroHead, FashionTools.GetHeroDefaultFashionFromConfig(heroId).HeadIcon,
                         game.modules.GameUIPath.GoodsIcon, () => {
                             _heroHead.GetComponent<Image>().SetNativeSize();
                         });
                        break;
                    case 2://道具图标
                        TextureUtil.SetImageWithPng(_heroHead, StaticData.GetData<ItemObj>(heroId).item_icon,
                        game.modules.GameUIPath.GoodsIcon, () => {
                            _heroHead.GetComponent<Image>().SetNativeSize();
                        });
                        break;
                }
            }
            else {
                _heroHeadRoot.SetActive(false);
            }          
        }
        else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff)
        {
            // On nightmare difficulty, a large hero image starts fully transparent. Once its PNG
            // has loaded, it is resized to native size and faded from alpha 0 to 1 over 1 second
            // by a tween tagged "CHAPTERTAG".
            _heroBigImage = this.gameObject.FindChild("Image_hero");
            CanvasGroup cg = _heroBigImage.GetComponent<CanvasGroup>();
            cg.alpha = 0;
            TextureUtil.SetImageWithPng(_heroBigImage, "niudan_hero_" + _levelData.em_show_heroId,
                         game.modules.GameUIPath.CardHero, delegate() {
                             _heroBigImage.GetComponent<Image>().SetNativeSize();
                             int DelayToHeroInfoTweenId = SuperTween.Instance.To(0, 1, 1f ,(float v) => {
                                 cg.alpha = v;
                             });
                             SuperTween.Instance.SetTag(DelayToHeroInfoTweenId, "CHAPTERTAG");
                         });
        }
        // Stars are drawn in a coroutine that gets the star count known at this point. The box is
        // laid out right away and does not wait for it.
        StartCoroutineManager.Start(SetStarNum(_curStarNum));
        //设置宝箱状态
        SetLevelBox();
    }

    /// <summary>
    /// The guide effect shows only when no guide is running, the chapter is on normal difficulty,
    /// the player is at or below weak_guide_level, and the level is new. The "ClickOther" listener
    /// is added every time the effect is shown and removed every time the effect is
    /// hidden.
    /// </summary>
    void SetWeedGuildEffect() {
        if (!global::Guide.isStart && CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff
            && UserManager.Instance.UserInfo.level <= commonObj.weak_guide_level) {
            if (_isNewLevel) {
                if (_weekGuildEffect) {
                    _weekGuildEffect.SetActive(true);
                    // Removing before adding keeps one subscription when the effect is shown again
                    // on a later redraw.
                    EventBus.Instance.Remove("ClickOther", ShowWeekGuildEffect);
                    EventBus.Instance.Add("ClickOther", ShowWeekGuildEffect);
                } else {
                    // Created on first need and reused afterwards. It is parented under this node
                    // at local z 550, and the "image" child's Animator is cached for
                    // ShowWeekGuildEffect.
                    _weekGuildEffect = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_UIGuideMask3.prefab", null);
                    _weekGuildEffect.transform.SetParent(transform, false);
                    _weekGuildEffect.transform.localPosition = new Vector3(0, 0, 550);
                    _weekGuildEffect.SetActive(true);
                    _weekEffectAnimator = _weekGuildEffect.FindChild("image").GetComponent<Animator>();
                    EventBus.Instance.Add("ClickOther", ShowWeekGuildEffect);
                }
            } else {
                if (_weekGuildEffect) {
                _weekGuildEffect.SetActive(false);

                }
                EventBus.Instance.Remove("ClickOther", ShowWeekGuildEffect);
            }
        } else {
            if (_weekGuildEffect) {
                _weekGuildEffect.SetActive(false);
            }
            EventBus.Instance.Remove("ClickOther", ShowWeekGuildEffect);
        }
    }

    /// <summary>
    /// Runs on each "ClickOther" event while subscribed and fires the "Click" trigger if the
    /// animator exists.
    /// </summary>
    void ShowWeekGuildEffect(SimpleEvent se) {
        if (_weekEffectAnimator) {
            _weekEffectAnimator.SetTrigger("Click");
        }
    }

    void SetLevelBox() {
        // A level with an empty level_reward has no box. The else branch hides a box that an
        // earlier call may have created.
        if (!_levelData.level_reward.Equals(string.Empty)) {
            if (_levelBox == null) {
                _levelBox = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UILevelBox.prefab", null);
                _effectStar = _levelBox.FindChild("eff_box_star");
                _boxClose = _levelBox.FindChild("Image_star_box");
                _boxOpen = _levelBox.FindChild("Image_box_open");
                _boxRedRoot = _levelBox.FindChild("Root");
            }
            // The box is reparented on every call and anchored to the top-right corner of
            // _openRoot, offset (-45, -50).
            _levelBox.transform.SetParent(_openRoot.transform, false);
            RectTransform rt = _levelBox.transform as RectTransform;
            rt.anchorMax = Vector2.one;
            rt.anchorMin = Vector2.one;
            rt.anchoredPosition = new Vector2(-45, -50);
            SetBoxImage();
            _levelBox.SetActive(true);
            //噩梦副本会传入data为null
            if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff) {
                // Nightmare box states: no record shows a closed box with no effect or red dot. It
                // is claimable when box_opened is 0, or when night_award_state is 0 and star_num
                // is 3; for example box_opened 1, night_award_state 0 and 3 stars is still
                // claimable. Otherwise, box_opened 1 or night_award_state 1 shows the opened box.
                if (retMiss == null) {
                    _boxOpen.SetActive(false);
                    _boxClose.SetActive(true);
                    _effectStar.SetActive(false);
                    RedDotCreater.Instance.HideRedDot(_boxRedRoot, RedDotType.NormalRed);

                }
                //宝箱没开星星宝箱开了
                else if (retMiss.box_opened == 0 || (retMiss.night_award_state == 0 && retMiss.star_num == 3)) {
                    _boxOpen.SetActive(false);
                    _boxClose.SetActive(true);
                    _effectStar.SetActive(true);
                    _levelBox.GetComponent<Animator>().enabled = true;
                    _levelBox.GetComponent<Animator>().SetTrigger("open");
                    RedDotCreater.Instance.ShowRedDot(_boxRedRoot, RedPosition.Top_Right, RedDotType.NormalRed);
                }
                //宝箱开了 星星宝箱没开
                else if (retMiss.box_opened == 1 || retMiss.night_award_state == 1) {
                    _boxOpen.SetActive(true);
                    _boxClose.SetActive(false);
                    _levelBox.GetComponent<Animator>().enabled = false;
                    _effectStar.SetActive(false);
                    RedDotCreater.Instance.HideRedDot(_boxRedRoot, RedDotType.NormalRed);
                }
            } else {
                // Normal and hard states come from box_opened alone: null record means closed and
                // idle, 0 means claimable with the star effect and red dot, and 1 means opened.
                if (retMiss == null) {
                    _boxOpen.SetActive(false);
                    _boxClose.SetActive(true);
                    _effectStar.SetActive(false);
                    RedDotCreater.Instance.HideRedDot(_boxRedRoot, RedDotType.NormalRed);
                }
                else if ( retMiss.box_opened == 0 ) {
                    _boxOpen.SetActive(false);
                    _boxClose.SetActive(true);
                    _effectStar.SetActive(true);
                    _levelBox.GetComponent<Animator>().enabled = true;
                    _levelBox.GetComponent<Animator>().SetTrigger("open");
                    RedDotCreater.Instance.ShowRedDot(_boxRedRoot, RedPosition.Top_Right, RedDotType.NormalRed);
                } else if ( retMiss.box_opened == 1 ) {
                    _boxOpen.SetActive(true);
                    _boxClose.SetActive(false);
                    _levelBox.GetComponent<Animator>().enabled = false;
                    _effectStar.SetActive(false);
                    RedDotCreater.Instance.HideRedDot(_boxRedRoot, RedDotType.NormalRed);
                }
            }
            //设置点击事件
            PointerClickComponent pcc = _levelBox.GetComponent<PointerClickComponent>();
            // The handler is reassigned on every layout, replacing the earlier one.
            pcc.OnClick = OnBoxClick;
        } else
        {
            if ( _levelBox )
            {
                _levelBox.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Box images depend on the chapter difficulty. Any other difficulty value leaves the current
    /// images unchanged.
    /// </summary>
    void SetBoxImage() {
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff) {
            TextureUtil.SetImageWithPng(_boxClose, "level_box_emeng", GameUIPath.Level);
            TextureUtil.SetImageWithPng(_boxOpen, "level_box_emeng2", GameUIPath.Level);
        } else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff) {
            TextureUtil.SetImageWithPng(_boxClose, "level_box", GameUIPath.Level);
            TextureUtil.SetImageWithPng(_boxOpen, "level_box_2", GameUIPath.Level);
        } else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.HardDiff) {
            TextureUtil.SetImageWithPng(_boxClose, "level_box_jinyin", GameUIPath.Level);
            TextureUtil.SetImageWithPng(_boxOpen, "level_box_jinyin2", GameUIPath.Level);
        }
    }
    /// <summary>
    /// Shows num stars. It replays the star-earning animation when LevelStarInfo names this level.
    /// </summary>
    IEnumerator SetStarNum(int num) {
        // Waits one frame before it reads LevelStarInfo.
        yield return 0;
        //通关首次设置星星数量补播效果
        int lastStar = -1;
        // The star info is consumed here, so the replay runs only once, and input stays blocked
        // until the replay finishes.
        if (CampaignDataManager.Instance.LevelStarInfo != null && CampaignDataManager.Instance.LevelStarInfo.levelId == _levelData.ID) {
            lastStar = CampaignDataManager.Instance.LevelStarInfo.lastStar;
            CampaignDataManager.Instance.LevelStarInfo = null;
            SuperRaycast.SetIsOpen(false, "UILevelInfoItem->SetStarNum");
            SuperGraphicRaycast.SetIsOpen(false, "UILevelInfoItem->SetStarNum");
        }
        for (int i = 0; i < num && i < _starList.Count; i += 1) {
            _starList[i].SetActive(true);
            // Stars at or above the previous count animate in 0.3 seconds apart. For example,
            // lastStar 1 and num 3 show star 0 at once, then animate stars 1 and 2.
            if (lastStar != -1 && i >= lastStar) {
                _starList[i].GetComponent<Animator>().SetTrigger("open");
                int index = i;
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_level_star.prefab", (GameObject go) => {
                    go.transform.name = "levelStar";
                    go.transform.SetParent(_starList[index].transform, false);
                    _levelStarEffect.Add(go);
                });
                yield return Yielders.WaitForSeconds(0.3f);
            }
        }
        // Hides stars above num, for example stars 2 and 3 when num is 1.
        for (int i = num; i < _starList.Count; i += 1) {
            _starList[i].SetActive(false);
        }
        // Cleanup and raycast restore run only when a replay took place, matching the block above.
        if (lastStar != -1) {
            for (int i = 0; i < _levelStarEffect.Count; i += 1) {
                GameObject.Destroy(_levelStarEffect[i]);
            }
            _levelStarEffect.Clear();            
            SuperRaycast.SetIsOpen(true, "UILevelInfoItem->SetStarNum");
            SuperGraphicRaycast.SetIsOpen(true, "UILevelInfoItem->SetStarNum");
        }
    }

    /// <summary>
    /// Both branches open a box panel with a LevelBoxModel. Its callbacks update the retMiss flags
    /// in place and call SetLevelBox so the box redraws at once.
    /// </summary>
    void OnBoxClick(GameObject go) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff) {
            game.modules.campaign.newsript.LevelBoxModel model = new game.modules.campaign.newsript.LevelBoxModel();
            model.levelId = _levelData.ID;
            model.resmiss = retMiss;
            //通关第一次点击充血doalog
            model.FirstGetAction = new System.Action(()=>{
                // Runs after the first claim: marks the box opened and redraws it.
                retMiss.box_opened = 1;
                SetLevelBox();
            });
            //首次获得后点击充血doalog
            model.starGetAction = new System.Action(() => {
                // Nightmare only: marks the star award claimed and redraws the box.
                retMiss.night_award_state = 1;
                SetLevelBox();
            });
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.emLevelBoxView, model);
        } else {
            game.modules.campaign.newsript.LevelBoxModel model = new game.modules.campaign.newsript.LevelBoxModel();
            model.resmiss = retMiss;
            model.levelId = _levelData.ID;
            //通关第一次点击充血doalog
            model.FirstGetAction = new System.Action(() => {
                retMiss.box_opened = 1;
                SetLevelBox();
            });
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.levelBoxAward, model);
        }
    }

    public void SetSelectStatus(bool vlaue) {

    }

    /// <summary>
    /// 点击进入关卡
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        if (_needPlayerLevel > UserManager.Instance.UserInfo.level) {
            AlertPup.Instance().Alert(TextCsv.Load("Tips_changeChapter_4", _needPlayerLevel));
            return;
        } else if (_needLevelId != 0 && !CampaignDataManager.Instance.LevelIsOpen(_needLevelId)) {
            AlertPup.Instance().Alert(CampaignDataManager.Instance.GetPassLevelContent(_needLevelId));
            return;
        }
        //打开关卡，数据方式为data+是否为新关卡的数据集    
        LevelItemModel levelItemModel = new LevelItemModel(_levelData, _curStarNum);
        // The panel gets the current star count and whether the level is newly unlocked.
        levelItemModel.isNewLevel = _isNewLevel;

        // Normal opens LevelInfo, hard opens hardLevelInfo, and every other difficulty, including
        // nightmare, opens emLevelInfo.
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff) {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.LevelInfo, levelItemModel);
        } else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.HardDiff)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.hardLevelInfo, levelItemModel);
        } else {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.emLevelInfo, levelItemModel);
        }
    }
}
