/*
 * Drives a hero skill-training screen with three skill trees, made of clickable 3D beads joined by
 * lines, plus 2D panels for the selected bead. Open registers event-bus listeners and takes one of
 * two paths. In preview mode (model.curSelectIndex == -1) the hero comes from the model and
 * OnCellClick(-1) builds the trees at once. Otherwise the hero list is shown, and OnCellClick
 * builds or rebuilds the trees for the chosen hero. InitAll runs InitBoll, then InitLine, then
 * selects the first bead and fills the info panels through InitSkillInfo and SetBollInfoText. The
 * unlock and level-up buttons check flags cached by ShowLevelUpInfo and then send ReqSkillTreeUp.
 * Server sync events arrive on the bus and update the selected bead, red dots and effects. The
 * shared state is _treeType, _curItem, _curheroId and the per-tree dictionaries, and Close removes
 * the listeners and destroys everything that was built.
 */
using DG.Tweening;
using game.common.info.data;
using game.data;
using game.modules.fashion;
using MsgPb;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game;
using game.common;
using game.common.manager;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common.tools;
using game.common.ui.events;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.hero;
using game.modules.share;
using game.modules.Shop;
using game.modules.skill;
using game.modules.team;
using utils;
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;

namespace game.modules.Skill
{
    // 技能培养界面
    public class UISkillView : ViewBase
    {
        // Tween动画Tag
        const string _treeTweenTag = "TreeTweenTag";
        // OnCellClick closed the raycasts and its tagged delayed call has not reopened them yet
        private bool _cellClickRaycastClosed;
        // 摄像机
        private Camera _mainCamera;
        // 技能树总根节点
        private GameObject _treeRoot;
        // 技能根节点list
        private List<GameObject> _rootList = new List<GameObject>();
        // 加号按钮点击时间间隔
        private float _touchTime = 0.5f;
        //--------------------------UI相关
        // 技能经验条
        [UIChild("Plane_skill_lv")]
        private Slider _skillSliderVlaue;
        // 技能等级
        [UIChild("Text_skill_lv")]
        private Text _skillSliderLevel;
        // 当前技能经验
        [UIChild("Text_skill_lv_num")]
        private Text _skillSliderNum;
        // 技能图
        [UIChild("Image_skill")]
        private GameObject _skillImage;
        // 技能等级
        [UIChild("Text_skill_lv_Icon")]
        private Text _skillLevelText;
        // 技能名称
        [UIChild("Text_skill_name2")]
        private Text _skillName;
        // 技能描述条
        [UIChild("Text_skill_name3")]
        private Text _skillSliderName;
        // 属性标题栏
        [UIChild("Text_property_title")]
        private Text _skillPartText;
        // 属性部位标题
        [UIChild("Text_property")]
        private Text _skillPart;
        // 娱乐属性描述
        [UIChild("Text_explain_unskill")]
        private Text _unSkillAttributeDesc;
        // 技能描述根节点
        [UIChild("Content")]
        private GameObject _skillDescRoot;
        // 技能属性伤害
        [UIChild("Text_explain2_skill")]
        private Text _skillDamageDesc;
        // 解锁条件
        [UIChild("UnlockText")]
        private Text _unlockText;
        // 技能描述
        [UIChild("Text_ms")]
        private Text _skillDesc;
        // 前往之前查看
        [UIChild("Image_select_arrows_left")]
        private GameObject _prebtn;
        // 前往之后查看
        [UIChild("Image_select_arrows_right")]
        private GameObject _nextBtn;
        // 英雄头像ScrollView
        [UIChild("ScrollView")]
        private SuperList _superList;
        // 头像根节点
        [UIChild("ItemRoot")]
        private GameObject _itemRoot;
        // 可用技能点显示
        [UIChild("Text_skillPoint_num")]
        private Text _skillPointNum;
        // 解锁按钮
        [UIChild("btn_js")]
        private GameObject _unLockBtn;
        // 升级按钮
        [UIChild("btn_sj")]
        private GameObject _levelUpBtn;
        // 升级所需资源
        [UIChild("ResRoot")]
        private GameObject _levelRoot;
        // 解锁所需条件
        [UIChild("LockRoot")]
        private GameObject _unlockRoot;
        // 消耗金币数
        [UIChild("Text_gold_num")]
        private Text _needGoldText;
        // 英雄名
        [UIChild("Text_hero_name")]
        private Text _heroNameImage;
        // 红点根节点
        [UIListAttribute("Tab_", 1, 3, false)]
        private List<GameObject> _tabBtnRootList = new List<GameObject>();
        // 未选中按钮表现
        [UIListAttribute("Image_tab_normal_", 1, 3, false)]
        private List<GameObject> _normalBtnList = new List<GameObject>();
        // 选中按钮表现
        [UIListAttribute("Image_tab_select_", 1, 3, false)]
        private List<GameObject> _selectBtnList = new List<GameObject>();
        // 培养界面升级根节点
        [UIChild("LevelUpRoot")]
        private GameObject _levelUpRoot;
        // 已满技能节点
        [UIChild("Image_max")]
        private GameObject _levelMaxRoot;
        // 技能效果根节点
        [UIChild("SkillPropertyRoot")]
        private GameObject _skillPropertyRoot;
        // 娱乐属性根节点
        [UIChild("UnSkillPropertyRoot")]
        private GameObject _unSkillPropertyRoot;
        // 解锁根节点
        [UIChild("LockRoot")]
        private GameObject _lockRoot;
        // 资源根节点
        [UIChild("ResRoot")]
        private GameObject _resRoot;
        // 头像根节点
        [UIChild("Panel_select")]
        private GameObject _heroHeadRoot;
        // 技能文本缓存池子
        [UIChild("Pool")]
        private GameObject _skillTextPool;
        // 提示Btn
        [UIChild("Tip_Btn")]
        private GameObject _tipBtn;
        // 技能经验根节点
        [UIChild("SkillExpPanel")]
        private GameObject _skillRoot;
        // 技能经验根节点移动Root
        [UIChild("MoveRoot")]
        private RectTransform _skillExpMoveRoot;
        // 技能经验条
        [UIChild("Plane_skill_lv")]
        private GameObject _skillSliderRoot;
        // 技能图标根节点
        [UIChild("Image_skill_icon")]
        private GameObject _skillIconRoot;

        // 头像部队信息根节点
        private UIItem _itemHead;
        // 3D背景
        private GameObject _3dBg;
        // 3d背景切换动画
        private string _fristRyaHitName;
        // ----珠子逻辑相关
        // 当前选中技能球脚本
        private SkillBollItem _curItem;
        // 当前技能是否可以解锁
        private bool _curCanUnlock = false;
        // 当前技能升级所需资源是否足够
        private bool _curItemEnough = false;
        // 当前技能升级所需技能点是否足够
        private bool _curSkillPointEnough = false;
        // 当前技能升级所需金币是否足够
        private bool _curGoldEnough = false;
        // 当前选中下标
        private int _curIndex = -1;
        // 当前英雄ID
        private int _curheroId;
        // 当前科技树ID
        private int _curTreeId;
        // 当前科技树类型
        private SkillTreeType _treeType;
        // 珠子和科技树数据装载Dic
        private Dictionary<SkillTreeType, List<SkillBollItem>> _bollItemDic = new Dictionary<SkillTreeType, List<SkillBollItem>>();
        /// <summary>
        /// Per tree, the empty parent objects that place each bead, in the same index order as the
        /// matching _bollItemDic list; SetLine reads their local positions to lay out connecting
        /// lines.
        /// </summary>
        private Dictionary<SkillTreeType, List<GameObject>> _bollRootDic = new Dictionary<SkillTreeType, List<GameObject>>();
        /// <summary>
        /// Per tree, the connecting lines built by InitLine; PlayLineAnim walks this list when the
        /// hero changes.
        /// </summary>
        private Dictionary<SkillTreeType, List<SkillLineCtrl>> _bollLineDic = new Dictionary<SkillTreeType, List<SkillLineCtrl>>();
        // 长按用参数
        // 是否按下
        private bool _isDown;
        private float _touchSmallTime;
        private Vector2 _touchPos;
        // 所有技能服务器数据
        private Dictionary<SkillTreeType, List<herobuff>> _buffDic = new Dictionary<SkillTreeType, List<herobuff>>();
        // 数据Model
        private SkillTrainModel _model;
        // 技能经验效果集合(用完都得销毁)
        [SerializeField]
        private List<GameObject> _expEffectObjList = new List<GameObject>();
        // 技能经验tag集合(用完都得销毁)
        [SerializeField]
        private List<int> _expTagIdList = new List<int>();
        // 经验部分节点控制脚本
        private UISkillExpEffctController _expBarCtrl;
        // 技能经验球速度
        private float _expSpeed = 3.5f;
        // 技能提示
        private UISkillPowerTip _powerTip;

        // 技能文本
        private List<SkillInfoText> _skillInfoTexts = new List<SkillInfoText>();
        /// <summary>
        /// Info texts now shown under _skillDescRoot; DisposeSkillText parks them under
        /// _skillTextPool and moves them back into _skillInfoTexts for reuse.
        /// </summary>
        private List<SkillInfoText> _useTextList = new List<SkillInfoText>();

        /// <summary>
        /// The one item requirement shown in _itemHead, set by SetSkillItemView and null when the
        /// current level needs no item; the head's click handler reads it to open the resource jump
        /// view.
        /// </summary>
        private ItemData _curNeedItemData;
        /// <summary>
        /// Offset handed to RedDotCreater when placing red dots on the three tree tabs.
        /// </summary>
        private Vector2 _tabRedDotPos = new Vector2(64, 13);
        /// <summary>
        /// How many info texts Awake creates up front in the pool; SetBollInfoText creates more
        /// when the pool runs dry, so a zero value only shifts creation to first use.
        /// </summary>
        private int _preLoadSkillTextNum;

