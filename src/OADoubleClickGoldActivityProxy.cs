/*
 * Keeps the click-gold activity data in static state shared by all callers and derives display
 * values from it. SetInfo stores the server's RetDynamicActivity and rebuilds _silder. Until
 * SetInfo is called, the readers return false, zero or an empty list, and the count and tier
 * readers do the same when click_gold_extra_param is missing. UpdateDoubleClickCount overwrites
 * the stored click count in place, so later progress and tier checks see the new value.
 */
using System.Collections.Generic;
using game.common.timer;
using game.modules.Shop;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// 操作活动proxy
/// 金币双倍
/// </summary>
public class OADoubleClickGoldActivityProxy
{
    /// <summary>
    /// 点金手活动相关数据
    /// </summary>
    public static MsgPb.RetDynamicActivity _ret_daynamic_activity_gold_extra = null;

    /// <summary>
    /// Slider stops built by SetInfo, holding each tier's id, count threshold and evenly spaced
    /// position; GetProcess reads this snapshot.
    /// </summary>
    public static List<BaseSilderInfo> _silder = new List<BaseSilderInfo>();

    /// <summary>
    /// 设置点金手活动信息和进度条分段
    /// </summary>
    /// <param name="ret_daynamic_activity_gold_extra"></param>
    public static void SetInfo(MsgPb.RetDynamicActivity ret_daynamic_activity_gold_extra)
    {
        _ret_daynamic_activity_gold_extra = ret_daynamic_activity_gold_extra;

        var list_data = GetExtra();
        _silder.Clear();
        List<MsgPb.RetClickGold.Extra> ratio_list = GetExtra();
        // Stops are evenly spaced whatever the thresholds are: with 3 tiers they sit at 1/3, 2/3
        // and 1. With no tiers the loop never runs.
        float per_x = 1.0f / ratio_list.Count;
        for (int i = 0; i < ratio_list.Count; i++)
        {
            MsgPb.RetClickGold.Extra extra = ratio_list[i];
            float x_val = per_x * (i + 1);
            BaseSilderInfo info = new BaseSilderInfo()
            {
                id = extra.id,
                value = extra.count,
                process = x_val,
            };
            _silder.Add(info);
        }
    }

    /// <summary>
    /// 活动开启状态
    /// </summary>
    public static bool IsInDoubleGoldActivity()
    {
        if (_ret_daynamic_activity_gold_extra == null)
        {
            return false;
        }

        int now_time = ServerTime.Instance.GetTime();
        if (now_time < _ret_daynamic_activity_gold_extra.time_beg)
        {
            return false;
        }
        if (now_time > _ret_daynamic_activity_gold_extra.time_end)
        {
            return false;
        }

        // At exactly time_end the check above passes but LeftTime is 0, so the activity already
        // counts as closed.
        bool boo = LeftTime() > 0;
        return boo;
    }

    /// <summary>
    /// 距离活动结束倒计时
    /// </summary>
    /// <returns></returns>
    public static int LeftTime()
    {
        if (_ret_daynamic_activity_gold_extra == null)
        {
            return 0;
        }

        int now_time = ServerTime.Instance.GetTime();
        // Negative once time_end has passed.
        int left_time = _ret_daynamic_activity_gold_extra.time_end - now_time;
        return left_time;
    }

    /// <summary>
    /// 当前点金次数
    /// </summary>
    /// <returns></returns>
    public static int GetAddGoldCount()
    {
        if (_ret_daynamic_activity_gold_extra == null || _ret_daynamic_activity_gold_extra.click_gold_extra_param == null)
        {
            return 0;
        }

        int now_count = _ret_daynamic_activity_gold_extra.click_gold_extra_param.click_count;
        return now_count;
    }


