/*
 * Renders one achievement row in a SuperList. SetData stores the AchievementItemCellData, and
 * RefreshUI fills the name, progress bar, description, state buttons, finish date and award icons
 * from the row's config and server entry. Award entries are borrowed from the shared award pool
 * held in the data, and each refresh first returns the previous ones through RecycleAllAward.
 * Clicking the Get button sends an award request for the current config ID and, on response,
 * broadcasts INFORM_NOW_ACHIEVEMENT_LIST on the event bus. AchievementItemCellData is the row
 * input that AchievementView builds and sorts.
 */
using Assets.Scripts.lib.superList;
using game.common;
using game.common.ui.events;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using game.common.manager;
using DG.Tweening;
using utils;
using game.CsvObj;


namespace game.modules.achievement
{
    public class AchievementItemCell :SuperListCell
    {
        /// <summary>
        /// Holds the data from the latest SetData. Every refresh and the Get click read it, so
        /// SetData must run before either.
        /// </summary>
        AchievementItemCellData m_cellData;

        [UIChild("Image_achievement_item_icon")]
        GameObject _itemIcon = null;
        [UIChild("Text_achievement_item_name")]
        Text _itemName = null;
        [UIChild("Image_achievement_item_title")]
        Image _itemTitleIcon = null;
        [UIChild("Text_achievement_item_desc")]
        Text _itemDesc = null;
        [UIChild("Panel_achievement_item_award_content")]
        Transform _awardContent = null;
        [UIChild("Image_achievement_item_btn_get")]
        GameObject _itemGet=null;
        [UIChild("Image_achievement_item_btn_finish")]
        GameObject _itemFinish = null;
        [UIChild("Image_achievement_item_btn_unfinished")]
        GameObject _itemUnfinished = null;
        [UIChild("Text_achievement_item_time")]
        Text _finishDate = null;
        [UIChild("Panel_achievement_item_progress")]
        GameObject _progress = null;
        [UIChild("Slider_achievement_item_progress")]
        Slider _progressSlider = null;
        [UIChild("Text_achievement_item_progress")]
        Text _progressValue = null;

        /// <summary>
        /// Holds the award prefabs this cell has borrowed from m_cellData.awardPool.
        /// RecycleAllAward returns them, so a reused cell does not keep its previous awards.
        /// </summary>
        List<AchievementAward> _applyPrefab = new List<AchievementAward>();

        void Awake()
        {
            // Fills the UIChild fields. It must run before _itemGet is used on the next line.
            this.InitAllChildren();
            UIEventListener.Get(_itemGet).onClick = OnClickGet;
            UiUtils.SetGaryMaskMaterial(_itemUnfinished,false);
        }

        void OnClickGet(GameObject obj)
        {

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            RequestAchievementGetAward req = new RequestAchievementGetAward();
            // The award request is keyed by the config ID of whatever data the cell holds at click
            // time.
            req.id = (uint)m_cellData.config.ID;
            AchievementDataManager.Instance.ReqAchievementGetAwardMethod(req, (rsp) =>
            {
                // The cell changes nothing itself on response; it only broadcasts this event.
                EventBus.Instance.Dispatch("INFORM_NOW_ACHIEVEMENT_LIST");
            });

        }

        public override bool SetData(object _data)
        {
            m_cellData= _data as AchievementItemCellData;

            RefreshUI();

            return false;
        }