        private void Awake()
        {
            // Runs first because the listener setup below reads the attribute-tagged fields such
            // as _unLockBtn, _tabBtnRootList and _superList.
            this.InitAllChildren();
            _mainCamera = Camera.main;
            // 固定文本
            this._skillPartText.text = TextCsv.Load("UI_skill_desc_0");
            // Both the unlock and the level-up buttons end in LevelUp, which checks the same
            // cached flags; they differ only in the sound they play.
            UIEventListener.Get(_unLockBtn).onClick = OnUnlockBtnClick;
            UIEventListener.Get(_levelUpBtn).onClick = OnLevelUpBtnClick;
            UIEventListener.Get(_prebtn).onClick = OnPreBtnClick;
            UIEventListener.Get(_nextBtn).onClick = OnNextBtnClick;
            UIEventListener.Get(_tipBtn).onClick = OnTipBtnClick;
            _skillImage.GetComponent<CanvasGroup>().alpha = 1;

            // The item cell is created once per Awake and reused; SetSkillItemView fills it, shows
            // it or hides it for each selected bead.
            _itemHead = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true)
                .GetComponent<UIItem>();
            _itemHead.transform.SetParent(_itemRoot.transform, false);
            // Opens the resource jump view for the item the bead needs, passing its id, owned
            // count and needed count; it depends on SetSkillItemView having stored
            // _curNeedItemData.
            _itemHead.gameObject.AddComponent<PointerClickComponent>().OnClick = (go) =>
            {
                UIResourceJumpManager.Instance.OpenResourceJumpView
                    (_curNeedItemData.itemObj.ID, _curNeedItemData.num, _curNeedItemData.needNum);
                return;
            };

            // Each tab goes to the same handler; OnTabBtnClick reads the tree number back from the
            // tab object's name.
            for (var i = 0; i < _tabBtnRootList.Count; i++)
            {
                UIEventListener.Get(_tabBtnRootList[i]).onClick = OnTabBtnClick;
            }

            // Pre-creates pooled info texts, kept inactive under _skillTextPool until
            // SetBollInfoText takes them.
            for (int i = 0; i < _preLoadSkillTextNum; i++)
            {
                var obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UISkillInfoPrefab.prefab");
                obj.transform.SetParent(_skillTextPool.transform, false);
                _skillInfoTexts.Add(obj.AddComponent<SkillInfoText>());
                obj.SetActive(false);
            }
            // A click on a hero head in the list reaches OnCellClick with the list index, which
            // switches hero and rebuilds the trees.
            _superList.CellClickIndexHandle = this.OnCellClick;
        }

        private void Start()
        {

        }

        void Update()
        {
        }

        void onReconnectSuccess(SimpleEvent e)
        {
            // OnCellClick maps a list index to HeroDataList[index], so the list order has to be
            // restored after a reconnect.
            CommonTool.SortHeroDataList();
        }

        public override void Open(PanelModelBase model)
        {
            // These listeners are added on each Open and removed in Close; gold changes redraw red
            // dots and the panels because gold is one of the level-up costs.
            EventBus.Instance.Add(EventEnum.GOLD_RESOURCE_CHANGE, UpdateResInfo);

            EventBus.Instance.Add(EventEnum.RECONNECT_SUCCESS, onReconnectSuccess);

            // These bus listeners are added on each Open and removed in Close. The handlers
            // assume _curItem and _bollItemDic are filled in.
            EventBus.Instance.Add("UpdateBollBuff", BuffLevelUp);
            EventBus.Instance.Add("UpdateBollSkill", SkillLevelUp);
            EventBus.Instance.Add("ClickBoll", OnBollRaycast);

            // The model carries the tree shown first (treeType), the hero list selection
            // (curSelectIndex) and, in preview mode, heroId.
            this._model = model as SkillTrainModel;
            this._treeType = this._model.treeType;


            // With -1 the screen previews a hero: the hero list stays hidden (InitData hides
            // _heroHeadRoot), the tab red dots are cleared, and OnCellClick(-1) builds the trees
            // directly from model.heroId.
            if (this._model.curSelectIndex == -1)
            {
                this.HideTabBTnRedDot();
                this.InitData();
                this.InitCamera();
                this.InitModel();
                // Passes -1 on purpose, so OnCellClick takes its preview branch instead of
                // indexing HeroDataList.
                this.OnCellClick(_model.curSelectIndex);
            }
            else
            {
                // InitData sets _curIndex back to -1, so a later OnCellClick with the stored
                // selection index passes its _curIndex != index check; this branch does not build
                // the trees itself.
                this.InitData();
                this.InitCamera();
                this.InitSuperlistView();
                this.InitModel();
            }
            // The base Open runs only after the screen state above is in place.
            base.Open(model);
        }

        /// <summary>
        /// 隐藏树按钮的红点
        /// </summary>
        private void HideTabBTnRedDot()
        {
            // Used only in preview mode, where tab red dots would refer to a hero the player is
            // not training.
            for (int i = 0; i < _tabBtnRootList.Count; i++)
            {
                RedDotCreater.Instance.HideRedDot(_tabBtnRootList[i], RedDotType.NormalRed);
            }
        }

        public override void Close()
        {
            // Removes exactly the handlers Open added; without this a later Open would add them a
            // second time.
            EventBus.Instance.Remove(EventEnum.GOLD_RESOURCE_CHANGE, UpdateResInfo);

            EventBus.Instance.Remove(EventEnum.RECONNECT_SUCCESS, onReconnectSuccess);
            EventBus.Instance.Remove("UpdateBollBuff", BuffLevelUp);
            EventBus.Instance.Remove("UpdateBollSkill", SkillLevelUp);
            EventBus.Instance.Remove("ClickBoll", OnBollRaycast);

            // Cancels pending tagged delayed calls, such as the tree rebuild queued by
            // OnCellClick, so they cannot run after the trees are destroyed below.
            SuperTween.Instance.RemoveWithTag(_treeTweenTag);
            // The delayed call that would have reopened raycasts was just cancelled, so they are
            // reopened here when OnCellClick left them closed.
            if (_cellClickRaycastClosed)
            {
                _cellClickRaycastClosed = false;
                SuperRaycast.SetIsOpen(true, "UISkillView->OnCellClick");
                SuperGraphicRaycast.SetIsOpen(true, "UISkillView->OnCellClick");
            }
            // Clears the list selection so the next Open starts with nothing selected.
            _superList.SetSelectedIndex(-1);
            _superList.ResetSelectIndex();
            UISkillEffectController.Instance.Dispose();
            // Destroys the background, effects, trees and info texts; the pooled texts survive,
            // moved back under _skillTextPool.
            this.Dispose();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // -1 makes any real list index differ from _curIndex, so the first OnCellClick always
            // builds.
            _curIndex = -1;
            _curheroId = 0;
            _curTreeId = 0;
            _heroHeadRoot.SetActive(false);
        }

        /// <summary>
        /// 初始化英雄选择条
        /// </summary>
        private void InitSuperlistView()
        {
            _heroHeadRoot.SetActive(true);
            // The list cells are UISkillHeroHeadRedDot views bound to HeroDataList, the same list
            // OnCellClick indexes.
            _superList.Init<UISkillHeroHeadRedDot>();
            _superList.SetData<HeroData>(HeroDataManager.Instance.HeroDataList);
            _superList.SetSelectedIndex(_model.curSelectIndex);
            // Scrolls so the selected head sits two cells from the start, for example selection 5
            // displays from index 3.
            _superList.DisplayIndex(_model.curSelectIndex - 2);
        }

        /// <summary>
        /// 选择珠子和Buff对应的节点
        /// </summary>
        /// <param name="isSkillPoint"> true 为珠子显示   false 为Buff显示</param>
        private void SelectBuffOrSkillView(bool isSkillPoint)
        {
            // Instead of deactivating the unused panel, moves it off-screen to (10000, 10000) and
            // puts the wanted panel at the origin.
            if (isSkillPoint)
            {
                _skillPropertyRoot.transform.localPosition = Vector2.zero;
                (_unSkillPropertyRoot.transform as RectTransform).anchoredPosition =
                    new Vector2(10000, 10000);
            }
            else
            {
                _unSkillPropertyRoot.transform.localPosition = Vector2.zero;
                (_skillPropertyRoot.transform as RectTransform).anchoredPosition
                    = new Vector2(10000, 10000);
            }
        }

