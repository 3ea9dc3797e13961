/*
 * Runs one entry in the arena list, showing its name, power, rank, rank icon and grade stat and
 * deciding which of the challenge, worship and flower buttons are usable. SetShowItemData stores
 * the AreaItem and the player's ArenaSelfData and calls InitView, which fills the texts and calls
 * ButtonCtrl. ButtonCtrl reruns after worship or flower replies, when CDTextCtrl sees the cooldown
 * end, and from ShowFightBtn with the cooldown ignored. Challenge clicks pass FightClick's
 * qualification, purchase-limit and ticket checks before ArenaDataManager takes over, while
 * worship and flower clicks call the server and update the entry from the reply.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using DG.Tweening;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using game.modules.arena;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superFunction;
namespace game.modules.arena.main
{
    public class UIArenaShowBtn : MonoBehaviour
    {
        #region 物体
        /// <summary>
        /// 排名图标
        /// </summary>
        GameObject _cupImage;
        /// <summary>
        /// 玩家名称值
        /// </summary>
        Text _playerName;
        /// <summary>
        /// 最高鲜花值
        /// </summary>
        Text _publicText;
        /// <summary>
        /// 鲜花数值文本
        /// </summary>
        Text _publicNum;
        /// <summary>
        /// 最高名次值
        /// </summary>
        Text _rankText;
        /// <summary>
        /// 最高战力值
        /// </summary>
        Text _powerText;
        /// <summary>
        /// 最高名次
        /// </summary>
        Text _rankNum;
        /// <summary>
        /// 最高战力
        /// </summary>
        Text _power;
        /// <summary>
        /// 总数据
        /// </summary>
        AreaItem areaItem;
        /// <summary>
        /// 英雄头像
        /// </summary>
        GameObject _heroObj;
        /// <summary>
        /// 挑战按钮
        /// </summary>
        GameObject _tzBtn;

        /// <summary>
        /// Button component of _tzBtn; SetButtonType enables or disables it to make the challenge
        /// button clickable or greyed.
        /// </summary>
        Button _tzButton;
        /// <summary>
        /// 膜拜按钮
        /// </summary>
        GameObject _mbBtn;
        /// <summary>
        /// 送花按钮
        /// </summary>
        GameObject _shBtn;
        /// <summary>
        /// 挑战图片
        /// </summary>
        GameObject _tzImage;

        #endregion

        #region 数据
        /// <summary>
        /// 段位
        /// </summary>
        GradeType _gradeType;
        /// <summary>
        /// cd时间
        /// </summary>
        float _fightCD;
        /// <summary>
        /// 挑战剩余次数
        /// </summary>
        int _fightNum;
        /// <summary>
        /// 重新挑战的文本
        /// </summary>
        Text _againFightCDText;
        /// <summary>
        /// 玩家自己数据
        /// </summary>
        ArenaSelfData _selfData;

        /// <summary>
        /// True when the entry's icon is not positive; InitView then shows an NPC power looked up
        /// by rank instead of the entry's own power.
        /// </summary>
        bool _IsRobot;

        /// <summary>
        /// Count shown in _publicNum: flowers for GradeType.FIRST, worships for SECOND, 0
        /// otherwise. The worship and flower replies increment it locally instead of rereading
        /// areaItem.
        /// </summary>
        int _publicIndex;
        /// <summary>
        /// 特效父物体
        /// </summary>
        Transform _effectRoot;
        /// <summary>
        /// 刷新cd表
        /// </summary>
        List<PvpChallengeTimesObj> refreshTimeDList;
        /// <summary>
        /// 常量表数据
        /// </summary>
        CommonObj _commonObj;
        #endregion

        /// <summary>
        /// Caches child widgets by name, wires the three button clicks and the countdown text
        /// click, loads the challenge-times list and the CommonObj row with id 1, and subscribes to
        /// ArenaEvent.AddFightNum, which OnDestroy removes again.
        /// </summary>
        void Awake()
        {
            _playerName = PublicTools.FindChild(gameObject, "Text_arena_user_name")
                .GetComponent<Text>();
            _publicText = PublicTools.FindChild(gameObject, "Text_arena_user_flower")
                .GetComponent<Text>();
            _publicNum = PublicTools.FindChild(gameObject, "Text_arena_user_flower_num")
               .GetComponent<Text>();
            _rankText = PublicTools.FindChild(gameObject, "Text_arena_user_pm")
                .GetComponent<Text>();
            // The rank label's text is set once here; InitView only changes its color.
            _rankText.text = TextCsv.Load("UI_pvp_rank2"); ;
            _rankNum = PublicTools.FindChild(gameObject, "Text_arena_user_pm_num")
                .GetComponent<Text>();
            _powerText = PublicTools.FindChild(gameObject, "Text_arena_user_zdl")
                .GetComponent<Text>();
            _power = PublicTools.FindChild(gameObject, "Text_arena_user_zdl_num")
                .GetComponent<Text>();
            _tzImage = PublicTools.FindChild(gameObject,"Text_user_tz");
            _tzBtn = PublicTools.FindChild(gameObject,"btn_arena_user_tz");
            _tzButton = _tzBtn.GetComponent<Button>();
            _effectRoot = transform;
            _cupImage =PublicTools.FindChild(gameObject,"Image_icon");
            UIEventListener.Get(_tzBtn).onClick = OnBattleBtnClick;
            _mbBtn = PublicTools.FindChild(gameObject, "btn_arena_user_mb");
            UIEventListener.Get(_mbBtn).onClick = OnWorshipBtnClick;
            _shBtn = PublicTools.FindChild(gameObject, "btn_arena_user_sh");
            UIEventListener.Get(_shBtn).onClick = OnFlowerBtnClick;
            _againFightCDText = PublicTools.FindChild(gameObject,"Text_arena_user_time")
                .GetComponent<Text>();
            // Clicking the countdown text opens the panel for clearing the challenge cooldown.
            UIEventListener.Get(_againFightCDText.gameObject).onClick = OnFightCdClick;
            refreshTimeDList = StaticData.GetList<PvpChallengeTimesObj>();
            EventBus.Instance.Add(ArenaEvent.AddFightNum, AddFightNum);
            _commonObj = StaticData.GetData<CommonObj>(1);
        }
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 设置显示数据
        /// </summary>
        /// <param name="data"></param>
        public void SetShowItemData(AreaItem data, ArenaSelfData itemdata)
        {
            // The click handlers and ButtonCtrl read areaItem and _selfData, so this must run
            // before they can do anything useful; ButtonCtrl does nothing while areaItem is null.
            areaItem = data;
            _selfData = itemdata;
            _gradeType = itemdata.gradeType;
            _fightCD = itemdata.fightCd;
            // An icon value above 0 marks a real player; 0 or below is treated as a robot.
            if (areaItem.icon > 0)
            {
                _IsRobot = false;
            }
            else
            {
                _IsRobot = true;
            }
            InitView();
        }

        /// <summary>
        /// 初始化显示面板
        /// </summary>
        private void InitView()
        {
            // Buttons are laid out first with the cooldown respected, then the texts are filled.
            ButtonCtrl(false);
            if (_IsRobot)
            {
                _power.text = ArenaData.GetNpcPowerByRank(areaItem.rank).ToString();
            }
            else
            {
                _power.text = areaItem.power.ToString();
            }
            _playerName.text = areaItem.name;
            // A rank of 0 or below shows the "UI_pvp_weishangbang" text instead of a number.
            if (areaItem.rank > 0)
            {
                _rankNum.text = areaItem.rank.ToString();
            }
            else
            {
                _rankNum.text = TextCsv.Load("UI_pvp_weishangbang");
            }
            // The extra stat line depends on the player's own grade: flowers for FIRST, worships
            // for SECOND, hidden for any other grade.
            if (_gradeType == GradeType.FIRST)
            {
                _publicText.gameObject.SetActive(true);
                _publicNum.gameObject.SetActive(true);
                _publicText.text = TextCsv.Load("UI_pvp_flower");
                _publicNum.text = areaItem.flower.ToString();
                _publicIndex = areaItem.flower;
            }
            else if (_gradeType == GradeType.SECOND)
            {
                _publicText.gameObject.SetActive(true);
                _publicNum.gameObject.SetActive(true);
                _publicText.text = TextCsv.Load("UI_pvp_worship");
                _publicNum.text = areaItem.worship.ToString();
                _publicIndex = areaItem.worship;
            }
            else
            {
                _publicText.gameObject.SetActive(false);
                _publicNum.gameObject.SetActive(false);
                _publicIndex = 0;
            }
            // The player's own entry gets the self color when its rank is negative or above 20;
            // every other case uses the color ArenaData picks for the rank.
            if ((areaItem.rank < 0 || areaItem.rank > 20)
                && areaItem.targetId == UserManager.Instance.UserInfo.charid)
            {
                _powerText.color = _rankText.color = ArenaData.GetSelNormalColor();
            }
            else
            {
                _powerText.color = _rankText.color = ArenaData.GetArenaNormalColor(areaItem.rank);
            }
            TextureUtil.SetImageWithPng(_cupImage, GetRankIcon(), GameUIPath.Arena,null);
        }

        /// <summary>
        /// 获取排名图标
        /// </summary>
        private string GetRankIcon()
        {
            // Matches the color rule in InitView: the player's own entry with a rank below 0 or
            // above 20 gets duanIcon_06. Otherwise ranks 1, 2 and 3 each have their own icon, 4 to
            // 10 share duanIcon_04, and everything else, including 0, negatives and 11 and up,
            // falls to duanIcon_05. For example, rank 7 gives duanIcon_04 and rank 15 gives
            // duanIcon_05.
            if (areaItem.rank < 0 || areaItem.rank > 20)
            {
                if (areaItem.targetId == UserManager.Instance.UserInfo.charid)
                {
                    return "duanIcon_06";
                }
            }
            switch (areaItem.rank)
            {
                case 1:
                    return "duanIcon_01";
                case 2:
                    return "duanIcon_02";
                case 3:
                    return "duanIcon_03";
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    return "duanIcon_04";
                default:
                    return "duanIcon_05";
            }
        }

        /// <summary>
        /// 重新刷新文本倒计时
        /// </summary>
        /// <param name="lastTime"></param>
        public void CDTextCtrl(int lastTime)
        {
            // A remaining time of 0 or less stores the expired cooldown and reruns ButtonCtrl,
            // which then takes its no-cooldown branches; a positive time only updates the
            // countdown text.
            if (lastTime <= 0)
            {
                _fightCD = lastTime;
                ButtonCtrl(false);
            }
            else
            {
                _againFightCDText.text = TimeUtils.SecondsToMMSS(lastTime);
            }
        }

        /// <summary>
        /// 设置红点值
        /// </summary>
        /// <param name="value"></param>
        public void SetBtnRedDotStatus(bool value)
        {
            // Places the red dot on the challenge button at offset (52, 15).
            Assets.Scripts.utils.RedDotCreater.Instance
    .SetRedDotState(value, _tzBtn, new Vector3(52, 15), Assets.Scripts.utils.RedDotType.NormalRed);
        }
       
        /// <summary>
        /// 按钮状态管理
        /// </summary>
        void ButtonCtrl(bool ignoreCd = false)
        {
            // Decides which of the challenge, worship and flower buttons and the countdown text
            // are visible. Passing ignoreCd true treats the cooldown as finished, which is what
            // ShowFightBtn relies on.
            if (areaItem != null)
            {
                // The player's own entry hides all four controls.
                if (areaItem.targetId == UserManager.Instance.UserInfo.charid)
                {
                    _mbBtn.SetActive(false);
                    _shBtn.SetActive(false);
                    _againFightCDText.gameObject.SetActive(false);
                    _tzBtn.SetActive(false);
                    return;
                }
                // OTHER grades offer only the challenge: greyed with the countdown while _fightCD
                // is positive, enabled otherwise.
                if (_gradeType == GradeType.OTHER)
                {
                    _mbBtn.SetActive(false);
                    _shBtn.SetActive(false);
                    if (_fightCD > 0 && ignoreCd == false)
                    {
                        _againFightCDText.gameObject.SetActive(true);
                        _tzBtn.SetActive(true);
                        _tzImage.SetActive(false);
                        SetButtonType(_tzBtn, true);
                    }
                    else
                    {
                        _againFightCDText.gameObject.SetActive(false);
                        _tzBtn.SetActive(true);
                        _tzImage.SetActive(true);
                        SetButtonType(_tzBtn, false);
                    }
                }
                else if (_gradeType == GradeType.FIRST)
                {
                    _mbBtn.SetActive(false);
                    // The FIRST threshold is ranking_title of PvpRankingTitleObj row 2. A self
                    // rank below 0 or above it means the player is not qualified to challenge
                    // here.
                    int temp = StaticData.GetData<PvpRankingTitleObj>(2).ranking_title;
                    if (_selfData.rank < 0 || _selfData.rank > temp)
                    {
                        // An unqualified player sees only the flower button when the target has no
                        // flower from them yet, the player still has flowers, and the target is a
                        // real player (icon above 0).
                        if (areaItem.flowered == false && _selfData.flowerNum > 0 && areaItem.icon > 0)
                        {
                            _shBtn.SetActive(true);
                            _tzBtn.SetActive(false);
                            _againFightCDText.gameObject.SetActive(false);
                        }
                        else if (areaItem.flowered == true || _selfData.flowerNum <= 0 || areaItem.icon <= 0)
                        {
                            _shBtn.SetActive(false);
                            if (_fightCD > 0 && ignoreCd == false)
                            {
                                _shBtn.SetActive(false);
                                _tzBtn.SetActive(true);
                                _tzImage.SetActive(false);
                                _againFightCDText.gameObject.SetActive(true);
                                SetButtonType(_tzBtn, true);
                            }
                            else
                            {
                                _againFightCDText.gameObject.SetActive(false);
                                _tzBtn.SetActive(true);
                                _tzImage.SetActive(true);
                                SetButtonType(_tzBtn, true);
                            }
                        }
                    }
                    else if (_selfData.rank > 0 && _selfData.rank <= temp)
                    {
                        // A qualified player gets the normal challenge flow: greyed with the
                        // countdown while cooling down, and enabled with _tzImage once the
                        // cooldown is over or ignored.
                        if (_fightCD > 0 && ignoreCd == false)
                        {
                            _shBtn.SetActive(false);
                            _tzBtn.SetActive(true);
                            _tzImage.SetActive(false);
                            _againFightCDText.gameObject.SetActive(true);
                            SetButtonType(_tzBtn, true);
                        }
                        else
                        {
                            _againFightCDText.gameObject.SetActive(false);
                            _tzBtn.SetActive(true);
                            _shBtn.SetActive(false);
                            _tzImage.SetActive(true);
                            SetButtonType(_tzBtn, false);
                        }
                    }
                }
                else if (_gradeType == GradeType.SECOND)
                {
                    _shBtn.SetActive(false);
                    // SECOND mirrors FIRST, with worship in place of flowers. It uses row 3 of
                    // PvpRankingTitleObj as the threshold, and the target's worshiped flag and the
                    // player's worNum as the conditions.
                    int temp = StaticData.GetData<PvpRankingTitleObj>(3).ranking_title;
                    if (_selfData.rank < 0 || _selfData.rank > temp)
                    {
                        if (areaItem.worshiped == false && _selfData.worNum > 0 && areaItem.icon > 0)
                        {
                            _mbBtn.SetActive(true);
                            _tzBtn.SetActive(false);
                            _againFightCDText.gameObject.SetActive(false);
                        }
                        else if (areaItem.worshiped == true || _selfData.worNum <= 0 || areaItem.icon <= 0)
                        {
                            _mbBtn.SetActive(false);
                            if (_fightCD > 0 && ignoreCd == false)
                            {
                                _againFightCDText.gameObject.SetActive(true);
                                _tzBtn.SetActive(true);
                                _tzImage.SetActive(false);
                                SetButtonType(_tzBtn, true);
                            }
                            else
                            {
                                _tzBtn.SetActive(true);
                                _tzImage.SetActive(true);
                                _againFightCDText.gameObject.SetActive(false);
                                SetButtonType(_tzBtn, true);
                            }
                        }
                    }
                    else if (_selfData.rank > 0 && _selfData.rank <= temp)
                    {
                        _mbBtn.SetActive(false);
                        if (_fightCD > 0 && ignoreCd == false)
                        {
                            _againFightCDText.gameObject.SetActive(true);
                            _tzBtn.SetActive(true);
                            _tzImage.SetActive(false);
                            SetButtonType(_tzBtn, true);
                        }
                        else
                        {
                            _againFightCDText.gameObject.SetActive(false);
                            _tzBtn.SetActive(true);
                            _tzImage.SetActive(true);
                            SetButtonType(_tzBtn, false);
                        }
                    }
                }
            }
        }

        //--------------------------------------------------MsgAction
        /// <summary>
        /// 挑战按钮
        /// </summary>
        void OnBattleBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            FightClick();
        }

        /// <summary>
        /// 战斗逻辑
        /// </summary>
        void FightClick()
        {
            // These checks repeat ButtonCtrl's thresholds, so an unqualified player gets the
            // "Tips_pvp_unchallenge" alert with the threshold filled in instead of a fight
            // request.
            if (_gradeType == GradeType.FIRST)
            {
                int temp = StaticData.GetData<PvpRankingTitleObj>(2).ranking_title;
                if (_selfData.rank < 0 || _selfData.rank > temp)
                {
                    var errorText = TextCsv.Load("Tips_pvp_unchallenge", temp);
                    AlertPup.Instance().Alert(errorText);
                    return;
                }
            }
            else if (_gradeType == GradeType.SECOND)
            {

                int temp = StaticData.GetData<PvpRankingTitleObj>(3).ranking_title;
                if (_selfData.rank < 0 || _selfData.rank > temp)
                {
                    var errorText = TextCsv.Load("Tips_pvp_unchallenge", temp);
                    AlertPup.Instance().Alert(errorText);
                    return;
                }
            }
            // The purchase cap is the challenge_times of the last row in the challenge-times list
            // minus the free challenges. For example, with 5 free and a last row of 15, once
            // buyFightNum reaches 10 the limit dialog appears and nothing else happens.
            int freeChallengeTime = StaticData.GetData<CommonObj>(1).pvp_free_challenge;
            int maxChallengeTime = refreshTimeDList[refreshTimeDList.Count - 1].challenge_times;
            if (_selfData.buyFightNum >= maxChallengeTime - freeChallengeTime)
            {
                CommonUITool.ShowCommonDialog("title_ts", TextCsv.Load("UI_pvp_limit"));
                return;
            }
            // With no challenges left and no pvp_challenge_ticket item, the buy panel opens with
            // FightClick as its action, so the whole check runs again after buying. Holding a
            // ticket skips the panel and goes straight to the request.
            if (_selfData.fightNum <= 0)
            {
                int TicketNum = BagManager.Instance.GetItemDataByTid(
                    StaticData.GetData<CommonObj>(1).
                    pvp_challenge_ticket).num;
                if (TicketNum == 0)
                {
                    var temp = new ArenaBuyNumData();
                    temp.BuyNum = _selfData.buyFightNum;
                    temp.action = FightClick;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaBuyNum, temp);
                    return;
                }
            }
            // ArenaDataManager sends the fight with both ranks; CheckOutFightNumAction and
            // ReShowItem are handed over as callbacks for it to invoke.
            ArenaDataManager.Instance.FightClick(areaItem.targetId, _selfData.rank,
                areaItem.rank, CheckOutFightNumAction,ReShowItem);
        }

        /// <summary>
        /// 增加挑战次数
        /// </summary>
        /// <param name="se"></param>
        void AddFightNum(SimpleEvent se)
        {
            // Only the local copy in _selfData is incremented, so the next FightClick sees the
            // extra challenge without a server refresh.
            _selfData.fightNum++;
        }

        /// <summary>
        /// 膜拜按钮
        /// </summary>
        void OnWorshipBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The worship request carries only the target's id; RetMbData handles the reply.
            rq_wor fData = new rq_wor();
            fData.targetId = areaItem.targetId;
            DOAService.Instance.CallRemote<rq_wor>(Command.REQ_AREA_WOR, fData, Command.RET_AREA_WOR,
                RetMbData);
        }
        void RetMbData(byte[] msg)
        {
            // The worship reply is read as ret_flower. Retcode 0 is success, 1 only logs, and any
            // other code is ignored.
            ret_flower data = ProtobufHelper.DeSerialize<ret_flower>(msg);
            if (data.retcode == 0)
            {
                // The effect prefab is fetched and parented under this entry's transform. It
                // destroys itself on its "effect_stop" event, and is destroyed at once if
                // arenaView.State is 0 when it arrives.
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_UIArena_mobai_01.prefab",
                    (GameObject go) =>
                    {
                        SuperFunction.Instance.AddEventListener(go, "effect_stop", (SuperEvent s) =>
                        {
                            SuperFunction.Instance.RemoveEventListener(go);
                            Destroy(go);
                        });
                        go.transform.SetParent(_effectRoot, false);
                        if(ModuleVoAssemble.arenaView.State == 0)
                        {
                            SuperFunction.Instance.RemoveEventListener(go);
                            Destroy(go);
                        }
                    }, true);
                // The entry's counters are updated before ButtonCtrl so the worship button is
                // hidden. _publicIndex is bumped separately for the label because it is not reread
                // from areaItem.
                areaItem.worship += 1;
                areaItem.worshiped = true;
                ButtonCtrl();
                _publicIndex++;
                _publicNum.text = _publicIndex.ToString();
                // UpdateSecondGuild carries the target id in data so listeners can tell which
                // entry was worshiped.
                var se = new SimpleEvent(ArenaEvent.UpdateSecondGuild);
                se.data = new object[] { areaItem.targetId };
                EventBus.Instance.Dispatch(se);
                // The alert shows pvp_mobai_gold from CommonObj row 1 next to the money icon.
                AlertPup.Instance().Alert("+" + StaticData.GetData<CommonObj>(1).pvp_mobai_gold, "icon_money",
                     "Assets/UIResource/UITexture/Common/");
            }
            else if (data.retcode == 1)
            {
                SuperDebug.Log("没有次数");
            }

        }

        /// <summary>
        /// 送花按钮
        /// </summary>
        void OnFlowerBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            req_flower fData = new req_flower();
            fData.targetId = areaItem.targetId;
            DOAService.Instance.CallRemote<req_flower>(Command.REQ_AREA_FLOWER, fData, Command.RET_AREA_FLOWER,
                RetShData);
        }

        /// <summary>
        /// Same flow as RetMbData, but for flowers: the effect prefab is shown, the flowered flag
        /// and flower count are updated and ButtonCtrl reruns. The label is bumped,
        /// UpdateFristGuild is dispatched with the target id, and the pvp_songhua_gold alert is
        /// shown.
        /// </summary>
        void RetShData(byte[] msg)
        {
            ret_flower data = ProtobufHelper.DeSerialize<ret_flower>(msg);
            if (data.retcode == 0)
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_UIArena_songhua_01.prefab", (GameObject go) => {
                    SuperFunction.Instance.AddEventListener(go, "effect_stop", (SuperEvent s) =>
                    {
                        SuperFunction.Instance.RemoveEventListener(go);
                        Destroy(go);
                    });
                    go.transform.SetParent(_effectRoot, false);
                    if (ModuleVoAssemble.arenaView.State == 0)
                    {
                        SuperFunction.Instance.RemoveEventListener(go);
                        Destroy(go);
                    }
                }, true);
                areaItem.flowered = true;
                areaItem.flower += 1;
                ButtonCtrl();
                _publicIndex++;
                _publicNum.text = _publicIndex.ToString();
                var se = new SimpleEvent(ArenaEvent.UpdateFristGuild);
                se.data = new object[] { areaItem.targetId };
                EventBus.Instance.Dispatch(se);
                AlertPup.Instance().Alert("+" + StaticData.GetData<CommonObj>(1).pvp_songhua_gold, "icon_money",
                       "Assets/UIResource/UITexture/Common/");
            }
            else if (data.retcode == 1)
            {
                SuperDebug.Log("没有次数");
            }
        }

        /// <summary>
        /// 重置挑战cd面板
        /// </summary>
        void OnFightCdClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var temp = new ArenaFightNum();
            // The count passed to the cooldown panel is free challenges minus fightNum plus
            // buyFightNum. For example, 5 free, fightNum 2 and buyFightNum 1 give 4.
            temp.fightNum = _commonObj.pvp_free_challenge -
                _selfData.fightNum + _selfData.buyFightNum;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaClearFightCd, temp);
        }

        /// <summary>
        /// 检查挑战次数并执行action方法
        /// </summary>
        void CheckOutFightNumAction()
        {
            // Opens the buy panel with the current purchase count. After buying, the action
            // re-enters OnBattleBtnClick, so the sound and every FightClick check run again.
            var temp = new ArenaBuyNumData();
            temp.BuyNum = _selfData.buyFightNum;
            temp.action = ()=> {
                OnBattleBtnClick(gameObject);
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaBuyNum, temp);
        }
        /// <summary>
        /// 重新显示item挑战
        /// </summary>
        /// <param name="data"></param>
        void ReShowItem(RetBt data)
        {
            // Redraws the entry from the item in the fight result while keeping the current self
            // data, which also resets _gradeType and _fightCD from it.
            SetShowItemData(data.item, _selfData);
        }
        /// <summary>
        /// 显示挑战按钮cd判断
        /// </summary>
        public void ShowFightBtn()
        {
            // ignoreCd true makes ButtonCtrl lay out the buttons as if no cooldown were running.
            ButtonCtrl(true);
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="btn"></param>
        public void SetButtonType(GameObject btn, bool isMask)
        {
            // isMask false uses the normal sprite and enables the Button; true uses the "_a"
            // sprite and disables it. The Button toggled is _tzButton, whichever GameObject is
            // passed in.
            if (isMask == false)
            {
                TextureUtil.SetImageWithPng(btn, "btn4_normal", GameUIPath.Button, null);
                _tzButton.enabled = true;
            }
            else
            {
                TextureUtil.SetImageWithPng(btn, "btn4_normal_a", GameUIPath.Button, null);
                _tzButton.enabled = false;
            }
        }
        void OnDestroy()
        {
            // Removes the AddFightNum handler registered in Awake so the bus stops calling into a
            // destroyed entry.
            EventBus.Instance.Remove(ArenaEvent.AddFightNum, AddFightNum);
        }
        public void Dispose()
        {
        }
    }
}
