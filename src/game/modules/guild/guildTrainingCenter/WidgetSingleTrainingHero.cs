/*
 * Runs one seat in the guild training scene. It manages a 3D object on the HeroLayer: an empty
 * anchor, a lock effect, a hero model or an empty-seat prefab, together with a robot model placed
 * 1.1 units behind it on z. A UI panel is repositioned every frame over that object's screen
 * position. Init must run first: it stores the config, creates the anchor, loads the robot and
 * subscribes to HeroExpChange. Setup then switches between the locked view with unlock conditions
 * and the occupied view with hero stats. RemoveAll undoes Init. A hero's "pose_hit" animation
 * event makes the robot play a hit reaction with one of two effects. Clicking the hero broadcasts
 * HERO_CLICKED_CALL_BACK; buying raises ReqUnlockArea after a confirmation dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.publicTools;
using AssemblyCSharp;
using SRF;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.common;
using game.common.effect;
using game.common.ui;
using game.common.ui.events;
using game.common.roleFactory;
using game.modules.gamemain;
using game.modules.vip;
using game.data;

namespace game.modules.guild.guildTrainingCenter
{
    /// <summary>
    /// 单个训练位置场景，挂载在这个位置的英雄上
    /// </summary>
    public class WidgetSingleTrainingHero : MonoBehaviour
    {
        #region UI成员

        [UIChildAttribute("hero_node")]
        private GameObject m_heroNode;              // 英雄节点

        [UIChildAttribute("Panel_lv")]
        private GameObject m_heroPropertyNode;      // 英雄属性显示节点

        [UIChildAttribute("Text_name")]
        private Text m_textName;                    // 文本：名字

        [UIChildAttribute("Text_lv")]
        private Text m_textLevel;                   // 文本：等级

        [UIChildAttribute("Panel_exp")]
        private Slider m_sliderHeroExp;             // 滑动条：英雄经验

        [UIChildAttribute("Text_exp_num")]
        private Text m_textExp;                     // 文本：经验

        [UIChildAttribute("comp_level")]
        private GameObject m_compLevel;             // 经验进度显示

        [UIChildAttribute("Text_max_level")]
        private GameObject m_textFullLevel;         // 满级显示

        #endregion

        #region 数据成员

        /// <summary>
        /// Replaced on every Setup call. It may be null, in which case the seat is hidden.
        /// </summary>
        private TrainHeroData m_heroTrainData;      // 英雄数据
        /// <summary>
        /// Whatever object currently marks the seat: the empty anchor from Init, the lock effect,
        /// or a loaded hero or empty-seat prefab. Update tracks it, and RemoveHero destroys it.
        /// </summary>
        private GameObject m_heroModel;             // 英雄模型
        private RobotController m_robot;            // 机器人
        private SocietyTrainObj m_configData;       // 列表数据
        private readonly float m_waitTime = 4f;     // 机器人检查等待时长
        /// <summary>
        /// Because Setup also resets this to 3 and the threshold is 4, the first animation plays
        /// about one second after the panel is open.
        /// </summary>
        private float m_currentTime = 3f;           // 机器人时间记录，初始3秒保证开始就会动作
        /// <summary>
        /// -1 means no hero model has been built. Setup skips a rebuild when the incoming hero_id
        /// equals this, and RemoveAll resets it so the next Setup rebuilds.
        /// </summary>
        private int HeroId = -1;                    // 记录上次配置的英雄ID
        /// <summary>
        /// Each of the two effects is destroyed before a new one of the same kind is played, so at
        /// most one instance of each is tracked.
        /// </summary>
        EffectUnit m_robotEffect1;                  // 特效1
        EffectUnit m_robotEffect2;                  // 特效2
        #endregion

        #region 锁住显示节点

        [UIChildAttribute("Panel_gm")]
        private GameObject m_buyNode;               // 解锁节点

        [UIChildAttribute("Image_currency")]
        private GameObject m_imgCurrency;           // 解锁购买图标

        [UIChildAttribute("Text_currency_num")]
        private Text m_textCurrencyNum;             // 解锁购买数量

        [UIChildAttribute("btn_gm")]
        private GameObject m_btnBuy;                // 解锁按钮

        [UIChildAttribute("Panel_lock")]
        private GameObject m_lockNode;              // 锁定节点

        [UIChildAttribute("Text_lock_explain")]
        private Text m_textUnlockCondition;         // 解锁条件说明文本

        [UIChildAttribute("Text_xl_num")]
        private Text m_textXLnum;                   // 个人经验加成数量

        #endregion

        #region 回调函数
        /// <summary>
        /// The event name for hero clicks. The event data is [TrainObj.ID, TrainningHeros].
        /// </summary>
        public static string HERO_CLICKED_CALL_BACK = "HERO_CLICKED_CALL_BACK";
        public delegate void DReqUnlockArea(TrainHeroData data);
        /// <summary>
        /// Raised only after the player confirms the buy dialog, and it carries the seat's current
        /// data.
        /// </summary>
        public event DReqUnlockArea ReqUnlockArea;
        #endregion

        #region 接口函数

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(SocietyTrainObj obj)
        {
            m_configData = obj;
            // The empty "hero" object placed at the seat position serves as m_heroModel, so Update
            // can place the panel before Setup loads a real object. The first Setup removes it.
            m_heroModel = new GameObject("hero");
            m_heroModel.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
            m_heroModel.SetLayerRecursive(LayerMask.NameToLayer("Default"));
            // model_position must hold at least three values, read as x, y, z.
            m_heroModel.transform.position = new Vector3(obj.model_position[0], obj.model_position[1], obj.model_position[2]);
            // 加载机器人
            this.SetRobot(new Vector3(obj.model_position[0], obj.model_position[1], obj.model_position[2] - 1.1f), (go) =>
            {
                m_robot = go;
                m_robot.PlayAnim("standby");
            });

            // Paired with the Remove call in RemoveAll.
            EventBus.Instance.Add("HeroExpChange", OnHeroExpChange);
        }

        /// <summary>
        /// 释放掉英雄
        /// </summary>
        public void RemoveAll()
        {
            // Reset first so that a later Setup with the same hero reloads its model.
            HeroId = -1;
            RemoveHero();
            RemoveRobot();
            RemoveEffect();
            EventBus.Instance.Remove("HeroExpChange", OnHeroExpChange);
        }

        /// <summary>
        /// 设置显示
        /// </summary>
        public void Setup(TrainHeroData data)
        {
            m_heroTrainData = data;
            m_currentTime = 3f;
            // Null data hides the whole seat and returns early, leaving any loaded models
            // untouched.
            this.gameObject.SetActive(data != null);
            if (data == null)
                return;

            // A null TrainInfo means the seat is locked. The lock panel shows and the clickable
            // hero node hides.
            m_lockNode.SetActive(data.TrainInfo == null);
            // Stats show only for a real hero. A seat with TrainInfo but hero_id 0 keeps a
            // clickable node without stats.
            m_heroPropertyNode.SetActive(data.TrainInfo != null && data.TrainInfo.hero_id > 0);
            m_heroNode.SetActive(data.TrainInfo != null);
            // award_cd is divided by 60 with integer division, so 300 becomes 5 and 90 becomes 1.
            m_textXLnum.text = TextCsv.Load("UI_society_contribute19", data.TrainObj.exp_award, data.TrainObj.award_cd / 60);

            if (data.TrainInfo == null)
            {
                // 上锁
                RemoveHero();
                // The lock effect becomes m_heroModel inside the factory callback, so Update
                // tracks it and a later RemoveHero destroys it.
                SetLock(new Vector3(m_configData.model_position[0], m_configData.model_position[1], m_configData.model_position[2]));

                // 检测购买节点是否需要显示
                SetLockAndBuyNode();
            }
            else
            {
                // 赋值时判断是否需要重置model
                if (data.TrainInfo.hero_id == HeroId)
                {
                    // An unchanged hero keeps its loaded model and running animation. Stats are
                    // not redrawn on this path; OnHeroExpChange handles that.
                    return;
                }

                if (m_heroModel != null)
                {
                    RemoveHero();
                }

                // Recorded before the model finishes loading, so a repeated Setup with the same id
                // returns early instead of loading a second model.
                HeroId = data.TrainInfo.hero_id;
                SetHeroNode();
                m_buyNode.SetActive(false);
            }
        }
        #endregion

        #region mono函数

        /// <summary>
        /// 检测面板是否已经被打开
        /// </summary>
        public bool isUIOpen { get; set; }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_heroNode).onClick = OnHeroClicked;
            UIEventListener.Get(m_btnBuy).onClick = OnBtnBuyPosClicked;
        }

        private void Update()
        {
            if (m_heroModel == null)
                return;
            // Converts the model's world position into the local space of CanvasUi1 using the main
            // camera. The panel is then offset by +40, +100 canvas units.
            Vector2 wordPos = PublicTools.WorldPositionToCanvasPosition(Camera.main, DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>(), m_heroModel.transform.position);
            transform.localPosition = new Vector2(wordPos.x + 40, wordPos.y + 100);

            // 如果UI没有打开，就不做动画
            if (isUIOpen == false)
                return;

            // 英雄行为动画
            MainRole role = m_heroModel.GetComponent<MainRole>();
            // Only a hero loaded through RoleFactory carries MainRole. The anchor, lock effect and
            // empty-seat prefab stop here.
            if (role == null)
                return;
            if (m_currentTime < m_waitTime)
            {
                m_currentTime += Time.deltaTime;
            }
            else
            {
                m_currentTime = 0;
                // The integer overload of Random.Range excludes the upper bound, so this yields 0
                // or 1 and picks attack or minskill with equal odds every 4 seconds.
                int random = UnityEngine.Random.Range(0, 2);
                role.PlayAnim(random == 0 ? "attack" : "minskill");
            }
        }

        #endregion

        #region 逻辑函数

        private void OnHeroExpChange(SimpleEvent even)
        {
            // The event data is ignored. Stats are redrawn only when a hero occupies the seat.
            if (m_heroTrainData != null && m_heroTrainData.TrainInfo != null && m_heroTrainData.TrainInfo.hero_id > 0)
                SetHeroPropertyNode();
        }

        /// <summary>
        /// 设置是否现实解锁、购买按钮
        /// </summary>
        private void SetLockAndBuyNode()
        {
            string lockTips = string.Empty;
            // The level and VIP requirements are checked independently, and both tips are
            // appended. If level 30 and VIP 2 are both unmet, the text holds both messages one
            // after the other.
            bool lockResult = true;

            SocietyTrainObj trainObj = m_heroTrainData.TrainObj;
            if (trainObj.room_unlock_playerlv > UserManager.Instance.UserInfo.level)
            {
                lockResult = false;
                lockTips = string.Format(GuildTextConst.SingleTrainningHeroText1, m_heroTrainData.TrainObj.room_unlock_playerlv);
            }

            if (trainObj.room_unlock_viplv > VipDataManager.Instance.VipLevel)
            {
                lockResult = false;
                lockTips += string.Format(GuildTextConst.SingleTrainningHeroText2, m_heroTrainData.TrainObj.room_unlock_viplv);
            }

            // 设置文本内容
            m_textUnlockCondition.text = lockTips;

            // 设根买节点显示
            m_buyNode.SetActive(lockResult);
            // The buy node shows only when both requirements are met. Otherwise only the condition
            // text remains.
            if (lockResult == false)
                return;

            // 设置货币和价格显示
            TextureUtil.SetImageWithPng(m_imgCurrency, UICommonString.GetCurrencyIconName((CurrencyType)int.Parse(trainObj.unlock_money[0])), GameUIPath.Common);

            m_textCurrencyNum.text = trainObj.unlock_money[1];
        }

        private void SetHeroNode()
        {
            // The position comes from the seat's TrainObj rather than the config given to Init.
            float[] position = m_heroTrainData.TrainObj.model_position;
            this.SetHeroObj(m_heroTrainData.TrainInfo.hero_id, new Vector3(position[0], position[1], position[2]));
            SetHeroPropertyNode();
        }

        private void SetHeroPropertyNode()
        {
            if (m_heroTrainData.TrainInfo.hero_id <= 0)
            {
                m_heroPropertyNode.SetActive(false);
                return;
            }

            // Guards the dictionary lookup below. A missing hero logs an error and hides the
            // stats.
            if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(m_heroTrainData.TrainInfo.hero_id))
            {
                GuildDebug.LogError("该英雄不存在！id = " + m_heroTrainData.TrainInfo.hero_id);
                m_heroPropertyNode.SetActive(false);
                return;
            }

            HeroData heroData = HeroDataManager.Instance.HeroDataDic[m_heroTrainData.TrainInfo.hero_id];
            if (heroData == null)
                return;

            HeroLevelExpObj expObj = StaticData.GetData<HeroLevelExpObj>(heroData.GetLevelId());
            // Exactly one of the progress widget or the full-level label shows, based on whether
            // exp is below exp_all.
            m_compLevel.SetActive(heroData.heroInfoAll.hero.exp < (ulong)expObj.exp_all);
            m_textFullLevel.SetActive(heroData.heroInfoAll.hero.exp >= (ulong)expObj.exp_all);

            GuildDebug.LogClientNomal("currentExp = " + heroData.heroInfoAll.hero.exp);
            GuildDebug.LogServiceNomal("maxExp = " + expObj.exp_all);

            m_textLevel.text = string.Format(TextCsv.Load("UI_ArenaTheirRanks_4") + "{0}", heroData.Level);
            // Same arithmetic as the card: with exp_now 200, exp_all 1000 and exp 900, the text is
            // "100/200" and the slider is 0.5.
            m_textExp.text = (expObj.exp_now - (expObj.exp_all - (int)heroData.heroInfoAll.hero.exp)) + "/" + expObj.exp_now;
            m_sliderHeroExp.value = 1f * (expObj.exp_now - (expObj.exp_all - (int)heroData.heroInfoAll.hero.exp)) / expObj.exp_now;
            QualityFameBigObj qualityObj = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId());
            string heroName = TextCsv.Load(heroData.heroObj.name);
            if (qualityObj.quality_star != 0)
            {
                heroName += string.Format("+{0}", qualityObj.quality_star);
            }
            // The name colour here comes from quality_colour in the quality row, not from the
            // hero's aptitude.
            m_textName.text = UICommonString.GetTextWithQualityColor((ItemQualityType)qualityObj.quality_colour, heroName);
        }

        private void OnHeroClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("英雄被点击");
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            SimpleEvent ed = new SimpleEvent(HERO_CLICKED_CALL_BACK);
            ed.data = new object[2];
            // Index 0 is the seat config ID and index 1 is the seat's TrainningHeros, read in that
            // order by listeners.
            ed.data[0] = m_heroTrainData.TrainObj.ID;
            ed.data[1] = m_heroTrainData.TrainningHeros;
            EventBus.Instance.Dispatch(ed);
        }

        private void OnBtnBuyPosClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The unlock request is raised only from the dialog's confirm action, and only when a
            // handler is attached.
            CommonUITool.ShowCommonDialog("text_common_lovetips", TextCsv.Load("UI_packet_makesure_1"), string.Empty, () =>
            {
                if (ReqUnlockArea != null)
                {
                    ReqUnlockArea(m_heroTrainData);
                }
            });
        }

        /// <summary>
        /// 上锁
        /// </summary>
        private void SetLock(Vector3 pos, System.Action<GameObject> callback = null)
        {
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIDailyTrainingPrefab_suo.prefab", (go) =>
            {
                go.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                go.transform.position = pos;
                go.transform.localScale = Vector3.one;
                go.SetLayerRecursive(LayerMask.NameToLayer("Default"));
                // The lock effect takes the m_heroModel slot, so Update follows it like a hero.
                m_heroModel = go;
                if (callback != null)
                {
                    callback(go);
                }
            }, true);
        }

        /// <summary>
        /// 设置机器人
        /// </summary>
        private void SetRobot(Vector3 position, System.Action<RobotController> callback = null)
        {
            ModelObj modelObj = StaticData.GetData<ModelObj>(4001);
            RoleFactory.Instance.GetRole<RobotController>(modelObj, AnimationClipType.guildRobot, (go) =>
            {
                go.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                go.transform.position = position;
                // Hero models also use this 1.2 scale; the empty-seat prefab uses 1.5.
                go.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                go.SetLayerRecursive(LayerMask.NameToLayer("Default"));
                if (callback != null) 
                {
                    callback(go.GetComponent<RobotController>());
                }
            }, false);
        }

        /// <summary>
        /// 设置英雄素材
        /// </summary>
        private void SetHeroObj(int id, Vector3 position, System.Action<GameObject> callback = null)
        {
            // An id of 0 or less, or one missing from HeroDataDic, loads an empty-seat prefab
            // instead of a hero.
            if (id > 0 && HeroDataManager.Instance.HeroDataDic.ContainsKey(id))
            {
                // The model is chosen from the hero's own data, and the dictionary entry is read
                // again inside the callback to set up the role.
                ModelObj modelObj = HeroDataManager.Instance.HeroDataDic[id].ModelObj;
                RoleFactory.Instance.GetRole<MainRole>(modelObj, AnimationClipType.guildTrain, (go) =>
                {
                    go.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                    go.transform.position = position;
                    go.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    // Heroes are turned 180 degrees on y, while the empty-seat prefab is turned
                    // 90.
                    go.transform.localEulerAngles = new Vector3(0,180,0);
                    go.SetLayerRecursive(LayerMask.NameToLayer("Default"));
                    MainRole mainRole = go.GetComponent<MainRole>();
                    mainRole.setDataForGuildTrain(HeroDataManager.Instance.HeroDataDic[id]);
                    mainRole.PlayAnim("standby");
                    m_heroModel = go;
                    // Links the hero's hit pose to the robot's reaction. RemoveHero removes the
                    // listener again.
                    SuperFunction.Instance.AddEventListener(m_heroModel, "pose_hit", onHeroHitCallback);
                    if (callback != null)
                    {
                        callback(go);
                    }
                }, false);
            }
            else
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/kong.prefab", (go) =>
                {
                    go.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                    go.transform.position = position;
                    go.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    go.transform.localEulerAngles = new Vector3(0, 90, 0);
                    go.SetLayerRecursive(LayerMask.NameToLayer("Default"));
                    m_heroModel = go;
                    if (callback != null)
                    {
                        callback(go);
                    }
                }, true);
            }
        }

        private void RemoveHero()
        {
            if (m_heroModel != null)
            {
                MainRole mainRole = m_heroModel.GetComponent<MainRole>();
                if (mainRole != null) {
                    mainRole.Dispose();
                }
                // Unity defers Destroy until the end of the frame, so the listener removal just
                // after it still receives the same object.
                Destroy(m_heroModel.gameObject);
                SuperFunction.Instance.RemoveEventListener(m_heroModel, "pose_hit", onHeroHitCallback);
                m_heroModel = null;
            }
        }

        private void RemoveRobot()
        {
            if (m_robot != null)
            {
                // The controller is disposed before its GameObject is destroyed.
                m_robot.Dispose();
                UnityEngine.Object.Destroy(m_robot.gameObject);
                m_robot = null;
            }
        }

        private void RemoveEffect()
        {
            if (m_robotEffect1 != null)
                m_robotEffect1.Destroy();
            if (m_robotEffect2 != null)
                m_robotEffect2.Destroy();
        }

        /// <summary>
        /// On each hero hit, the robot plays injure and one of two effects is chosen with equal
        /// odds. The previous effect of that kind is destroyed first, and the new instance is
        /// stored when its load callback runs.
        /// </summary>
        private void onHeroHitCallback(SuperEvent obj)
        {
            if (m_robot != null)
            {
                m_robot.PlayAnim("injure");
                int random = Random.Range(0, 2);
                if (random == 0)
                {
                    if (m_robotEffect1 != null)
                        m_robotEffect1.Destroy();
                    EffectManager.Instance.PlayEffect(
                        1520199,
                        m_robot.gameObject,
                        null,
                        null,
                        (go) =>
                        {
                            m_robotEffect1 = go;
                        }
                    );
                }
                else
                {
                    if (m_robotEffect2 != null)
                        m_robotEffect2.Destroy();

                    EffectManager.Instance.PlayEffect(
                        1520299,
                        m_robot.gameObject
                        , null,
                        null,
                        (go) =>
                        {
                            m_robotEffect2 = go;
                        });
                }
            }
        }
        #endregion
    }
}