        /// <summary>
        /// 初始化技能信息
        /// </summary>
        private void InitSkillInfo()
        {
            // The main bead counts as a skill only outside the Talent tree; the Talent main bead
            // shows the buff-style panel.
            var mainBollAndSkill = _curItem.ItemData.isMainBoll && _treeType != SkillTreeType.Talent;
            this.SelectBuffOrSkillView(mainBollAndSkill);
            _skillPart.text = SkillTrainData.GetTreeName(_treeType); // 当前科技树类型对应的文本
            // A bead with no server record (herobuff null) is treated as level 0.
            var skillLv = _curItem.ItemData.herobuff == null ? 0 : _curItem.ItemData.herobuff.lv;   // 当前节点等级
            HeroData data = null;
            // Preview mode builds a fresh HeroData from the id; otherwise the owned hero is read
            // from HeroDataDic.
            if (this._model.curSelectIndex == -1)
            {
                data = new HeroData(_curheroId);
            }
            else
            {
                data = HeroDataManager.Instance.HeroDataDic[_curheroId];
            }
            // The skill-experience bar exists only for the two skill trees and is hidden for
            // Talent.
            if (_treeType != SkillTreeType.Talent)
            {
                this._skillRoot.SetActive(true);
                // mainBallSkillId is the bead's own point id on the main bead and the tree's first
                // point id on other beads, so every bead of a tree shows the same skill's bar.
                var skillObj = StaticData.GetData<SkillObj>(_curItem.ItemData.mainBallSkillId);
                _skillSliderName.text = TextCsv.Load(skillObj.nameId); // 技能经验条技能名称
                // Preview shows level 0 and zero experience against the level-1 requirement, for
                // example "0/120" with the slider at 0.
                if (this._model.curSelectIndex == -1)
                {
                    this._skillSliderLevel.text = "0";
                    // Finds the experience row for this skill at level 1 by filtering the whole
                    // SkillExpObj table on skill id and then on level.
                    var temp = StaticData.GetList<SkillExpObj>();
                    var tempList = temp.FindAll(x => x.skill_id == _curItem.ItemData.mainBallSkillId);
                    var tempObj = tempList.Find(x => x.level == 1);
                    var skillNowExp = 0;
                    this._skillSliderNum.text = string.Format("{0}/{1}", skillNowExp, tempObj.skill_exp);
                    this._skillSliderVlaue.value = (float)skillNowExp / tempObj.skill_exp;
                }
                else
                {
                    var heroSkillData = HeroCommon.GetSkillData(data, _curItem.ItemData.mainBallSkillId);
                    var skillLevel = heroSkillData == null ? 0 : heroSkillData.level;
                    this._skillSliderLevel.text = skillLevel.ToString();
                    var temp = StaticData.GetList<SkillExpObj>();
                    var tempList = temp.FindAll(x => x.skill_id == _curItem.ItemData.mainBallSkillId);
                    var tempObj = tempList.Find(x => x.level == skillLevel);
                    var skillNowExp = heroSkillData == null ? 0 : heroSkillData.exp;
                    // Below level 10 shows current over needed, for example exp 30 of 120 gives
                    // "30/120" and slider 0.25. At exactly 10 it shows the max-level text with a
                    // full slider; above 10 neither branch runs and the previous text stays.
                    if (skillLevel < 10)
                    {
                        this._skillSliderNum.text = string.Format("{0}/{1}", skillNowExp, tempObj.skill_exp);
                        this._skillSliderVlaue.value = (float)skillNowExp / tempObj.skill_exp;
                    }
                    else if (skillLevel == 10)
                    {
                        this._skillSliderNum.text = TextCsv.Load("UI_maxlevel");
                        this._skillSliderVlaue.value = 1;
                    }
                }
            }
            else
            {
                this._skillRoot.SetActive(false);
            }

            // Same test as mainBollAndSkill: only a main bead outside Talent takes the skill
            // branch and its icon from SkillObj.
            if (_treeType != SkillTreeType.Talent && _curItem.ItemData.isMainBoll)
            {
                SuperDebug.Log("我选中的是skill！！ skillId：" + _curItem.ItemData.pointId);
                var skillObj = StaticData.GetData<SkillObj>(_curItem.ItemData.pointId);
                // The icon loads asynchronously, and the image turns white only in the callback
                // once the texture is set.
                TextureUtil.SetImageWithPng(this._skillImage, skillObj.icon, GameUIPath.SkillBollIcon, () =>
                {
                    _skillImage.GetComponent<Image>().color = Color.white;
                });
                _skillName.text = TextCsv.Load(skillObj.nameId); // 技能描述条技能名称
            }
            else
            {
                // Every other bead is shown as a buff with its own level in the icon badge.
                SuperDebug.Log("我选中的是buff！！ buffid：" + _curItem.ItemData.pointId);
                var tempLv = _curItem.ItemData.herobuff == null ? 0 : _curItem.ItemData.herobuff.lv;
                _skillLevelText.text = tempLv.ToString();
                var buffObj = StaticData.GetData<BuffObj>(_curItem.ItemData.pointId);
                _skillName.text = TextCsv.Load(buffObj.buff_name);
                // The buff matching the hero's card_skill_observe id is drawn white; other buff
                // icons are tinted from buff_material_col.
                if (_curItem.ItemData.isBuffMain)
                {
                    TextureUtil.SetImageWithPng(this._skillImage, buffObj.buff_icon, GameUIPath.SkillBollIcon,
                        () => { _skillImage.GetComponent<Image>().color = Color.white; });
                }
                else
                {
                    TextureUtil.SetImageWithPng(this._skillImage, buffObj.buff_icon, GameUIPath.SkillBollIcon,
                        () =>
                        {
                            _skillImage.GetComponent<Image>().color =
                                ColorConst.GetSkillBollColor(buffObj.buff_material_col);

                        });
                }
                // Preview mode shows neither the level-up area nor the max badge, since nothing
                // can be upgraded.
                if (this._model.curSelectIndex == -1)
                {
                    this._levelMaxRoot.SetActive(false);
                    this._levelUpRoot.SetActive(false);
                }
                else
                {
                    // At or above maxLevel the max badge replaces the level-up area; otherwise
                    // ShowLevelUpInfo fills in costs and sets the cached flags that LevelUp
                    // checks.
                    if (skillLv >= this._curItem.ItemData.maxLevel)
                    {
                        _levelMaxRoot.SetActive(true);
                        _levelUpRoot.SetActive(false);
                    }
                    else
                    {
                        this.ShowLevelUpInfo();
                        _levelMaxRoot.SetActive(false);
                        _levelUpRoot.SetActive(true);
                    }
                }
            }
            // The description text is redrawn last, with the same HeroData chosen above.
            SetBollInfoText(data);
        }

        /// <summary>
        /// 设置珠子技能描述
        /// </summary>
        /// <param name="herodata"></param>
        private void SetBollInfoText(HeroData herodata)
        {
            // Returns the previous bead's texts to the pool first, so each selection starts with
            // an empty description list.
            this.DisposeSkillText();
            SkillModelObj skillTreeData = StaticData.GetData<SkillModelObj>(_curTreeId);
            List<int> infoIds = new List<int>();
            // 获取预置下的珠子Id
            for (int i = 1; i < skillTreeData.point_group.Length; i++)
            {
                string[] splits2 = skillTreeData.point_group[i].Split('%');
                infoIds.Add(int.Parse(splits2[2]));
            }
            // On a main skill bead, one text line is added per other point of the tree; on other
            // beads, only that bead's buff description is shown.
            if (this._treeType == SkillTreeType.BigSkill)
            {
                if (_curItem.ItemData.isMainBoll)
                {
                    for (int i = 0; i < infoIds.Count; i++)
                    {
                        SkillInfoText info = null;
                        // Takes a text from the pool when one is free and otherwise creates one;
                        // either way it goes into _useTextList so DisposeSkillText can reclaim it.
                        if (this._skillInfoTexts.Count > 0)
                        {
                            info = this._skillInfoTexts[0];
                            this._skillInfoTexts.RemoveAt(0);
                            this._useTextList.Add(info);
                            info.gameObject.SetActive(true);
                        }
                        else
                        {
                            var obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UISkillInfoPrefab.prefab");
                            info = obj.AddComponent<SkillInfoText>();
                            this._useTextList.Add(info);
                        }
                        info.transform.SetParent(this._skillDescRoot.transform, false);
                        // A buff the hero already has shows its live description; one not yet
                        // learned falls back to the static description, with the extra false
                        // argument.
                        if (herodata.skillBigData.BuffDataDic.ContainsKey(infoIds[i]))
                        {
                            BuffData tempData = herodata.skillBigData.BuffDataDic[infoIds[i]];
                            var tempName = TextCsv.Load(tempData.buffObj.buff_name);
                            info.SetText(tempName, tempData.GetDesc());
                        }
                        else
                        {
                            var tempObj = StaticData.GetData<BuffObj>(infoIds[i]);
                            var tempName = TextCsv.Load(tempObj.buff_name);
                            info.SetText(tempName, BuffTool.GetBuffDesc(infoIds[i]), false);
                        }
                    }

                    this._skillDesc.text = TextCsv.Load(herodata.skillBigData.skillObj.desc_id_skill);
                    // The damage line is "rate%+value" with both values cut to int, for example
                    // rate 120.7 and value 35.2 give "120%+35".
                    var tempStr = string.Format("{0}%+{1}", (int)herodata.skillBigData.Attack_rate, (int)herodata.skillBigData.Attack_value);
                    var tempCour = StaticData.GetData<SkillObj>(_curItem.ItemData.pointId);
                    // The skill's skill_type_desc flag picks which damage text key wraps that
                    // string.
                    if (tempCour.skill_type_desc)
                    {
                        _skillDamageDesc.text = TextCsv.Load("skill_hurt", tempStr);
                    }
                    else
                    {
                        _skillDamageDesc.text = TextCsv.Load("skill_hurt_01", tempStr);
                    }
                }
                else
                {
                    string tempStr = string.Empty;
                    // An opened bead reads its description from the hero's live buff data by point
                    // id, which needs an entry for that id; a closed one uses the static
                    // description.
                    if (_curItem.IsOpen)
                    {
                        tempStr = herodata.skillBigData.BuffDataDic[_curItem.ItemData.pointId].GetDesc();
                    }
                    else
                    {
                        tempStr = BuffTool.GetBuffDesc(_curItem.ItemData.pointId);
                    }

                    var buffObj = StaticData.GetData<BuffObj>(_curItem.ItemData.pointId);
                    // Big-skill buffs with buff_name_type 1 get the buff_desc_001 prefix; the
                    // small-skill branch below uses type 2 with buff_desc_002.
                    if (buffObj.buff_name_type == 1)
                    {
                        _unSkillAttributeDesc.text = string.Format("{0}{1}", TextCsv.Load("buff_desc_001"), tempStr);
                    }
                    else
                    {
                        _unSkillAttributeDesc.text = tempStr;
                    }
                }
            }
            else if (this._treeType == SkillTreeType.SmallSkill)
            {
                // Mirrors the big-skill branch on skillLittleData, except that the damage line
                // always uses the skill_hurt key.
                if (_curItem.ItemData.isMainBoll)
                {
                    for (int i = 0; i < infoIds.Count; i++)
                    {
                        SkillInfoText info = null;
                        if (this._skillInfoTexts.Count > 0)
                        {
                            info = this._skillInfoTexts[0];
                            this._skillInfoTexts.RemoveAt(0);
                            this._useTextList.Add(info);
                            info.gameObject.SetActive(true);
                        }
                        else
                        {
                            var obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UISkillInfoPrefab.prefab");
                            info = obj.AddComponent<SkillInfoText>();
                            this._useTextList.Add(info);
                        }

                        info.transform.SetParent(this._skillDescRoot.transform, false);
                        if (herodata.skillLittleData.BuffDataDic.ContainsKey(infoIds[i]))
                        {
                            BuffData tempData = herodata.skillLittleData.BuffDataDic[infoIds[i]];
                            var tempName = TextCsv.Load(tempData.buffObj.buff_name);
                            info.SetText(tempName, tempData.GetDesc());
                        }
                        else
                        {
                            var tempObj = StaticData.GetData<BuffObj>(infoIds[i]);
                            var tempName = TextCsv.Load(tempObj.buff_name);
                            info.SetText(tempName, BuffTool.GetBuffDesc(infoIds[i]), false);
                        }
                    }

                    this._skillDesc.text = TextCsv.Load(herodata.skillLittleData.skillObj.desc_id_skill);
                    var tempStr = string.Format("{0}%+{1}", (int)herodata.skillLittleData.Attack_rate, (int)herodata.skillLittleData.Attack_value);
                    _skillDamageDesc.text = TextCsv.Load("skill_hurt", tempStr);
                }
                else
                {
                    string tempStr = string.Empty;
                    if (_curItem.IsOpen)
                    {
                        tempStr = herodata.skillLittleData.BuffDataDic[_curItem.ItemData.pointId].GetDesc();
                    }
                    else
                    {
                        tempStr = BuffTool.GetBuffDesc(_curItem.ItemData.pointId);
                    }

                    var buffObj = StaticData.GetData<BuffObj>(_curItem.ItemData.pointId);
                    if (buffObj.buff_name_type == 2)
                    {
                        _unSkillAttributeDesc.text = string.Format("{0}{1}", TextCsv.Load("buff_desc_002"), tempStr);
                    }
                    else
                    {
                        _unSkillAttributeDesc.text = tempStr;
                    }
                }
            }
            else if (this._treeType == SkillTreeType.Talent)
            {
                if (_curItem.ItemData.isMainBoll)
                {

                    // The Talent main bead lists all talent buffs and then all halo buffs, each
                    // description followed by ';'.
                    StringBuilder stb = new StringBuilder();
                    foreach (var item in herodata.talentBuffDataDic)
                    {
                        stb.Append(item.Value.GetDesc() + ";");
                    }
                    foreach (var item in herodata.haloBuffDataDic)
                    {
                        stb.Append(item.Value.GetDesc() + ";");
                    }
                    this._unSkillAttributeDesc.text = stb.ToString();
                }
                else
                {
                    // Searches talent buffs first and returns on the first match; halo buffs are
                    // searched next and the last match wins. With no match in either, the text
                    // keeps its previous value.
                    if (_curItem.IsOpen)
                    {
                        foreach (var item in herodata.talentBuffDataDic)
                        {
                            if (item.Value.buffObj.ID == _curItem.ItemData.pointId)
                            {
                                this._unSkillAttributeDesc.text = item.Value.GetDesc();
                                return;
                            }
                        }

                        foreach (var item in herodata.haloBuffDataDic)
                        {
                            if (item.Value.buffObj.ID == _curItem.ItemData.pointId)
                            {
                                this._unSkillAttributeDesc.text = item.Value.GetDesc();
                            }
                        }
                    }
                    else
                    {
                        this._unSkillAttributeDesc.text = BuffTool.GetBuffDesc(_curItem.ItemData.pointId);
                    }
                }
            }
        }

