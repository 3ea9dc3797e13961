/*
 * Edits the star stone defence lineup. It loads the PVP_STAR_STONE_DEFENCE formation and shows
 * each entry in the slot matching its pos. It also lists every owned hero as a card whose fight
 * and back callbacks add entries to or remove them from m_listFormationItem. Each change re-sorts
 * the list by pos, redraws the slots and animates the new total fight power. Filling the sixth
 * slot, or leaving a full lineup, broadcasts a refresh so every card re-evaluates its buttons. On
 * Back, and when the embattle panel closes, the formation is dispatched as "UpdateEmbattleInfo"
 * together with the value 9.
 */
using System;
using UnityEngine;
using jalvonia.game.common.ui;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.gameObjectFactory;
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.manager;
using Assets.Scripts.game.modules.DailyActivity;
using AssemblyCSharp;
using game.data;
using game.modules.hero;
using game.modules.fashion;
using game.common.ui.events;
using game.modules.guild.guildbosslevel;

namespace game.modules.starstonetask
{
    public class SSTaskDefenceView : ViewBase
    {
        #region unity component
        [UIChild("Panel_fanwei")]
        private SuperList m_heroList;

        [UIChild("Btn_bz")]
        private GameObject m_btnEmbattle;

        [UIChild("Text_zzl_num")]
        private Text m_textFightPower;

        [UIChild("eff_combat_effectiveness")]
        private Animator m_effectFightPower;

        /// <summary>
        /// These digit effect objects are switched on up to the number of digits in the current
        /// total fight power.
        /// </summary>
        [UIList("position0", 1, 8)]
        private List<GameObject> m_effectAttr;

        /// <summary>
        /// These are the slot anchors; their count sets how many slot cells Awake creates.
        /// </summary>
        [UIList("Image_icon", 1, 6, false)]
        private List<Transform> m_listTransHero;
        #endregion

        #region field
        /// <summary>
        /// The formation is kept sorted by pos ascending by EmbattleSort, and slot i shows the
        /// entry whose pos is i+1. The Open callback and the embattle close action replace the
        /// whole list.
        /// </summary>
        private List<MsgPb.formationitem> m_listFormationItem = new List<MsgPb.formationitem>();

        /// <summary>
        /// There is one cell per slot anchor, filled by the factory callback in Awake. Until that
        /// callback runs the list is empty, and EmbattleSort only sorts.
        /// </summary>
        private List<WidgetGuildBossHeroCell> m_listHero = new List<WidgetGuildBossHeroCell>();

        /// <summary>
        /// This is the total from the last animated update, starting at 0. ShowFightPower skips the
        /// effect when the new total equals it.
        /// </summary>
        private int m_lastFightPower;
        #endregion

        #region life cycle
        //after all UI init, call this method
        void Awake()
        {
            this.InitAllChildren();
            // Both start hidden. Open's callback or the effect's "effect_stop" event reveals the
            // text.
            m_textFightPower.gameObject.SetActive(false);
            m_effectFightPower.gameObject.SetActive(false);
            UIEventListener.Get(m_btnEmbattle).onClick = OnBtnEmbattleClicked;

            // When the fight-power animation reports effect_stop, the plain number is shown again
            // in place of the effect.
            SuperFunction.Instance.AddEventListener(m_effectFightPower.gameObject, "effect_stop", (SuperEvent se) =>
            {
                m_effectFightPower.gameObject.SetActive(false);
                m_textFightPower.gameObject.SetActive(true);
            });


            // One prefab instance gets the cell component and is cloned until there is one cell
            // per anchor. For example, 6 anchors give the original plus 5 clones.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefab.prefab", (go) =>
            {
                m_listHero.Add(go.AddComponent<WidgetGuildBossHeroCell>());
                for (int i = 0; i < m_listTransHero.Count - 1; ++i)
                {
                    WidgetGuildBossHeroCell _cell = GameObject.Instantiate(m_listHero[0]);
                    m_listHero.Add(_cell);
                }

                //排序重新赋值
                int index = 0;
                // This is a merge walk over the sorted formation: index advances only when the
                // next entry's pos matches the slot. For example, positions {2,5} leave slots 1,
                // 3, 4 and 6 empty, put entry 0 in slot 2 and entry 1 in slot 5.
                for (int i = 0; i < m_listTransHero.Count; i++)
                {
                    m_listHero[i].transform.SetParent(m_listTransHero[i]);
                    // Each cell is scaled to 0.85 and centered on its anchor.
                    m_listHero[i].transform.localScale =  Vector3.one * 0.85f;
                    m_listHero[i].transform.localPosition = Vector3.zero;
                    m_listHero[i].Index = i + 1;
                    if (index < m_listFormationItem.Count && m_listFormationItem[index].pos == (i + 1))
                    {
                        m_listHero[i].SetData(m_listFormationItem[index]);
                        ++index;
                    }
                    else
                    {
                        m_listHero[i].SetData(null);
                    }
                }
            }, true);
        }
        #endregion

