/*
 * Drives the guild treasure hunt screen for one area, switching between an idle setup state and an
 * active or finished hunt based on whether the model's hero id is non-zero. Open reads the area
 * config, fills the award list and map, then calls SetState, which toggles widgets, starts the
 * countdown and shows the hero via SetHero. The hero picker and the time/income widget report back
 * through callbacks that update the chosen hero and the patrol choice. Starting, ending and
 * time-out requests to GuildManager each update m_model.MsgData and then call Open again to
 * redraw.
 */
namespace game.modules.guild.guildTreasure.treasureInfo
{
    using System;
    using System.Collections.Generic;
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using jalvonia.game.common.utils;
    using game.common.info.data;
    using game.common.ui.events;
    using game.data;
    using game.modules.bag;
    using game.modules.guild.common;
    using game.modules.gamemain;
    using game.modules.guild.guildTreasure.common;
    using SRF;
    using UnityEngine;
    using UnityEngine.UI;
    using game.modules.phpcount;

    public class GuildTreasureHuntInfoView : ViewBase
    {
        [UIChild("Text_log_time_num")]
        private Text m_textTime;
        [UIChild("Image_time_currency")]
        private GameObject m_imgCurrency;
        [UIChild("Text_time_currency_num")]
        private Text m_textCurrencyNum;
        [UIChild("btn_treasure")]
        private GameObject m_btnTreasure;

        [UIChild("Image_map")]
        private Image m_imgMap;
        [UIChild("btn_add")]
        private GameObject m_btnAdd;
        [UIChild("btn_ins")]
        private GameObject m_btnIntruduce;
        [UIChild("cell_model")]
        private GameObject m_cellModel;

        [UIChild("super_list")]
        private SuperList m_superList;
        [UIChild("Image_hero")]
        private GameObject m_imgHero;
        [UIChild("Panel_treasure_state")]
        private GameObject m_treasureState;
        [UIChild("Image_treasuring")]
        private GameObject m_imgTreasuring;
        [UIChild("Image_has_treasured")]
        private GameObject m_imgHasTreasured;

        [UIChild("Panel_log")]
        private WGTreasureHuntLog m_widgetLog;
        [UIChild("Panel_time")]
        private WGTreasureHuntChooseType m_widgetChooseType;
        [UIChild("Panel_ins")]
        private WGTreasureHuntMapInfo m_widgetAreaIntruduce;

        [UIChild("HeroTrans")]
        private Transform m_heroTrans;
        private GameObject m_heroModel;
        private GameObject m_objEffect;

        private GuildTreasureHuntModel m_model;

        /// <summary>
        /// The time and income choices start at 1, the same defaults the choose-type widget holds,
        /// and are combined as time*10+income to form the patrol config id.
        /// </summary>
        private int m_currentChooseTime = 1;
        private int m_currentChooseInCome = 1;
        /// <summary>
        /// Hero picked for the next hunt; 0 means none, which blocks the start request.
        /// </summary>
        private int m_currentChooseHero;

        /// <summary>
        /// Accumulates frame time so the countdown drops by one second at a time.
        /// </summary>
        private float m_oneSecond;
        private bool m_needTiming;
        private int m_leftTime;

        [UIChild("btn_get")]
        private GameObject m_btnGet;
        [UIChild("btn_no_get")]
        private GameObject m_btnNoGet;
        [UIChild("Panel_cd")]
        private GameObject m_panelCD;
        [UIChild("Panel_need")]
        private GameObject m_panelNeedRes;

        /// <summary>
        /// Each assignment also rewrites the on-screen clock, so the text always matches the stored
        /// seconds.
        /// </summary>
        public int LeftTime
        {
            get
            {
                return m_leftTime;
            }
            set
            {
                m_leftTime = value;
                m_textTime.text = TimeUtils.SecondsToHHMMSS(m_leftTime);
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnAdd).onClick = OnBtnAddClicked;
            UIEventListener.Get(m_imgHero).onClick = OnImgHeroClicked;
            UIEventListener.Get(m_btnIntruduce).onClick = OnBtnIntruduceClicked;
            UIEventListener.Get(m_btnTreasure).onClick = OnBtnTreasureClicked;
            UIEventListener.Get(m_btnGet).onClick = OnBtnGetClicked;

            // The widget raises this whenever either tab changes, which keeps the cost display in
            // step with the choice.
            m_widgetChooseType.OnReqTreasure += OnReqTreasureCallback;
        }

