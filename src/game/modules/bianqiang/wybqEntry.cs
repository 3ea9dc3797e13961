/*
 * Drives a floating tip button that cycles hints as speech-bubble text and opens the full panel
 * when clicked. Refresh applies every hero unit to each PVE lineup hero. GetServerTimes then feeds
 * server counters to the other unit set, appends those that should show, adds idle fallbacks when
 * nothing qualifies, and restarts the bubble coroutine. listSays is shared by Refresh, the server
 * callback and that coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using MsgPb;
using jalvonia.game.common.network;
using game.common;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using jalvonia.game.common.ui;
using game.modules.equip;
using game.modules.hero;
using game.data;
using game.modules.team;
using game.modules.Skill;

namespace game.modules.bianqiang
{
    public class wybqEntry : MonoBehaviour
    {
        [UIChildAttribute("Image_qp")]
        public GameObject imgQP;
        [UIChildAttribute("Text_qp")]
        public Text txtWybq;
        /// <summary>
        /// The hint shown in the bubble right now, or null. A click uses its Index to open the
        /// panel on that entry.
        /// </summary>
        private ISays currentSays;

        public GameObject questionObj;
        public GameObject questionBtn;

        /// <summary>
        /// Hero-based units, evaluated per hero in Refresh.
        /// </summary>
        List<wybqUnit> wybqs = new List<wybqUnit>();
        /// <summary>
        /// Server-driven entries, matched to reply data by TableID in GetServerTimes.
        /// </summary>
        List<wyclDataContext> wycls = new List<wyclDataContext>();
        /// <summary>
        /// Hints eligible for the bubble. Refresh rebuilds this list, and the server callback
        /// extends it.
        /// </summary>
        List<ISays> listSays = new List<ISays>();

        public static wybqEntry Instance;

        /// <summary>
        /// Does nothing when no entry exists, for example before Awake or after OnDestroy.
        /// </summary>
        public static void RefreshTip()
        {
            if (Instance != null)
            {
                Instance.Refresh();
            }
        }

        void Awake()
        {
            this.InitAllChildren();
            // The question popup is looked up under the parent, so the parent must contain it and
            // its start button.
            questionObj = transform.parent.gameObject.FindChild("UIHonokoQuestionPopupPrefab");
            questionBtn = questionObj.FindChild("Button_ksdt");

            UIEventListener.Get(imgQP).onClick = OnTipClicked;
            UIEventListener.Get(this.gameObject).onClick = OnWybqClicked;
            UIEventListener.Get(questionBtn).onClick = OnQuestionClicked;

            wybqs.Add(new EquipUpgrade());
            wybqs.Add(new EquipAwake());
            wybqs.Add(new HeroLevelup());
            wybqs.Add(new HeroQuality());
            wybqs.Add(new HeroStarLevel());
            wybqs.Add(new HeroSkillLevel());
            wybqs.Add(new HeroQinRe());
            wybqs.Add(new HeroJiXianTuPo());
            wybqs.Add(new HeroXingShi());
            wybqs.Add(new HeroQianNeng());
            wybqs.Add(new HeroPhotoAlbum());

            wycls.Add(new CaiLiaoZhaKeDao());
            wycls.Add(new CaiLiaoNvShenGeDou());
            wycls.Add(new CaiLiaoTuXiShiYanShi());
            wycls.Add(new CaiLiaoKeLongRenRuQin());
            wycls.Add(new CaiLiaoChongLangHuaTi());
            wycls.Add(new CaiLiaoGuildSwimmingPool());
            wycls.Add(new CaiLiaoGuildDock());
            wycls.Add(new CaiLiaoGuildBar());
            wycls.Add(new CaiLiaoGuildContribute());
            wycls.Add(new CaiLiaoGuildMarket());
            wycls.Add(new CaiLiaoZhongJiShiLian());
            wycls.Add(new CaiLiaoJingJiChang());
            wycls.Add(new CaiLiaoZhengBaSai());
            wycls.Add(new CaiLiaoBuJi());
            wycls.Add(new CaiLiaoLvXing());
            wycls.Add(new CaiLiaoHaoYou());

            // Paired with the removal in OnDestroy, so the bus does not keep calling a destroyed
            // object.
            EventBus.Instance.Add("WYBQQuestionNotify", OnQuestion);

            // Set last, after all lists are filled, so RefreshTip never reaches a half-initialised
            // object.
            Instance = this;
        }

        public void MainClose(SimpleEvent se = null)
        {
            StopAllCoroutines();
            imgQP.gameObject.SetActive(false);
            currentSays = null;
        }

        /// <summary>
        /// 功能开启通知响应
        /// </summary>
        /// <param name="se"></param>
        public void MainOpen(SimpleEvent se = null)
        {
            bool unlock = jalvonia.game.common.manager.UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncWYBQ);
            if (unlock)
            {
                this.gameObject.SetActive(true);
                questionObj.SetActive(true);
                imgQP.gameObject.SetActive(false);
                currentSays = null;
                Refresh();
            }
            else
            {
                this.gameObject.SetActive(false);
                questionObj.SetActive(false);
            }
        }

        void OnEnable()
        {

        }

        void OnDisable()
        {

        }

        void OnDestroy()
        {
            EventBus.Instance.Remove("WYBQQuestionNotify", OnQuestion);
            Instance = null;
        }

        void OnQuestion(SimpleEvent e)
        {
            // A question ID of 0 means there is no pending question; any other value shows the
            // popup.
            if (WYBQManager.Instance.QuestionID != 0)
            {
                questionObj.SetActive(true);
            }
            else
            {
                questionObj.SetActive(false);
            }
        }
        [ContextMenu("Test Question")]
        public void TestQuestion()
        {
            WYBQManager.Instance.SetQuestionID(1);
        }
        void OnTipClicked(GameObject go)
        {
            return;
        }
        void OnWybqClicked(GameObject go)
        {
            if (currentSays != null)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                // With a current hint, the panel opens at that hint's Index; otherwise it gets no
                // model.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WoYaoBianQiang, new PanelModelBaseExtend(currentSays.Index));
            }
            else
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WoYaoBianQiang, null);
            }
            StopAllCoroutines();
            imgQP.gameObject.SetActive(false);
            currentSays = null;
        }

        void OnQuestionClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WoYaoBianQiangQuestion, null);
        }

        public void Refresh()
        {
            OnQuestion(null);
            List<HeroData> heros = EmbattleDataManager.Instance.GetPveEmbattleHeroDataList();

            // The comparer h2 - h1 reverses the order of the values SortByPower compares.
            HeroDataManager.Instance.SortByPower(heros, (h1, h2) =>
            {
                return h2 - h1;
            });

            // Each unit is one shared object whose fields Apply overwrites per hero. A unit can
            // therefore be added once for every hero it qualifies for, and after the loop each
            // unit holds the last hero's state.
            listSays.Clear();
            for (int i = 0; i < heros.Count; ++i)
            {
                for (int j = 0; j < wybqs.Count; ++j)
                {
                    wybqUnit wx = wybqs[j];
                    wx.Apply(heros[i]);
                    if (wx.Show())
                    {
                        listSays.Add(wx);
                    }
                }
            }
            // Server entries arrive asynchronously. Until the reply comes, listSays holds only the
            // hero-based hints.
            GetServerTimes();
        }

        IEnumerator ShowTipsRoutine()
        {
            CommonObj cobj = StaticData.GetData<CommonObj>(1);
            yield return new WaitForSeconds(1.0f);
            while (true)
            {
                // Checked on each cycle because Refresh can clear the list while the routine
                // waits.
                if (listSays.Count == 0)
                {
                    yield break;
                }
                int idx = Random.Range(0, listSays.Count);
                imgQP.SetActive(true);
                txtWybq.text = listSays[idx].Says;
                currentSays = listSays[idx];
                // Both intervals come from common table row 1. The bubble stays up for
                // strong_tips_time seconds, then stays hidden for strong_tips_appear seconds
                // before the next random pick.
                yield return new WaitForSeconds(cobj.strong_tips_time);
                imgQP.SetActive(false);
                currentSays = null;
                yield return new WaitForSeconds(cobj.strong_tips_appear);
            }
        }

        public void GetServerTimes()
        {
            ReqStrongerData request = new ReqStrongerData();
            request.user_id = UserManager.Instance.UserInfo.charid;
            DOAService.Instance.CallRemote<ReqStrongerData>(Command.REQ_STRONGER_DATA, request, Command.RET_STRONGER_DATA, (data) =>
            {
                // The reply can arrive after the object is destroyed. Unity's overloaded equality
                // makes a destroyed object equal null, so the handler stops here.
                if (this == null)
                {
                    return;
                }
                var msg = ProtobufHelper.DeSerialize<RetStrongerData>(data);

                for (int i = 0; i < wycls.Count; i++)
                {
                    for (int j = 0; j < msg.data.Count; j++)
                    {
                        // Only the first reply entry with a matching id refreshes each unit; later
                        // duplicates are skipped.
                        if (msg.data[j].id == wycls[i].TableID)
                        {
                            wycls[i].Refresh(msg.data[j]);
                            break;
                        }
                    }
                }

                for (int i = 0; i < wycls.Count; ++i)
                {
                    if (wycls[i].Show() && !listSays.Contains(wycls[i]))
                    {
                        listSays.Add(wycls[i]);
                    }
                }

                // 无任何需求时，提示每日任务
                if (listSays.Count == 0)
                {
                    // The daily-task hint is added only if its own Show allows it, but the idle
                    // hint is always added, so the list is never empty after this block.
                    DailyTaskIdleNotify say301 = new DailyTaskIdleNotify("strong_say301");
                    if (say301.Show()) listSays.Add(say301);
                    listSays.Add(new IdleNotify("strong_say302"));
                }

                // Coroutines cannot be started on an inactive object. In that case the gathered
                // list waits for the next refresh.
                if (this.gameObject.activeInHierarchy)
                {
                    StopAllCoroutines();
                    StartCoroutine(ShowTipsRoutine());
                }

            });
        }
    }
}
