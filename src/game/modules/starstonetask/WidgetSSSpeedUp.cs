/*
 * Lets the player spend the task speed item on one star stone task. Open reads the task from
 * WidgetSSSpeedUpModel, shows its name and the item, and caps the count stepper at the smaller of
 * two values: the hour value from SSTaskTools.GetTaskFinishTimeWithHour and the number of items
 * held. The buttons move the stepper, whose OnNumChange sets SelectNum. The enter button sends a
 * use-item request carrying the item's uid, SelectNum and the task's sequence number, then
 * refreshes the task list and closes on success.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using game.modules.bag;
using game.modules.phpcount;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.starstonetask
{
    public class WidgetSSSpeedUp : ViewBase
    {
        /* 任务名称 */
        [UIChild("Text_name")]
        Text m_textTaskName = null;

        /* 物品图标 */
        [UIChild("Image_zs")]
        UIItem m_goodsItem = null;

        /* 物品总数 */
        [UIChild("Text_starlevel_debris_num2")]
        Text m_textItemNum = null;

        /* 关闭按钮 */
        [UIChild("Button_starlevel_close")]
        GameObject m_btnCancel = null;

        /* 最小数量按钮 */
        [UIChild("Button_starlevel_min")]
        GameObject m_btnMin = null;

        /* 最大数量按钮 */
        [UIChild("Button_starlevel_max")]
        GameObject m_btnMax = null;

        /* 更改数量按钮 */
        [UIChild("Button_starlevel_subtract")]
        GameObject m_btnSubstract = null;

        /* 更改数量按钮 */
        [UIChild("Button_starlevel_add")]
        GameObject m_btnAdd = null;

        /* 进入按钮 */
        [UIChild("Button_buy")]
        GameObject m_btnEnter = null;

        /* 可加减面板 */
        [UIChild("this")]
        CommonGetNumWithTime m_commonGetNumWithTime = null;

        /// <summary>
        /// 物品数据
        /// </summary>
        ItemData m_itemData;

        /// <summary>
        /// Set in Open from the panel model; the enter handler reads its TaskData for the task
        /// sequence and the task id.
        /// </summary>
        WidgetSSSpeedUpModel m_model;

        /// <summary>
        /// 选择数量
        /// </summary>
        int m_selectNum = 0;

        /// <summary>
        /// Ignores writes until Open has loaded m_itemData. Otherwise it stores the value and shows
        /// it over the stepper's MaxNum; for example, 2 with a cap of 5 shows 2/5. Unlike the buy
        /// dialog, it shows no price.
        /// </summary>
        private int SelectNum
        {
            get
            {
                return m_selectNum;
            }
            set
            {
                if (m_itemData == null)
                {
                    return;
                }

                m_selectNum = value;
                m_textItemNum.text = "<color=#00FF02FF>" + value + "</color>/" + m_commonGetNumWithTime.MaxNum;
            }
        }

        private void Awake()
        {
            this.InitAllChildren();

            // Same handler layout as the buy dialog: a click steps by one, and press and release
            // toggle the stepper's timed update, with NumAdd giving the direction.
            UIEventListener.Get(m_btnCancel).onClick = OnBtnCancelClicked;
            UIEventListener.Get(m_btnMin).onClick = OnBtnMinClicked;
            UIEventListener.Get(m_btnMax).onClick = OnBtnMaxClicked;
            UIEventListener.Get(m_btnSubstract).onClick = OnBtnSubstractClicked;
            UIEventListener.Get(m_btnSubstract).onDown = OnBtnSubtractPressedCallback;
            UIEventListener.Get(m_btnSubstract).onUp = OnBtnSubtractUpCallback;
            UIEventListener.Get(m_btnAdd).onClick = OnBtnAddClicked;
            UIEventListener.Get(m_btnAdd).onDown = OnBtnAddPressedCallback;
            UIEventListener.Get(m_btnAdd).onUp = OnBtnAddUpCallback;
            UIEventListener.Get(m_btnEnter).onClick = OnBtnEnterClicked;

            // SelectNum changes only through this callback, so the stepper owns the count.
            m_commonGetNumWithTime.OnNumChange += OnNumChangeCallback;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // The 'as' cast gives null for any other model type, and the next line reads its
            // TaskData, so callers must pass a WidgetSSSpeedUpModel with TaskData set.
            m_model = model as WidgetSSSpeedUpModel;
            StarstaskTaskObj data = StaticData.GetData<StarstaskTaskObj>(m_model.TaskData.taskid);

            m_textTaskName.text = TextCsv.Load(data.task_name);

            // Same item lookup as the buy dialog: row 1 of the common task config names the speed
            // item.
            m_itemData = BagManager.Instance.GetItemDataByTid(StaticData.GetData<StarstaskCommonObj>(1).task_speed_item);

            m_goodsItem.SetItemInfo(m_itemData);

            int m_taskFinishTime = SSTaskTools.GetTaskFinishTimeWithHour(m_model.TaskData);

            // The cap is the smaller of the two values: 3 hours with 10 items held gives 3, and 5
            // hours with 2 items held gives 2.
            int m_maxNum = m_taskFinishTime <= m_itemData.num ? m_taskFinishTime : m_itemData.num;
            // The cap is kept only in the stepper; SelectNum's text and the Max button both read
            // it back as MaxNum.
            m_commonGetNumWithTime.Setup(1, m_maxNum, 1, true);
        }

        private void OnNumChangeCallback(int currentNum)
        {
            SelectNum = currentNum;
        }

        /// <summary>
        /// 取消按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnCancelClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        /// <summary>
        /// 最小数量按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnMinClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum = 1;
        }

        /// <summary>
        /// 最大数量按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnMaxClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum = m_commonGetNumWithTime.MaxNum;
        }

        /// <summary>
        /// 减少按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnSubstractClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum -= 1;
        }

        private void OnBtnSubtractPressedCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = true;
            m_commonGetNumWithTime.NumAdd = false;
        }

        private void OnBtnSubtractUpCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }

        /// <summary>
        /// 增加按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnAddClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum += 1;
        }

        private void OnBtnAddPressedCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = true;
            m_commonGetNumWithTime.NumAdd = true;
        }

        private void OnBtnAddUpCallback(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }

        private void OnBtnEnterClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqUseItem m_useItem = new ReqUseItem();
            Iteminfo info = new Iteminfo();
            // The stack is named by uid, with use_uid set true, and the task sequence number goes
            // into the item's param list, which ties the item use to this task.
            info.uid = m_itemData.uid;
            info.num = SelectNum;

            info.param.Add(m_model.TaskData.taskseq);
            m_useItem.item_info.Add(info);
            m_useItem.use_uid = true;

            // Sends REQ_USEITEM and handles the RET_USEITEM bytes in the callback. If
            // deserializing into RetUseItem yields null, the error is logged and nothing else
            // happens.
            DOAService.Instance.CallRemote(Command.REQ_USEITEM, m_useItem, Command.RET_USEITEM, bytes =>
            {
                RetUseItem m_reaItem = ProtobufHelper.DeSerialize<RetUseItem>(bytes);
                if (m_reaItem == null)
                {
                    SuperDebug.LogError("error use item callback : obj = null");
                    return;
                }

                // Return codes are read as WidgetUsedInBatches.UseItemRetCode. Success records the
                // use with PhpCountManager, dispatches SS_TASK_LIST_NEED_REFRESH for the task
                // list, shows a tip and closes. Failed and unknown codes are only logged, so the
                // dialog stays open.
                switch ((WidgetUsedInBatches.UseItemRetCode)m_reaItem.retcode)
                {
                    case WidgetUsedInBatches.UseItemRetCode.Success:
                        PhpCountManager.Instance.StoneScroll(m_model.TaskData.taskid, SelectNum);
                        EventBus.Instance.Dispatch(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH);
                        AlertPup.Instance().AlertOfTextID("starstone_task_tips20");
                        Back();
                        break;
                    case WidgetUsedInBatches.UseItemRetCode.Failed:
                        SuperDebug.LogError("error use item callback : failed");
                        break;
                    default:
                        SuperDebug.LogError("error use item callback : type of retcode not found:" + m_reaItem.retcode);
                        break;
                }
            });
        }
    }
}