        private void Update()
        {
            // The countdown runs only after SetState has enabled it for an active hunt with time
            // remaining.
            if (!m_needTiming || LeftTime == 0)
            {
                return;
            }

            m_oneSecond += Time.deltaTime;

            if (m_oneSecond < 1)
            {
                return;
            }

            // Accumulation restarts from zero, so one tick happens per frame that crosses a whole
            // second.
            m_oneSecond = 0;

            LeftTime -= 1;

            // On reaching zero the timer stops itself and asks the server for fresh state instead
            // of switching the view locally.
            if (LeftTime == 0)
            {
                m_needTiming = false;
                OnTimeIsUp();
            }
        }

        // Use this for initialization
        private void Start()
        {
            m_cellModel.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // Only a GuildTreasureHuntModel is accepted; any other model is logged and the screen
            // is left unchanged.
            m_model = model as GuildTreasureHuntModel;
            if (m_model == null)
            {
                GuildDebug.LogError("数据类型错误：" + model);
                return;
            }

            SocietyTreasureAreaObj dataInfo = StaticData.GetData<SocietyTreasureAreaObj>(m_model.MsgData.area_id);

            if (dataInfo == null)
            {
                GuildDebug.LogClientNomal("配置表没有错误！");
                return;
            }

            //设置简介模块关闭
            m_widgetAreaIntruduce.Back();

            //设置奖励列表
            List<TreasureAwardData> listAward = new List<TreasureAwardData>();
            // Each award entry is "itemId%flag"; for example "1001%1" becomes item 1001 with a
            // count of 0, flagged as high probability because the second part equals "1".
            for (int i = 0; i < dataInfo.hang_get_awardtype.Length; i++)
            {
                TreasureAwardData data = new TreasureAwardData();
                string[] temp = dataInfo.hang_get_awardtype[i].Split('%');
                ItemData itemData = new ItemData(int.Parse(temp[0]), 0);
                data._itemData = itemData;
                data.highProbility = temp[1].Equals("1");
                listAward.Add(data);
            }

            m_superList.SetData(listAward);

            //设置地图
            TextureUtil.SetImageWithPng(m_imgMap.gameObject
                                            , dataInfo.treasure_background
                                            , GameUIPath.LoadBg
                                            , () =>
                                            {
                                                m_imgMap.SetNativeSize();
                                            });

            // A previous finish effect is removed so reopening does not stack effects on the map.
            if (m_objEffect != null)
            {
                UnityEngine.Object.Destroy(m_objEffect);
            }

            //判断是否有英雄
            //没有英雄
            SetState(m_model.MsgData.hero_id != 0);
            m_imgMap.transform.localScale = m_model.MsgData.hero_id == 0 ? Vector3.one : new Vector3(0.7f, 0.7f, 0.7f);
            m_imgMap.transform.localPosition = m_model.MsgData.hero_id == 0 ? new Vector3(0, -5f, 0) : new Vector3(70f, 0, 0);
        }

        //没查过英雄：0  查过了英雄：1
        private void SetState(bool haveHero)
        {
            m_btnAdd.SetActive(!haveHero);
            m_imgHero.SetActive(haveHero);
            m_treasureState.SetActive(haveHero);
            m_imgTreasuring.SetActive(m_model.MsgData.left_time > 0);
            m_imgHasTreasured.SetActive(m_model.MsgData.left_time <= 0);
			m_widgetChooseType.SetActive(!haveHero);
            m_panelCD.SetActive(haveHero);
            m_panelNeedRes.SetActive(!haveHero);
            m_btnGet.SetActive(haveHero);
            m_btnNoGet.SetActive(haveHero);
            m_btnTreasure.SetActive(!haveHero);
            m_btnTreasure.SetActive(!haveHero);

            if (haveHero)
            {
                m_widgetLog.Open(m_model.MsgData.left_time, m_model.MsgData.award);

                // Timing is enabled only while time remains, so a finished hunt shows 00:00:00
                // without ticking.
                m_needTiming = m_model.MsgData.left_time > 0; 
                LeftTime = m_model.MsgData.left_time;

                m_btnGet.SetActive(m_model.MsgData.left_time <= 0);
                m_btnNoGet.SetActive(m_model.MsgData.left_time > 0);
                //设置英雄
                SetHero(m_model.MsgData.hero_id);
                m_currentChooseHero = m_model.MsgData.hero_id;

                //如果寻宝完成则出现特效
                if (m_model.MsgData.left_time <= 0)
                {
                    SocietyTreasureAreaObj areaData = StaticData.GetData<SocietyTreasureAreaObj>(m_model.MsgData.area_id);
                    if (areaData == null)
                    {
                        GuildDebug.LogClientNomal("配置表没有错误！");
                        return;
                    }
                    var config = StaticData.GetData<EffectObj>(areaData.treasure_background_effect_id);
                    GameObjectFactory.Instance.GetGameObject(
                        "Assets/Prefabs/Effect/" + config.name + ".prefab",
                        go =>
                        {
                            go.transform.SetParent(m_imgMap.transform);
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Vector3.one;
                            m_objEffect = go;
                        }, true);
                }
            }
            else
            {
                m_widgetLog.Back();
            }
        }

