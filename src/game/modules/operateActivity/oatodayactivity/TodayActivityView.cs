/*
 * Lists today's activities from the TodayNoticeObj config. On each Open it keeps only the rows
 * whose target feature the user has unlocked. It marks each row open or not by comparing the
 * server time of day to the row's HHMM window. It then sorts open rows first and by ID, and gives
 * the result to the super list. The list is hidden when no row qualifies, and the close button
 * goes back.
 */
using System.Collections.Generic;
using game.common.manager;
using game.common;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using game.common.timer;
using game.common.ui.events;
using UnityEngine;

namespace game.modules.operateactivity.oatodayactivity
{
    public class TodayActivityView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("Panel_fanwei")]
        private SuperList _superList;

        [UIChild("Image_item")]
        private GameObject _cell;
        [UIChild("btn_zdl")]
        private GameObject _closeBtn;

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(_closeBtn).onClick = (obj) =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                Back();
            };
        }

        List<TodayNoticeObj> objList = new List<TodayNoticeObj>();

        void Start()
        {
            _cell.SetActive(false);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            //check day
            SuperDebug.LogWarningFormat("当前服务器时间：{0}", TimeUtils.GetTime(ServerTime.Instance.GetTime()));
            base.Open(model);
            // The list is rebuilt from config on every Open, so unlock and open states match the
            // moment the view is opened.
            objList = StaticData.GetList<TodayNoticeObj>();
            List<TodayActivityCellData> dataList = new List<TodayActivityCellData>();
            for (int i = 0; i < objList.Count; i++)
            {
                TodayActivityCellData data = new TodayActivityCellData();
                // Rows whose jump_to_uid feature is still locked are skipped entirely.
                if (!isSatisfied((EFuncUnlockType)objList[i].jump_to_uid))//满足开启等级
                {
                    continue;
                }

                data.cellID = objList[i].ID;
                data.cellName = TextCsv.Load(objList[i].desc_1);
                data.cellDesc = TextCsv.Load(objList[i].desc_2);
                data.cellType = (EFuncUnlockType)objList[i].jump_to_uid;
                data.openState = isOpening(objList[i].begin_time, objList[i].end_time, objList[i].over) ? (int)0 : (int)1;//0：开启，1：未开启
                dataList.Add(data);
            }

            // An empty result hides the list instead of showing it with no cells.
            _superList.gameObject.SetActive(dataList.Count > 0);
            if (dataList.Count > 0)
            {
                _superList.Init<TodayActivityCell>();
                dataList.Sort((TodayActivityCellData x, TodayActivityCellData y) =>
                {
                    // Open entries (0) sort before unopened ones (1), and within a state the lower
                    // ID comes first. For example, ID 3 unopened, 5 open and 2 open gives 2, 5, 3.
                    return x.openState == y.openState ? x.cellID - y.cellID : x.openState - y.openState;
                });
                _superList.SetData(dataList);
            }
        }

        private bool isSatisfied(EFuncUnlockType uiType)
        {
            if (!UserManager.Instance.CheckFuncUnlock(uiType))
            {
                return false;
            }
            return true;
        }

        private bool isOpening(int start, int end, int isOver)
        {
            int time = game.common.timer.ServerTime.Instance.GetTime();
            System.DateTime _time = TimeUtils.GetTime(time);
            // The current server time is turned into seconds since midnight so it can be compared
            // with the window below.
            int _temp = _time.Hour * 3600 + _time.Minute * 60 + _time.Second;
            // start and end are HHMM integers. For example, 930 gives 9*3600 + 30*60 = 34200
            // seconds and 2130 gives 77400.
            int curstart = start / 100 * 3600 + start % 100 * 60;
            int curend = end / 100 * 3600 + end % 100 * 60;
            // When isOver is 1, equal start and end mark an all-day activity. Any other window
            // with isOver set counts as not open.
            if (isOver == 1)
            {
                if (curstart == curend)
                {
                    return true;//全天都是活动时间，不看结束时间
                }
                SuperDebug.Log("idontbelievethereisanactivitylikethis!");
                return false;
            }
            else
            {
                // Both bounds are exclusive. With the window above, 12:00:00 (43200) is open, but
                // exactly 09:30:00 is not.
                return _temp > curstart && _temp < curend;
            }
        }
    }

    #region CellData
    /// <summary>
    /// Display data for one TodayActivityCell, built in Open. cellType is the feature that the
    /// cell's button jumps to.
    /// </summary>
    public class TodayActivityCellData
    {
        public int cellID;
        public string cellName;
        public string cellDesc;
        public EFuncUnlockType cellType;
        public int openState = 0;//是否开启  0：开启，1：未开启
    }
    #endregion
}
