/*
 * Shows one star stone task: its name, texts, stars, heroes and awards, plus controls that depend
 * on the status SSTaskTools.GetTaskStatus reports. Open stores the model and subscribes to the
 * list-refresh event. RefreshView then loads the hero prefab once and hands off to LoadOK, which
 * lays out the parts for that status and, after a one-second delay, starts the matching story.
 * Update checks the status about once a second; it reopens the view when the status changes and
 * otherwise refreshes the countdown or condition text. Stories chain through PlayStory until an id
 * of zero or less comes up, and for a finished task that end sends the finish request, shows the
 * award panel and then goes Back. Hero heads and award items are pooled in lists that only grow,
 * and they are hidden before each refresh.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.ui.events;
using game.modules.avg;
using game.modules.commonStory;
using game.modules.fashion;
using game.modules.guild;
using game.modules.guild.guildbosslevel;
using game.modules.share;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.starstonetask
{
    public class WidgetSSTaskDetail : ViewBase
    {
        /// <summary>
        /// Awake calls InitAllChildren before it touches any of these UIChild and UIList fields.
        /// </summary>
        [UIChild("Text_name")]
        private Text m_textTaskName;

        [UIChild("Text_nr")]
        private Text m_textDesc;

        [UIChild("Text_lk")]
        private Text m_textSign;

        [UIChild("comp_base_award")]
        private Transform m_transBaseAwardsParent;

        [UIChild("comp_awards")]
        private Transform m_transExtAwardParent;

        [UIChild("comp_hero")]
        private Transform m_transHeroParent;

        [UIChild("Text_zxjs")]
        private Text m_textHeroStatus;

        [UIChild("Panel_yjks")]
        private GameObject m_objCondition;

        [UIChild("Text_condition")]
        private Text m_textCondition;

        [UIChild("Panel_js")]
        private GameObject m_objTaskStatus;

        [UIChild("Text_finish_time")]
        private Text m_textFinishTime;

        /// <summary>
        /// Shows the speed-up item and how many the bag holds; both Update and LoadOK fill it while
        /// the task is Working.
        /// </summary>
        [UIChild("Image_dj")]
        private UIItem m_itemSpeedUp;

        [UIChild("Dialog_trans")]
        private Transform m_transDialog;

        /// <summary>
        /// Full-screen touch layer that advances the dialog story; once the dialog story loads,
        /// PlayStory moves it under that story.
        /// </summary>
        [UIChild("TouchPlayer")]
        private PointerClickComponent m_objTouch;

        /// <summary>
        /// Up to six star images; RefreshView turns on the first task_star of them.
        /// </summary>
        [UIList("Image_hero_card_star", ChildArrayType = 1, maxNum = 6, reserve = false)]
        private List<GameObject> m_listStars;

        [UIChild("Btn_js")]
        private GameObject m_btnSpeedUp;

        [UIChild("Btn_jjzh")]
        private GameObject m_btnComeHome;

        /// <summary>
        /// Template for award slots; Awake hides it, and each basic or extra award slot is a clone
        /// of it.
        /// </summary>
        [UIChild("item_goods")]
        private UIItem m_goodsModel;

        /// <summary>
        /// The pooled lists are reused by index, grow when a task needs more slots than before, and
        /// are all hidden at the start of RefreshView.
        /// </summary>
        private List<BossRuleItem> m_listBasicAwards = new List<BossRuleItem>();

        private List<BossRuleItem> m_listExtAwards = new List<BossRuleItem>();

        private List<UIHeroHead> m_listHeroHead = new List<UIHeroHead>();

        /// <summary>
        /// Loaded once from the prefab path in RefreshView and kept inactive, because it serves
        /// only as the template that each hero head is cloned from.
        /// </summary>
        private GameObject m_heroModel;

        private SSTaskDetailModel m_model;

        /// <summary>
        /// Frame time adds up here until it reaches m_waitTime, so Update polls the task status
        /// about once per second.
        /// </summary>
        private float m_currentTime;

        private float m_waitTime = 1f;

        /// <summary>
        /// Status found by the last LoadOK; Update compares it with the current status to spot a
        /// change, and OnTouchLayerClicked reads it too.
        /// </summary>
        private ESSTaskStatusType m_lastStatus;

        private CommonDialogStory m_dialogStory;

        private CommonSelectStory m_selectStory;

        private void Awake()
        {
            this.InitAllChildren();
            ((Component)m_goodsModel).gameObject.SetActive(false);
            // Clicks on the touch layer go to OnTouchLayerClicked; the layer stays hidden until a
            // dialog story turns it on.
            m_objTouch.OnClick = delegate (GameObject obj)
            {
                OnTouchLayerClicked(obj);
            };
            ((Component)m_objTouch).gameObject.SetActive(false);
            UIEventListener.Get(m_btnSpeedUp).onClick = OnBtnSpeedUpClicked;
            UIEventListener.Get(m_btnComeHome).onClick = OnBtnComeHomeClicked;
            // Stars stay hidden until RefreshView knows how many the task has.
            for (int i = 0; i < m_listStars.Count; i++)
            {
                m_listStars[i].SetActive(false);
            }
        }

        /// <summary>
        /// Does nothing before the dialog story exists. With status CanDo or Finish a click moves
        /// the dialog on; in any other status, such as Working, where the dialog is only set to a
        /// final frame, the click just hides the touch layer.
        /// </summary>
        private void OnTouchLayerClicked(GameObject obj)
        {
            if (!(m_dialogStory == null))
            {
                if (m_lastStatus != ESSTaskStatusType.CanDo && m_lastStatus != ESSTaskStatusType.Finish)
                {
                    ((Component)m_objTouch).gameObject.SetActive(false);
                }
                else
                {
                    m_dialogStory.NextProcess();
                }
            }
        }

        /// <summary>
        /// Runs only while a model with TaskData is set, because every branch reads the task's
        /// config and status.
        /// </summary>
        private void Update()
        {
            if (m_model != null && m_model.TaskData != null)
            {
                // At 60 fps, for example, about 60 frames pass before the else branch runs.
                // Resetting to 0 drops any time beyond the second.
                if (m_currentTime < m_waitTime)
                {
                    m_currentTime += Time.deltaTime;
                }
                else
                {
                    m_currentTime = 0f;
                    // The config row is only needed for the CanDo text below.
                    StarstaskTaskObj data = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
                    string text = string.Empty;
                    ESSTaskStatusType taskStatus = SSTaskTools.GetTaskStatus(m_model.TaskData, out text);
                    // Open removes TaskNeedRefresh before adding it again, so a status change
                    // during one visit leaves one handler.
                    if (taskStatus != m_lastStatus)
                    {
                        StoryHide();
                        Open(m_model);
                    }
                    else if (taskStatus == ESSTaskStatusType.CanDo)
                    {
                        // Same text as LoadOK builds: data.time divided by 3600 (7200 gives 2) and
                        // the number of best_persons.
                        m_textCondition.text = string.Format(GuildTextConst.SSTaskText8, data.time / 3600, data.best_persons.Length);
                    }
                    else if (taskStatus == ESSTaskStatusType.Working)
                    {
                        // While Working, the out text from GetTaskStatus is shown as the finish
                        // time.
                        m_textFinishTime.text = text;
                        // The bag is read again on each poll, so the shown count follows items
                        // that get used or bought while the view is open.
                        ItemData itemDataByTid = BagManager.Instance.GetItemDataByTid(StaticData.GetData<StarstaskCommonObj>(1).task_speed_item);
                        m_itemSpeedUp.SetItemInfo(itemDataByTid);
                        // With a count of zero or less the number panel is turned on and set to
                        // "0".
                        if (itemDataByTid.num <= 0)
                        {
                            m_itemSpeedUp.SetPanelNum1Active(true);
                            m_itemSpeedUp.GoodNum1Text = "0";
                        }
                        else
                        {
                            m_itemSpeedUp.GoodNum1Text = itemDataByTid.num.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no speed-up item in the bag, the buy panel opens. Otherwise the speed-up panel
        /// opens with this task's data.
        /// </summary>
        private void OnBtnSpeedUpClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ItemData itemDataByTid = BagManager.Instance.GetItemDataByTid(StaticData.GetData<StarstaskCommonObj>(1).task_speed_item);
            if (itemDataByTid.num <= 0)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskBuySpeedUpView, null);
            }
            else
            {
                WidgetSSSpeedUpModel widgetSSSpeedUpModel = new WidgetSSSpeedUpModel();
                widgetSSSpeedUpModel.TaskData = m_model.TaskData;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskSpeedUpView, widgetSSSpeedUpModel);
            }
        }

        /// <summary>
        /// Asks for confirmation, showing giveup_wait_time divided by 3600, then asks the server to
        /// stop the task by taskseq. Return code 0 leaves the view, 1 shows an alert, and any other
        /// code does nothing.
        /// </summary>
        private void OnBtnComeHomeClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            StarstaskCommonObj data = StaticData.GetData<StarstaskCommonObj>(1);
            string des = string.Format(GuildTextConst.SSTaskText9, data.giveup_wait_time / 3600);
            CommonUITool.ShowCommonDialog("text_common_title", des, "UI_DrawCard_confirm", delegate
            {
                StarStoneTaskManager.Instance.ReqSSStopTask(m_model.TaskData.taskseq, delegate (RetStarStoneStopTask retResult)
                {
                    if (retResult.retcode == 0)
                    {
                        Back();
                    }
                    else if (retResult.retcode == 1)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.ASText1);
                    }
                });
            }, true, null);
        }

        /// <summary>
        /// Hides any story first so no dialog outlives the view, then drops the refresh handler.
        /// </summary>
        public override void Close()
        {
            StoryHide();
            base.Close();
            // The delegate made here compares equal to the one Open added, because C# delegate
            // equality checks the target and the method.
            EventBus.Instance.Remove(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH, new System.Action<SimpleEvent>(TaskNeedRefresh));
        }

        public override void Open(PanelModelBase model)
        {
            // Both Update and a status change lead back here, so any earlier refresh handler is
            // removed before it is added again.
            base.Open(model);
            SoundPlay.Instance.PlayEffectByID(141);
            // The model must be an SSTaskDetailModel with TaskData set, because RefreshView reads
            // m_model.TaskData right away.
            m_model = (model as SSTaskDetailModel);
            EventBus.Instance.Remove(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH, new System.Action<SimpleEvent>(TaskNeedRefresh));
            EventBus.Instance.Add(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH, new System.Action<SimpleEvent>(TaskNeedRefresh));
            RefreshView();
        }

        /// <summary>
        /// Hides every pooled item first so that slots left over from a bigger earlier layout don't
        /// stay on screen, then fills in the stars and texts from the task's config row.
        /// </summary>
        private void RefreshView()
        {
            for (int i = 0; i < m_listBasicAwards.Count; i++)
            {
                ((Component)m_listBasicAwards[i]).gameObject.SetActive(false);
            }
            for (int j = 0; j < m_listExtAwards.Count; j++)
            {
                ((Component)m_listExtAwards[j]).gameObject.SetActive(false);
            }
            for (int k = 0; k < m_listHeroHead.Count; k++)
            {
                ((Component)m_listHeroHead[k]).gameObject.SetActive(false);
            }
            StarstaskTaskObj taskObj = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
            for (int l = 0; l < m_listStars.Count; l++)
            {
                // With task_star 3, for example, stars 0 to 2 show and stars 3 to 5 stay hidden.
                m_listStars[l].SetActive(l < taskObj.task_star);
            }
            m_textTaskName.text = TextCsv.Load(taskObj.task_name);
            m_textDesc.text = TextCsv.Load(taskObj.task_dect);
            m_textSign.text = TextCsv.Load(taskObj.task_sign);
            // LoadOK clones m_heroModel, so on the first refresh it has to wait for the prefab
            // load callback; later refreshes call it directly.
            if (m_heroModel == null)
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", delegate (GameObject obj)
                {
                    m_heroModel = obj;
                    m_heroModel.transform.SetParent(m_transHeroParent);
                    ((Component)m_heroModel.transform).gameObject.SetActive(false);
                    LoadOK(taskObj);
                }, true);
            }
            else
            {
                LoadOK(taskObj);
            }
        }

        /// <summary>
        /// Fetches the current player's star stone info and swaps in the task whose taskseq matches
        /// the shown one. If none matches, the old TaskData stays and the view redraws anyway.
        /// </summary>
        private void TaskNeedRefresh(SimpleEvent obj)
        {
            StarStoneTaskManager.Instance.GetInfo(UserManager.Instance.UserInfo.charid, delegate (RetStarStoneInfo msg)
            {
                for (int j = 0; j < msg.data.tasks.Count; j++)
                {
                    StarStoneTask starStoneTask = msg.data.tasks[j];
                    if (starStoneTask.taskseq == m_model.TaskData.taskseq)
                    {
                        m_model.TaskData = starStoneTask;
                        break;
                    }
                }
                RefreshView();
            });
        }

        /// <summary>
        /// Records the status in m_lastStatus for Update, shows the controls for that status and
        /// picks the hero ids: best_persons for CanDo, and the server's heroid list for Working and
        /// Finish.
        /// </summary>
        public void LoadOK(StarstaskTaskObj taskObj)
        {
            string des;
            ESSTaskStatusType taskType = SSTaskTools.GetTaskStatus(m_model.TaskData, out des);
            m_lastStatus = taskType;
            m_btnComeHome.SetActive(taskType == ESSTaskStatusType.Working);
            m_btnSpeedUp.SetActive(taskType == ESSTaskStatusType.Working);
            m_objCondition.SetActive(taskType == ESSTaskStatusType.CanDo);
            m_objTaskStatus.SetActive(taskType == ESSTaskStatusType.Working);
            // Any status other than the three cases leaves this list empty, so no hero heads are
            // shown.
            List<int> list = new List<int>();
            switch (taskType)
            {
                case ESSTaskStatusType.CanDo:
                    {
                        m_textHeroStatus.text = GuildTextConst.SSTaskText3;
                        for (int j = 0; j < taskObj.best_persons.Length; j++)
                        {
                            list.Add(taskObj.best_persons[j]);
                        }
                        m_textCondition.text = string.Format(GuildTextConst.SSTaskText8, taskObj.time / 3600, taskObj.best_persons.Length);
                        break;
                    }
                case ESSTaskStatusType.Working:
                    {
                        m_textHeroStatus.text = GuildTextConst.SSTaskText4;
                        // The list points at TaskData.heroid itself; the loop below only reads it.
                        list = m_model.TaskData.heroid;
                        m_textFinishTime.text = des;
                        ItemData itemDataByTid = BagManager.Instance.GetItemDataByTid(StaticData.GetData<StarstaskCommonObj>(1).task_speed_item);
                        m_itemSpeedUp.SetItemInfo(itemDataByTid);
                        if (itemDataByTid.num <= 0)
                        {
                            m_itemSpeedUp.SetPanelNum1Active(true);
                            m_itemSpeedUp.GoodNum1Text = "0";
                            break;
                        }
                        m_itemSpeedUp.GoodNum1Text = itemDataByTid.num.ToString();
                        break;
                    }
                case ESSTaskStatusType.Finish:
                    {
                        m_textHeroStatus.text = GuildTextConst.SSTaskText4;
                        list = m_model.TaskData.heroid;
                        break;
                    }
            }

            // Hero heads are reused by index. Missing ones are cloned from m_heroModel at half
            // scale, and each shows the hero's default fashion from config.
            for (int i = 0; i < list.Count; i++)
            {
                UIHeroHead uIHeroHead;
                if (i >= m_listHeroHead.Count)
                {
                    GameObject obj = Object.Instantiate(m_heroModel);
                    uIHeroHead = obj.AddComponent<UIHeroHead>();
                    ((Component)uIHeroHead).transform.SetParent(m_transHeroParent);
                    ((Component)uIHeroHead).transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    ((Component)uIHeroHead).transform.localPosition = Vector3.zero;
                    m_listHeroHead.Add(uIHeroHead);
                }
                ((Component)m_listHeroHead[i]).gameObject.SetActive(true);
                FashionData heroDefaultFashionFromConfig = FashionTools.GetHeroDefaultFashionFromConfig(list[i]);
                m_listHeroHead[i].SetIsNormalUse(false);
                m_listHeroHead[i].SetData(heroDefaultFashionFromConfig, -1, -1, false);
                m_listHeroHead[i].StarActive = false;
            }

            // Each configured basic award id fills a slot with a count of 1. New slots are clones
            // of m_goodsModel at 0.6 scale under the basic award parent.
            for (int j = 0; j < taskObj.show_basics_award.Length; j++)
            {
                if (j >= m_listBasicAwards.Count)
                {
                    BossRuleItem bossRuleItem = Object.Instantiate(m_goodsModel).gameObject.AddComponent<BossRuleItem>();
                    ((Component)bossRuleItem).transform.SetParent(m_transBaseAwardsParent);
                    ((Component)bossRuleItem).transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    ((Component)bossRuleItem).transform.localPosition = Vector3.zero;
                    m_listBasicAwards.Add(bossRuleItem);
                }
                ((Component)m_listBasicAwards[j]).gameObject.SetActive(true);
                m_listBasicAwards[j].SetData(new ItemData(taskObj.show_basics_award[j], 1));
            }

            // The extra awards from show_macth_award use the same pooling, under their own parent
            // and list.
            for (int j = 0; j < taskObj.show_macth_award.Length; j++)
            {
                if (j >= m_listExtAwards.Count)
                {
                    BossRuleItem bossRuleItem = Object.Instantiate(m_goodsModel).gameObject.AddComponent<BossRuleItem>();
                    ((Component)bossRuleItem).transform.SetParent(m_transExtAwardParent);
                    ((Component)bossRuleItem).transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    ((Component)bossRuleItem).transform.localPosition = Vector3.zero;
                    m_listExtAwards.Add(bossRuleItem);
                }
                ((Component)m_listExtAwards[j]).gameObject.SetActive(true);
                m_listExtAwards[j].SetData(new ItemData(taskObj.show_macth_award[j], 1));
            }

            // taskType is captured here, so the story matches the status this layout was built
            // for. It only starts if, one second later, SSTaskDetailView.State is 1.
            SuperTween.Instance.DelayCall(1f, delegate
            {
                if (ModuleVoAssemble.SSTaskDetailView.State == 1)
                {
                    StartPlayStory(taskType);
                }
            });
        }

        /// <summary>
        /// Chooses the story for the status: the start talk for CanDo, the last talk shown without
        /// the touch action for Working, and the end talk for Finish.
        /// </summary>
        private void StartPlayStory(ESSTaskStatusType statusType)
        {
            if (m_model != null && m_model.TaskData != null)
            {
                StarstaskTaskObj data = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
                switch (statusType)
                {
                    case ESSTaskStatusType.CanDo:
                        PlayStory(statusType, data.task_talk_start);
                        break;
                    case ESSTaskStatusType.Working:
                        PlayStory(statusType, data.task_talk_last, withAction: false);
                        break;
                    case ESSTaskStatusType.Finish:
                        PlayStory(statusType, data.task_talk_end);
                        break;
                }
            }
        }

        /// <summary>
        /// A storyId of zero or less ends the chain: the dialog is hidden and, for a finished task,
        /// the finish request goes out. Otherwise the AvgObj's avg_type chooses the dialog or the
        /// select story.
        /// </summary>
        private void PlayStory(ESSTaskStatusType taskStatus, int storyId, bool withAction = true)
        {
            if (storyId <= 0)
            {
                if (m_dialogStory != null)
                {
                    m_dialogStory.Hide();
                }
                CheckAndPlayFinishAction(taskStatus);
                return;
            }
            AvgObj data = StaticData.GetData<AvgObj>(storyId);
            System.Action loadCallback = null;
            switch ((AvgStoryType)data.avg_type)
            {
                case AvgStoryType.AvgDialogStory:
                    // The touch layer shows only when withAction is set. With it the story plays
                    // and its end id leads to the next story; without it the story is only set as
                    // final.
                    loadCallback = delegate
                    {
                        ((Component)m_objTouch).gameObject.SetActive(withAction);
                        if (withAction)
                        {
                            m_dialogStory.Play(storyId, false, delegate (int endId)
                            {
                                AvgObj data2 = StaticData.GetData<AvgObj>(endId);
                                // For example, if story 10 ends at id 12 and id 12's avg_next_id
                                // is 0, the next call takes the end branch above.
                                PlayStory(taskStatus, data2.avg_next_id);
                            });
                        }
                        else
                        {
                            m_dialogStory.SetFinal(storyId, false);
                        }
                    };
                    // The dialog story is created only once and put under m_transDialog. The touch
                    // layer goes under it so clicks reach it above the dialog.
                    if (m_dialogStory == null)
                    {
                        CommonDialogStory.Get(delegate (CommonDialogStory prefab)
                        {
                            m_dialogStory = prefab;
                            m_dialogStory.transform.SetParent(m_transDialog, worldPositionStays: false);
                            ((Component)m_objTouch).transform.SetParent(((Component)m_dialogStory).transform, worldPositionStays: false);
                            loadCallback();
                        });
                    }
                    else
                    {
                        loadCallback();
                    }
                    break;
                case AvgStoryType.AvgSelectStory:
                    {
                        // The dialog is hidden before the choice shows. The select story is
                        // created once, under this view, and its select callback is subscribed
                        // only at that creation, so it is never added twice.
                        if (m_dialogStory != null)
                        {
                            m_dialogStory.Hide();
                        }
                        loadCallback = delegate
                        {
                            // There is no end callback here; the choice arrives through
                            // SelectStoryCallback.
                            m_selectStory.Play(storyId, false, null);
                        };
                        if (m_selectStory == null)
                        {
                            CommonSelectStory.Get(delegate (CommonSelectStory prefab)
                            {
                                m_selectStory = prefab;
                                m_selectStory.m_selectCallback += SelectStoryCallback;
                                m_selectStory.transform.SetParent(transform, worldPositionStays: false);
                                loadCallback();
                            });
                        }
                        else
                        {
                            loadCallback();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Only acts for Finish. On success the basic and match awards are joined into one list for
        /// the award panel. Other known codes show an alert and then go Back; unknown codes go Back
        /// without an alert.
        /// </summary>
        private void CheckAndPlayFinishAction(ESSTaskStatusType taskStatus)
        {
            if (taskStatus == ESSTaskStatusType.Finish)
            {
                StarStoneTaskManager.Instance.ReqSSFinishTask(m_model.TaskData, delegate (RetStarStoneFinishTask retCallback)
                {
                    switch ((EFinishTaskType)retCallback.retcode)
                    {
                        case EFinishTaskType.Success:
                            {
                                List<ItemData> list = new List<ItemData>();
                                UIAcquireGoodsModel uIAcquireGoodsModel = new UIAcquireGoodsModel();
                                // itemid and num are read as parallel lists, pairing entries at
                                // the same index.
                                for (int i = 0; i < retCallback.basic_award.itemid.Count; i++)
                                {
                                    ItemVector basic_award = retCallback.basic_award;
                                    ItemData item = new ItemData(basic_award.itemid[i], basic_award.num[i]);
                                    list.Add(item);
                                }
                                for (int i = 0; i < retCallback.match_award.itemid.Count; i++)
                                {
                                    ItemVector match_award = retCallback.match_award;
                                    ItemData item2 = new ItemData(match_award.itemid[i], match_award.num[i]);
                                    list.Add(item2);
                                }
                                uIAcquireGoodsModel.itemList = list;
                                uIAcquireGoodsModel.dataType = DataType.ITEM;
                                uIAcquireGoodsModel.OnAcquireGoodsPanelClose += AwardPanelCloseCallback;
                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uIAcquireGoodsModel);
                                // Returning skips Back, so the view stays until the award panel
                                // closes and AwardPanelCloseCallback runs.
                                return;
                            }
                        case EFinishTaskType.TaskNonentity:
                            AlertPup.Instance().Alert(GuildTextConst.ASText1);
                            break;
                        case EFinishTaskType.NoConfig:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText6);
                            break;
                        case EFinishTaskType.WrongTime:
                            AlertPup.Instance().Alert(GuildTextConst.SSTaskText11);
                            break;
                    }
                    Back();
                });
            }
        }

        /// <summary>
        /// Unsubscribes itself so the award model holds no handler to this view, then leaves the
        /// view.
        /// </summary>
        public void AwardPanelCloseCallback(UIAcquireGoodsModel panel)
        {
            panel.OnAcquireGoodsPanelClose -= AwardPanelCloseCallback;
            Back();
        }

        /// <summary>
        /// Index 0 opens the dispatch panel with an empty HeroIdAttr of task_num slots, and index 1
        /// closes this view. Other indexes do nothing.
        /// </summary>
        private void SelectStoryCallback(int index)
        {
            switch (index)
            {
                case 0:
                    {
                        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                        SSTaskDispatchModel sSTaskDispatchModel = new SSTaskDispatchModel();
                        StarstaskTaskObj data = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
                        sSTaskDispatchModel.TaskData = m_model.TaskData;
                        sSTaskDispatchModel.HeroIdAttr = new int[data.task_num];
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskDispatchView, sSTaskDispatchModel, false);
                        break;
                    }
                case 1:
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                    Back();
                    break;
            }
        }

        /// <summary>
        /// Both stories are created lazily, so either may still be null here.
        /// </summary>
        private void StoryHide()
        {
            if (m_dialogStory != null)
            {
                m_dialogStory.Hide();
            }
            if (m_selectStory != null)
            {
                m_selectStory.Hide();
            }
        }

        /// <summary>
        /// Maps the return codes of the finish request that CheckAndPlayFinishAction handles.
        /// </summary>
        private enum EFinishTaskType
        {
            Success = 0,
            TaskNonentity = 1,
            NoConfig = 2,
            WrongTime = 3
        }
    }
}