        /// <summary>
        /// 设置下方升级界面
        /// </summary>
        private void ShowLevelUpInfo()
        {
            // All four flags start true. The unlock path then sets only _curCanUnlock, and the
            // upgrade path sets the other three, so LevelUp passes the checks that do not apply.
            this._curItemEnough = true;
            this._curCanUnlock = true;
            this._curSkillPointEnough = true;
            this._curGoldEnough = true;
            var skillLv = _curItem.ItemData.herobuff == null ? 0 : _curItem.ItemData.herobuff.lv;   // 当前节点等级
            var needItemList = SkillTrainData.GetLvNeedItemData(_curItem.ItemData.pointId, skillLv);
            var lvUnlockList = SkillTrainData.GetLvUnlockData(_curItem.ItemData.pointId, skillLv);
            var goldNum = SkillTrainData.GetNeedGold(_curItem.ItemData.pointId, skillLv);
            var skillPoint = SkillTrainData.GetNeedSkillPoint(_curItem.ItemData.pointId, skillLv);
            // If this level has unlock conditions, the bead is shown in unlock mode: the
            // conditions list and the unlock button replace the costs and the level-up button.
            if (lvUnlockList.Count > 0)
            {
                _curCanUnlock = SetSkillLockView(lvUnlockList);
                _levelRoot.SetActive(false);
                _unlockRoot.SetActive(true);
                _levelUpBtn.SetActive(false);
                _unLockBtn.SetActive(true);
                if (_curCanUnlock)
                {
                    RedDotCreater.Instance.ShowRedDot(this._unLockBtn, RedPosition.Top_Left, RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(this._unLockBtn, RedDotType.NormalRed);
                }

            }
            else
            {
                this._curItemEnough = this.SetSkillItemView(needItemList);
                this._curGoldEnough = this.SetSkillGoldView(goldNum);
                this._curSkillPointEnough = this.SetSkillPointView(skillPoint);
                _levelRoot.SetActive(true);
                _unlockRoot.SetActive(false);
                _levelUpBtn.SetActive(true);
                _unLockBtn.SetActive(false);
                // The level-up button gets a red dot only when item, gold and skill points are all
                // enough.
                if (_curItemEnough && _curGoldEnough && _curSkillPointEnough)
                {
                    RedDotCreater.Instance.ShowRedDot(this._levelUpBtn, RedPosition.Top_Left, RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(this._levelUpBtn, RedDotType.NormalRed);
                }
            }
        }

        private bool SetSkillItemView(List<ItemData> needItemList)
        {
            // With no item requirement the check passes (enough stays true) and the item cell is
            // hidden; only the first listed item is ever shown or checked.
            bool enough = true;
            this._levelRoot.SetActive(true);
            this._unlockRoot.SetActive(false);
            this._curNeedItemData = null;
            List<ItemData> items = new List<ItemData>();
            if (needItemList.Count > 0)
            {
                var curItem = BagManager.Instance.GetItemDataByTid(needItemList[0].itemid);
                ItemData temp = new ItemData(curItem.itemid, curItem.num);
                temp.needNum = needItemList[0].num;
                items.Add(temp);
                // For example, owning 3 against a need of 5 makes the item check fail.
                enough = curItem.num >= temp.needNum;
            }
            if (items.Count > 0)
            {
                _itemHead.gameObject.SetActive(true);
                _itemHead.IsIconSetNativeSize = false;
                _itemHead.SetItemInfo(items[0]);
                this._curNeedItemData = items[0];
            }
            else
            {
                _itemHead.gameObject.SetActive(false);
            }
            return enough;
        }

        /// <summary>
        /// Every condition must hold (the results are ANDed), and each one adds its own coloured
        /// line through GetUnlockText.
        /// </summary>
        private bool SetSkillLockView(List<UnLockData> unlockList)
        {
            bool unlock = true;
            StringBuilder stb = new StringBuilder();
            for (int i = 0; i < unlockList.Count; i++)
            {
                var tempbool = false;
                // The parent-level check uses the buff id of the bead's first parent
                // (preBollId[0]) in this tree for this hero.
                var buffId = SkillDataManager.Instance.GetBuffIdByBollId
                    (this._curItem.ItemData.bollData.preBollId[0],
                        this._curheroId,
                        this._treeType);
                tempbool = SkillDataManager.Instance.GetUnLockData
                    (unlockList[i],
                        this._curheroId,
                        buffId,
                        this._treeType);
                unlock = unlock && tempbool;
                stb.Append(this.GetUnlockText(unlockList[i], tempbool) + "\n");
            }
            _unlockText.text = stb.ToString();
            _unlockText.gameObject.SetActive(true);
            return unlock;
        }

        /// <summary>
        /// Shows the gold cost in white when affordable and in the lack colour otherwise, and
        /// returns the same comparison.
        /// </summary>
        private bool SetSkillGoldView(int goldNum)
        {
            if (UserManager.Instance.UserInfo.gold >= goldNum)
            {
                _needGoldText.color = ColorConst.TextQualityWhite;
            }
            else
            {
                _needGoldText.color = ColorConst.LackRed;
            }
            _needGoldText.text = goldNum.ToString();
            return UserManager.Instance.UserInfo.gold >= goldNum;
        }

        /// <summary>
        /// Shows "owned/needed" skill points, for example "4/6" in the lack colour; it reads
        /// HeroDataDic, so it applies to owned heroes only.
        /// </summary>
        private bool SetSkillPointView(int skillPoint)
        {
            HeroData data = HeroDataManager.Instance.HeroDataDic[_curheroId];
            _skillPointNum.text = string.Format("{0}/{1}", data.heroInfoAll.hero.skillpt, skillPoint);
            if (data.heroInfoAll.hero.skillpt >= skillPoint)
            {
                _skillPointNum.color = ColorConst.TextQualityWhite;
            }
            else
            {
                _skillPointNum.color = ColorConst.LackRed;
            }
            return data.heroInfoAll.hero.skillpt >= skillPoint;
        }

        /// <summary>
        /// 改变选中项
        /// </summary>
        /// <param name="index"></param>
        private void ChangeSelectItem(int index)
        {
            // Indexes the current tree's bead list; callers pass 0, the bead built from
            // point_group[0].
            _curItem = _bollItemDic[_treeType][index];
        }

        /// <summary>
        /// 获取英雄技能服务器数据
        /// Dic中 1为big  2为small  3为tlent 已排好  后续不必担心
        /// </summary>
        private void GetSkillSeverData()
        {
            // Preview mode uses empty buff lists, so every bead gets a null herobuff in InitBoll
            // and is treated as level 0.
            if (this._model.curSelectIndex == -1)
            {
                List<herobuff> bigBuff = new List<herobuff>();
                List<herobuff> smallBuff = new List<herobuff>();
                List<herobuff> talentBuff = new List<herobuff>();
                _buffDic[SkillTreeType.BigSkill] = bigBuff;
                _buffDic[SkillTreeType.SmallSkill] = smallBuff;
                _buffDic[SkillTreeType.Talent] = talentBuff;
            }
            else
            {
                // Uses the hero's own buff lists, which InitBoll searches to attach each bead's
                // server record.
                _buffDic[SkillTreeType.BigSkill] = HeroDataManager.Instance.HeroDataDic[_curheroId].heroInfoAll.bsbuff.bufflist;
                _buffDic[SkillTreeType.SmallSkill] = HeroDataManager.Instance.HeroDataDic[_curheroId].heroInfoAll.smbuff.bufflist;
                _buffDic[SkillTreeType.Talent] = HeroDataManager.Instance.HeroDataDic[_curheroId].heroInfoAll.tfbuff.bufflist;
            }
        }

        /// <summary>
        /// superlist操作回调
        /// </summary>
        /// <param name="index"></param>
        private void OnCellClick(int index)
        {
            // -1 comes only from Open's preview path: the hero is taken from the model and the
            // trees are built with no transition.
            if (index == -1)
            {
                _curheroId = this._model.heroId;
                _curTreeId = SkillTrainData.GetTreeId(_curheroId, this._model.treeType);
                this.GetSkillSeverData();
                InitAll();
            }
            else if (_curIndex != index)
            {
                this._model.curSelectIndex = index;
                _curIndex = index;
                _curheroId = HeroDataManager.Instance.HeroDataList[index].ID;
                _curTreeId = SkillTrainData.GetTreeId(_curheroId, _treeType);
                GetSkillSeverData();
                // If trees already exist, input is blocked while the old tree animates out. After
                // 0.5 s a tagged delayed call destroys it, builds the new hero's trees and reopens
                // input; Close cancels that call and reopens input itself.
                if (this._treeRoot)
                {
                    SuperRaycast.SetIsOpen(false, "UISkillView->OnCellClick");
                    SuperGraphicRaycast.SetIsOpen(false, "UISkillView->OnCellClick");
                    _cellClickRaycastClosed = true;
                    SuperTween.Instance.RemoveWithTag(_treeTweenTag);
                    DisposeEffect();
                    this.PlayLineAnim(_treeType);
                    this.PlayAllBollAnim(_treeType, "out", .5f, () =>
                    {
                        DisposeBollPart();
                        InitAll();
                        _cellClickRaycastClosed = false;
                        SuperRaycast.SetIsOpen(true, "UISkillView->OnCellClick");
                        SuperGraphicRaycast.SetIsOpen(true, "UISkillView->OnCellClick");
                    });
                }
                else
                {
                    // First build for this screen, with no old tree to animate away.
                    InitAll();
                }
            }
        }

        private void SetHeroName()
        {
            // The displayed name comes from the hero's default fashion config, not from the hero
            // data.
            FashionData fashion = FashionTools.GetHeroDefaultFashionFromConfig(_curheroId);
            _heroNameImage.text = fashion.Name;
        }

        /// <summary>
        /// Order matters: InitBoll needs _buffDic from GetSkillSeverData; InitLine needs the beads
        /// and their roots; ChangeSelectItem must come before InitSkillInfo, which reads _curItem.
        /// The closing animation highlights bead 0 once the beads have faded in.
        /// </summary>
        private void InitAll()
        {
            InitBoll();
            InitLine();
            // isFrist suppresses the tab sound, and changeTree false only updates the tab visuals,
            // because InitAll selects the bead and fills the info itself.
            this.SelectTabBtn((int)this._treeType, 0, false, true);
            SetHeroName();
            SetShowTree();
            this.ChangeSelectItem(0);
            this.SetAllBollRedPointShow();
            this.InitSkillInfo();
            this.PlayAllBollAnim(_treeType, "in", .3f, () =>
            {
                this.PlayOneBollAnim(_treeType, 0, "big");
            });
        }

        private void SetShowTree()
        {
            // _rootList is ordered by tree number starting at 1, so the list index is the enum
            // value minus one.
            _rootList[(int)_treeType - 1].transform.localPosition = SkillTrainData.showPos;
        }

        /// <summary>
        /// Parks every tree at rightPos, starts the chosen tree at leftPos when vect is 1 or at
        /// rightPos otherwise, and slides it and the exp panel to their show positions over 0.1 s.
        /// Input is reopened when the tree tween ends; these tweens are not tagged.
        /// </summary>
        private void ToShowTree(SkillTreeType type, int vect, System.Action endAction = null)
        {
            if (this._treeRoot)
            {

                SuperRaycast.SetIsOpen(false, "UISkillView->ToShowTree");
                SuperGraphicRaycast.SetIsOpen(false, "UISkillView->ToShowTree");
                for (var i = 0; i < _rootList.Count; i++)
                {
                    _rootList[i].transform.localPosition = SkillTrainData.rightPos;
                }
                Vector3 skillPos;
                Vector2 expButtonPos;
                if (vect == 1)
                {
                    skillPos = SkillTrainData.leftPos;
                    _rootList[(int)type - 1].transform.localPosition = skillPos;
                    expButtonPos = SkillTrainData.expLeftPos;
                    _skillExpMoveRoot.anchoredPosition = expButtonPos;
                }
                else
                {
                    skillPos = SkillTrainData.rightPos;
                    _rootList[(int)type - 1].transform.localPosition = skillPos;
                    expButtonPos = SkillTrainData.expRightPos;
                    _skillExpMoveRoot.anchoredPosition = expButtonPos;
                }

                SuperTween.Instance.To(expButtonPos, SkillTrainData.expShowPos, .1f, (v) =>
                {
                    _skillExpMoveRoot.anchoredPosition = v;
                });

                SuperTween.Instance.To(skillPos, SkillTrainData.showPos, .1f, (v) =>
                {
                    _rootList[(int)type - 1].transform.localPosition = v;
                }, () =>
                {
                    if (endAction != null)
                        endAction();
                    SuperRaycast.SetIsOpen(true, "UISkillView->ToShowTree");
                    SuperGraphicRaycast.SetIsOpen(true, "UISkillView->ToShowTree");
                });
            }
        }

        private void PlayAllBollAnim(SkillTreeType type, string animTrigger, float time = 0, System.Action endAction = null)
        {
            List<SkillBollItem> items = _bollItemDic[type];
            for (var i = 0; i < items.Count; i++)
            {
                items[i].PlayAnim(animTrigger);
                items[i].IsShowLoopEffect = false;
                items[i].IsShowClickEffect = false;
                items[i].IsShowUnlockEffect = false;
            }
            // The delayed callback is tagged, so Close or a hero switch in OnCellClick can cancel
            // it; without endAction nothing is scheduled.
            if (endAction != null)
            {
                var tweenId = SuperTween.Instance.DelayCall(time, endAction);
                SuperTween.Instance.SetTag(tweenId, _treeTweenTag);
            }
        }

        private void PlayOneBollAnim(SkillTreeType type, int index, string name)
        {
            List<SkillBollItem> items = _bollItemDic[type];
            // Plays the given trigger on one bead and turns its loop effect back on after
            // PlayAllBollAnim turned effects off.
            items[index].PlayAnim(name);
            items[index].IsShowLoopEffect = true;
        }

        private void PlayLineAnim(SkillTreeType type)
        {
            List<SkillLineCtrl> lines = _bollLineDic[type];
            for (var i = 0; i < lines.Count; i++)
            {
                lines[i].PlayAnim();
            }
        }

        /// <summary>
        /// 初始化珠子系统
        /// </summary>
        private void InitBoll()
        {
            // Builds all trees, not just the visible one, looping tree numbers 1..len, which
            // assumes the enum values run contiguously from 1.
            var len = Enum.GetNames(typeof(SkillTreeType)).Length;
            // A new TreeRoot is created on each call; OnCellClick runs DisposeBollPart first so
            // the old root and lists do not pile up.
            _treeRoot = new GameObject("TreeRoot");
            _treeRoot.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            for (var l = 1; l <= len; l++)
            {
                GameObject root = new GameObject("Root_" + (SkillTreeType)l);
                // Each tree starts parked at rightPos until SetShowTree or ToShowTree moves it.
                root.transform.localPosition = SkillTrainData.rightPos;
                root.transform.SetParent(this._treeRoot.transform);
                _rootList.Add(root);
                var treeId = SkillTrainData.GetTreeId(_curheroId, (SkillTreeType)l);
                var data = StaticData.GetData<SkillModelObj>(treeId);
                List<SkillBollItem> items = new List<SkillBollItem>();
                List<GameObject> bollRoots = new List<GameObject>();
                for (var i = 0; i < data.point_group.Length; i++)
                {
                    string[] splits = data.point_group[i].Split('%'); //  0为点位ID 1为点位类型 2为对应ITM
                    GameObject bollRoot = new GameObject(string.Format("{0}_bollRoot{1}", (SkillTreeType)l, i));
                    bollRoot.transform.SetParent(root.transform, false);
                    // Field 0 is also the bead's id; it keys the position table that gives the
                    // bead root's x and y.
                    SkillModelPositionObj position = StaticData.GetData<SkillModelPositionObj>(System.Convert.ToInt32(splits[0]));
                    // 点位信息
                    bollRoot.transform.localPosition = new Vector3(position.position[0], position.position[1], 0);
                    bollRoots.Add(bollRoot);
                    var prefabRootObj = GameObjectFactory.Instance
                        .GetGameObject("Assets/Prefabs/map/ui_skill_01.prefab");
                    prefabRootObj.name = string.Format("{0}_boll{1}", (SkillTreeType)l, i);
                    prefabRootObj.transform.SetParent(bollRoot.transform, false);
                    var boll = prefabRootObj.AddComponent<SkillBollItem>();
                    //后置珠子预设
                    string[] fathers = data.father_point[i].Split('%');
                    string[] nexts = data.father_point[i].Split('%');

                    var itemPointType = Convert.ToInt32(splits[1]);
                    var itemPointId = Convert.ToInt32(splits[2]);
                    // Field 3 of the entry is the bead's max level, which the max badge and red
                    // dot checks compare against.
                    var itemMaxLevel = Convert.ToInt32(splits[3]);
                    var itemBollId = Convert.ToInt32(splits[0]);
                    var model = new BollItemData();
                    // Marks the buff matching the hero's card_skill_observe value; InitSkillInfo
                    // draws that buff's icon white.
                    model.isBuffMain = itemPointId == StaticData.GetData<HeroObj>(_curheroId).card_skill_observe;
                    // The main bead is the one whose id equals the tree's major_ball, not
                    // necessarily index 0.
                    model.isMainBoll = itemBollId == data.major_ball;
                    model.selectIndex = this._model.curSelectIndex;
                    model.heroId = _curheroId;
                    model.colorId = data.point_colour[i];
                    model.bollId = itemBollId;
                    model.maxLevel = itemMaxLevel;
                    model.type = (SkillTreeType)l;
                    // Parent and next bead ids come from father_point; SetSkillLockView and the
                    // red dots read preBollId[0], and InitLine reads nextBollId.
                    model.bollData = SkillTrainData.GetNextPreBollArr(fathers, nexts);
                    // List.Find returns null when the hero has no record for this point, which
                    // later code treats as level 0.
                    var tempobj = _buffDic[(SkillTreeType)l].Find(x => x.buffid == itemPointId);
                    model.herobuff = tempobj;
                    model.PointType = (PointType)itemPointType;
                    model.pointId = itemPointId;
                    // Other beads take their skill id from point_group[0], so their exp bar shows
                    // the tree's first point.
                    model.mainBallSkillId = !model.isMainBoll ? Convert.ToInt32(data.point_group[0].Split('%')[2]) : itemPointId;
                    model.IconName = data.ball_icon_name[i];
                    boll.SetData(model);
                    boll.IsShowClickEffect = false;
                    boll.IsShowLoopEffect = false;
                    boll.IsShowUnlockEffect = false;
                    items.Add(boll);
                }
                // Replaces any previous lists for this tree type.
                _bollItemDic[(SkillTreeType)l] = items;
                _bollRootDic[(SkillTreeType)l] = bollRoots;
            }
        }

        private void InitLine()
        {
            var len = Enum.GetNames(typeof(SkillTreeType)).Length;
            for (var l = 1; l <= len; l++)
            {
                List<SkillBollItem> items = _bollItemDic[(SkillTreeType)l];
                List<SkillLineCtrl> bollLines = new List<SkillLineCtrl>();
                for (var i = 0; i < items.Count; i++)
                {
                    // Draws one line from each bead to every next bead; an id of 0 marks an empty
                    // slot.
                    var nextId = items[i].ItemData.bollData.nextBollId;
                    for (var j = 0; j < nextId.Length; j++)
                    {
                        if (nextId[j] != 0)
                        {
                            // Looks up the target's index by bead id, because SetLine works with
                            // list indices into _bollRootDic.
                            var index = items.FindIndex(x => x.ItemData.bollId == nextId[j]);
                            SkillLineCtrl line = this.SetLine(i, index, _rootList[l - 1], (SkillTreeType)l);
                            bollLines.Add(line);
                        }
                    }
                }
                _bollLineDic[(SkillTreeType)l] = bollLines;
            }
        }

        private void InitCamera()
        {
            // Fixed camera pose and a 35-degree field of view that the tree layout and background
            // placement are built around.
            _mainCamera.transform.position = new Vector3(-.2f, .42f, 7.43f);
            _mainCamera.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            CameraTool.SetCameraFieldOfView(_mainCamera, 35);
        }

        private void InitModel()
        {
            // The 3D background is created on each Open and destroyed by Dispose.
            _3dBg = GameObjectFactory.Instance
                .GetGameObject("Assets/Prefabs/Effect/ui/" + "eff_ui_skill_beijing" + ".prefab");
            _3dBg.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            _3dBg.transform.localPosition = new Vector3(-29.3f, .42f, 30.4f);
            _3dBg.transform.localRotation = Quaternion.Euler(new Vector3(0, 347.6f, 0));
        }

        private SkillLineCtrl SetLine(int startIndex, int endIndex, GameObject root, SkillTreeType type)
        {
            List<GameObject> rootTransform = _bollRootDic[type];
            Vector3 start = rootTransform[startIndex].transform.localPosition;
            Vector3 end = rootTransform[endIndex].transform.localPosition;
            GameObject obj = GameObjectFactory.Instance
                .GetGameObject("Assets/Prefabs/map/SkillConnectLine.prefab");
            // Stretches a unit line prefab along x to the bead distance, centres it and rotates
            // it. For start (0,0) and end (3,4): distance 5, centre (1.5,2), from (3,4,0), to
            // (3,0,0); the cross product z is -12, so flag is -1, angle about 53.13, and the z
            // rotation is +53.13.
            float distance = Vector3.Distance(start, end);
            Vector3 center = (start + end) / 2.0f;
            Vector3 from = end - start;
            Vector3 to = new Vector3(end.x, start.y, 0) - start;
            Vector3 rightNormal = Vector3.Cross(from, to);
            float flag;
            // A zero cross product means the two points share a y value, so no rotation sign can
            // be taken and flag defaults to 1.
            if (rightNormal.z.Equals(0f))
            {
                flag = 1;
            }
            else
            {
                flag = rightNormal.normalized.z;
            }
            float angle = Vector3.Angle(from, to);

            obj.transform.localScale = new Vector3(distance, .1f, 1);
            // z is fixed at 0.2 so lines sit just off the bead plane at z 0.
            obj.transform.position = new Vector3(center.x, center.y, .2f);
            obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -angle * flag));
            obj.transform.SetParent(root.transform, false);
            SkillLineCtrl line = obj.AddComponent<SkillLineCtrl>();
            return line;
        }