    /// <summary>
    /// 金币条进度
    /// </summary>
    /// <returns></returns>
    public static float GetDoubleClickGoldActityProcess()
    {
        float process = 0;
        List<MsgPb.RetClickGold.Extra> list = OADoubleClickGoldActivityProxy.GetExtra();
        int dian_jin_shu_count = OADoubleClickGoldActivityProxy.GetAddGoldCount();
        //计算每段
        int block_count = list.Count;
        int last_count = 0;
        // Each tier fills an equal share of the bar. Example with thresholds 10, 30, 60 and a
        // count of 20: tier one is full (+1/3), tier two adds 1/3 * (20-10)/(30-10) = 1/6, for a
        // total of 0.5.
        float per_process = (1.0f / (1.0f *block_count));
        for (int i = 0; i < block_count; i++)
        {
            MsgPb.RetClickGold.Extra extra = list[i];
            if (dian_jin_shu_count >= extra.count)
            {
                //已经超过这个最大值
                process = process + per_process;
            }
            else
            {
                // Partial fill is measured from the previous threshold, not from zero, and the
                // break leaves later tiers empty.
                int a = dian_jin_shu_count - last_count;
                int b = extra.count - last_count;
                float new_process = per_process * (1.0f * a) / (1.0f * b);
                if (new_process <= 0)
                {
                    new_process = 0;
                }
                process = process + new_process;
                break;
            }
            last_count = extra.count;
        }

        // Clamps to 0..1; with no tiers the loop never runs and 0 is returned.
        if (process <= 0)
        {
            process = 0;
        }

        if (process > 1)
        {
            process = 1;
        }

        return process;
    }

    /// <summary>
    /// 金币条进度
    /// </summary>
    /// <returns></returns>
    public static float GetProcess()
    {
        float val = 0;
        if (_silder.Count == 0)
        {
            return val;
        }

        BaseSilderInfo a_info = _silder[0];
        int click_gold_count = GetAddGoldCount();
        // Below the first threshold the value scales linearly, e.g. a count of 5 against threshold
        // 10 with stop 1/3 gives 1/6.
        if (click_gold_count < a_info.value)
        {
            val = 1.0f * click_gold_count / (1.0f * a_info.value) * a_info.process;
            return val;
        }

        val = a_info.process;
        for (int i = 1; i < _silder.Count; i++)
        {
            if (click_gold_count >= _silder[i].value)
            {
                a_info = _silder[i];
                val = a_info.process;
                // Reaching the last threshold gives exactly 1.
                if (i == _silder.Count - 1)
                {
                    val = 1;
                }
            }
            else
            {
                BaseSilderInfo b_info = _silder[i];
                // Interpolates between the reached stop and the next one, e.g. thresholds 10 and
                // 30 at 1/3 and 2/3 with a count of 20 give 0.5, matching
                // GetDoubleClickGoldActityProcess.
                int left = (b_info.value - a_info.value);
                int left2 = (click_gold_count - a_info.value);
                float per = 1.0f * left2 / (1.0f * left) * (b_info.process - a_info.process);
                val = (a_info.process + per);
                break;
            }
        }

        return val;
    }

    /// <summary>
    /// 修改点金手千万宝箱活动购买次数
    /// </summary>
    /// <param name="buy_count"></param>
    public static void UpdateDoubleClickCount(int buy_count)
    {
        if (_ret_daynamic_activity_gold_extra == null || _ret_daynamic_activity_gold_extra.click_gold_extra_param == null)
        {
            return;
        }

        // Stores an absolute count, not an increment; without stored data the call does nothing.
        _ret_daynamic_activity_gold_extra.click_gold_extra_param.click_count = buy_count;
    }

    public static List<MsgPb.RetClickGold.Extra> GetExtra()
    {
        if (_ret_daynamic_activity_gold_extra == null || _ret_daynamic_activity_gold_extra.click_gold_extra_param == null)
        {
            return new List<MsgPb.RetClickGold.Extra>();
        }

        return _ret_daynamic_activity_gold_extra.click_gold_extra_param.extras;
    }
}
