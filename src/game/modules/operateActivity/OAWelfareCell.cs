 /*
  * Shows one workday welfare task as a list row: reward slots built from the task config, a
  * progress label and slider, and exactly one state control (claim button, go button or claimed
  * image). The list calls SetData with an OAWelfareCellData, and Refresh redraws the whole row
  * from it. Clicking claim asks OAWelfareDataManager to take the award. On success it broadcasts
  * OA_GET_WELFARE_SUCCESS with the returned list, so the page can rebuild every row. Clicking go
  * opens the UI whose unlock type is stored in the config's welfare_go_ui.
  */
 using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using game.common.info.data;
using game.modules.guild;
using game.modules.share;
using game.modules.task;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common;

namespace game.modules.operateActivity
{
    public class OAWelfareCell : SuperListCell
    {
        /// <summary>
        /// Progress label colour while the task is below its counter; _finishColor replaces it once
        /// the state is CanAward or Finished.
        /// </summary>
        [SerializeField, Header("未完成颜色")]
        private Color _unfinishColor = Color.white;

        [SerializeField, Header("完成颜色")]
        private Color _finishColor = Color.green;

        [UIChild("Text_single_name")]
        private Text m_textCurrentDescribe;

        [UIChild("Text_single_progress")]
        private Text m_textTaskProgress;

        [UIChild("Slider_progress")]
        private Slider m_sliderProgress;

        [UIChild("btn_get")]
        private GameObject m_btnGet;

        [UIChild("btn_go")]
        private GameObject m_btnGo;

        [UIChild("Image_got")]
        private GameObject m_imgHasGot;

        /// <summary>
        /// Reward slots bound by name prefix; Refresh fills them in order and hides any slot that
        /// has no reward with a positive count.
        /// </summary>
        [UIList("award_item_", 1, 3)]
        private List<UIItem> m_listAwardItems;

        private OAWelfareCellData m_data;
        /// <summary>
        /// Reused between refreshes and cleared at the start of each Refresh, so it only ever holds
        /// the current task's rewards.
        /// </summary>
        private List<DisplayItem> m_showItems = new List<DisplayItem>();

        private void Awake()
        {
            this.InitAllChildren();
            // Handlers are attached once here, so the buttons read whatever m_data the latest
            // SetData stored.
            PointerClickComponent.Get(m_btnGo).OnClick = OnBtnGoClicked;
            PointerClickComponent.Get(m_btnGet).OnClick = OnBtnGetClicked;
        }

        private void OnBtnGetClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The manager runs this callback only when the server result is Success and a synced
            // list has arrived, so a failed claim raises no event.
            OAWelfareDataManager.Instance.RequestTakeAwardWorkdayWelfareMethod(m_data.ConfigData.ID,
                delegate(SyncWorkdayWelfareList data)
                {
                    SimpleEvent se = new SimpleEvent("OA_GET_WELFARE_SUCCESS");
                    se.data = new object[] {data};
                    EventBus.Instance.Dispatch(se);
                });
        }

        private void OnBtnGoClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView((EFuncUnlockType) m_data.ConfigData.welfare_go_ui);
        }

        /// <summary>
        /// Refresh reads m_data directly, so the argument must be an OAWelfareCellData with
        /// ConfigData set.
        /// </summary>
        public override bool SetData(object _data)
        {
            m_data = _data as OAWelfareCellData;
            Refresh();
            return base.SetData(_data);
        }

        private void Refresh()
        {
            // Each parsed entry is read as [item id, count], e.g. ["1001","5"] gives item 1001
            // with count 5, and the item row is looked up in static data.
            List<string[]> conf = GuildCommonUse.TransConfig(m_data.ConfigData.award);
            m_showItems.Clear();
            for (int i = 0; i < conf.Count; i++)
            {
                DisplayItem item = new DisplayItem();
                ItemObj itemConf = StaticData.GetData<ItemObj>(int.Parse(conf[i][0]));
                item.iconPath = itemConf.item_icon;
                item.num = int.Parse(conf[i][1]);
                item.itemData = new ItemData(itemConf.ID, item.num);
                m_showItems.Add(item);
            }
            // Slot i is shown only if reward i exists and its count is above zero, e.g. with 2
            // rewards the third slot is hidden.
            for (int i = 0; i < m_listAwardItems.Count; i++)
            {
                if (i < m_showItems.Count)
                {
                    DisplayItem displayItem = m_showItems[i];
                    if (displayItem.num > 0)
                    {
                        m_listAwardItems[i].SetItemInfo(m_showItems[i].itemData);
                        m_listAwardItems[i].gameObject.SetActive(true);
                        continue;
                    }
                }
                m_listAwardItems[i].gameObject.SetActive(false);
            }

            // Claim needs both server data and the CanAward state, which keeps the red dot on the
            // claim button in step with its visibility. Go is shown whenever there is no server
            // data yet.
            bool btnGetIsActive = m_data.MsgData != null && m_data.State == ETaskState.EState_CanAward;
            m_btnGet.SetActive(btnGetIsActive);
            RedDotCreater.Instance.SetRedDotState(btnGetIsActive, m_btnGet, RedPosition.Top_Right, RedDotType.NormalRed);
            m_btnGo.SetActive(m_data.MsgData == null || m_data.State == ETaskState.EState_Go);
            m_imgHasGot.SetActive(m_data.MsgData != null && m_data.State == ETaskState.EState_Finished);

            // The task's counter is passed as the format argument of the description text.
            m_textCurrentDescribe.text = TextCsv.Load(m_data.ConfigData.welfare_text_id, m_data.ConfigData.counter);
            // Completed states show the target as both numbers, e.g. counter 5 gives "5/5" and a
            // full slider, whatever FinishValue holds.
            if (m_data.State == ETaskState.EState_CanAward || m_data.State == ETaskState.EState_Finished)
            {
                m_textTaskProgress.text =
                    string.Format("{0}/{1}", m_data.ConfigData.counter, m_data.ConfigData.counter);
                m_textTaskProgress.color = _finishColor;
                m_sliderProgress.value = 1;
            }
            else
            {
                m_textTaskProgress.text = string.Format("{0}/{1}", m_data.FinishValue, m_data.ConfigData.counter);
                m_textTaskProgress.color = _unfinishColor;
                // The float cast avoids integer division, e.g. progress 3 of 5 gives 0.6 rather
                // than 0.
                m_sliderProgress.value = ((float) m_data.FinishValue)/m_data.ConfigData.counter;
            }
        }

        /// <summary>
        /// One parsed reward: its icon path, its count and the ItemData handed to the slot.
        /// </summary>
        private struct DisplayItem
        {
            public string iconPath;
            public int num;
            public ItemData itemData;
        }
    }
}
