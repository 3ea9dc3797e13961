/*
 * Lets the player assign heroes to a star-stone task and start it. Open reads the task from the
 * panel model, shows the match rate, fills the recommended-hero list, shows only the slots the
 * task uses, and calls ShowHero to load a 3D model into each slot. ShowHero loads asynchronously
 * and uses m_showVersion to discard loads from an earlier call. Clicking a slot opens the
 * card-change panel, whose callback writes the chosen id into HeroIdAttr. The one-key button fills
 * slots with the best free heroes, and the confirm button sends a start request and handles its
 * result code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.roleFactory;
using game.common.ui.events;
using game.data;
using game.modules.card;
using game.modules.fashion;
using game.modules.gamemain;
using game.modules.guild;
using game.modules.phpcount;
using game.modules.share;
using MsgPb;
using SRF;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.starstonetask
{
    #region View

    public class SSTaskDispatchView : ViewBase
    {
        /// <summary>
        /// Holds a local position, Euler rotation and scale that are applied to a transform
        /// together. The Header strings are only Inspector labels.
        /// </summary>
        [Serializable]
        private struct SelfTrans
        {
            [Header("坐标")] public Vector3 Positon;
            [Header("旋转")] public Vector3 Rotation;
            [Header("缩放")] public Vector3 Scale;
        }

        /// <summary>
        /// Per-slot layout arrays indexed by slot number. A slot whose index is past an array's
        /// length keeps its current transform or gets no shadow, because the setters skip it.
        /// </summary>
        [Serializable]
        private struct ShowHeroInfo
        {
            [Header("角色trans")] public SelfTrans[] HeroTrans;

            [Header("角色触摸层trans")] public SelfTrans[] HeroTouchTrans;

            [Header("影子trans")] public SelfTrans[] HeroShadowTrans;
        }

        /// <summary>
        /// Pairs a hero with its score so the one-key fill can sort candidates.
        /// </summary>
        private struct MatchData
        {
            public int HeroID;
            public double Match;
        }


        /// <summary>
        /// Slot capacity. It sizes both object arrays and the 1..5 range of the UIList slot
        /// binding.
        /// </summary>
        private const int m_MaxHeroNums = 5;

        #region UI指定

        [UIChild("Panel_js")] private SuperList m_recommendHeros;

        [UIChild("Text_title_ppl")] private Text m_textMatchingRate;

        [UIChild("Text_zr")] private Text m_textMatchEvaluate;

        [UIChild("Btn_yjxr")] private GameObject m_btnOneKeyChoose;

        [UIChild("Btn_qr")] private GameObject m_btnToWork;

        //设置英雄的prefab的对象
        [UIChild("item_hero")] private GameObject m_objCell;

        /// <summary>
        /// Slot anchors. Position i here is slot i of HeroIdAttr, and click handling recovers i
        /// with IndexOf.
        /// </summary>
        [UIList("Image_arena_user_", 1, m_MaxHeroNums)] private List<Transform> m_listHeroTrans;

        private SSTaskDispatchModel m_model;

        /// <summary>
        /// Spawned models per slot. The view owns them and destroys them in ClearHeroObjects.
        /// </summary>
        private GameObject[] m_listHeroObj;

        private GameObject[] m_listShadow;

        /// <summary>
        /// Incremented on every clear. Load callbacks capture the value they started with and
        /// destroy their object if it has changed since.
        /// </summary>
        private int m_showVersion;

        [UIChild("Hero_ShadowPlane")] private GameObject m_heroShadow;

        [UIChild("eff_UIStarStoneTask")] private GameObject m_effect;

        #endregion UI指定


        /// <summary>
        /// 奇数位置的人物中心坐标
        /// </summary>
        [SerializeField] private ShowHeroInfo FivePosInfo;

        /// <summary>
        /// 偶数位置的人物中心坐标
        /// </summary>
        [SerializeField] private ShowHeroInfo SixPosInfo;

        #region UI初始化

        /// <summary>
        /// The lines after InitAllChildren use the UIChild and UIList fields, so binding has to
        /// happen first. m_heroShadow stays inactive and serves only as the template that
        /// GetHeroShadow clones.
        /// </summary>
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            m_listHeroObj = new GameObject[m_MaxHeroNums];
            m_listShadow = new GameObject[m_MaxHeroNums];
            m_heroShadow.SetActive(false);
            m_effect.SetActive(false);
            UIEventListener.Get(m_btnOneKeyChoose).onClick = OnBtnOneKeyChooseClicked;
            UIEventListener.Get(m_btnToWork).onClick = OnBtnToWorkClicked;
            for (int i = 0; i < m_listHeroTrans.Count; i++)
            {
                PointerClickComponent.Get(m_listHeroTrans[i].gameObject).OnClick = OnHeroTransClicked;
            }
        }

        private void OnHeroTransClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The slot index is also sent as a one-based pos. For example, the third anchor gives
            // index 2 and pos 3.
            int index = m_listHeroTrans.IndexOf(obj.transform);
            var param = new CardChangeModel();
            // Ids of heroes currently placed (nonzero), passed as AllEmbattleHeroIdList.
            var temp = m_model.HeroIdAttr.Where(m_ => m_ > 0).ToList();
            param.heroId = m_model.HeroIdAttr[index];
            param.pos = index + 1;
            param.sortType = SortType.StarStoneTask;
            param.TaskObj = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
            param.AllEmbattleHeroIdList = temp;
            // The lambda captures index, so the chosen id lands in the slot that was clicked, and
            // then the match text is recomputed.
            param.GetHeroIdAction = (heroId) =>
            {
                m_model.HeroIdAttr[index] = heroId;
                ShowMatch();
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.CardChangeNew, param);
        }

        /// <summary>
        /// Sums SSTaskTools.GetHeroMatch over the nonzero slots only; for ids [12, 0, 7], only 12
        /// and 7 are scored. The effect shows when GetMatchDoubleRound of that sum is at least
        /// 10000.
        /// </summary>
        public void ShowMatch()
        {
            double match = 0;
            StarstaskTaskObj taskObj = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
            for (int i = 0; i < m_model.HeroIdAttr.Length; i++)
            {
                if (m_model.HeroIdAttr[i] <= 0)
                {
                    continue;
                }

                match += SSTaskTools.GetHeroMatch(m_model.HeroIdAttr[i], taskObj);
            }

            string strEvaluate;
            string strMath;
            StarStoneTaskManager.Instance.GetMatchText(m_model.TaskData.taskid, match, out strEvaluate, out strMath);
            m_effect.SetActive(SSTaskTools.GetMatchDoubleRound(match) >= 10000);
            m_textMatchEvaluate.text = strEvaluate;
            m_textMatchingRate.text = strMath;
        }

        /// <summary>
        /// An id of zero or below loads a placeholder prefab. Any other id loads the hero's current
        /// fashion model and starts its idle animation before calling back.
        /// </summary>
        private void GetHeroObj(int heroId, Action<GameObject> callback)
        {
            if (heroId <= 0)
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/kong.prefab", callback);
            }
            else
            {
                FashionData fd = FashionManager.Instance.GetHeroCurrentFashion(heroId);
                RoleFactory.Instance.GetRole<MainRole>(fd.Model, AnimationClipType.ui, go =>
                {
                    // If the panel has already gone back to InitPanel by the time the role loads,
                    // the loaded object is destroyed and the callback below is skipped.
                    if (ModuleVoAssemble.SSTaskDispatchView.State == UIPanelEnum.InitPanel)
                    {
                        Destroy(go);
                        return;
                    }

                    MainRole role = go.GetComponent<MainRole>();
                    role.PlayAnim("idle");
                    if (callback != null)
                    {
                        callback(go);
                    }
                });
            }
        }

        /// <summary>
        /// Clones the shadow template under the slot with a fixed rotation and activates it.
        /// AddShadow then replaces the rotation with the configured one.
        /// </summary>
        private GameObject GetHeroShadow(Transform parent)
        {
            GameObject shadowGo = Instantiate(m_heroShadow);
            shadowGo.transform.SetParent(parent);
            shadowGo.transform.localEulerAngles = new Vector3(285, 171.0006f, -4.948f);
            shadowGo.SetActive(true);
            return shadowGo;
        }

        /// <summary>
        /// Hides the template cell so only list-generated copies are visible.
        /// </summary>
        private void Start()
        {
            m_objCell.SetActive(false);
        }

        #endregion UI初始化

        /// <summary>
        /// The effect is switched off before ShowMatch decides again. Slots at or beyond
        /// HeroIdAttr.Length are hidden; with a length of 3, slots 0 to 2 show and slots 3 and 4
        /// hide.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as SSTaskDispatchModel;
            m_effect.SetActive(false);
            ShowMatch();
            StarstaskTaskObj taskObj = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
            List<int> data = new List<int>();
            for (int i = 0; i < taskObj.best_persons.Length; i++)
            {
                data.Add(taskObj.best_persons[i]);
            }

            m_recommendHeros.SetData(data);
            for (int i = 0; i < m_listHeroTrans.Count; i++)
            {
                m_listHeroTrans[i].gameObject.SetActive(i < m_model.HeroIdAttr.Length);
            }


            ShowHero();
        }

        /// <summary>
        /// Bumps the version before destroying anything, so loads still in flight are thrown away
        /// when they arrive.
        /// </summary>
        public void ClearHeroObjects()
        {
            m_showVersion++;
            for (int i = 0; i < m_MaxHeroNums; i++)
            {
                if (m_listHeroObj[i] != null)
                {
                    Destroy(m_listHeroObj[i]);
                    m_listHeroObj[i] = null;
                }

                if (m_listShadow[i] != null)
                {
                    Destroy(m_listShadow[i]);
                    m_listShadow[i] = null;
                }
            }
        }

        public void ShowHero()
        {
            ClearHeroObjects();
            // An odd slot count uses FivePosInfo and an even count uses SixPosInfo; 3 slots pick
            // Five and 4 pick Six.
            var info = m_model.HeroIdAttr.Length % 2 > 0 ? FivePosInfo : SixPosInfo;
            for (int i = 0; i < m_model.HeroIdAttr.Length; i++)
            {
                // Copied into locals so each callback keeps its own slot and the version current
                // when it started.
                int index = i;
                int version = m_showVersion;
                GetHeroObj(m_model.HeroIdAttr[index], go =>
                {
                    if (version != m_showVersion)
                    {
                        Destroy(go);
                        return;
                    }

                    // The object is parented before its local transform is set, so the configured
                    // values are relative to the slot anchor.
                    go.transform.SetParent(m_listHeroTrans[index]);
                    SetObjTrans(index, go, info);
                    SetImageTrans(index, info);
                    m_listHeroObj[index] = go;
                    AddShadow(index, info);
                });
            }
        }

        private void SetObjTrans(int index, GameObject obj, ShowHeroInfo showInfo)
        {
            // Sets the layer on every child, so the whole model sits on the UI layer.
            obj.SetLayerRecursive(LayerMask.NameToLayer("UI"));
            if (index < showInfo.HeroTrans.Length)
            {
                obj.transform.localPosition = showInfo.HeroTrans[index].Positon;
                obj.transform.localEulerAngles = showInfo.HeroTrans[index].Rotation;
                obj.transform.localScale = showInfo.HeroTrans[index].Scale;
            }
        }

        private void SetImageTrans(int index, ShowHeroInfo showInfo)
        {
            if (index < showInfo.HeroTouchTrans.Length)
            {
                m_listHeroTrans[index].localPosition = showInfo.HeroTouchTrans[index].Positon;
                m_listHeroTrans[index].localEulerAngles = showInfo.HeroTouchTrans[index].Rotation;
                m_listHeroTrans[index].localScale = showInfo.HeroTouchTrans[index].Scale;
            }
        }

        private void AddShadow(int index, ShowHeroInfo showInfo)
        {
            // Empty slots get no shadow, so the placeholder stands without one.
            if (m_model.HeroIdAttr[index] <= 0)
            {
                return;
            }

            if (index >= showInfo.HeroShadowTrans.Length)
            {
                return;
            }

            var item = m_listHeroTrans[index];
            m_listShadow[index] = GetHeroShadow(item);
            var shadow = m_listShadow[index];
            shadow.transform.SetParent(item);
            shadow.transform.localPosition = showInfo.HeroShadowTrans[index].Positon;
            shadow.transform.localEulerAngles = showInfo.HeroShadowTrans[index].Rotation;
            shadow.transform.localScale = showInfo.HeroShadowTrans[index].Scale;
        }

        /// <summary>
        /// Destroys the spawned models before the base close runs.
        /// </summary>
        public override void Close()
        {
            ClearHeroObjects();
            base.Close();
        }

        /// <summary>
        /// Returns to the task list for the current user, with PlayCameraAction off.
        /// </summary>
        public override void Back()
        {
            var param = new SSMainListModel();
            param.PlayCameraAction = false;
            param.PlayerID = UserManager.Instance.UserInfo.charid;
            param.PlayerName = UserManager.Instance.UserInfo.charname;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskListView, param, false);
        }

        /// <summary>
        /// Scores every hero that is not already on a task, then ranks the scores.
        /// </summary>
        private void OnBtnOneKeyChooseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(56);
            List<MatchData> matchData = new List<MatchData>();
            StarstaskTaskObj taskObj = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                HeroData data = HeroDataManager.Instance.HeroDataList[i];
                if (StarStoneTaskManager.Instance.CheckHeroHaveTask(data.ID))
                {
                    continue;
                }

                MatchData info;
                info = new MatchData();
                info.HeroID = data.ID;
                info.Match = SSTaskTools.GetHeroMatch(data.ID, taskObj);
                matchData.Add(info);
            }

            // Returns 1 when a scores lower, so the list sorts from highest to lowest. Ties return
            // 0, and List.Sort does not keep their order.
            matchData.Sort((a, b) =>
            {
                int result = 0;
                if (a.Match < b.Match)
                {
                    result = 1;
                }
                else if (a.Match > b.Match)
                {
                    result = -1;
                }

                return result;
            });

            // Fills at most task_num slots with the top matches. Slots beyond the number of free
            // heroes are emptied.
            for (int i = 0; i < taskObj.task_num; i++)
            {
                // With task_num 3 and two free heroes, slots 0 and 1 are filled and slot 2 is set
                // to 0. HeroIdAttr must hold at least task_num entries.
                if (i < matchData.Count)
                {
                    m_model.HeroIdAttr[i] = matchData[i].HeroID;
                }
                else
                {
                    m_model.HeroIdAttr[i] = 0;
                }
            }

            // With no free heroes an alert shows, but the cleared slots are still redrawn.
            if (matchData.Count <= 0)
            {
                AlertPup.Instance().AlertOfTextID("starstone_task_tips19");
            }

            // Rebuilds the models for the new ids, then the match text.
            ShowHero();
            ShowMatch();
        }

        /// <summary>
        /// Collects the nonzero slot ids and refuses locally if there are fewer than task_num. With
        /// task_num 3 and slots [5, 0, 9], only 2 ids are collected and no request is sent.
        /// </summary>
        private void OnBtnToWorkClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            StarstaskTaskObj taskObj = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);
            var reqMsg = new ReqStarStoneStartTask();
            reqMsg.taskid = m_model.TaskData.taskid;
            reqMsg.taskseq = m_model.TaskData.taskseq;
            for (int i = 0; i < m_model.HeroIdAttr.Length; i++)
            {
                if (m_model.HeroIdAttr[i] <= 0)
                {
                    continue;
                }

                reqMsg.heroid.Add(m_model.HeroIdAttr[i]);
            }

            if (reqMsg.heroid.Count < taskObj.task_num)
            {
                AlertPup.Instance().Alert(GuildTextConst.SSTaskText14);
                return;
            }

            StarStoneTaskManager.Instance.ReqSSTask(reqMsg, retCallback =>
            {
                // Server codes outside the enum fall through to the default alert.
                StartTaskType type = (StartTaskType) retCallback.retcode;
                switch (type)
                {
                    // On success the start is counted, a tip is shown, and Back returns to the
                    // list view.
                    case StartTaskType.Success:
                        PhpCountManager.Instance.StoneTask(m_model.TaskData.taskid, taskObj.task_star);
                        AlertPup.Instance().AlertOfTextID("starstone_task_tips18");
                        Back();
                        break;
                    case StartTaskType.HaveStarted:
                        AlertPup.Instance().Alert(GuildTextConst.SSTaskText13);
                        break;
                    case StartTaskType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.ASText1);
                        break;
                    case StartTaskType.NoConfig:
                        AlertPup.Instance().Alert(GuildTextConst.GuildBossText13);
                        break;
                    case StartTaskType.NoEnoughHero:
                        AlertPup.Instance().Alert(GuildTextConst.SSTaskText14);
                        break;
                    default:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;
                }
            });
        }

        /// <summary>
        /// Values mirror the retcode numbers the server returns for a start request.
        /// </summary>
        private enum StartTaskType
        {
            Success = 0,
            HaveStarted = 1,
            Nonentity = 2,
            NoConfig = 3,
            NoEnoughHero = 4
        }
    }

    #endregion

    #region Model

    /// <summary>
    /// Carries one StarStoneTask record as its TaskData.
    /// </summary>
    public class SSTaskDetailModel : PanelModelBase
    {
        public MsgPb.StarStoneTask TaskData { get; set; }
    }

    #endregion
}
