/*
 * Holds the client-side state of the archery activity (arrow count, energy, score, hit statistics,
 * kill counts, friend gifting, likes and score-award progress) and wraps every network request
 * that reads or changes it. ReqArrowStart fetches the full snapshot through SetData, and again
 * after a reconnect once InitEvent has subscribed. During play, UseArrow, HitMonster, FireResult
 * and the big-skill methods first update the local values. They then report each action through
 * ReqArrowAction, which is skipped while the activity is not opening. Most changes are announced
 * through EventBus events named ARROW_DATA_*, and the red-dot checks read the same shared state.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.timer;
using game.common.ui;
using game.modules.loading;
using game.modules.phpcount;
using game.modules.vip;
using MsgPb;
using object_dump;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// Lazily created singleton; its collections and cached configs live until Reset drops the
    /// instance.
    /// </summary>
    public class OAArrowManager
    {
        /// <summary>
        /// Backing field for Instance; set to null by Reset so that the next access builds a fresh
        /// manager.
        /// </summary>
        private static OAArrowManager m_instance;

        // 箭矢数量
        private string m_arrowCount = BCutEncrypt("0");

        // 能量
        private string m_energy = BCutEncrypt("0");

        // 积分 
        private string m_score = BCutEncrypt("0");

        /// <summary>
        /// Reads the level, monster and activity configs once, at construction. It also allocates
        /// empty collections so SetData and the request callbacks can clear and fill them without
        /// null checks.
        /// </summary>
        public OAArrowManager()
        {
            // Both the level and the activity config are read from entry 1, and every later use of
            // LevelConfig and ArrowConfig depends on it.
            LevelConfig = StaticData.GetData<ActivityArrowLevelObj>(1);
            MonsterConfigs = StaticData.GetList<ActivityArrowMonsterObj>();
            ArrowConfig = StaticData.GetData<ActivityArrowObj>(1);

            KillCount = new Dictionary<int, int>();
            AlreadySendPlayer = new List<ulong>();
            AlreadyStarPlayer = new List<ulong>();
            AlreadySendMeFriend = new List<ArrowSendMePlayer>();
            AwardCondition = new Dictionary<int, int>();
            AlreadyGetAward = new HashSet<int>();
        }

        #region Server_Data 服务器数据
        public static OAArrowManager Instance
        {
            // The first access runs the constructor; after Reset, the next access creates a new
            // manager with empty collections.
            get { return m_instance ?? (m_instance = new OAArrowManager()); }
        }

        //害怕ui界面弹出，导致外部无法控制的副作用,外部不可操控
        public bool HasAlertView { get; set; }

        /// <summary>
        /// 是否在大招中(外部会修改，只是为了防止满能量的时候连点发起操作)
        /// </summary>
        public bool IsBigSkilling { get; set; }

        /// <summary>
        /// 活动开启时间
        /// </summary>
        public int OpenTime { get; private set; }

        /// <summary>
        /// 箭矢数量
        /// </summary>
        public int ArrowCount
        {
            // Stored as transformed text rather than a plain int: the getter transforms the stored
            // string back and parses it, so the field and the getter must use the same
            // BCutEncrypt.
            get { return int.Parse(BCutEncrypt(m_arrowCount)); }
            // Stores the decimal text of the value after passing it through BCutEncrypt; a read
            // round-trips it, e.g. 12 → "12" → stored → "12" → 12.
            private set { m_arrowCount = BCutEncrypt(value.ToString()); }
        }

        /// <summary>
        /// 能量
        /// </summary>
        public int Energy
        {
            // Same round-trip scheme as ArrowCount, applied to the energy value.
            get { return int.Parse(BCutEncrypt(m_energy)); }
            private set { m_energy = BCutEncrypt(value.ToString()); }
        }

        /// <summary>
        /// 购买次数
        /// </summary>
        public int BuyTimes { get; private set; }

        /// <summary>
        /// 上次补充时间
        /// </summary>
        public int LastSupplyTime { get; private set; }

        /// <summary>
        /// 积分
        /// </summary>
        public int Score
        {
            // Same round-trip scheme as ArrowCount; += on Score reads the parsed value, adds, and
            // stores the transformed text again.
            get { return int.Parse(BCutEncrypt(m_score)); }
            private set { m_score = BCutEncrypt(value.ToString()); }
        }

        /// <summary>
        /// 射箭次数
        /// </summary>
        public int FireTimes { get; private set; }

        /// <summary>
        /// 射中次数
        /// </summary> 
        public int HitCount { get; private set; }

        /// <summary>
        /// 爆头次数
        /// </summary>
        public int HeadshotCount { get; private set; }

        /// <summary>
        /// 击杀情况
        /// 键：monster_id 值：count
        /// </summary>
        public Dictionary<int, int> KillCount { get; private set; }

        /// <summary>
        /// 重置数据
        /// </summary>
        public void Reset()
        {
            // Only clears the static reference; the current object stays usable by anyone still
            // holding it, and the next Instance call builds a new one.
            m_instance = null;
        }

        /// <summary>
        /// 好友列表已经赠送的箭矢列表
        /// </summary>
        public List<ulong> AlreadySendPlayer { get; private set; }

        /// <summary>
        /// 已经点赞过的玩家id列表
        /// </summary>
        public List<ulong> AlreadyStarPlayer { get; private set; }

        /// <summary>
        /// 已经给我送过箭的好友
        /// </summary>
        public List<ArrowSendMePlayer> AlreadySendMeFriend { get; private set; }

        /// <summary>
        /// 领奖条件记录表，键是id，值是达成条件值
        /// </summary>
        public Dictionary<int, int> AwardCondition { get; private set; }

        /// <summary>
        /// 达到条件值可以领取的奖励
        /// </summary>
        public HashSet<int> AlreadyGetAward { get; private set; }

        /// <summary>
        /// 缓存射箭关卡配置
        /// </summary>
        public ActivityArrowLevelObj LevelConfig { get; private set; }

        /// <summary>
        /// 缓存射箭怪物配置
        /// </summary>
        public List<ActivityArrowMonsterObj> MonsterConfigs { get; private set; }

        /// <summary>
        /// 缓存射箭活动配置
        /// </summary>
        public ActivityArrowObj ArrowConfig { get; private set; }

        #endregion Server_Data 服务器数据

        #region Functions 原子接口
        /// <summary>
        /// 防内存修改C#版
        /// </summary>
        public static string BCutEncrypt(string str)
        {
            // Every character is XORed with the same key, so calling the function twice returns
            // the original text; this is what lets the getters undo what the setters stored.
            char key = (char)0;
            StringBuilder sb = new StringBuilder();
            char[] chars = str.ToCharArray();
            // Works character by character, so the output always has the same length as the input,
            // and an empty input gives an empty output.
            foreach (var k in chars)
            {
                var a = (char)(k ^ key);
                sb.Append(a);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Opens the shared loading panel instead of the archery view directly; the panel preloads
        /// the asset list from GetPreLoadResource and then opens the OAArrow panel with no model.
        /// </summary>
        public void OpenArrowView()
        {
            var loadingModel = new UIAvgLoadingModel();
            loadingModel.loadingTitle = string.Empty; //不显示loading界面的几个文本
            loadingModel.loadingSubTitle = string.Empty;
            loadingModel.loadingContent = string.Empty;
            loadingModel.bgName = "loading_kunai"; //要求换一下背景
            // The preload list is computed each time the view is opened, from the cached level and
            // monster configs.
            loadingModel.preLoadAssets = GetPreLoadResource();
            loadingModel.loadOKOpenPanelVO = ModuleVoAssemble.OAArrow;
            loadingModel.loadOKPanelModel = null;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.uiAvgLoadingView, loadingModel);
        }
        /// <summary>
        /// 获取射箭资源
        /// </summary>
        /// <returns>返回路径</returns>
        private List<string> GetPreLoadResource()
        {
            // Collects every asset path the archery scene needs into one set, so a model, effect
            // or sound shared by several monsters is only loaded once.
            HashSet<string> hasSet = new HashSet<string>();
            Action<string> addAction = (path) =>
            {
                if (!hasSet.Contains(path))
                {
                    hasSet.Add(path);
                }
            };
            // The map prefab comes from the scene referenced by the level config; a missing scene
            // entry would fail here before anything is queued.
            SceneObj sceneObj = StaticData.GetData<SceneObj>(LevelConfig.scene_id);
            addAction("Assets/Prefabs/map/" + sceneObj.scene_path + ".prefab");

            //相机动画
            addAction("Assets/Prefabs/AnimationClip/Camera/ayane_dartsin.anim");
            //弓箭模型
            hasSet.UnionWith(GetModelAndAnimPath(1028, false));
            //人物动画
            hasSet.UnionWith(GetModelAndAnimPath(110011, true));//playerStand
            hasSet.UnionWith(GetModelAndAnimPath(110012, true));//playerShoot
            //怪物模型
            for (int i = 0; i < MonsterConfigs.Count; i++)
            {
                // Monster models use the default isAnimator = true, so each name in arrow_anim
                // becomes an AnimatorController path.
                hasSet.UnionWith(GetModelAndAnimPath(MonsterConfigs[i].model_id));
            }

            // 命中普通怪特效：ArrowNormalMonsterHit
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048008).name + ".prefab");
            // 打破气球特效：ArrowRuptureBalloon
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048009).name + ".prefab");
            // 命中木箱特效：ArrowBoxHit
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048010).name + ".prefab");
            // 命中金色木箱特效：ArrowGoldenBoxHit
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048011).name + ".prefab");
            // 奖励木箱击碎特效：ArrowAwardBoxBreak
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048012).name + ".prefab");
            // 花瓶爆炸特效：ArrowVaseBoomBox
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048013).name + ".prefab");
            // 任务木箱击碎特效：ArrowMissionBoxBreak
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048014).name + ".prefab");
            // 子弹爆炸特效：ArrowBombBullet
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048003).name + ".prefab");
            // 大招子弹爆炸特效：ArrowBombBigSkillBullet
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048004).name + ".prefab");
            // 营火特效：ArrowCampfire
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048005).name + ".prefab");
            // N秒奖励特效：ArrowSecondAwardEff
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048007).name + ".prefab");
            // 命中状态的特效：ArrowHitedEffect
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048018).name + ".prefab");
            // 命中爆炸的特效：ArrowGoldStrick
            addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(4048019).name + ".prefab");

            // A second pass over the monsters adds only the per-monster effects whose ids are
            // non-zero; zero means the monster has no such effect and no lookup is made.
            for (int i = 0; i < MonsterConfigs.Count; i++)
            {
                if (MonsterConfigs[i].self_eff_id != 0)
                {
                    addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(MonsterConfigs[i].self_eff_id).name + ".prefab");
                }
                if (MonsterConfigs[i].run_eff_id != 0)
                {
                    addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(MonsterConfigs[i].run_eff_id).name + ".prefab");
                }
                if (MonsterConfigs[i].jump_eff_id != 0)
                {
                    addAction("Assets/Prefabs/Effect/" + StaticData.GetData<EffectObj>(MonsterConfigs[i].jump_eff_id).name + ".prefab");
                }
            }

            // Sound paths join the sound name and its format field directly, so the format value
            // must include its own extension separator.
            for (int i = 0; i < LevelConfig.preload_sound.Length; i++)
            {
                SoundObj config = StaticData.GetData<SoundObj>(LevelConfig.preload_sound[i]);
                addAction("Assets/Prefabs/Sound/" + config.name + config.format);
            }



            // Turns the set into a list; the order comes from the HashSet and is not the insertion
            // order.
            return new List<string>(hasSet);
        }
        /// <summary>
        /// 获取模型和动作路径列表
        /// </summary>
        /// <param name="modelId">模型id</param>
        /// <param name="isAnimator">是否是动画控制器？否则是动画clip</param>
        /// <returns></returns>
        private HashSet<string> GetModelAndAnimPath(int modelId, bool isAnimator = true)
        {
            // Builds the model prefab path plus one animation path per entry in the model's
            // arrow_anim list.
            HashSet<string> hasSet = new HashSet<string>();
            Action<string> addAction = (path) =>
            {
                if (!hasSet.Contains(path))
                {
                    hasSet.Add(path);
                }
            };
            ModelObj modelObj = StaticData.GetData<ModelObj>(modelId);
            addAction("Assets/Prefabs/Characters/" + modelObj.name + ".prefab");
            foreach (var anim in modelObj.arrow_anim)
            {
                // For modelObj.name "X" and anim "run", true gives
                // AnimatorController/run.controller, while false gives
                // AnimationClip/<action_folder_name>/run.anim.
                if (isAnimator)
                {
                    addAction("Assets/Prefabs/AnimatorController/" + anim + ".controller");
                }
                else
                {
                    addAction("Assets/Prefabs/AnimationClip/" + modelObj.action_folder_name + "/" + anim + ".anim");
                }
            }
            return hasSet;
        }
        #endregion Functions 原子接口

        #region EventBus
        /// <summary>
        /// Subscribes Reconect to the reconnect event; calling it more than once adds the handler
        /// again.
        /// </summary>
        public void InitEvent()
        {
            EventBus.Instance.Add("RECONNECT_SUCCESS", Reconect);
        }

        private void Reconect(SimpleEvent obj)
        {
            // After a reconnect the snapshot is refetched only while the activity is reported
            // open, so a closed activity keeps its stale local values.
            if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_Arrow))
            {
                ReqArrowStart();
            }
        }

        #endregion EventBus

        #region Operate 网络请求
        /// <summary>
        /// Overwrites local state with the server snapshot from a start response. The per-game
        /// block (score, energy, hits, arrows, kills) is applied only when result is non-null;
        /// otherwise those values keep their previous contents. Supply time, gift lists, likes, buy
        /// count and award tables are replaced either way. All four data-change events fire at the
        /// end, even when result was null.
        /// </summary>
        private void SetData(RetArrowStart _ret)
        {
            var data = _ret.data;
            if (data.result != null)
            {
                Score = data.result.score;
                Energy = data.result.energy;
                HitCount = data.result.hit_cnt;
                HeadshotCount = data.result.crit_hit_cnt;
                ArrowCount = data.result.left_arrow_cnt;
                FireTimes = data.result.use_arrow_cnt;
                // Cleared before refilling, so monsters absent from the server list drop to no
                // entry instead of keeping old counts.
                KillCount.Clear();
                for (int i = 0; i < data.result.kill_cnt.Count; i++)
                {
                    KillCount[data.result.kill_cnt[i].id] = data.result.kill_cnt[i].count;
                }
            }
            LastSupplyTime = data.last_supply_time;
            AlreadySendPlayer.Clear();
            // Replaces the list object with the server's list; the Clear above acts on the
            // previous list before the swap.
            AlreadySendPlayer = data.send_role_id;
            AlreadySendMeFriend.Clear();
            for (int i = 0; i < data.recv_role_id.Count; i++)
            {
                // Name i is taken from _ret.recv_role_name, in parallel with data.recv_role_id, so
                // the name list must be at least as long as the id list. A sender counts as
                // already claimed when its id also appears in get_role_id.
                ArrowSendMePlayer playerInfo = new ArrowSendMePlayer(data.recv_role_id[i], _ret.recv_role_name[i], data.get_role_id.Contains(data.recv_role_id[i]));
                AlreadySendMeFriend.Add(playerInfo);
            }
            AlreadyStarPlayer.Clear();
            AlreadyStarPlayer = data.star_role_id;
            BuyTimes = data.arrow_buy_times;
            AlreadyGetAward.Clear();
            for (int i = 0; i < data.score_has_award.Count; i++)
            {
                AlreadyGetAward.Add(data.score_has_award[i]);
            }
            AwardCondition.Clear();
            // Add, not an indexer, is used here, so a duplicated award id in award_items would
            // throw.
            for (int i = 0; i < _ret.award_items.Count; i++)
            {
                AwardCondition.Add(_ret.award_items[i].id, _ret.award_items[i].right_value);
            }
            EventBus.Instance.Dispatch("ARROW_DATA_ARROW_COUNT_CHANGE");
            EventBus.Instance.Dispatch("ARROW_DATA_ENERGY_CHANGE");
            EventBus.Instance.Dispatch("ARROW_DATA_SCORE_CHANGE");
            EventBus.Instance.Dispatch("ARROW_DATA_KILL_COUNT_CHANGE");
        }

        #region 射箭阶段
        /// <summary>
        /// 射箭,每次射箭消耗1
        /// </summary>
        /// <param name="_count"></param>
        public void UseArrow(int _count)
        {
            // Arrows are only deducted outside the big skill, and only when enough remain. With
            // ArrowCount 3 and _count 1 the count becomes 2; with ArrowCount 0 nothing is deducted
            // and no count event fires.
            if (!IsBigSkilling)//使用大招时，不消耗箭矢数量
            {
                if (ArrowCount >= _count)
                {
                    ArrowCount -= _count;
                    EventBus.Instance.Dispatch("ARROW_DATA_ARROW_COUNT_CHANGE");
                }
            }
            // The fire counter and the shot report run on every call, including during the big
            // skill and when no arrow was deducted.
            FireTimes++;
            // The shot is stamped with the local time in milliseconds from OAArrowTool and sent
            // with no callback.
            ReqArrowFire((long)OAArrowTool.GetLocalTime().TotalMilliseconds, null);
        }

        /// <summary>
        /// 命中
        /// </summary>
        /// <param name="_arrowMonsterObj"></param>
        /// <param name="_part"></param>
        /// <param name="_isKill"></param>
        public void HitMonster(ActivityArrowMonsterObj _arrowMonsterObj, ArrowHitMonsterPart _part, bool _isKill)
        {
            // Non-killing hits change nothing here; kill count, energy and score are all credited
            // only on a kill.
            if (_isKill)
            {
                if (!KillCount.ContainsKey(_arrowMonsterObj.ID))
                {
                    KillCount.Add(_arrowMonsterObj.ID, 0);
                }
                KillCount[_arrowMonsterObj.ID]++;
                EventBus.Instance.Dispatch("ARROW_DATA_KILL_COUNT_CHANGE");
                if (!IsBigSkilling)//使用大招时，不消耗能量
                {
                    // Energy is clamped to [0, big_skill_maxEnergy]: with Energy 90, monster
                    // energy 20 and a max of 100, the result is 100, not 110.
                    Energy = Mathf.Clamp(Energy + _arrowMonsterObj.energy, 0, LevelConfig.big_skill_maxEnergy);
                    EventBus.Instance.Dispatch("ARROW_DATA_ENERGY_CHANGE");
                }
                //命中奖励分数
                switch (_part)
                {
                    case ArrowHitMonsterPart.ArrowMonsterHead:
                        Score += _arrowMonsterObj.special_point;
                        EventBus.Instance.Dispatch("ARROW_DATA_SCORE_CHANGE");
                        break;
                    case ArrowHitMonsterPart.ArrowMonsterBody:
                        Score += _arrowMonsterObj.normal_point;
                        EventBus.Instance.Dispatch("ARROW_DATA_SCORE_CHANGE");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 射箭结果
        /// </summary>
        /// <param name="_timestampMSec">时间戳</param>
        /// <param name="_hitResult">命中结果列表</param>
        /// <param name="_additionalScore">额外奖励积分</param>
        public void FireResult(long _timestampMSec, List<HitMonsterResult> _hitResult, int _additionalScore)
        {
            // HitCount counts shots that hit anything, so a shot that hits three monsters adds 1,
            // not 3.
            if (_hitResult.Count > 0)
            {
                HitCount++;
            }
            // The break stops at the first head hit, so HeadshotCount also rises by at most 1 per
            // shot.
            for (int i = 0; i < _hitResult.Count; i++)
            {
                if (_hitResult[i].hitPart == ArrowHitMonsterPart.ArrowMonsterHead)
                {
                    HeadshotCount++;
                    break;
                }
            }
            // Only the extra score is added to the local Score here; per-monster scores were
            // already credited by HitMonster on kills.
            if (_additionalScore > 0)
            {
                Score += _additionalScore;
                EventBus.Instance.Dispatch("ARROW_DATA_SCORE_CHANGE");
            }
            // The reported total combines the extra score with every hit's score. With
            // _additionalScore 5 and hits scoring 10 and 20, the total sent is 35, while the local
            // Score rises by only 5.
            int totalScore = _additionalScore;
            List<int> _hitMonsters = new List<int>();
            List<bool> _isHitHead = new List<bool>();
            // Builds two parallel lists, one monster id and one head flag per hit, in the order of
            // _hitResult, so the server can pair them by index.
            for (int i = 0; i < _hitResult.Count; i++)
            {
                _hitMonsters.Add(_hitResult[i].hitMonsterId);
                _isHitHead.Add(_hitResult[i].hitPart == ArrowHitMonsterPart.ArrowMonsterHead);
                totalScore += _hitResult[i].score;
            }
            ReqArrowUseResult(_timestampMSec, _hitMonsters, _isHitHead, totalScore, null);
        }
        #endregion

        #region 大招阶段

        /// <summary>
        /// 命中子弹造成的爆炸结算
        /// </summary>
        /// <param name="_score"></param>
        public void BigSkillBoomKillMonster(int _score)
        {
        }

        /// <summary>
        /// 使用大招
        /// </summary>
        public void UseBigSkill(long _timestamp)
        {
            // Energy is emptied locally before the open-skill action is sent, so the UI reflects
            // the spend at once whatever the server answers.
            Energy = 0;
            EventBus.Instance.Dispatch("ARROW_DATA_ENERGY_CHANGE");
            ReqChangeSkillStage(_timestamp, true, null);
        }
        /// <summary>
        /// 结束大招
        /// </summary>
        public void EndBigSkill(long _timestamp)
        {
            // Sends only the end action; it does not change energy or IsBigSkilling.
            ReqChangeSkillStage(_timestamp, false, null);
        }
        #endregion

        #region  协议服务器推送 1191

        /// <summary>
        /// Registers the handler for gift pushes; each push is deserialized through _Callback
        /// before NotifyArrowSend sees it.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService ns = NetService.Instance();
            ns.RegisterFeedback(Command.NOTIFY_ARROW_SEND, _Callback<NotifyArrowSend>(msg => { NotifyArrowSend(msg); }));
        }
        private void NotifyArrowSend(NotifyArrowSend _ntf)
        {
            // Each push appends a new unclaimed entry without checking for an existing one, so
            // repeated pushes from the same player add duplicates.
            ArrowSendMePlayer playerInfo = new ArrowSendMePlayer(_ntf.role_id, _ntf.name, false);
            AlreadySendMeFriend.Add(playerInfo);
            EventBus.Instance.Dispatch("ARROW_DATA_SOME_ONE_SEND_ME_CHANGE");
        }
        #endregion
        #endregion Operate 网络请求

        #region Request 客户端请求函数

        /// <summary>
        /// 请求开始射箭
        /// </summary>
        /// <param name="_callback"></param>
        public void ReqArrowStart(Action _callback = null)
        {
            // Two replies are awaited: the start snapshot and the activity info. Each decrements
            // the counter, and only the second one to arrive, in either order, reports the score
            // and invokes _callback.
            int tempIndex = 2;//请求2个接口
            RetArrowStart _ret = null;
            Action callback = delegate
            {
                tempIndex--;
                if (tempIndex > 0)
                {
                    return;
                }
                // Runs after both replies, even when the start request failed, so the reported
                // score may be the value from before this request.
                PhpCountManager.Instance.ArrowTotalScore(Score);
                if (_callback != null)
                {
                    _callback.Invoke();
                }
            };
            ReqArrowStart msg = new ReqArrowStart();
            System.Action<RetArrowStart> mCallback = delegate (RetArrowStart _ret_)
            {
                if (_ret_.retcode == 0)
                {
                    //保存数据
                    _ret = _ret_;
                    // SetData runs only on retcode 0; on failure local state is left as it was,
                    // but callback() below still counts the reply.
                    SetData(_ret);
                }
                else
                {
                    SuperDebug.LogErrorFormat("RetArrowStart,请求开始射箭失败，错误码:{0}", _ret_.retcode);
                }
                callback();
            };
            _Send(Command.REQ_ARROW_START, msg, Command.RET_ARROW_START, _Callback<RetArrowStart>(mCallback));
            // OpenTime updates only on ret_code 0, and IsCanSupply later compares it with the
            // supply window start.
            OperateActivityManager.Instance.ReqOAInfo(DynamicActivityId.DynamicActivity_Arrow, (_ret_) =>
            {
                if (_ret_.ret_code == 0)
                {
                    OpenTime = _ret_.time_beg;
                }
                callback();
            });
        }

        /// <summary>
        /// 请求记录射箭动作
        /// </summary>
        public void ReqArrowAction(List<ArrowAction> _actionList, System.Action<RetArrowAction> _callback)
        {
            //活动未开启不处理同步数据请求
            if (!OperateActivityManager.Instance.OAIsOpening(DynamicActivityId.DynamicActivity_Arrow))
            {
                return;
            }
            ReqArrowAction msg = new ReqArrowAction();
            msg.action.AddRange(_actionList);
            System.Action<RetArrowAction> cb = delegate (RetArrowAction _ret)
            {
                // Any non-zero retcode shows an alert, logs the dumped actions and returns the
                // player to the main view. The caller's callback still runs afterwards with the
                // failed result.
                if (_ret.retcode != 0)
                {
                    AlertPup.Instance().AlertOfTextID("UI_Common_Text_216");
                    string msgDesc = dumper.object_to_string(_actionList);
                    SuperDebug.LogErrorFormat("ReqArrowAction,请求同步动作失败，错误码:{0},reqMsg：{1}", _ret.retcode, msgDesc);
                    //同步请求失败就回主城
                    WrapViewManager.Instance.WrapView(EFuncUnlockType.JGameMain);
                }
                if (_callback != null)
                {
                    _callback(_ret);
                }
            };

            _Send(Command.REQ_ARROW_ACTION, msg, Command.RET_ARROW_ACTION, _Callback(cb));
        }

        /// <summary>
        /// 射箭
        /// </summary>
        /// <param name="_timestampMSec">时间戳</param>
        /// <param name="_callback">回调</param>
        public void ReqArrowFire(long _timestampMSec, System.Action<RetArrowAction> _callback)
        {
            // Wraps a single Shot_Arrow action with its timestamp into the list form that
            // ReqArrowAction sends.
            List<ArrowAction> actionslist = new List<ArrowAction>();
            ArrowAction action = new ArrowAction();
            action.timestamp_msec = _timestampMSec;
            action.type = ArrowActionType.ArrowActionType_Shot_Arrow;
            actionslist.Add(action);
            ReqArrowAction(actionslist, _callback);
        }

        /// <summary>
        /// 射箭结果
        /// </summary>
        /// <param name="_timestampMSec">命中时间戳</param>
        /// <param name="_hitMonsters">命中的怪物id列表</param>
        /// <param name="_isHitHead">是否命中怪物头部</param>
        /// <param name="_totalScore">总积分</param>
        /// <param name="_callback">回调</param>
        public void ReqArrowUseResult(long _timestampMSec, List<int> _hitMonsters, List<bool> _isHitHead, int _totalScore, System.Action<RetArrowAction> _callback)
        {
            List<ArrowAction> actionslist = new List<ArrowAction>();
            ArrowAction action = new ArrowAction();
            action.timestamp_msec = _timestampMSec;
            action.type = ArrowActionType.ArrowActionType_Use_Arrow_Result;
            // monster_id and is_crit_hit are appended in the same order, so index i in each
            // describes the same hit.
            action.monster_id.AddRange(_hitMonsters);
            action.is_crit_hit.AddRange(_isHitHead);
            action.score = _totalScore;
            actionslist.Add(action);
            // Captured so the callback can skip the score report when the shot earned nothing.
            int totalScore = _totalScore;
            Action<RetArrowAction> callback = delegate (RetArrowAction _ret)
            {
                if (_ret.retcode == 0)
                {
                    // The score report uses the current local Score, and only after the server
                    // accepted a result with a positive total.
                    if (totalScore > 0)
                    {
                        PhpCountManager.Instance.ArrowTotalScore(Score);
                    }
                }
                if (_callback != null)
                {
                    _callback(_ret);
                }
            };
            ReqArrowAction(actionslist, callback);
        }

        /// <summary>
        /// 发送改变大招阶段请求
        /// </summary>
        /// <param name="_timestampMSec">时间戳</param>
        /// <param name="_callback"></param>
        public void ReqChangeSkillStage(long _timestampMSec, bool _isOpen, System.Action<RetArrowAction> _callback)
        {
            List<ArrowAction> actionslist = new List<ArrowAction>();
            ArrowAction action = new ArrowAction();
            action.timestamp_msec = _timestampMSec;
            // Maps the flag to the open-skill or end-skill action type; both go through the same
            // action channel as shots.
            if (_isOpen)
            {
                action.type = ArrowActionType.ArrowActionType_Open_Skill;
            }
            else
            {
                action.type = ArrowActionType.ArrowActionType_End_Skill;
            }
            actionslist.Add(action);
            ReqArrowAction(actionslist, _callback);
        }

        /// <summary>
        /// 请求结束射箭游戏
        /// </summary>
        /// <param name="_callback">回调</param>
        public void ReqArrowEnd(System.Action<RetArrowEnd> _callback = null)
        {
            ReqArrowEnd msg = new ReqArrowEnd();
            // Passes the end reply through unchanged; no local state is touched when the game
            // ends.
            System.Action<RetArrowEnd> cb = delegate (RetArrowEnd ret)
            {
                if (_callback != null)
                {
                    _callback(ret);
                }
            };
            _Send(Command.REQ_ARROW_END, msg, Command.RET_ARROW_END, _Callback(cb));
        }

        /// <summary>
        /// 请求领取补给
        /// </summary>
        /// <param name="_req">补给请求</param>
        /// <param name="_callback">回调</param>
        public void ReqArrowSupply(ReqArrowSupply _req, System.Action<RetArrowSupply> _callback)
        {
            System.Action<RetArrowSupply> cb = delegate (RetArrowSupply ret)
            {
                if (ret.retcode == 0)
                {
                    // On success the supply time is the server clock at reply time, not a value
                    // from the response, and the arrow count is taken from the server.
                    LastSupplyTime = ServerTime.Instance.GetTime();
                    ArrowCount = ret.left_arrow_cnt;
                    EventBus.Instance.Dispatch("ARROW_DATA_ARROW_COUNT_CHANGE");
                }
                if (_callback != null)
                {
                    _callback.Invoke(ret);
                }
            };
            _Send(Command.REQ_ARROW_SUPPLY, _req, Command.RET_ARROW_SUPPLY, _Callback(cb));
        }

        /// <summary>
        /// 请求赠送好友箭
        /// </summary>
        /// <param name="_req">赠送好友箭请求结构</param>
        /// <param name="_callback">回调</param>
        public void ReqArrowSend(ReqArrowSend _req, System.Action<RetArrowSend> _callback)
        {
            System.Action<RetArrowSend> cb = delegate (RetArrowSend ret)
            {
                if (ret.retcode == 0)
                {
                    // Only the single target from the request is marked as gifted; the list is
                    // what HaveCanSendArrowFriend checks against.
                    AlreadySendPlayer.Add(_req.role_id);
                    EventBus.Instance.Dispatch("ARROW_DATA_SINGLE_SEND_SUCCEED");
                }
                if (_callback != null)
                {
                    _callback(ret);
                }
            };
            _Send(Command.REQ_ARROW_SEND, _req, Command.RET_ARROW_SEND, _Callback(cb));
        }

        /// <summary>
        /// 请求排行榜
        /// </summary>
        /// <param name="_req">请求排行榜</param>
        /// <param name="_callback">回调</param>
        public void ReqArrowRank(ReqArrowRank _req, System.Action<RetArrowRank> _callback)
        {
            // Rewrites the ranking reply before handing it on. When the player is ranked, its own
            // entry is refreshed with local name, icon, VIP level and score. When it is absent and
            // the local score beats the last entry, the last entry is replaced by the player. The
            // list is then re-sorted, and all ranks and self_rank are turned into 1-based
            // positions.
            System.Action<RetArrowRank> cb = delegate (RetArrowRank ret)
            {
                // An unranked reply is left as it is apart from the 1-based renumbering below.
                if (ret.self_rank == -1)
                {
                    //未上榜
                }
                else
                {
                    if (ret.items.Count > 0)
                    {
                        //自己在榜上（取最新数据，防止积分变动取的是数据库记录的积分和排名）
                        bool hasFind = false;
                        int i;
                        for (i = 0; i < ret.items.Count; i++)
                        {
                            if (ret.items[i].role_id == UserManager.Instance.UserInfo.charid)
                            {
                                ret.items[i].name = UserManager.Instance.UserInfo.charname;
                                ret.items[i].icon = UserManager.Instance.UserInfo.icon;
                                ret.items[i].vip = VipDataManager.Instance.VipLevel;
                                ret.items[i].score = Instance.Score;
                                hasFind = true;
                                break;
                            }
                        }
                        // Indexing the last element is safe because this branch runs only when
                        // items is non-empty.
                        int end = ret.items.Count - 1;
                        //若不在榜上，而且积分比排行榜最后一名高，替换最后一名为自己的最新数据
                        if (!hasFind && Instance.Score > ret.items[end].score)
                        {
                            ArrowRankItem item = new ArrowRankItem();
                            item.role_id = UserManager.Instance.UserInfo.charid;
                            item.name = UserManager.Instance.UserInfo.charname;
                            item.icon = UserManager.Instance.UserInfo.icon;
                            item.vip = VipDataManager.Instance.VipLevel;
                            item.score = Instance.Score;
                            // The replacement keeps the rank of the entry it displaces, which
                            // Compare uses to break score ties.
                            item.rank = ret.items[end].rank;
                            ret.items[end] = item;
                        }
                        // Example: entries scoring 100, 80 and 50 with a local score of 90 not on
                        // the list. The 50 entry becomes the player, sorting gives 100, 90, 80,
                        // and the player ends with self_rank 1, which becomes 2 below.
                        ret.items.Sort((x, y) => { return Compare(x, y); });
                        //修改排行榜和自己排名
                        for (i = 0; i < ret.items.Count; i++)
                        {
                            // Ranks are written 0-based here; if the player is not in the list,
                            // self_rank keeps the server's value.
                            ret.items[i].rank = i;
                            if (ret.items[i].role_id == UserManager.Instance.UserInfo.charid)
                            {
                                ret.self_rank = i;
                            }
                        }
                    }
                }
                // Shifts self_rank by one only when the player is ranked; -1 stays -1.
                if (ret.self_rank != -1)
                {
                    ret.self_rank = ret.self_rank + 1;
                }
                // Every entry's rank is rewritten as its position plus one, in whatever order the
                // list now has.
                for (int i = 0; i < ret.items.Count; i++)
                {
                    ret.items[i].rank = i + 1;
                }
                // self_result is cleared before the reply reaches the callback.
                ret.self_result = null;
                if (_callback != null)
                {
                    _callback(ret);
                }
            };
            _Send(Command.REQ_ARROW_RANK, _req, Command.RET_ARROW_RANK, _Callback(cb));
        }
        /// <summary>
        /// Orders by score from high to low and breaks ties by lower previous rank first; equal
        /// score and rank compare as 0.
        /// </summary>
        private int Compare(ArrowRankItem x, ArrowRankItem y)
        {
            if (x.score != y.score)
            {
                return y.score <= x.score ? -1 : 1;
            }
            else
            {
                if (x.rank != y.rank)
                {
                    return x.rank <= y.rank ? -1 : 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 点赞或取消点赞 
        /// </summary>
        /// <param name="_req">请求点赞结构</param>
        /// <param name="_callback">回调</param>
        public void ReqArrowSendStar(ReqArrowSendStar _req, System.Action<RetArrowSendStar> _callback)
        {
            System.Action<RetArrowSendStar> cb = delegate (RetArrowSendStar _ret)
            {
                if (_ret.retcode == 0)
                {
                    // On success, is_star adds the role id and otherwise removes it. Add does not
                    // check for an existing entry, so a repeated like adds a duplicate, and Remove
                    // drops only one occurrence.
                    if (_req.is_star)
                    {
                        AlreadyStarPlayer.Add(_req.role_id);
                    }
                    else
                    {
                        AlreadyStarPlayer.Remove(_req.role_id);
                    }
                }
                else
                {
                    SuperDebug.LogErrorFormat("ReqArrowRecv,请求领取箭矢失败，错误码:{0}", _ret.retcode);
                }
                if (_callback != null)
                {

                    _callback(_ret);
                }
            };
            _Send(Command.REQ_ARROW_SEND_STAR, _req, Command.RET_ARROW_SEND_STAR, _Callback(cb));
        }

        /// <summary>
        /// 领取好友赠送箭
        /// </summary>
        /// <param name="_req">请求玩家id集合</param>
        /// <param name="_callback">回调</param>
        public void ReqArrowRecv(ReqArrowRecv _req, System.Action<RetArrowRecv> _callback)
        {
            System.Action<RetArrowRecv> cb = delegate (RetArrowRecv _ret)
            {
                if (_ret.retcode == 0)
                {
                    // Marks each role id the server reports as claimed, then takes the remaining
                    // arrow count from the reply rather than adding locally.
                    for (int i = 0; i < _ret.get_role_id.Count; i++)
                    {
                        SetSendMePlayerAlreadGet(_ret.get_role_id[i]);
                    }
                    ArrowCount = _ret.left_arrow_cnt;
                    EventBus.Instance.Dispatch("ARROW_DATA_ARROW_COUNT_CHANGE");
                }
                else
                {
                    SuperDebug.LogErrorFormat("ReqArrowRecv,请求领取箭矢失败，错误码:{0}", _ret.retcode);
                }
                if (_callback != null)
                {
                    _callback(_ret);
                }
            };
            _Send(Command.REQ_ARROW_RECV, _req, Command.RET_ARROW_RECV, _Callback(cb));
        }
        /// <summary>
        /// Marks only the first entry matching the id; duplicates added by pushes stay unclaimed
        /// and still count toward AlreadySendMeFriend.Count.
        /// </summary>
        private void SetSendMePlayerAlreadGet(ulong _playerId)
        {
            for (int i = 0; i < AlreadySendMeFriend.Count; i++)
            {
                if (AlreadySendMeFriend[i].playerId == _playerId)
                {
                    AlreadySendMeFriend[i].isGet = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 请求随机赠送箭矢
        /// </summary>
        /// <param name="_callback"></param>
        public void ReqArrowSendRandom(ReqArrowSendRandom _req, System.Action<RetArrowSendRandom> _callback)
        {
            System.Action<RetArrowSendRandom> cb = delegate (RetArrowSendRandom _ret)
            {
                if (_ret.retcode == 0)
                {
                    // Appends every role id the server picked at random, so later checks treat
                    // those friends as already gifted.
                    for (int i = 0; i < _ret.role_id.Count; i++)
                    {
                        AlreadySendPlayer.Add(_ret.role_id[i]);
                    }
                }
                else
                {
                    SuperDebug.LogErrorFormat("ReqArrowSendRandom,请求随机赠送箭矢失败，错误码:{0}", _ret.retcode);
                }
                if (_callback != null)
                {
                    _callback(_ret);
                }
            };
            _Send(Command.REQ_ARROW_SEND_RANDOM, _req, Command.RET_ARROW_SEND_RANDOM, _Callback(cb));
        }

        /// <summary>
        /// 请求购买箭矢
        /// </summary>
        /// <param name="_count"></param>
        /// <param name="_callback"></param>
        public void ReqArrowBuy(int _count, System.Action<RetArrowBuy> _callback)
        {
            // The request is sent with no fields set; _count is not placed in the message.
            ReqArrowBuy msg = new ReqArrowBuy();
            System.Action<RetArrowBuy> cb = delegate (RetArrowBuy _ret)
            {
                if (_ret.retcode == 0)
                {
                    // BuyTimes is incremented locally on success, while the arrow count comes from
                    // the server reply.
                    BuyTimes++;
                    ArrowCount = _ret.left_arrow_cnt;
                    EventBus.Instance.Dispatch("ARROW_DATA_ARROW_COUNT_CHANGE");
                }
                if (_callback != null)
                {
                    _callback(_ret);
                }
            };
            _Send(Command.REQ_ARROW_BUY, msg, Command.RET_ARROW_BUY, _Callback(cb));
        }
        #endregion Request 客户端请求函数

        /// <summary>
        /// 请求领取达标奖励
        /// </summary>
        /// <param name="_index"></param>
        /// <param name="_callback"></param>
        public void ReqGetAward(int _index, System.Action<RetDynamicActivityGetAward> _callback)
        {
            System.Action<RetDynamicActivityGetAward> cb = delegate (RetDynamicActivityGetAward ret)
            {
                if (ret.ret_code == 0)
                {
                    // The claimed award index is recorded only on success, which removes it from
                    // IsCanGetAward.
                    AlreadyGetAward.Add(_index);
                }
                if (_callback != null)
                {
                    _callback(ret);
                }
            };
            ReqDynamicActivityGetAward msg = new ReqDynamicActivityGetAward();
            // The activity id sent to the generic award request is fixed here rather than taken
            // from DynamicActivityId.
            msg.activity_id = 48;
            msg.index = _index;
            OperateActivityManager.Instance.ReqGetOAItemAward(msg, cb);
        }

        #region Network 网络 
        /// <summary>
        /// Adapts a typed handler to the raw byte callback the network layer expects. The bytes are
        /// deserialized as T first; if parsing yields null, the error is logged and the typed
        /// handler is not called.
        /// </summary>
        private System.Action<byte[]> _Callback<T>(System.Action<T> cb)
        {
            return delegate (byte[] data)
            {
                T msg = ProtobufHelper.DeSerialize<T>(data);
                if (msg == null)
                {
                    SuperDebug.LogError("message parse error! message type : " + typeof(T).ToString());
                    return;
                }
                if (cb != null)
                {
                    cb(msg);
                }
            };
        }

        /// <summary>
        /// Sends through DOAService when an instance exists; otherwise it only logs, nothing is
        /// sent and no callback will ever run.
        /// </summary>
        private void _Send<T>(Command c2sId, T data, Command s2cId, System.Action<byte[]> delega)
        {
            DOAService s = DOAService.Instance;
            if (s != null)
            {
                s.CallRemote<T>(c2sId, data, s2cId, delega);
            }
            else
            {
                SuperDebug.LogError("OA Manager network connection failed!");
            }
        }
        #endregion Network 网络

        /// <summary>
        /// 检查红点
        /// </summary>
        /// <returns></returns>
        public bool CheckRedDot()
        {
            // 活动没开
            if (!OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_Arrow))
            {
                return false;
            }
            //点击OA按钮去掉红点
            if (OperateActivityManager.Instance.InquireServerOARedInitState(DynamicActivityId.DynamicActivity_Arrow))
            {
                return true;
            }
            // 有奖励可以领取
            if (IsCanGetAward())
            {
                return true;
            }
            // 有好友赠送的箭
            if (IsCanGetFirendSendArrow())
            {
                return true;
            }
            // 有补给
            if (IsCanSupply())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算是否有可领取的奖励
        /// </summary>
        /// <returns></returns>
        public bool IsCanGetAward()
        {
            // Returns true for the first unclaimed award whose threshold the score meets. With
            // conditions {1:100, 2:300}, award 1 claimed and Score 350, award 2 makes the result
            // true.
            foreach (var item in AwardCondition)
            {
                if (AlreadyGetAward.Contains(item.Key))
                {
                    continue;
                }
                if (Score >= item.Value)
                {
                    return true; ;
                }
            }
            return false;
        }

        /// <summary>
        /// 是否可以领取补给
        /// </summary>
        public bool IsCanSupply()
        {
            int currTime = ServerTime.Instance.GetTime();
            DateTime currTimeObj = TimeUtils.GetTime(currTime);
            // Looks up the supply window that applies to the current server time.
            ActivityArrowObj.ArrowSupplyTimeInterval nearest = ArrowConfig.GetSupplyTimeInterval(currTimeObj);
            // Supply counts as already handled when the last supply falls inside that window, or
            // when the activity opened after the window began. The result is the negation, so only
            // an unused window that started while the activity was open shows as available.
            bool hasSupplyAward = nearest.IsContain(Instance.LastSupplyTime) || Instance.OpenTime > TimeUtils.ConvertDateTimeInt(nearest.min);
            return !hasSupplyAward;
        }

        /// <summary>
        /// 计算是否有可领取的好友赠送的箭矢
        /// </summary>
        /// <returns></returns>
        public bool IsCanGetFirendSendArrow()
        {
            int alreadyCount = GetFriendSendMeArrowAlreadyGetCount();
            // Both limits must leave room. With receive_arrow_limit 5, three senders and three
            // already claimed, the result is false because no unclaimed sender remains.
            return alreadyCount < ArrowConfig.receive_arrow_limit && alreadyCount < AlreadySendMeFriend.Count;
        }

        /// <summary>
        /// 获取好友已经赠送过来的箭的数量
        /// </summary>
        /// <returns></returns>
        public int GetFriendSendMeArrowAlreadyGetCount()
        {
            // Counts claimed entries, including any duplicate entries that were marked.
            int alreadyCount = 0;
            for (int i = 0; i < AlreadySendMeFriend.Count; i++)
            {
                if (AlreadySendMeFriend[i].isGet)
                {
                    alreadyCount++;
                }
            }
            return alreadyCount;
        }

        /// <summary>
        /// 是否还有好友可以赠送箭矢
        /// </summary>
        /// <returns></returns>
        public bool HaveCanSendArrowFriend()
        {
            // True as soon as any friend's id is missing from AlreadySendPlayer; an empty friend
            // list returns false.
            List<RelationInfo> friendList = FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_Friend);
            for (int i = 0; i < friendList.Count; i++)
            {
                if (!AlreadySendPlayer.Contains(friendList[i].extend_info.base_info.id))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
