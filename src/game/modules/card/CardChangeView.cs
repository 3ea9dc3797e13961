/*
 * Shows a pickable card list of heroes for a formation slot, filtered by the opening model's
 * sortType and by a career tab, and sends the chosen hero to the server. Open takes the model,
 * hides the empty-state widgets and initialises the SuperList once. It then calls
 * UpdateTargetHeroInfos, which rebuilds m_HeroDataList, sorts it and applies tab 0 through
 * click_all_normal, which fills the list through ShowHeroList. ChangeHeroProcess sends the pick,
 * and m_NeedBack carries the outcome to OnFinishSyncEmbattleInfo, which closes the view. Back
 * unregisters that handler, so the handler is active only between Open and Back.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superList;
using DG.Tweening;
using jalvonia.game.common;
using game.common;
using game.common.ui.events;
using game.data;
using game.modules.starstonetask;
using MsgPb;
using UnityEngine;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;

namespace game.modules.card
{
    public class CardChangeView : ViewBase
    {
        [UIChild("Panel_card_qb_normal")]
        GameObject all_normal;

        [UIChild("Panel_card_qb_select")]
        GameObject all_select;

        [UIChild("Panel_card_gj_normal")]
        GameObject attack_normal;

        [UIChild("Panel_card_gj_select")]
        GameObject attack_select;

        [UIChild("Panel_card_fy_normal")]
        GameObject defence_normal;

        [UIChild("Panel_card_fy_select")]
        GameObject defence_select;

        [UIChild("Panel_card_fz_normal")]
        GameObject help_normal;

        [UIChild("Panel_card_fz_select")]
        GameObject help_select;

        [UIChild("Panel_card_kz_normal")]
        GameObject control_normal;

        [UIChild("Panel_card_kz_select")]
        GameObject control_select;

        [UIChild("Image_card_arrows_left")]
        GameObject Image_card_arrows_left;

        [UIChild("Image_card_arrows_right")]
        GameObject Image_card_arrows_right;

        [UIChild("btn_qw")]
        GameObject m_GotoBtn;
        [UIChild("Text_des")]
        UnityEngine.UI.Text m_NullHeroTextDes; 
        [UIChild("Image_des")]
        GameObject m_NullHeroImageDesObj; 

        [UIChild("Image_card")]
        SuperList m_TargetcardSuperList;

        CardChangeModel m_CardChangeModel;

        /// <summary>
        /// Heroes that can be picked, already filtered and sorted; each tab builds its cells from
        /// this list.
        /// </summary>
        List<HeroData> m_HeroDataList = new List<HeroData>();
        /// <summary>
        /// Cell data for the current tab, rebuilt on each tab change and handed to the SuperList.
        /// </summary>
        List<CardItemData> m_CardItemList = new List<CardItemData>();

        GameObject m_NullHeroTextDesObj;
        /// <summary>
        /// Guards the one-time Init of the SuperList, because Open can run many times on the same
        /// view.
        /// </summary>
        bool m_HasShow = false;

        int m_CurrentSelectTabIndex = 0;

        /// <summary>
        /// Starts true so the first Open stores its model; Back sets it again, so an Open without a
        /// Back in between keeps the earlier model.
        /// </summary>
        bool m_IsBack = true;

        /// <summary>
        /// Set once a formation request is sent and cleared if the server rejects it;
        /// OnFinishSyncEmbattleInfo closes the view only while it is true.
        /// </summary>
        bool m_NeedBack = false;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(all_normal).onClick = click_all_normal;
            // Hides the normal panel of the all tab and the select panels of the other tabs,
            // matching tab 0 that Open applies.
            all_normal.SetActive(false);
            UIEventListener.Get(attack_normal).onClick = click_attack_normal;
            attack_select.SetActive(false);
            UIEventListener.Get(defence_normal).onClick = click_defence_normal;
            defence_select.SetActive(false);
            UIEventListener.Get(help_normal).onClick = click_help_normal;
            help_select.SetActive(false);
            UIEventListener.Get(control_normal).onClick = click_control_normal;
            control_select.SetActive(false);
            UIEventListener.Get(Image_card_arrows_left).onClick = clickLeftArrow;
            UIEventListener.Get(Image_card_arrows_right).onClick = clickRightArrow;
            m_NullHeroTextDesObj = m_NullHeroTextDes.gameObject;
            UIEventListener.Get(m_GotoBtn).onClick = delegate (GameObject obj)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                // The go button sends the player to the card-draw feature, and it is shown only
                // when no hero is left to pick.
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JDrawCard);
            };
        }

        public override void Back()
        {
            // Set before base.Back so the next Open replaces m_CardChangeModel with its new model.
            m_IsBack = true;
            // Without this removal, a closed view would still react to sync events and could call
            // Back again.
            EventBus.Instance.Remove(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
            base.Back();
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            m_NeedBack = false;
            // The model is taken only on the first Open after a Back, so a reopen without Back
            // keeps the earlier model.
            if (m_IsBack)
            {
                m_CardChangeModel = model as CardChangeModel;
                m_IsBack = false;
            }

            m_NullHeroTextDesObj.SetActive(false);
            m_NullHeroImageDesObj.SetActive(false);
            m_GotoBtn.SetActive(false);
            if (!m_HasShow)
            {
                m_TargetcardSuperList.Init<CardChangeCell>();
                m_HasShow = true;
            }

            base.Open(model);
            // The tab is reset before the list is rebuilt, so every Open lands on the all tab.
            m_CurrentSelectTabIndex = 0;

            UpdateTargetHeroInfos();

            // This check keeps repeated Opens from adding the handler twice, which would make a
            // single sync event run it twice.
            if (!EventBus.Instance.CheckEventHasRegister(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo))
            {
                EventBus.Instance.Add(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
            }

        }

        /// <summary>
        /// Rebuilds the candidate list for the model's sortType, then shows either the arrows or
        /// the empty-state prompt, and reapplies the current tab. Most cases start from every owned
        /// hero and remove those in AllEmbattleHeroIdList, where an id of 0 or less marks a free
        /// slot and is skipped. A sortType not named in the switch leaves the list empty, so the
        /// empty state is shown.
        /// </summary>
        void UpdateTargetHeroInfos()
        {
            m_HeroDataList.Clear();
            List<HeroData> list = new List<HeroData>(HeroDataManager.Instance.HeroDataDic.Values);
            switch (m_CardChangeModel.sortType)
            {
                case SortType.Null:
                    {
                        // Here the list comes straight from EmbattleDataManager instead of being
                        // filtered from all heroes.
                        m_HeroDataList = EmbattleDataManager.Instance.GetNoPosPveHeroDataList();
                        SortHeroList();
                    }
                    break;
                case SortType.Default:
                case SortType.TeamCustoms:
                    {
                        for (int i = 0; i < m_CardChangeModel.AllEmbattleHeroIdList.Count; i++)
                        {
                            int heroId = m_CardChangeModel.AllEmbattleHeroIdList[i];
                            if (heroId > 0)
                            {
                                HeroData _data = HeroDataManager.Instance.getHeroDataByConfigId(heroId);
                                if (list.Contains(_data))
                                    list.Remove(_data);
                            }
                        }
                        m_HeroDataList = list;
                        SortHeroList();
                    }
                    break;
                case SortType.NoMale:
                    {
                        for (int i = 0; i < m_CardChangeModel.AllEmbattleHeroIdList.Count; i++)
                        {
                            int heroId = m_CardChangeModel.AllEmbattleHeroIdList[i];
                            if (heroId > 0)
                            {
                                HeroData _data = HeroDataManager.Instance.getHeroDataByConfigId(heroId);
                                if (list.Contains(_data))
                                    list.Remove(_data);
                            }
                        }
                        m_HeroDataList = list;
                        // Keeps only heroes whose heroObj.sex equals 2; every other hero is
                        // collected first and then removed, so the list is not changed while it is
                        // being filtered.
                        List<HeroData> needDeleteHeroList = m_HeroDataList.Where(heroData => heroData.heroObj.sex != 2).ToList();
                        foreach (HeroData needDeleteHeroData in needDeleteHeroList)
                        {
                            m_HeroDataList.Remove(needDeleteHeroData);
                        }

                        SortHeroList();
                    }
                    break;
                case SortType.StarStoneTask:
                    {
                        // 删除已派出hero
                        StarStoneTaskManager mgr = StarStoneTaskManager.Instance;
                        // Keys of HeroTaskDict are hero config ids that already have a task, and
                        // they are removed before the embattled heroes.
                        List<int> needDeleteHeroIDList = new List<int>(mgr.HeroTaskDict.Keys);
                        for (int i = 0; i < needDeleteHeroIDList.Count; i++)
                        {
                            HeroData _data = HeroDataManager.Instance.getHeroDataByConfigId(needDeleteHeroIDList[i]);
                            if (list.Contains(_data))
                                list.Remove(_data);
                        }

                        for (int i = 0; i < m_CardChangeModel.AllEmbattleHeroIdList.Count; i++)
                        {
                            int heroId = m_CardChangeModel.AllEmbattleHeroIdList[i];
                            if (heroId > 0)
                            {
                                HeroData _data = HeroDataManager.Instance.getHeroDataByConfigId(heroId);
                                if (list.Contains(_data))
                                    list.Remove(_data);
                            }
                        }
                        m_HeroDataList = list;
                        // This case sorts by task match instead of by fight power alone.
                        SortHeroListWithSSTask();
                    }
                    break;
            }

            // An empty list hides both scroll arrows and shows the text, image and go button that
            // Open hid.
            if (GetCanBeChangedHeroNum() <= 0)
            {
                Image_card_arrows_left.SetActive(false);
                Image_card_arrows_right.SetActive(false);
                m_NullHeroTextDesObj.SetActive(true);
                m_NullHeroImageDesObj.SetActive(true);
                m_GotoBtn.SetActive(true);

            }
            else
            {
                Image_card_arrows_left.SetActive(true);
                Image_card_arrows_right.SetActive(true);
            }

            // Open always sets the index to 0 first, so this switch reapplies the current tab and
            // rebuilds the cells from the new list.
            switch (m_CurrentSelectTabIndex)
            {
                case 0:
                    click_all_normal(null);
                    break;
                case 1:
                    click_attack_normal(null);
                    break;
                case 2:
                    click_defence_normal(null);
                    break;
                case 3:
                    click_help_normal(null);
                    break;
                case 4:
                    click_control_normal(null);
                    break;
            }
        }

        void clickLeftArrow(GameObject go)
        {
            // The arrows move the SuperList by 5 cells from showIndex. For example, showIndex 7
            // goes to 2 on the left arrow and to 12 on the right arrow.
            m_TargetcardSuperList.DisplayIndex(m_TargetcardSuperList.showIndex - 5);
        }

        void clickRightArrow(GameObject go)
        {
            m_TargetcardSuperList.DisplayIndex(m_TargetcardSuperList.showIndex + 5);
        }

        /// <summary>
        /// 更换防守阵容返回
        /// </summary>
        /// <param name="msg">Message.</param>
        private void UpdateDataSuccessKong(byte[] msg)
        {
            // A retcode of 0 means success, and only then are the guide step advanced, a
            // fight-power refresh dispatched and the main panel opened; on any other code nothing
            // happens.
            RetUpFormatCode backData = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
            //更新数据s
            if (backData.retcode == 0)
            {
                // The guide is moved on only while it is running and sitting at that exact step.
                if (Guide.isStart && Guide.Instance.nowIndex == 10407)
                {
                    SuperEvent superEvent = new SuperEvent("GotoNext");
                    SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, superEvent);
                }
                EventBus.Instance.Dispatch("FightPowerChange");
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
            }
        }

        private void UpdateDataSuccessHero(byte[] msg)
        {
            // On success this broadcasts a fight-power change and goes back one panel; on failure
            // it does nothing.
            RetUpFormatCode backData = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);

            if (backData.retcode == 0)
            {
                //直接刷新上阵
                EventBus.Instance.Dispatch("FightPowerChange");
                DOAUIPanelManager.Instance.BackPanel();

            }
        }

        /// <summary>
        /// Each tab handler resets all five tabs through hideAllTab, switches its own tab to the
        /// select look, fills the list for its career number and records its index. They also run
        /// with a null argument from UpdateTargetHeroInfos.
        /// </summary>
        void click_all_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            all_normal.SetActive(false);
            all_select.SetActive(true);
            ShowHeroList(0);
            m_CurrentSelectTabIndex = 0;
        }
        void click_attack_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            attack_normal.SetActive(false);
            attack_select.SetActive(true);
            ShowHeroList(1);
            m_CurrentSelectTabIndex = 1;
        }
        void click_defence_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            defence_normal.SetActive(false);
            defence_select.SetActive(true);
            ShowHeroList(2);
            m_CurrentSelectTabIndex = 2;
        }
        void click_help_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            help_normal.SetActive(false);
            help_select.SetActive(true);
            ShowHeroList(3);
            m_CurrentSelectTabIndex = 3;
        }
        void click_control_normal(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            hideAllTab();
            control_normal.SetActive(false);
            control_select.SetActive(true);
            ShowHeroList(4);
            m_CurrentSelectTabIndex = 4;
        }

        /// <summary>
        /// Career 0 means every hero; values 1 to 4 keep only heroes whose heroObj.career equals
        /// that value. The cells share the model's enter type and GetHeroIdAction callback.
        /// </summary>
        void ShowHeroList(int heroCareer)
        {
            m_CardItemList.Clear();
            if (heroCareer == 0)
            {
                for (int i = 0; i < m_HeroDataList.Count; i++)
                {
                    CardItemData cardItemModel = new CardItemData();
                    cardItemModel.EmbattleEnterTpye = m_CardChangeModel.EmbattleEnterType;
                    cardItemModel.HerdData = m_HeroDataList[i];
                    cardItemModel.GetHeroAction = m_CardChangeModel.GetHeroIdAction;
                    // TaskObj is copied into the cells in this branch only.
                    cardItemModel.TaskObj = m_CardChangeModel.TaskObj;
                    m_CardItemList.Add(cardItemModel);
                }
                m_TargetcardSuperList.SetData(m_CardItemList);
            }
            else
            {
                int dataCount = m_HeroDataList.Count;
                for (int i = 0; i < dataCount; i++)
                {
                    if (m_HeroDataList[i].heroObj.career == heroCareer)
                    {
                        CardItemData cardItemModel = new CardItemData();
                        cardItemModel.EmbattleEnterTpye = m_CardChangeModel.EmbattleEnterType;
                        cardItemModel.HerdData = m_HeroDataList[i];
                        cardItemModel.GetHeroAction = m_CardChangeModel.GetHeroIdAction;
                        m_CardItemList.Add(cardItemModel);
                    }
                }
                m_TargetcardSuperList.SetData(m_CardItemList);
            }
        }

        /// <summary>
        /// 排序挂机武将
        /// </summary>
        void SortHeroListWithSSTask()
        {
            // Without a TaskObj the list is left in the order it was built.
            if (m_CardChangeModel.TaskObj == null) {
                return;
            }

            List<HeroData> heroList = HeroDataManager.Instance.HeroDataList;
            for (int i = 0; i < heroList.Count; i++)
            {
                // Fight power is reset on every owned hero so that SaveFightPower is current
                // before the comparer reads it.
                heroList[i].ResetFightPower();
            }

            // The order is match value first, highest first, and SaveFightPower breaks ties,
            // highest first. Example: A has match 0.8 and B has 0.5, so A comes first; if both
            // have 0.5 and powers 900 and 1200, B comes first.
            m_HeroDataList.Sort((HeroData a, HeroData b) => {
                double heroPropA = SSTaskTools.GetHeroMatch(a.heroObj.ID, m_CardChangeModel.TaskObj);
                double heroPropB = SSTaskTools.GetHeroMatch(b.heroObj.ID, m_CardChangeModel.TaskObj);

                if (heroPropA < heroPropB)
                {
                    return 1;
                }
                else if (heroPropA == heroPropB)
                {
                    if (a.SaveFightPower < b.SaveFightPower)
                    {
                        return 1;
                    }
                    else if (a.SaveFightPower == b.SaveFightPower)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }

            });
        }

        void SortHeroList()
        {
            List<HeroData> heroList = HeroDataManager.Instance.HeroDataList;
            for (int i = 0; i < heroList.Count; i++)
            {
                heroList[i].ResetFightPower();
            }
            // The comparison is reversed (y against x), so the order is descending. Example:
            // powers 500, 1200 and 800 become 1200, 800, 500.
            m_HeroDataList.Sort((HeroData x, HeroData y) => y.SaveFightPower.CompareTo(x.SaveFightPower));
        }

        /// <summary>
        /// Puts all five tabs back in their normal look, so the caller then only has to switch on
        /// its own select panel.
        /// </summary>
        void hideAllTab()
        {
            all_select.SetActive(false);
            attack_select.SetActive(false);
            defence_select.SetActive(false);
            help_select.SetActive(false);
            control_select.SetActive(false);

            all_normal.SetActive(true);
            attack_normal.SetActive(true);
            defence_normal.SetActive(true);
            help_normal.SetActive(true);
            control_normal.SetActive(true);
        }

        /// <summary>
        /// 点击一键上阵
        /// </summary>
        void OnYjszBtnClicked()
        {
            // Auto-fill: ranks every owned hero by fresh fight power and places the strongest ones
            // into positions 1 to 6.
            List<HeroData> list = new List<HeroData>(HeroDataManager.Instance.HeroDataDic.Values);
            for (int i = 0; i < list.Count; i++)
            {
                list[i].ResetFightPower();
            }
            list.Sort((HeroData x, HeroData y) => y.SaveFightPower.CompareTo(x.SaveFightPower));

            ReqPveFormation reqMessage = new ReqPveFormation();
            // At most six heroes are placed. With 4 heroes, positions 1 to 4 are filled and 5 and
            // 6 stay out of the request.
            int count = list.Count >= 6 ? 6 : list.Count;
            for (int i = 0; i < count; i++)
            {
                formationitem fItem = new formationitem();
                fItem.pos = i + 1;
                fItem.heroid = list[i].ID;
                reqMessage.hero_pos.Add(fItem);
            }

            // The request is skipped when the formation it would send matches the current one.
            if (!CheckIsNeedOneKeyEmbattle(reqMessage.hero_pos))
            {
                return;
            }

            reqMessage.type = (int)m_CardChangeModel.EmbattleEnterType;
            DOAService.Instance.CallRemote<ReqPveFormation>(Command.REQ_UP_PVEFORMATION, reqMessage, Command.RET_CODE_FORMATION, delegate (byte[] msg)
            {
                RetUpFormatCode backData = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);

                //更新数据
                if (backData.retcode == 0)
                {
                    EventBus.Instance.Dispatch("FightPowerChange");
                }
            });
        }

        /// <summary>
        /// Returns true as soon as a requested position is empty in PveEmbattleDataDic or holds a
        /// different hero id. It returns false when every position already matches or the list is
        /// empty.
        /// </summary>
        bool CheckIsNeedOneKeyEmbattle(List<formationitem> newFormation)
        {
            for (int i = 0; i < newFormation.Count; i++)
            {
                if (EmbattleDataManager.Instance.PveEmbattleDataDic.ContainsKey(newFormation[i].pos))
                {
                    if (newFormation[i].heroid != EmbattleDataManager.Instance.PveEmbattleDataDic[newFormation[i].pos])
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        public int GetCanBeChangedHeroNum()
        {
            return m_HeroDataList.Count;
        }

        /// <summary>
        /// Passes the picked hero id to the model's callback first. TEAM_CUSTOMS and NONE close the
        /// view at once without a server call; every other enter type waits for the embattle sync
        /// event to close it.
        /// </summary>
        public void ChangeHeroProcess(int heroId)
        {
            if (m_CardChangeModel.GetHeroIdAction != null)
            {
                m_CardChangeModel.GetHeroIdAction(heroId);
            }

            if (m_CardChangeModel.EmbattleEnterType == EmbattleType.TEAM_CUSTOMS ||  m_CardChangeModel.EmbattleEnterType == EmbattleType.NONE)
            {
                Back();
                return;
            }

            m_NeedBack = true;

            ReqUpFormation pMessageBox = new ReqUpFormation();
            pMessageBox.type = (int)m_CardChangeModel.EmbattleEnterType;

            pMessageBox.heroid = heroId;
            if (Guide.isStart && Guide.Instance.nowIndex == 10328)
            {
                pMessageBox.guide_node = jalvonia.game.common.manager.UserManager.Instance.GetGuideSaveRecord(null);
            }
            // When the model names a hero, the pick replaces that hero's slot; when heroId is 0,
            // the pick goes into the first empty slot of this formation type.
            pMessageBox.pos = m_CardChangeModel.heroId != 0 ?
                EmbattleDataManager.Instance.FindEmbattlePosIdByHeroId(m_CardChangeModel.EmbattleEnterType, m_CardChangeModel.heroId) :
                EmbattleDataManager.Instance.FindFirstEmptyEmbattlePosId(m_CardChangeModel.EmbattleEnterType);

            DOAService.Instance.CallRemote<ReqUpFormation>(Command.REQ_UP_FORMATION, pMessageBox, Command.RET_CODE_FORMATION, delegate (byte[] msg)
            {
                RetUpFormatCode backData = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
                // A failed reply clears the flag, so the later sync event will not close the view.
                if (backData.retcode != 0)
                {
                    m_NeedBack = false;
                }
            });
        }

        private void OnFinishSyncEmbattleInfo(SimpleEvent se)
        {
            // The fight-power broadcast is made only for the PVE formation; the close depends on
            // m_NeedBack alone.
            if (m_CardChangeModel.EmbattleEnterType == EmbattleType.PVEEMBATTLE)
            {
                EventBus.Instance.Dispatch("FightPowerChange");
            }
            if (m_NeedBack)
            {
                Back();
            }
        }

    }
}
