/*
 * Static helpers. One returns the local clock as a TimeSpan. The others make weighted random draws
 * with replacement, returning either indices into a weight list or keys of a sorted weight table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    public class OAArrowTool
    {
        #region 读取本地时间

        public static TimeSpan GetLocalTime()
        {
            DateTime localTime = DateTime.Now;
            // Ticks count from the start of year 1, so the span is the local date and time
            // measured from then.
            TimeSpan t = new TimeSpan(localTime.Ticks);
            return t;
        }

        #endregion

        #region 根据几率计算随机数

        /// <summary>
        /// 根据几率计算一个随机数
        /// </summary>
        /// <param name="weights">几率组</param>
        public static List<int> GetResultByWeights(List<int> weights, int count)
        {
            if (weights == null)
            {
                throw new ArgumentNullException("weights");
            }

            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            // Each draw picks rand in 1..total, since the int overload of Random.Range excludes
            // its upper bound. It then takes the first index whose running sum reaches rand. With
            // weights [1, 3], rand 1 gives index 0 and 2 to 4 give index 1. Zero weights are never
            // picked. If every weight is zero, no sum reaches rand and that draw adds nothing.
            int total = 0;
            int i;
            for (i = 0; i < weights.Count; i++)
            {
                total += weights[i];
            }

            List<int> results = new List<int>();
            for (int k = 0; k < count; k++)
            {
                int rand = UnityEngine.Random.Range(1, total + 1);
                int weight = 0;
                for (int j = 0; j < weights.Count; j++)
                {
                    weight += weights[j];
                    if (rand <= weight)
                    {
                        results.Add(j);
                        break;
                    }
                }
            }
            return results;
        }

        public static Queue<T> GetResultByWeights<T>(SortedList<T, int> weights, int count)
        {
            if (weights == null)
            {
                throw new ArgumentNullException("weights");
            }

            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int total = 0;
            var numerator = weights.GetEnumerator();
            while (numerator.MoveNext())
            {
                total += numerator.Current.Value;
            }

            // SortedList keeps keys and values in the same key order, so values[j] is the weight
            // of keys[j]. Results leave the queue in draw order.
            IList<T> keys = weights.Keys;
            IList<int> values = weights.Values;

            Queue<T> results = new Queue<T>();

            for (int k = 0; k < count; k++)
            {
                int rand = UnityEngine.Random.Range(1, total + 1);
                int weight = 0;
                for (int j = 0; j < weights.Count; j++)
                {
                    weight += values[j];
                    if (rand <= weight)
                    {
                        results.Enqueue(keys[j]);
                        break;
                    }
                }
            }
            return results;
        }

        #endregion
    }
}