        private void OnUnlockBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(69);
            this.LevelUp();
        }

        private void OnLevelUpBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(56);
            this.LevelUp();
        }

        private void LevelUp()
        {
            // Checks run in order: unlock conditions, item, gold, skill points, and only the first
            // failure is reported. Lack of gold opens the buy-gold confirmation instead of a tip.
            if (!_curCanUnlock)
            {
                AlertPup.Instance().AlertOfTextID("Tips_hero_skillup_lack_point1");
                return;
            }

            if (!_curItemEnough)
            {
                AlertPup.Instance().AlertOfTextID("Tips_hero_skillup_lack_point3");
                return;
            }

            if (!_curGoldEnough)
            {
                ShopTool.DoubleConfirmOpenAddGold();
                return;
            }
            HeroData data = HeroDataManager.Instance.HeroDataDic[_curheroId];
            if (!_curSkillPointEnough)
            {
                AlertPup.Instance().AlertOfTextID("Tips_hero_skillup_lack_point");
                return;
            }
            // Stores the attack rate and value as they were before the request on the shared
            // manager; it is cleared first, so the Talent tree leaves it null.
            SkillDataManager.Instance.skillAttributeCurData = null;
            SkillAttributeCurData skillData = new SkillAttributeCurData();
            if (_treeType == SkillTreeType.BigSkill)
            {
                skillData.attackRate = (int)data.skillBigData.Attack_rate;
                skillData.attackValue = (int)data.skillBigData.Attack_value;
                SkillDataManager.Instance.skillAttributeCurData = skillData;
            }
            else if (_treeType == SkillTreeType.SmallSkill)
            {
                skillData.attackRate = (int)data.skillLittleData.Attack_rate;
                skillData.attackValue = (int)data.skillLittleData.Attack_value;
                SkillDataManager.Instance.skillAttributeCurData = skillData;
            }

            ReqSkillTreeUp tempData = new ReqSkillTreeUp();
            tempData.heroid = _curheroId;
            tempData.nodeid = _curItem.ItemData.bollId;
            tempData.treeid = _curTreeId;
            // RetTreeUp handles the direct reply; the bead's new level arrives separately through
            // the UpdateBollBuff and UpdateBollSkill bus events.
            DOAService.Instance.CallRemote<ReqSkillTreeUp>(global::game.common.Command.REQ_UP_SKILLTREE, tempData, global::game.common.Command.RET_UP_SKILLTREE, RetTreeUp);
        }

        /// <summary>
        /// 前往头像之前
        /// </summary>
        /// <param name="go"></param>
        private void OnPreBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            // Pages the hero list by four cells in either direction.
            this._superList.DisplayIndex(this._superList.showIndex - 4);
        }

        /// <summary>
        /// 前往头像之后
        /// </summary>
        /// <param name="go"></param>
        private void OnNextBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            this._superList.DisplayIndex(this._superList.showIndex + 4);
        }

        /// <summary>
        /// 提示说明
        /// </summary>
        /// <param name="go"></param>
        private void OnTipBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIRuleModel model = new UIRuleModel();
            model.ruleStr = TextCsv.Load("rule_skill_play");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }

        /// <summary>
        /// 技能界面tab按钮监听
        /// </summary>
        /// <param name="go"></param>
        private void OnTabBtnClick(GameObject go)
        {
            // Takes the fifth character of the tab name as the tree number, for example "Tab_2"
            // gives 2; this supports only single-digit tab numbers.
            var type = System.Convert.ToInt32(go.name.Substring(4, 1));
            var tempStr = PreClick(type);
            // PreClick returns an empty string when the tree is open; any longer text is the lock
            // tip and is shown instead.
            if (tempStr.Length > 1)
            {
                AlertPup.Instance().Alert(tempStr);
                return;
            }
            if ((int)this._treeType == type)
            {
                return;
            }

            // vect 1 means moving to a higher-numbered tab, so the new tree slides in from the
            // left; 2 means it slides in from the right.
            var vect = 0;
            if (type > (int)this._treeType)
            {
                vect = 1;
            }
            else
            {
                vect = 2;
            }
            this._treeType = (SkillTreeType)type;
            _model.treeType = _treeType;
            _curTreeId = SkillTrainData.GetTreeId(_curheroId, _treeType);
            // Clears running effects before the tree change; _treeType is already updated, so
            // SelectTabBtn selects and shows the new tree.
            DisposeEffect();
            this.SelectTabBtn(type, vect, true);
        }

        /// <summary>
        /// 判断技能界面按钮是否能点击   返回空字符串为能点击，否则为未解锁提示
        /// </summary>
        /// <param name="num"></param>
        private string PreClick(int num)
        {
            var tempType = (SkillTreeType)num;
            EFuncUnlockType TempfuncType = EFuncUnlockType.FuncTeam;
            // Only the small-skill and Talent trees are gated by function unlocks; every other
            // type is allowed at once.
            if (tempType == SkillTreeType.SmallSkill)
            {
                TempfuncType = EFuncUnlockType.SkillSmallSkill;
            }
            else if (tempType == SkillTreeType.Talent)
            {
                TempfuncType = EFuncUnlockType.SkillTalent;
            }
            else
            {
                return string.Empty;
            }
            var tip = string.Empty;
            var flag = UserManager.Instance.CheckFuncUnlock(TempfuncType, out tip);

            if (!flag)
            {
                return tip;
            }

            return string.Empty;
        }

        /// <summary>
        /// 选择按钮
        /// </summary>
        /// <param name="index"></param>
        private void SelectTabBtn(int index, int vect, bool changeTree = false, bool isFrist = false)
        {
            if (!isFrist)
            {
                SoundPlay.Instance.PlayEffectByID(5);
            }
            for (var i = 0; i < this._normalBtnList.Count; i++)
            {
                this._normalBtnList[i].SetActive(true);
                this._selectBtnList[i].SetActive(false);
            }
            // The tab index is 1-based, matching the tree enum.
            this._normalBtnList[index - 1].SetActive(false);
            this._selectBtnList[index - 1].SetActive(true);

            if (changeTree)
            {
                // Runs after _treeType has changed, so bead 0 of the new tree is selected before
                // the slide-in and fade-in animations.
                this.ChangeSelectItem(0);
                this.InitSkillInfo();
                this.ToShowTree(_treeType, vect, () =>
                {
                    this.PlayAllBollAnim(_treeType, "in", .5f, () =>
                    {
                        this.PlayOneBollAnim(_treeType, 0, "big");
                    });
                });
            }
        }
        #region 服务器相关
        // ----------------------------------------服务器相关

        /// <summary>
        /// 升级返回
        /// </summary>
        /// <param name="msg"></param>
        private void RetTreeUp(byte[] msg)
        {
            var data = ProtobufHelper.DeSerialize<RetSkillTreeUp>(msg);
            // retcode 0 is success; for the two guide steps checked, the guide is restarted, and a
            // fight power change is broadcast.
            if (data.retcode == 0)
            {
                if (Guide.isStart)
                {
                    if (Guide.Instance.nowIndex == 10711 || Guide.Instance.nowIndex == 10712)
                    {
                        SuperEvent evt = new SuperEvent("RestartGuide");
                        SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, evt);
                    }
                }
                PowerChangeAnimation();
            }

            // Checks that the reply matches the hero, bead and tree still selected, and logs an
            // error with both triples when it does not.
            if (data.heroid == _curheroId && data.nodeid == _curItem.ItemData.bollId && data.treeid == _curTreeId)
            {

                SuperDebug.Log((TreeLevelUpType)data.retcode);
            }
            else
            {
                SuperDebug.LogError(string.Format("服务器：{0}..{1}..{2} 本地{3}..{4}..{5}"
                    , data.heroid, data.nodeid, data.treeid
                    , _curheroId, _curItem.ItemData.bollId, _curTreeId));
            }
        }

        /// <summary>
        /// Buff升级回调
        /// </summary>
        /// <param name="se"></param>
        private void BuffLevelUp(SimpleEvent se)
        {
            var retdata = se.data[0] as RetSkillTreeSync;
            // Applies to the selected bead. A first level creates the local herobuff and swaps the
            // unlock panel for the cost panel; later levels only raise lv and play upgrade
            // effects.
            if (_curItem.ItemData.herobuff == null)
            {
                herobuff buff = new herobuff();
                buff.lv = retdata.lv;
                buff.buffid = retdata.objid;
                _curItem.ItemData.herobuff = buff;
                _unlockRoot.SetActive(false);
                _levelRoot.SetActive(true);
            }
            else
            {
                _curItem.ItemData.herobuff.lv = retdata.lv;
                UISkillEffectController.Instance.Show2DEffectByName("eff_ui_line4", _skillIconRoot, null);
                UISkillEffectController.Instance.Show3DEffectByName("eff_ui_bollRoot_upgrade", DOALayerManager.Instance.MainLayer, null, _curItem.transform.position);
            }
            // Costs and levels have changed, so red dots and panels are redrawn before the bead
            // updates its own visuals.
            this.SetAllBollRedPointShow();
            this.InitSkillInfo();
            _curItem.UpdateBollData();
        }

        /// <summary>
        /// 战力改变
        /// </summary>
        private void PowerChangeAnimation()
        {
            EventBus.Instance.Dispatch("FightPowerChange");
        }

        private void ExpEffectTweenAnimation(System.Action<GameObject> moveEndCallBack)
        {
            // Sends the exp orb from the exp bar's screen x and y, at the depth of the tree's
            // first bead, to that bead.
            var effect = this._bollItemDic[_treeType][0].gameObject;
            Vector3 start;
            Vector3 end;

            start = new Vector3
                (_skillSliderRoot.transform.position.x, _skillSliderRoot.transform.position.y, effect.transform.position.z);
            end = effect.transform.position;
            UISkillEffectController.Instance.Move3DEffectByName("eff_ui_line5", DOALayerManager.Instance.MainLayer,
                moveEndCallBack, start, end, _expSpeed);
        }

        /// <summary>
        /// 技能升级回调
        /// </summary>
        /// <param name="se"></param>
        private void SkillLevelUp(SimpleEvent se)
        {
            var retdata = se.data[0] as RetSkillSync;
            var bollItem = this._bollItemDic[_treeType][0];
            // Experience gained is the skill point cost of the level just passed times
            // skill_point_change; for example a cost of 2 with a change of 50 shows "+50"...
            // instead, a cost of 2 with a change of 50 shows "+100".
            var needSkillPoint =
                SkillTrainData.GetNeedSkillPoint(_curItem.ItemData.pointId, _curItem.ItemData.herobuff.lv - 1);
            var exp = needSkillPoint * StaticData.GetData<CommonObj>(1).skill_point_change;
            SuperDebug.LogWarning(exp);
            // Only when the server reports a higher skill level: input is blocked, the orb flies,
            // and 0.5 s after it lands the level-up panel opens and input returns.
            if (bollItem.MainBollLv < retdata.skill.level)
            {
                SuperRaycast.SetIsOpen(false, "UISkillView->SkillLevelUp");
                SuperGraphicRaycast.SetIsOpen(false, "UISkillView->SkillLevelUp");
                System.Action<GameObject> tweenEndCallBack = (go) =>
                {
                    UISkillEffectController.Instance.Show3DEffectByName("eff_ui_bollRoot_upgrade", DOALayerManager.Instance.MainLayer, null, bollItem.transform.position);
                    SuperTween.Instance.DelayCall(.5f, () =>
                    {
                        SkillLevelUpModel model = new SkillLevelUpModel();
                        model.colorId = bollItem.ItemData.colorId;
                        model.skillId = bollItem.ItemData.pointId;
                        model.curSkillLevel = retdata.skill.level;
                        model.iconName = bollItem.ItemData.IconName;
                        model.heroId = _curheroId;
                        model.type = _treeType;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrianSkillLevelUp, model);
                        bollItem.UpdateBollData();
                        SuperRaycast.SetIsOpen(true, "UISkillView->SkillLevelUp");
                        SuperGraphicRaycast.SetIsOpen(true, "UISkillView->SkillLevelUp");
                    });
                };
                this.ExpEffectTweenAnimation(tweenEndCallBack);

            }

            // The "+exp" popup is shown on every sync, whether or not the level rose.
            UISkillEffectController.Instance.Show2DEffectByName("eff_ui_line3", _skillSliderRoot,
                (go) => { PublicTools.FindChild(go, "Text_num").GetComponent<Text>().text = string.Format("+{0}", exp); });
        }

        #endregion

        // ---------------------------------------服务器相关
        /// <summary>
        /// 返回UI解锁字段
        /// </summary>
        /// <param name="unLockData"></param>
        /// <param name="unlock"></param>
        /// <returns></returns>
        public string GetUnlockText(UnLockData unLockData, bool unlock)
        {
            string s = string.Empty;
            // Builds one coloured condition line per unlock type; an unknown type gives an empty
            // line.
            switch (unLockData.type)
            {
                case TreeBollUnLockType.PlayerLevel:
                    s = SkillTrainData.SetColor(TextCsv.Load("UI_skill_unlock_1", unLockData.needNum), unlock);
                    break;
                case TreeBollUnLockType.HeroStar:
                    s = SkillTrainData.SetColor(TextCsv.Load("UI_skill_unlock_4", unLockData.needNum), unlock);
                    break;
                case TreeBollUnLockType.HeroQuality:
                    // The quality row id is the hero id plus needNum, for example hero 1001 with
                    // needNum 3 reads row 1004.
                    var tempObj = StaticData.GetData<QualityFameBigObj>(_curheroId + unLockData.needNum);
                    var tempStr = tempObj.quality_lv_translate;
                    s = SkillTrainData.SetColor(TextCsv.Load("UI_skill_unlock_3", tempStr), unlock);
                    break;
                case TreeBollUnLockType.HeroLevel:
                    s = SkillTrainData.SetColor(TextCsv.Load("UI_skill_unlock_2", unLockData.needNum), unlock);
                    break;
                case TreeBollUnLockType.HeroFather:
                    // Names the first parent bead: its skill name if it is a Skill point and its
                    // buff name otherwise.
                    var fatherRoot = this._bollItemDic[this._treeType].Find(x => x.ItemData.bollId == this._curItem.ItemData.bollData.preBollId[0]);
                    var lvUpName = string.Empty;
                    if (fatherRoot != null && fatherRoot.ItemData.PointType == PointType.Skill)
                    {
                        var tempSkill = StaticData.GetData<SkillObj>(fatherRoot.ItemData.pointId);
                        lvUpName = TextCsv.Load(tempSkill.nameId);
                    }
                    else
                    {
                        var tempBuff = StaticData.GetData<BuffObj>(fatherRoot.ItemData.pointId);
                        lvUpName = TextCsv.Load(tempBuff.buff_name);
                    }
                    s = SkillTrainData.SetColor(TextCsv.Load("UI_skill_unlock_5", lvUpName, unLockData.needNum), unlock);
                    break;
                case TreeBollUnLockType.EquipLevel:
                    string equipName = SkillTrainData.GetHerdExclusiveEquip(_curheroId).EquipName;
                    s = SkillTrainData.SetColor(TextCsv.Load("UI_skill_unlock_6", equipName, unLockData.needNum), unlock);
                    break;
            }
            return s;
        }

        /// <summary>
        /// 珠子点击回调
        /// </summary>
        /// <param name="se"></param>
        private void OnBollRaycast(SimpleEvent se)
        {
            SkillBollItem temp = (SkillBollItem)se.data[0];
            // Beads are compared by object name, which InitBoll makes unique per tree and index,
            // so clicking the selected bead does nothing.
            if (_curItem != null && temp.name == _curItem.name)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Every other bead in the current tree goes back to idle with its effects off before
            // the new bead is highlighted.
            var list = _bollItemDic[_treeType].FindAll(x => x.transform.name != temp.transform.name);
            for (var i = 0; i < list.Count; i++)
            {
                list[i].PlayAnim("idle");
                list[i].IsShowClickEffect = false;
                list[i].IsShowLoopEffect = false;
            }
            _curItem = temp;
            _curItem.OnClickAnim();
            _curItem.IsShowClickEffect = true;
            _curItem.IsShowLoopEffect = true;
            InitSkillInfo();
        }

        #region 红点相关
        // --------------------------------红点相关
        /// <summary>
        /// 为所有小球赋予红点
        /// </summary>
        private void SetAllBollRedPointShow()
        {
            // Preview mode shows no bead red dots, since the hero cannot be upgraded.
            if (this._model.curSelectIndex == -1)
            {
                return;
            }
            var isRedPoint = false;
            // Walks tree numbers 1..Count, which relies on the dictionary holding exactly those
            // keys.
            for (int j = 1; j <= _bollItemDic.Count; j++)
            {
                var boolItems = _bollItemDic[(SkillTreeType)j];
                var isShowNowTreeRedDot = false;
                for (var i = 0; i < boolItems.Count; i++)
                {
                    var tempBollInfo = false;
                    bool skillInfo = false;
                    bool skillPointInfo = false;
                    bool skillGoldInfo = false;
                    // In this method the main bead never gets a red dot.
                    if (boolItems[i].ItemData.isMainBoll)
                    {

                        boolItems[i].RedPointCtrl(false);
                        continue;
                    }
                    var pointId = boolItems[i].ItemData.pointId;
                    var lv = boolItems[i].ItemData.herobuff != null ? boolItems[i].ItemData.herobuff.lv : 0;
                    if (lv < boolItems[i].ItemData.maxLevel)
                    {
                        // An already learned bead needs item, skill points and gold all enough; an
                        // unlearned one (lv 0) needs its unlock conditions met.
                        if (lv > 0)
                        {
                            tempBollInfo = SkillDataManager.Instance.SkillBollItemIsEnough(pointId, lv);
                            skillPointInfo = SkillDataManager.Instance.SkillPointIsEnough(pointId, this._curheroId, lv);
                            skillGoldInfo = SkillDataManager.Instance.SkillGoldIsEnough(pointId, lv);
                        }
                        else
                        {
                            var fatherId = boolItems[i].ItemData.bollData.preBollId[0];
                            var tempTreeType = (SkillTreeType)(j);
                            var buffId = SkillDataManager.Instance.GetBuffIdByBollId
                                (fatherId,
                                    this._curheroId,
                                    tempTreeType);
                            var UnlockBool = SkillDataManager.Instance.SkillBollConditionIsEnough(pointId, lv, this._curheroId, buffId, tempTreeType);
                            skillInfo = UnlockBool;
                        }
                        // && binds tighter than ||, so each test reads (item && points && gold) ||
                        // unlock.
                        isRedPoint = isRedPoint || (tempBollInfo && skillPointInfo && skillGoldInfo || skillInfo);
                        isShowNowTreeRedDot = isShowNowTreeRedDot || (tempBollInfo && skillPointInfo && skillGoldInfo || skillInfo);
                        bool reslut = tempBollInfo && skillPointInfo && skillGoldInfo || skillInfo;
                        boolItems[i].RedPointCtrl(reslut);
                    }
                    else
                    {
                        boolItems[i].RedPointCtrl(false);
                    }
                }
                // Each tree's tab dot shows whether any bead in that tree can progress.
                this.UpdateTreeTabBtnRedDot(j, isShowNowTreeRedDot);
            }
            // Refreshes the manager's red dot data and then the hero list's head dots, which
            // depend on it.
            SkillDataManager.Instance.InitSkillRedDotData();
            _superList.RefreshRedDot();
        }

        /// <summary>
        /// 更新技能页面三个tab按钮的红点
        /// 一旦有一个无法点击了，就直接隐藏红点
        /// </summary>
        private void UpdateTreeTabBtnRedDot(int typeIndex, bool status)
        {
            int objJdex = typeIndex - 1;
            string preClickStr = PreClick(typeIndex);
            // A locked tab never shows a dot, even if its beads could progress.
            bool realStatus = status && string.IsNullOrEmpty(preClickStr);
            RedDotCreater.Instance.SetRedDotState(realStatus, this._tabBtnRootList[objJdex], this._tabRedDotPos, RedDotType.NormalRed);
            // treeCanLevelUpFirst keeps the lowest tree number with a dot, or -1 for none. Called
            // for trees 1..3 with false, true, true: tree 1 clears it if it held 1, tree 2 sets 2,
            // and tree 3 leaves 2.
            int treeCanLevelUpFirst = SkillDataManager.Instance.HeroSkillDic[_curheroId].treeCanLevelUpFirst;
            if (realStatus)
            {
                if (treeCanLevelUpFirst == -1)
                {
                    SkillDataManager.Instance.HeroSkillDic[_curheroId].treeCanLevelUpFirst = typeIndex;
                }
                else
                {
                    if (treeCanLevelUpFirst > typeIndex)
                    {
                        SkillDataManager.Instance.HeroSkillDic[_curheroId].treeCanLevelUpFirst = typeIndex;
                    }
                }
            }
            else
            {
                if (treeCanLevelUpFirst == typeIndex)
                {
                    SkillDataManager.Instance.HeroSkillDic[_curheroId].treeCanLevelUpFirst = -1;
                }
            }
        }



        private void UpdateResInfo(SimpleEvent se)
        {
            // Gold affects both the dots and the cost colours, so both are redrawn.
            this.SetAllBollRedPointShow();
            this.InitSkillInfo();

        }
        // ----------------------------------红点相关
        #endregion
        /// <summary>
        /// 所有特效回归对象池
        /// </summary>
        private void DisposeEffect()
        {
            // Destroys the exp effects and the tip, cancels the stored tween ids and disposes the
            // exp bar controller; the lists are cleared so later calls do nothing.
            for (var i = 0; i < _expEffectObjList.Count; i++)
            {
                Destroy(_expEffectObjList[i]);
            }

            this._expEffectObjList.Clear();
            for (var i = 0; i < _expTagIdList.Count; i++)
            {
                SuperTween.Instance.Remove(_expTagIdList[i]);
            }
            this._expTagIdList.Clear();
            if (this._powerTip)
            {
                Destroy(this._powerTip.gameObject);
            }
            if (this._expBarCtrl)
            {
                this._expBarCtrl.Dispose();
                Destroy(this._expBarCtrl.gameObject);
            }
        }

        private void DisposeSkillText()
        {
            // Returns shown texts to the pool inactive, keeping them for reuse.
            for (int i = 0; i < this._useTextList.Count; i++)
            {
                this._useTextList[i].transform.SetParent(this._skillTextPool.transform, false);
                this._useTextList[i].gameObject.SetActive(false);
                this._skillInfoTexts.Add(this._useTextList[i]);
            }
            this._useTextList.Clear();
        }

        /// <summary>
        /// 销毁所有物体
        /// </summary>
        private void Dispose()
        {
            // Called only from Close; the boll part destroys the trees, and the pool objects are
            // kept.
            if (this._3dBg)
            {
                Destroy(this._3dBg);
            }
            this.DisposeEffect();
            this.DisposeBollPart();
            this.DisposeSkillText();
        }

        /// <summary>
        /// 销毁技能树
        /// </summary>
        private void DisposeBollPart()
        {
            // Destroying TreeRoot takes every tree root, bead and line with it. The lists are
            // cleared because InitBoll appends to _rootList and refills the dictionaries.
            if (this._treeRoot)
            {
                Destroy(this._treeRoot);
            }
            this._rootList.Clear();
            this._bollItemDic.Clear();
            this._bollRootDic.Clear();
            this._bollLineDic.Clear();
        }
    }
}