        void RefreshUI()
        {
            TextureUtil.SetImageWithPng(_itemIcon, m_cellData.config.achievement_icon, GameUIPath.GoodsIcon);
            string itemName = TextCsv.Load(m_cellData.config.achievement_name);
            if (!string.IsNullOrEmpty(m_cellData.config.achievement_name_ex))
            {
                itemName += TextCsv.Load(m_cellData.config.achievement_name_ex);
            }
            _itemName.text = itemName;
            // With no server entry the progress is 0, and a finished entry shows the full
            // condition. Otherwise the count is used, so 3 of a condition of 10 shows 3.
            int showProgress = m_cellData.serverData == null ? 0 : (m_cellData.serverData.is_finish ? m_cellData.config.achievement_condition_client : (int)m_cellData.serverData.count);
            if (m_cellData.config.is_need_article)
            {
                // The slider gets the fraction of condition_client; for 3 of 10 it is 0.3 and the
                // text reads 3/10 with the 3 colored.
                _progressSlider.value = (float)showProgress / (float)m_cellData.config.achievement_condition_client;
                _progressValue.text = string.Format("<color=#cb9840>{0}</color>/{1}",
                    showProgress,
                    m_cellData.config.achievement_condition_client);
                _progress.SetActive(true);
            }
            else
            {
                _progress.SetActive(false);
            }
            string conditionStr = string.Empty;
            // For detail type 19 the condition is a CustomeLevelObj id, and the text shows that
            // record's chapter_by_achievement. Otherwise it shows the raw condition number.
            if (m_cellData.config.achievement_detailType == 19)
            {
                conditionStr = StaticData.GetData<CustomeLevelObj>(m_cellData.config.achievement_condition).chapter_by_achievement.ToString();
            }
            else
            {
                conditionStr = m_cellData.config.achievement_condition.ToString();
            }
            // conditionStr is passed as the format argument to the loaded description text.
            _itemDesc.text = TextCsv.Load(m_cellData.config.achievement_detailType_name, conditionStr);

            // Exactly one of the three state objects stays active for the known states. Only
            // CanGet adds a red dot on the Get button.
            switch (m_cellData.showState)
            {
                case AchievementShowState.CanGet:
                    _itemGet.SetActive(true);
                    _itemFinish.SetActive(false);
                    _itemUnfinished.SetActive(false);
                    RedDotCreater.Instance.ShowRedDot(_itemGet, RedPosition.Top_Right, RedDotType.NormalRed);
                    break;
                case AchievementShowState.Unfinish:
                    _itemGet.SetActive(false);
                    _itemFinish.SetActive(false);
                    _itemUnfinished.SetActive(true);
                    UiUtils.SetGaryMask(_itemUnfinished, 1);
                    break;
                case AchievementShowState.Finish:
                    _itemGet.SetActive(false);
                    _itemFinish.SetActive(true);
                    _itemUnfinished.SetActive(false);
                    break;
            }
            // A zero timestamp, or no server data, hides the date. Otherwise the date shows as
            // year/month/day in parentheses, without zero padding.
            uint timestamp = m_cellData.serverData != null ? m_cellData.serverData.timestamp : 0u;
            if (timestamp != 0)
            {
                var timeData = TimeUtils.GetTime(timestamp);
                _finishDate.text = "("+timeData.Year.ToString() + "/" + timeData.Month.ToString() + "/"
                                   + timeData.Day.ToString()+")";
                _finishDate.gameObject.SetActive(true);
            }
            else
            {
                _finishDate.gameObject.SetActive(false);
            }
            SetAwardItem();
        }

        void SetAwardItem()
        {
            // Returns the last refresh's prefabs first, so awards do not pile up in _awardContent
            // across reuses.
            RecycleAllAward();
            List<AchievementObj.AchievementAwardData> awardDatas = m_cellData.config.awards;
            ItemObj itemLast=null;
            for (int i=0;i<awardDatas.Count; i++)
            {
                AchievementAward award = null;                
                award = m_cellData.awardPool.GetAwardPrefab();
                // Every prefab taken is recorded, including ones for type_big 6 items that are
                // never filled or parented, so all go back to the pool on the next refresh.
                _applyPrefab.Add(award);
                ItemObj item;
                AchievementObj.AchievementAwardData cur = awardDatas[i];
                item = StaticData.GetData<ItemObj>(cur.itemId);
                // Items with type_big 6 skip the award row; the first one found supplies the title
                // icon below.
                if (item.type_big == 6)
                {
                    if (itemLast == null)
                    {//仅展示第一个称谓
                        itemLast = item;
                    }
                }
                else
                {
                    award.SetData(item, awardDatas[i].count);
                    award.transform.SetParent(_awardContent, false);


                }
            }
            // The title image is hidden and its sprite cleared when no type_big 6 item was among
            // the awards.
            _itemTitleIcon.gameObject.SetActive(itemLast != null);
            if (itemLast != null)
            {
                TextureUtil.SetImageWithPng(_itemTitleIcon.gameObject, itemLast.item_icon, GameUIPath.GoodsIcon);
            }
            else
            {
                _itemTitleIcon.sprite = null;
            }
            
        }

        void RecycleAllAward()
        {
            for (int i=0;i<_applyPrefab.Count;i++)
            {
                m_cellData.awardPool.Recycle(_applyPrefab[i]);
            }
            _applyPrefab.Clear();
        }
    }


    /// <summary>
    /// Per-row input built by AchievementView.RefreshList. When the server has no entry for the
    /// config, serverData stays null and showState keeps its default value.
    /// </summary>
    public class AchievementItemCellData
    {
        public int index;
        public AchievementObj config;
        public AchievementData serverData;
        public AchievementAwardPrefabPool awardPool;
        public AchievementShowState showState;
    }

}