        /// <summary>
        /// The chosen hero is cleared and its 3D model destroyed, so the next Open starts without a
        /// leftover selection.
        /// </summary>
        public override void Close()
        {
            m_currentChooseHero = 0;
            if (m_heroModel != null && m_heroModel != null)
            {
                UnityEngine.Object.Destroy(m_heroModel.gameObject);
                m_heroModel = null;
            }

            base.Close();
        }

        /// <summary>
        /// Stopping the timer first prevents Update from ticking or firing a time-out request after
        /// leaving; navigation then goes back to the guild wharf view.
        /// </summary>
        public override void Back()
        {
            m_needTiming = false;
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JGuildWharf);
        }

        private void OnBtnTreasureClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // A hero must be chosen before the cost check or the request.
            if (m_currentChooseHero == 0)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_57"));
                return;
            }

            int patro = m_currentChooseTime * 10 + m_currentChooseInCome;

            SocietyTreasureAreaPatrolObj configData = StaticData.GetData<SocietyTreasureAreaPatrolObj>(patro);

            // patrol_cost holds the item id at index 0 and the required amount at index 1;
            // currency items are counted through the observed resource value, other items through
            // their bag count.
            ItemData data = BagManager.Instance.GetItemDataByTid(configData.patrol_cost[0]);
            int currentNum = 0;
            if (data.itemObj.type_big == (int)game.common.BagEnum.EItemBigType.ECURRENCY)
            {
                currentNum = BagClassifyData.GetResouceObserveNum((ResouceTypeObserveType)data.itemObj.type_small_subset);
            }
            else
            {
                currentNum = data.num;
            }
            if (currentNum < configData.patrol_cost[1])
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_186", TextCsv.Load(data.itemObj.item_name)));
                return;
            }

            GuildDebug.LogClientNomal("请求寻宝");
            MsgPb.ReqConsortiaTreasureStart msg = new MsgPb.ReqConsortiaTreasureStart();
            msg.area_id = m_model.MsgData.area_id;
            msg.hero_id = m_currentChooseHero;
            msg.patrol_id = m_currentChooseTime * 10 + m_currentChooseInCome;

            GuildManager.Instance.ReqGuildTreasureStart(msg, retCallback =>
            {
                GuildDebug.LogServiceNomal("请求寻宝服务器返回结果类型：retcode = " + retCallback.retcode);

                //这些弹框信息文本配置表上没有，使用前台的说俺
                switch ((ETreasureRetType)retCallback.retcode)
                {
                    // Retcodes map by position onto ETreasureRetType, so 0 means success.
                    case ETreasureRetType.Success:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntInfoText1);
                        m_model.MsgData.hero_id = m_currentChooseHero;
                        // The local state is updated without waiting for a refresh: for example, a
                        // time choice of 2 gives 2*4*3600 = 28800 seconds left, and the cleared
                        // award marks the hunt as new.
                        m_model.MsgData.left_time = m_currentChooseTime * 4 * 3600;
                        m_model.MsgData.award = null;
                        PhpCountManager.Instance.WharfSearchBox(
                            GuildManager.Instance.ID,
                            m_model.MsgData.area_id,
                            m_currentChooseInCome,
                            m_currentChooseTime);

                        if (data.itemObj.type_small_subset == (int)ResouceTypeObserveType.Diamond)
                        {
                            // 玩家使用钻石寻宝
                            PhpCountManager.Instance.DiamondCost(
                                (int)SpendWay.GuildWharf,
                                configData.patrol_cost[1]);
                        }

                        // Reopening with the updated model switches the screen into the
                        // active-hunt state and starts the countdown.
                        Open(m_model);
                        break;
                    case ETreasureRetType.GuildInexistence:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case ETreasureRetType.AreaLock:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntInfoText2);
                        break;
                    case ETreasureRetType.HeroIsWorking:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntInfoText3);
                        break;
                    case ETreasureRetType.NoConfig:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntInfoText4);
                        break;
                    // A locked function uses the same alert text as a locked area.
                    case ETreasureRetType.FuncLock:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntInfoText2);
                        break;
                }
            });
        }

        private void OnBtnAddClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("加号被点击");
            //打开选择英雄界面
            OpenChooseHeroView();
        }

        /// <summary>
        /// Changing the hero is allowed only while no hunt is running; the current choice is passed
        /// so the picker preselects it.
        /// </summary>
        private void OnImgHeroClicked(GameObject obj)
        {
            if (m_model.MsgData.hero_id != 0)
            {
                return;
            }

            //打开选择英雄界面
            OpenChooseHeroView(m_currentChooseHero);
        }

        /// <summary>
        /// A selectHeroId of 0 leaves the picker on its first entry.
        /// </summary>
        private void OpenChooseHeroView(int selectHeroId = 0)
        {
            GuildTreasureChooseHeroModel model = new GuildTreasureChooseHeroModel();
            model.OnChooseHeroComplete = OnChooseHeroCompleteCallback;
            model.selectHeroId = selectHeroId;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildTreasureChooseHero, model);
        }

        private void OnBtnIntruduceClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("简介按钮点击");

            SocietyTreasureAreaObj contribution =
                 StaticData.GetData<SocietyTreasureAreaObj>(m_model.MsgData.area_id);

            m_widgetAreaIntruduce.Open(
                TextCsv.Load(contribution.area_name),
                TextCsv.Load(contribution.area_desc));
        }

        private void OnBtnGetClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            //请求结束寻宝
            GuildDebug.LogClientNomal("请求结束寻宝");
            MsgPb.ReqConsortiaTreasureEnd msg = new MsgPb.ReqConsortiaTreasureEnd();
            msg.area_id = m_model.MsgData.area_id;

            // The hero id is sent along with the area so the manager knows which hero is ending
            // its hunt.
            GuildManager.Instance.ReqGuildTreasureEnd(msg, m_model.MsgData.hero_id, retCallback =>
            {
                GuildDebug.LogServiceNomal("请求结束寻宝返回结果retcode=" + retCallback.retcode);
                if (retCallback.retcode != 0)
                {
                    GuildDebug.LogError("请求结束寻宝结果失败！");
                    return;
                }

                //合并相同道具
                List<ItemData> itemDataList = new List<ItemData>();
                Dictionary<int, ItemData> dictIds = new Dictionary<int, ItemData>();
                MsgPb.Award award = m_model.MsgData.award;

                for (int i = 0; i < award.item_awards.Count; i++)
                {
                    int tmpId = award.item_awards[i].item_id;
                    int tmpNum = award.item_awards[i].num;
                    if (dictIds.ContainsKey(tmpId))
                    {
                        dictIds[tmpId].num += tmpNum;
                    }
                    else
                    {
                        ItemData data = new ItemData(tmpId, tmpNum);
                        dictIds.Add(tmpId, data);
                        itemDataList.Add(data);
                    }
                }

                // 打点
                // 获取所有道具ID
                Dictionary<string, int> itemIds = new Dictionary<string, int>();
                // The analytics payload is keyed by the item id as a string.
                foreach (var pair in dictIds)
                {
                    itemIds.Add(pair.Key.ToString(), pair.Value.itemid);
                }

                // 发送 寻宝 奖励
                PhpCountManager.Instance.TreasureReward(
                    GuildManager.Instance.ID,
                    m_model.MsgData.area_id,
                    m_currentChooseInCome,
                    itemIds);

                //打开获得物品列表
                UIAcquireGoodsModel acquireModel = new UIAcquireGoodsModel();
                acquireModel.itemList = itemDataList;
                acquireModel.dataType = DataType.ITEM;
                // The screen resets only after the player closes the rewards panel.
                acquireModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, acquireModel);
            });
        }

        /// <summary>
        /// Called by the choose-type widget with the selected time and income tabs; for example,
        /// time 2 and income 3 look up patrol config 23, and its cost item's icon and amount are
        /// shown.
        /// </summary>
        private void OnReqTreasureCallback(int timeType, int joinType)
        {
            m_currentChooseTime = timeType;
            m_currentChooseInCome = joinType;

            int patroId = m_currentChooseTime * 10 + m_currentChooseInCome;
            SocietyTreasureAreaPatrolObj obj = StaticData.GetData<SocietyTreasureAreaPatrolObj>(patroId);
            TextureUtil.SetImageWithPng(m_imgCurrency, StaticData.GetData<ItemObj>(obj.patrol_cost[0]).item_icon, GameUIPath.GoodsIcon, null);
            m_textCurrencyNum.text = obj.patrol_cost[1].ToString();
        }

        /// <summary>
        /// The fresh list is searched for this screen's area, and only a match replaces the model
        /// data and reopens; an empty list or no match leaves the screen stopped at zero.
        /// </summary>
        private void OnTimeIsUp()
        {
            //请求获取数据刷新界面
            GuildDebug.LogClientNomal("请求公会寻宝数据");
            MsgPb.ReqConsortiaTreasureInfo msgGuildTreasureInfo = new MsgPb.ReqConsortiaTreasureInfo();
            GuildManager.Instance.ReqGuildTreasureInfo(msgGuildTreasureInfo, retCallback =>
            {
                if (retCallback.items.Count <= 0)
                {
                    GuildDebug.LogClientNomal("没有开启任何地图！");
                    return;
                }
                for (int i = 0; i < retCallback.items.Count; i++)
                {
                    if (retCallback.items[i].area_id == m_model.MsgData.area_id)
                    {
                        m_model.MsgData = retCallback.items[i];
                        Open(m_model);
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Clearing the hero and time returns the area to its idle state, so the next Open shows
        /// the setup widgets again.
        /// </summary>
        private void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            m_model.MsgData.hero_id = 0;
            m_model.MsgData.left_time = 0;

            Open(m_model);
        }

        /// <summary>
        /// Only the selection and the model preview change here; the hunt itself starts only when
        /// the treasure button is pressed.
        /// </summary>
        private void OnChooseHeroCompleteCallback(HeroData data)
        {
            m_currentChooseHero = data.ID;
            m_btnAdd.SetActive(false);
            m_imgHero.SetActive(true);
            SetHero(data.ID);
        }

        private void SetHero(int heroId)
        {
            if (m_heroModel != null)
            {
                UnityEngine.Object.Destroy(m_heroModel.gameObject);
                m_heroModel = null;
            }

            // The hero must be present in HeroDataDic, since the model comes from its current
            // fashion data.
            ModelObj modelObj = HeroDataManager.Instance.HeroDataDic[heroId].fashionData.Model;
            game.common.roleFactory.RoleFactory.Instance.GetRole<MainRole>(
                modelObj,
                AnimationClipType.ui,
                go =>
                {
                    // The role loads asynchronously; if this panel is no longer open when it
                    // arrives, the object is destroyed instead of being attached to a hidden view.
                    if (ModuleVoAssemble.guildTreasureHuntInfo.State != (int)EPanelState.Open)//被销毁了
                    {
                        UnityEngine.Object.Destroy(go);
                        return;
                    }
                    go.transform.SetParent(m_heroTrans, false);
                    go.transform.localScale = new Vector3(50, 50, 50);
                    go.transform.localEulerAngles = new Vector3(0, 180f, 0);
                    go.SetLayerRecursive(LayerMask.NameToLayer("Default"));

                    MainRole role = go.GetComponent<MainRole>();
                    role.PlayAnim("idle");
                    m_heroModel = go;
                }, false);

            HeroCameraObj heroCamera = StaticData.GetData<HeroCameraObj>(heroId);
            // The camera entry must hold nine floats: position at 0–2, rotation at 3–5 and scale
            // at 6–8; a shorter entry logs and returns before the map is moved.
            if (heroCamera.hero_sociaty_treasure.Length < 9)
            {
                GuildDebug.LogError("英雄镜头配置错误 配置表：hero_camera ID :" + heroId);
                return;
            }

            float[] transform = heroCamera.hero_sociaty_treasure;

            m_heroTrans.localPosition = new Vector3(transform[0], transform[1], transform[2]);
            // The rotation is set in world space, while the position and scale are set relative to
            // the parent.
            m_heroTrans.eulerAngles = new Vector3(transform[3], transform[4], transform[5]);
            m_heroTrans.localScale = new Vector3(transform[6], transform[7], transform[8]);

            m_imgMap.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            m_imgMap.transform.localPosition = new Vector3(70f, 0, 0);
        }

        /// <summary>
        /// The order must match the server's retcode numbers, 0 through 5, because responses are
        /// cast directly to this enum.
        /// </summary>
        private enum ETreasureRetType
        {
            Success,
            GuildInexistence,   //公会不存在
            AreaLock,           //区域未解锁
            HeroIsWorking,      //英雄正在寻宝
            NoConfig,           //配置表没有该配置
            FuncLock
        }
    }
}
