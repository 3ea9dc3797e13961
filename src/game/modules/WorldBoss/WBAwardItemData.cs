/*
 * Plain data for one award row; rank 1 to 3 selects a rank image, and each callback is invoked
 * with its matching ReturnIndex field.
 */
using game.common.info.data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.WorldBoss
{
    public class WBAwardItemData
    {
        public int personalDamageAwardId;
        public int sortId;
        public WorldBossAwardType type;
        public string desc;
        public int rank;
        public List<ItemData> awardDatas;
        public WorldBossAwardState state;
        public Action<int> onClickGet;
        public int onClickGetReturnIndex;
        public Action<int> onClickUnfinished;
        public int onClickUnfinishedReturnIndex;
    }
}
