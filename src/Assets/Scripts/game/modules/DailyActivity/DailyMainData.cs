/*
 * Plain holder pairing one server ActivityInfoItem with an int index; it has no methods or checks.
 */
using UnityEngine;
using MsgPb;
using jalvonia.game.common.manager;
using game.data;
using jalvonia.game.common.ui.model;
using game.common.info;
using game.common;

namespace Assets.Scripts.game.modules.DailyActivity
{
    public class DailyMainData 
    {
        public MsgPb.ActivityInfoItem info;
        public int index;
    }
}
