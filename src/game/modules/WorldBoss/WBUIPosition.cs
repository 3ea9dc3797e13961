using UnityEngine;
using System;

namespace game.modules.WorldBoss
{
    //每个状态，不同的ui坐标位置信息
    [Serializable]
    public struct WBUIPosition
    {
        //状态
        public WorldBossState state;
        //坐标
        public Vector3 localPosition;

        

    }
}