        #region public function
        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            //初始化阵容
            EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.PVP_STAR_STONE_DEFENCE, (formts) => {
                // The fetched formation replaces the local one and is sorted first, so the slot
                // cells and the cards built by SetHeroList see the positions in order.
                m_listFormationItem = formts;
                EmbattleSort();
                CommonTool.SortHeroDataList();

                //设置英雄列表
                SetHeroList();

                //战斗力
                m_textFightPower.text = TotalFightPower.ToString();
                m_textFightPower.gameObject.SetActive(true);
            });
        }

        public override void Back()
        {
            // The current formation and the value 9 are sent to listeners before the panel leaves.
            SimpleEvent _e = new SimpleEvent("UpdateEmbattleInfo");
            _e.data = new object[2];
            _e.data[0] = m_listFormationItem;
            _e.data[1] = 9;
            EventBus.Instance.Dispatch(_e);

            base.Back();
        }
        #endregion

        #region private function
        /// <summary>
        /// This linear search over the formation decides each card's initial HaveFight flag.
        /// </summary>
        bool CheckHaveFight(int heroId)
        {
            for (int i = 0; i < m_listFormationItem.Count; i++)
            {
                if (m_listFormationItem[i].heroid == heroId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the lowest free position, assuming the list is sorted with unique positions from
        /// 1. For example, positions {1,2,4} fail at index 2 (4 ≠ 3) and return 3, while {1,2,3}
        /// has no gap and returns 4.
        /// </summary>
        int EmbattlePos
        {
            get
            {
                for (int i = 0; i < m_listFormationItem.Count; i++)
                {
                    if (m_listFormationItem[i].pos != i + 1)
                    {
                        return i + 1;
                    }
                }

                return (m_listFormationItem.Count + 1);
            }
        }

        void OnCardReqFightEventCallback(HeroData heroData, Action resultCallback)
        {
            // The lineup holds at most six heroes. A full lineup ignores the request and skips
            // resultCallback, so the card stays unchanged.
            if (m_listFormationItem.Count >= 6)
            {
                return;
            }

            //已存在不再添加
            for (int i = 0; i < m_listFormationItem.Count; i++)
            {
                if (m_listFormationItem[i].heroid == heroData.ID)
                {
                    return;
                }
            }

            // The new entry takes the lowest free slot, then EmbattleSort re-sorts the list and
            // redraws the slots.
            var _formt = new MsgPb.formationitem();
            _formt.heroid = heroData.ID;
            _formt.pos = EmbattlePos;
            m_listFormationItem.Add(_formt);
            EmbattleSort();

            // The card passes this action so it can flip its HaveFight flag and redraw only when
            // the add succeeded.
            if (resultCallback != null)
            {
                resultCallback();
            }

            ShowFightPower();

            //可以修改掉落信息
            if (m_listFormationItem.Count >= 6)
            {
                EventBus.Instance.Dispatch(SSTaskTypeConst.SS_TASK_HERO_CARD_NEED_REFRESH);
            }
        }

        void OnCardReqBackEventCallback(HeroData heroData, Action resultCallback)
        {
            if (m_listFormationItem.Count <= 0)
            {
                return;
            }

            // The count before removal is kept so that going from a full lineup (6) down to 5 can
            // broadcast for fight buttons to reappear.
            int count = m_listFormationItem.Count;
            bool exited = false;
            int removeIndex = 0;
            for (int i=0; i<m_listFormationItem.Count; i++)
            {
                if (m_listFormationItem[i].heroid == heroData.ID)
                {
                    exited = true;
                    removeIndex = i;
                    break;
                }
            }

            if (!exited)
            {
                return;
            }

            // Removing an entry leaves a gap in positions, which EmbattlePos fills on the next
            // add.
            m_listFormationItem.RemoveAt(removeIndex);
            EmbattleSort();

            if (resultCallback != null)
            {
                resultCallback();
            }

            ShowFightPower();

            if (count == 6)
            {
                //可以修改掉落信息
                EventBus.Instance.Dispatch(SSTaskTypeConst.SS_TASK_HERO_CARD_NEED_REFRESH);
            }
        }

        void EmbattleSort()
        {
            // Orders entries by pos ascending; entries with equal pos compare as equal.
            m_listFormationItem.Sort((MsgPb.formationitem a, MsgPb.formationitem b) =>
            {
                if (a.pos < b.pos)
                {
                    return -1;
                }
                else if (a.pos > b.pos)
                {
                    return 1;
                }

                return 0;
            });

            //刷新上阵英雄信息
            int heroIndex = 0;
            // This is the same merge walk as in Awake, repeated so the slot cells match the new
            // order after each change.
            for (int i = 0; i < m_listHero.Count; ++i)
            {
                if (heroIndex < m_listFormationItem.Count && m_listFormationItem[heroIndex].pos == (i + 1))
                {
                    m_listHero[i].SetData(m_listFormationItem[heroIndex]);
                    ++heroIndex;
                }
                else
                {
                    m_listHero[i].SetData(null);
                }
            }
        }

        void ShowFightPower()
        {
            // The text is always updated; the animation runs only when the total changed.
            int p = TotalFightPower;
            m_textFightPower.text = p.ToString();

            if (p == m_lastFightPower)
            {
                return;
            }

            m_lastFightPower = p;

            // For example, a total of 12345 has 5 digits, so effect objects 0 to 4 are shown and
            // the rest hidden.
            int len = p.ToString().Length;
            for (int i = 0; i < m_effectAttr.Count; ++i)
            {
                m_effectAttr[i].SetActive(i < len);
            }

            // The text is hidden while the effect plays. The effect_stop listener from Awake shows
            // it again.
            m_textFightPower.gameObject.SetActive(false);
            m_effectFightPower.gameObject.SetActive(true);
            m_effectFightPower.SetTrigger("show");
        }

        /// <summary>
        /// Sums FightPower from HeroDataDic for every entry whose heroid is positive.
        /// </summary>
        int TotalFightPower
        {
            get
            {
                var _p = 0;
                for (int i = 0; i < m_listFormationItem.Count; i++)
                {
                    if (m_listFormationItem[i].heroid <= 0)
                    {
                        continue;
                    }

                    _p += HeroDataManager.Instance.HeroDataDic[m_listFormationItem[i].heroid].FightPower;
                }

                return _p;
            }
        }

        /// <summary>
        /// Builds one card per hero in HeroDataList. Each card gets this view's formation list as a
        /// reference and the two callbacks into this view.
        /// </summary>
        void SetHeroList()
        {
            var list = new List<SSTaskDefenceHeroCardData>();
            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                var data = new SSTaskDefenceHeroCardData();
                data.CurrenFormation = m_listFormationItem;
                data.HeroData = HeroDataManager.Instance.HeroDataList[i];
                data.HaveFight = CheckHaveFight(HeroDataManager.Instance.HeroDataList[i].ID);
                data.ReqFightEvent = OnCardReqFightEventCallback;
                data.ReqBackEvent = OnCardReqBackEventCallback;
                list.Add(data);
            }

            m_heroList.SetData<SSTaskDefenceHeroCardData>(list);
        }

        void OnBtnEmbattleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)SystemSoundType.BUTTON_CLICK);

            var _params = new DailyEmbattleModel();
            // This is a six-slot array indexed by pos-1 for the embattle panel; empty positions
            // stay null.
            var _vos = new FashionData[6];
            var _parIndex = 0;
            for (int i = 0; i < 6; i++)
            {
                // Slots with no matching entry are skipped without advancing _parIndex. Entries
                // whose hero is not in HeroDataDic are passed over and leave their slot null.
                if (_parIndex >= m_listFormationItem.Count || m_listFormationItem[_parIndex].pos != (i + 1))
                {
                    continue;
                }

                if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(m_listFormationItem[_parIndex].heroid))
                {
                    ++_parIndex;
                    continue;
                }

                var _heroData = HeroDataManager.Instance.HeroDataDic[m_listFormationItem[_parIndex].heroid];
                _vos[i] = _heroData.fashionData;
                _vos[i].Quality = _heroData.GetQuality();
                _vos[i].Power = _heroData.FightPower;
                ++_parIndex;
            }

            _params.HeroDataList = _vos;
            // When the embattle panel closes, its returned hero_pos is dispatched and adopted as
            // the formation. The slots, the cards (which then reference the new list) and the
            // total are all rebuilt.
            _params.ClosAction = (rturnFormt) => {
                //通知系统
                SimpleEvent _e = new SimpleEvent("UpdateEmbattleInfo");
                _e.data = new object[2];
                _e.data[0] = rturnFormt.hero_pos;
                _e.data[1] = 9;
                EventBus.Instance.Dispatch(_e);

                m_listFormationItem = rturnFormt.hero_pos;
                EmbattleSort();
                SetHeroList();
                ShowFightPower();
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Embattle, _params);
        }
        #endregion
    }
}
