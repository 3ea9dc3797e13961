/*
 * Shows one guild boss level: the boss portrait and text, the configured rewards, the shared boss
 * HP, the player's remaining challenges and the rival guilds' progress, and lets the player claim
 * the reward, sweep or start a manual fight. Open loads the static level config and calls
 * RefreshUI, which asks the server for the level's current state; only that reply enables claiming
 * and challenging. The sweep and the detail request both go through GuildManager, and closing the
 * sweep result calls RefreshUI again. A manual fight stores the level data in GuildManager and
 * raises its battling flag, which GuildBossFinishController reads and clears when the battle ends.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.ui.events;
using game.data;
using game.modules.loading;
using game.modules.phpcount;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;
using game.CsvObj;

namespace game.modules.guild.guildbosslevel
{
    /// <summary>
    /// Panel model passed to Open; Data carries the level ID and the boss's last known remaining
    /// HP, which RefreshUI overwrites from each server reply.
    /// </summary>
    public class GuidBossFightModel : PanelModelBase
    {
        public GuildBossLevelData Data { get; set; }
    }

    public class GuildBossFightView : ViewBase
    {
        /// <summary>
        /// Server return codes for the mission detail request; RefreshUI casts retcode to this, so
        /// any value outside these members matches no case and the reply is ignored.
        /// </summary>
        private enum ERetInfoType
        {
            Success = 0,
            Nonentity,
            Lock
        }

        /// <summary>
        /// Server return codes for the reward claim; an unlisted code shows nothing.
        /// </summary>
        private enum ERetReqAwardType
        {
            Success = 0,
            Nonentity,
            NoPass,
            HasGot
        }

        /// <summary>
        /// Server return codes for starting a manual battle; each failure case maps to its own
        /// alert text.
        /// </summary>
        public enum ERetMopUpType
        {
            Success = 0,
            Nonentity,
            Lock,
            HasPass,
            NoChallengeTimes,
            SystemLock,
            NoCofig,
            NoLineUp
        }

        [UIChild("Image_boss")]
        private Image m_imgBoss;

        [UIChild("Text_boss")]
        private Text m_textBossDialog;

        [UIChild("Slider1")]
        private Slider m_sliderBossHp;

        [UIChild("Text_pragress1")]
        private Text m_textSliderValue;

        [UIChild("Text_name")]
        private Text m_textBossName;

        [UIChild("Text_jieshao")]
        private Text m_textBossIntroduce;

        [UIChild("btn_shpm")]
        private GameObject m_btnDamageRank;

        [UIChild("Text_tzcs_num")]
        private Text m_textChallengeTime;

        /// <summary>
        /// One reward slot per transform; Awake creates exactly this many BossRuleItem instances
        /// and parents one under each.
        /// </summary>
        [UIList("Image_icon", 1, 3)]
        private List<Transform> m_awardTrans;

        [UIChild("Btn_lq")]
        private GameObject m_btnAward;

        [UIChild("Btn_tzsc")]
        private GameObject m_btnChallengeThree;

        [UIChild("Btn_kstz")]
        private GameObject m_btnBeginFight;

        /// <summary>
        /// Rival guild rows; RefreshUI shows as many as the server sends, up to this list's length,
        /// and hides the rest.
        /// </summary>
        [UIList("Panel_guild_", 1, 3)]
        private List<SingleGuildState> m_listRankGuildInfo;

        [UIChild("Panel_guild_info")]
        private GameObject m_objState;

        [UIChild("Image_has_get")]
        private GameObject m_imgHasGet;

        [UIChild("Text_empty")]
        private GameObject m_objEmpty;

        [UIChild("Panel_self_info")]
        private SelfGuildInfo m_selfGuildInfo;

        /// <summary>
        /// Filled asynchronously in Awake once the goods prefab loads, so it can still be empty
        /// when Open first runs.
        /// </summary>
        private List<BossRuleItem> m_listItem = new List<BossRuleItem>();
        /// <summary>
        /// Rebuilt from config on each Open and reused as the item list shown after a successful
        /// claim.
        /// </summary>
        private List<ItemData> m_awardItemData = new List<ItemData>();
        

        private GuidBossFightModel m_data;

        /// <summary>
        /// True only when the last detail reply showed the boss dead and the reward not yet taken;
        /// the claim handler returns early otherwise.
        /// </summary>
        private bool m_canAward;
        /// <summary>
        /// True only when the last detail reply showed HP left and the challenge-times check
        /// passed; both fight buttons depend on it.
        /// </summary>
        private bool m_canChallenge;
        /// <summary>
        /// Held so the close callback can unsubscribe from it and then drop it.
        /// </summary>
        private UIAcquireGoodsModel m_awardModel;

        /// <summary>
        /// Starts with everything blank and the award widgets hidden, so nothing stale shows before
        /// Open and the server reply fill them in.
        /// </summary>
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            m_objState.SetActive(false);
            m_imgHasGet.SetActive(false);
            m_btnAward.SetActive(false);
            m_sliderBossHp.value = 0.0f;
            m_textBossName.text = string.Empty;
            m_textBossIntroduce.text = string.Empty;
            m_textSliderValue.text = "0%";

            UIEventListener.Get(m_btnDamageRank).onClick = OnBtnDamageRankClicked;
            UIEventListener.Get(m_btnAward).onClick = OnBtnAwardClicked;
            UIEventListener.Get(m_btnChallengeThree).onClick = OnBtnChallengeThreeClicked;
            UIEventListener.Get(m_btnBeginFight).onClick = OnBtnBeginFightClicked;

            UiUtils.SetGaryMaskMaterial(m_btnAward, false);
            UiUtils.SetGaryMaskMaterial(m_btnBeginFight, false);
            UiUtils.SetGaryMaskMaterial(m_btnChallengeThree, false);
            // The first BossRuleItem goes on the loaded object itself and the others are clones of
            // it, giving one item per slot.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", go =>
            {
                m_listItem.Add(go.AddComponent<BossRuleItem>());
                for (var i = 0; i < m_awardTrans.Count - 1; i++)
                {
                    var item = Instantiate(m_listItem[0]);
                    m_listItem.Add(item);
                }

                for (var i = 0; i < m_awardTrans.Count; i++)
                {
                    m_listItem[i].transform.SetParent(m_awardTrans[i]);
                    m_listItem[i].transform.localScale = Vector3.one * 0.8f;
                    m_listItem[i].transform.localPosition = Vector3.zero;
                    // If Open has already parsed the rewards when this callback runs, the slots
                    // are filled here; otherwise Open's own loop fills them later, so either order
                    // ends with the same result.
                    if (i < m_awardItemData.Count)
                    {
                        m_listItem[i].SetData(m_awardItemData[i]);
                    }
                    else
                    {
                        m_listItem[i].gameObject.SetActive(false);
                    }
                }
            }, true);
        }

        private void OnBtnDamageRankClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The current model is passed on so the rank panel knows which level to show.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossDamageRankView, m_data);
        }

        /// <summary>
        /// Ignored unless the last server state allowed a claim; on success the goods panel shows
        /// the configured reward list, not items read from the reply.
        /// </summary>
        private void OnBtnAwardClicked(GameObject obj)
        {
            if (!m_canAward)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var sendData = new ReqConsortiaBossMissionAward();
            sendData.mission_id = m_data.Data.LevelID;
            GuildManager.Instance.ReqGuildBossMissionAward(sendData, retCallback =>
            {
                switch ((ERetReqAwardType) retCallback.retcode)
                {
                    case ERetReqAwardType.Success:

                        // Subscribing before opening the panel makes sure closing it marks the
                        // reward as taken.
                        m_awardModel = new UIAcquireGoodsModel();
                        m_awardModel.itemList = m_awardItemData;
                        m_awardModel.dataType = DataType.ITEM;
                        m_awardModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, m_awardModel);

                        break;
                    case ERetReqAwardType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case ERetReqAwardType.NoPass:
                        AlertPup.Instance().Alert(GuildTextConst.GuildBossText7);
                        break;
                    case ERetReqAwardType.HasGot:
                        AlertPup.Instance().Alert(GuildTextConst.GuildBossText8);
                        break;
                }
            });
        }

        /// <summary>
        /// Marks the reward as claimed locally without asking the server again: claiming is
        /// disabled, the button is hidden and the "has got" image is shown.
        /// </summary>
        private void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            m_awardModel.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelCloseCallback;
            m_awardModel = null;
            m_canAward = false;
            m_btnAward.SetActive(false);
            m_imgHasGet.SetActive(true);
        }

        /// <summary>
        /// Sweeps up to three challenges at once; it needs a saved guild boss lineup and is ignored
        /// unless the last server state allowed challenging.
        /// </summary>
        private void OnBtnChallengeThreeClicked(GameObject obj)
        {
            if (!m_canChallenge)
            {
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.PVE_GUILD_BOSS,
                listItems =>
                {
                    // An empty lineup stops the request with an alert.
                    if (listItems.Count <= 0)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildBossText18);
                        return;
                    }
                    var sendData = new ReqConsortiaBossAutoBattle();
                    sendData.mission_id = m_data.Data.LevelID;
                    sendData.manual_exit = false;

                        // Sweep count is the remaining challenges capped at three; for example,
                        // with a daily limit of 5 and 3 used it sends 2, and with 1 used it sends
                        // 3.
                        int challengetime = StaticData.GetData<SocietyBossCommonObj>(1).society_challenge_time;
                        var  chanllenge = challengetime - GuildManager.Instance.BossLevelChallengeTimes;
                        var  times = chanllenge <= 3 ? chanllenge : 3;
                        sendData.challenge_times = times;                      
                        GuildManager.Instance.ReqGuildBossAutoBattle(sendData, retCallback =>
                        {
                            // Any non-zero code ends here silently, with no result panel and no
                            // refresh.
                            if (retCallback.retcode != 0)
                            {
                                return;
                            }                           
                            SocietyBossLevelObj levelInfoCsvobj = StaticData.GetData<SocietyBossLevelObj>(m_data.Data.LevelID);
                            // The same count sent to the server is reported here.
                            game.modules.phpcount.PhpCountManager.Instance.GuideBoss(GuildManager.Instance.ID, levelInfoCsvobj.society_boss_id,times);
                            GuildBossMopUpModel model = new GuildBossMopUpModel();
                            model.LevelID = m_data.Data.LevelID;
                            // Each sweep result's HP-reward entries are flattened into one list
                            // for the sweep panel.
                            for (var i = 0; i < retCallback.result.items.Count; i++)
                            {
                                var hpitems = retCallback.result.items[i].hp_awards;
                                for (var j = 0; j < hpitems.Count; j++)
                                {
                                    model.ListMopUpHpItemInfos.Add(hpitems[j]);
                                }
                            }
                            model.DropItems = retCallback.result;
                            // Closing the sweep panel refreshes this view, so the remaining
                            // challenges and boss HP reflect the sweep.
                            model.CloseCallback = () =>
                            {
                                RefreshUI();
                            };
                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossMopUpView, model);
                            
                        });
                });
        }

        /// <summary>
        /// Starts a manual battle after the server accepts it: on success it builds the
        /// battle-loading model from the lineup and level config and opens the loading panel.
        /// </summary>
        private void OnBtnBeginFightClicked(GameObject obj)
        {
            if (!m_canChallenge)
            {
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.PVE_GUILD_BOSS,
                listItems =>
                {
                    if (listItems.Count <= 0)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildBossText18);
                        return;
                    }
                    var sendData = new ReqConsortiaBossManualBattleStart();
                    sendData.mission_id = m_data.Data.LevelID;
                    GuildManager.Instance.ReqGuildBossManualBattleStart(sendData, retCallback =>
                    {
                        switch ((ERetMopUpType) retCallback.retcode)
                        {
                            case ERetMopUpType.Success:
                                SocietyBossLevelObj levelInfoCsvobj = StaticData.GetData<SocietyBossLevelObj>(m_data.Data.LevelID);
                                game.modules.phpcount.PhpCountManager.Instance.GuideBoss(GuildManager.Instance.ID, levelInfoCsvobj.society_boss_id,1);
                                BattleLoadingViewModel loadingModel = new BattleLoadingViewModel();
                                loadingModel.BattleType = game.common.BattleType.GuildBoss;
                                loadingModel.type = 2;
                                loadingModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.GuildBoss;
                                SocietyBossLevelObj curLevelInfoObj =
                                    StaticData.GetData<SocietyBossLevelObj>(m_data.Data.LevelID);
                                CustomeLevelObj levelData =
                                    StaticData.GetData<CustomeLevelObj>(curLevelInfoObj.society_level);
                                loadingModel.levelObj = levelData;
                                // Six hero slots indexed by lineup position minus one; slots with
                                // no hero stay null.
                                BaseRoleData[] selfBaseRoleData = new BaseRoleData[6];
                                int currIndex = 0;
                                for (int i = 0; i < 6; i++)
                                {
                                    // The index only moves forward, so the lineup has to be
                                    // ordered by pos; for example, positions 1, 3 and 4 fill slots
                                    // 0, 2 and 3 and leave slots 1, 4 and 5 empty.
                                    if (currIndex < listItems.Count && listItems[currIndex].pos == i + 1)
                                    {
                                        selfBaseRoleData[i] =
                                            HeroDataManager.Instance.HeroDataDic[listItems[currIndex].heroid];
                                        currIndex++;
                                    }
                                }

                                loadingModel.mineData = selfBaseRoleData;
                                CustomeLevelObj curLevelObj =
                                    StaticData.GetData<CustomeLevelObj>(curLevelInfoObj.society_level);
                                // One entry per monster station in the level config; a station
                                // with ID 0 is skipped and left null.
                                MonsterData[] levelMonsterData = new MonsterData[curLevelObj.level_monster_station1.Length];
                                for (int i = 0; i < curLevelObj.level_monster_station1.Length; i++)
                                {
                                    if (curLevelObj.level_monster_station1[i] == 0)
                                    {
                                        continue;
                                    }

                                    levelMonsterData[i] = new MonsterData(curLevelObj.level_monster_station1[i],
                                        curLevelObj.level_monster_lv1[i]);
                                    // Enemy sources are numbered after the six hero slots, so
                                    // station 0 gets 6 and station 2 gets 8.
                                    levelMonsterData[i].source = i + 6;
                                    // Every monster starts from the boss HP the server last
                                    // reported, so damage builds on what other players have
                                    // already dealt.
                                    levelMonsterData[i].saveLeftHp = m_data.Data.LeftHP;
                                }

                                loadingModel.monsterData = levelMonsterData;
                                // GuildBossFinishController reads this data and clears the flag
                                // after the battle, so both must be set before loading begins.
                                GuildManager.Instance.GuildBossBattleData = m_data.Data;
                                GuildManager.Instance.IsGuildBossBattling = true;
                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, loadingModel);
                                break;
                            case ERetMopUpType.Nonentity:
                                AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                                break;
                            case ERetMopUpType.Lock:
                                AlertPup.Instance().Alert(GuildTextConst.GuildBossText10);
                                break;
                            case ERetMopUpType.HasPass:
                                AlertPup.Instance().Alert(GuildTextConst.GuildBossText11);
                                break;
                            case ERetMopUpType.NoChallengeTimes:
                                AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText6);
                                break;
                            case ERetMopUpType.SystemLock:
                                AlertPup.Instance().Alert(GuildTextConst.GuildBossText12);
                                break;
                            case ERetMopUpType.NoCofig:
                                AlertPup.Instance().Alert(GuildTextConst.GuildBossText13);
                                break;
                            case ERetMopUpType.NoLineUp:
                                AlertPup.Instance().Alert(GuildTextConst.GuildBossText18);
                                break;
                        }
                    });
                });
        }

        /// <summary>
        /// Resets the claim and challenge flags before anything else, so both fight buttons and the
        /// claim button do nothing until RefreshUI's reply arrives.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_data = model as GuidBossFightModel;

            m_canAward = false;
            m_canChallenge = false;
            m_awardModel = null;

            // Cleared because it is rebuilt below, and leftover items from a previous level would
            // otherwise remain in the list.
            m_awardItemData.Clear();

            m_imgHasGet.SetActive(false);
            m_btnAward.SetActive(false);
            SocietyBossLevelObj levelInfoCsvobj = StaticData.GetData<SocietyBossLevelObj>(m_data.Data.LevelID);
            TextureUtil.SetImageWithPng(m_imgBoss.gameObject, levelInfoCsvobj.society_boss_image_big,
                GameUIPath.CardHero, () => { m_imgBoss.SetNativeSize(); });
            m_textBossName.text = TextCsv.Load(levelInfoCsvobj.society_boss_name);
            m_textBossIntroduce.text = TextCsv.Load(levelInfoCsvobj.society_boss_introduction);

            // 奖励物品
            var itemList = GuildCommonUse.TransConfig(levelInfoCsvobj.society_boss_reward);
            for (var i = 0; i < itemList.Count; i++)
            {
                // Each config entry holds an item ID and a count as strings; a non-numeric value
                // makes int.Parse throw and stops Open.
                var itemId = int.Parse(itemList[i][0]);
                var count = int.Parse(itemList[i][1]);
                m_awardItemData.Add(new ItemData(itemId, count));
            }
            // If the prefab has not loaded yet, the list is empty and this loop does nothing;
            // Awake's callback fills the slots instead.
            for (var i = 0; i < m_listItem.Count; i++)
            {
                m_listItem[i].gameObject.SetActive(i < m_awardItemData.Count);
                if (i < m_awardItemData.Count)
                {
                    m_listItem[i].SetData(m_awardItemData[i]);
                }
            }

            RefreshUI();
        }

        /// <summary>
        /// Redraws the challenge count at once, clears the HP and ranking widgets, then fills them
        /// from the server's mission detail reply.
        /// </summary>
        private void RefreshUI()
        {
            int challengetime = StaticData.GetData<SocietyBossCommonObj>(1).society_challenge_time;
            int cur = GuildManager.Instance.BossLevelChallengeTimes;
            // Uses up all challenges shows a red "0/limit"; otherwise the text is remaining over
            // limit, for example 2 used of 3 gives "1/3".
            if (cur == challengetime)
            {
                m_textChallengeTime.text =
                            "<color='red'>0/" + challengetime + "</color>";
            }
            else
            {
                m_textChallengeTime.text =
                    (challengetime - cur).ToString()
                    + "/" + challengetime;
            }
            
            // The HP, ranking and self-progress widgets are reset first, so a failed or late reply
            // leaves them blank instead of showing the previous level.
            m_objEmpty.SetActive(false);
            m_objState.SetActive(false);
            m_sliderBossHp.value = 0.0f;
            m_textSliderValue.text = "0%";
            m_selfGuildInfo.gameObject.SetActive(false);
            SocietyBossLevelObj levelInfoCsvobj = StaticData.GetData<SocietyBossLevelObj>(m_data.Data.LevelID);
            var sendData = new ReqConsortiaBossMissionDetail();
            sendData.mission_id = m_data.Data.LevelID;
            GuildManager.Instance.ReqGuildBossMissionDetail(sendData, retCallback =>
            {
                switch ((ERetInfoType) retCallback.retcode)
                {
                    case ERetInfoType.Success:
                        m_imgHasGet.SetActive(retCallback.has_award);
                        // A reward can be claimed only once the boss HP is exactly 0 and it has
                        // not been taken yet.
                        m_canAward = !retCallback.has_award && retCallback.boss_left_hp == 0;
                        m_canChallenge = (retCallback.boss_left_hp > 0)
                                         && GuildRedDot.CheckGuildBossChallengeTimes;
                        // The claim button stays visible until the reward is taken, and is greyed
                        // out below while the boss is still alive.
                        m_btnAward.SetActive(!retCallback.has_award);
                        // Keeps the stored HP current, because a manual fight starts its monsters
                        // from it and the finish controller works out damage from it.
                        m_data.Data.LeftHP = retCallback.boss_left_hp;
                        m_selfGuildInfo.gameObject.SetActive(true);
                        m_selfGuildInfo.SetData(m_data.Data);
                        UiUtils.SetGaryMask(m_btnBeginFight, m_canChallenge ? 0 : 1);
                        UiUtils.SetGaryMask(m_btnChallengeThree, m_canChallenge ? 0 : 1);
                        if (!retCallback.has_award)
                        {
                            UiUtils.SetGaryMask(m_btnAward, m_canAward ? 0 : 1);
                        }

                        var bossData = StaticData.GetData<MonsterObj>(levelInfoCsvobj.society_boss_id);
                        var hpPersent = GuildCommonUse.GetHpPersent(retCallback.boss_left_hp, bossData.hp);
                        // The percentage is scaled to the slider's 0–1 range, so 45 gives 0.45 and
                        // the label "45%".
                        m_sliderBossHp.value = (float) hpPersent / 100;
                        m_textSliderValue.text = hpPersent + "%";
                        // With no rival items, the empty text replaces the ranking panel.
                        m_objEmpty.SetActive(retCallback.rival_items.Count == 0);
                        m_objState.SetActive(retCallback.rival_items.Count > 0);
                        for (var i = 0; i < m_listRankGuildInfo.Count; i++)
                        {
                            m_listRankGuildInfo[i].gameObject.SetActive(i < retCallback.rival_items.Count);
                            if (i < retCallback.rival_items.Count)
                            {
                                m_listRankGuildInfo[i].SetData(retCallback.rival_items[i], bossData);
                            }
                        }

                        break;
                    case ERetInfoType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case ERetInfoType.Lock:
                        AlertPup.Instance().Alert(GuildTextConst.GuildBossText4);
                        break;
                }
            });
        }
    }
}
