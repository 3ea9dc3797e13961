using System;
using UnityEngine;
using game.CsvObj;

namespace game.modules.DailyActivity
{
    /// <summary>
    /// Instances are sorted by BeginTime to schedule the prompts.
    /// </summary>
    public class QTEData : IComparable
    {
        public QTEData(DailyDriftNewGroupObj config,bool isNeedGuide)
        {
            this.NeedGuide = isNeedGuide;
            this.ID = config.ID;
            this.GuideID = config.guide_id;
            // A type of 0 picks a random type from 1 to 5. The upper bound of
            // Random.Range(int,int) is excluded.
            if (config.type == 0)
            {
                int tempVal = UnityEngine.Random.Range(1, 6); //6随机数取值
                this.TouchType = (QTEType)tempVal;
            }
            else
            {
                this.TouchType = (QTEType)config.type;
            }
            // Config times are in milliseconds and are turned into seconds here, so 1500 becomes
            // 1.5f.
            this.BeginTime = 1f * config.start_time / 1000; //时间
            this.Duration = 1f * config.continue_time / 1000;//时间
            this.Position = new Vector3(config.position_x, config.position_y, 0f);
            // Speeds are stored ×100 in config, so 250 becomes 2.5f.
            this.DriftSpeedBegin = config.start_speed * 1f/ 100;//开始速度
            this.DriftSpeedEnd = config.end_speed * 1f / 100;//结束速度
            this.SpeedDuration = config.quick_time * 1f / 1000;
        }

        /// <summary>
        /// 是否新手引导
        /// </summary>
        public bool NeedGuide { get; private set; }
        /// <summary>
        /// 配置的ID
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// 引导的ID
        /// </summary>
        public int GuideID { get; private set; }
        /// <summary>
        /// 开始的时间（出现）
        /// </summary>
        public float BeginTime { get; private set; }
        /// <summary>
        /// 位置
        /// </summary>
        public Vector3 Position { get; private set; }
        /// <summary>
        /// 可按压的持续时间
        /// </summary>
        public float Duration { get; private set; }
        /// <summary>
        /// 按压的类型
        /// </summary>
        public QTEType TouchType { get; private set; }

        /// <summary>
        /// 飘动速度开始
        /// </summary>
        public float DriftSpeedBegin { get; private set; }

        /// <summary>
        /// 飘动速度结束
        /// </summary>
        public float DriftSpeedEnd { get; private set; }
        /// <summary>
        /// 动速度加快的时间
        /// </summary>
        public float SpeedDuration { get; private set; }
        //工厂用来排序的
        public int CompareTo(object obj)
        {
            QTEData temp2 = obj as QTEData;
            // Equal BeginTimes compare as 0; the order of ties is not guaranteed.
            if (temp2.BeginTime < BeginTime)
            {
               return 1;    
            }
            return BeginTime < temp2.BeginTime ? -1 : 0;
        }
    }
}
