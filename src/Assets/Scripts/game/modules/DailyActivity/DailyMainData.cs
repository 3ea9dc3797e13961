using UnityEngine;
using MsgPb;
using jalvonia.game.common.util;
using Assets.Scripts.game.data;
using dobjects.game.domainobjects.star;
using game.modules.mall;
using doa.proto;
using jalvonia.game.common.constant;
using jalvonia.game.common.log;
using jalvonia.game.common.manager;
using game.data;
using CSColdStar;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.config.csvPBC;
using jalvonia.game.common.textHandler;
using game.common.Keys;
using game.modules.mainline;
using game.modules.checkpoint;
using game.modules.pve;
using game.common.info;
using game.common;
using game.common.Constant;
using Assets.Scripts.game.modules.politics;

namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// Links a server activity item to an index.
    /// </summary>
    public class DailyMainData 
    {
        public MsgPb.ActivityInfoItem info;
        public int index;
    }
}
