/*
 * Drives a multi-digit counter made of per-digit elements, where the element at list position i
 * shows decimal digit i of the value, counting from the units digit. SetValue stores the value and
 * hands every element its digit with the same change type and duration. Each element reports back
 * when it finishes. Once as many reports have arrived as there are elements, EndCallback receives
 * the stored value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateActivity
{
    public class OAFundWelfareErnie : MonoBehaviour
    {
        private int m_nowValue;
        private EErnieChangeType m_changeType;
        private float m_nowDuration;

        private Action<int> EndCallback;

        [Header("摇奖机单元")]
        [SerializeField]
        private List<OAFundWelfareErnieElement> m_elements;

        private int m_nowEndElemCount;

        private void Awake()
        {
            this.InitAllChildren();
            for (int i = 0; i < m_elements.Count; ++i)
            {
                // Position 0 is the units digit, position 1 the tens, and so on.
                m_elements[i].index = i;
                m_elements[i].EndCallback = ElemEndCallback;
            }
        }

        private void ElemEndCallback(int index)
        {
            ++m_nowEndElemCount;
            if (m_nowEndElemCount >= m_elements.Count)
            {
                if (EndCallback != null)
                {
                    EndCallback(m_nowValue);
                }
            }
        }

        /// <summary>
        /// 设置当前的值
        /// </summary>
        public void SetValue(int value, EErnieChangeType changeType = EErnieChangeType.Immediate, float duration = 0.0f)
        {
            m_nowValue = value;
            m_changeType = changeType;
            m_nowDuration = duration;

            for (int i = 0; i < m_elements.Count; ++i)
            {
                m_elements[i].SetValue(GetDecimalDigit(value, i), changeType, duration);
            }
        }

        /// <summary>
        /// 获取十进制的第几位
        /// </summary>
        public static int GetDecimalDigit(int value, int index)
        {
            // Builds 10^index, then divides and takes the remainder. For value 352 and index 1,
            // pow is 10, 352/10 is 35 and the digit is 5.
            int pow = 1;
            for (int i = 0; i < index; ++i)
            {
                pow *= 10;
            }
            return (value / pow) % 10;
        }
    }
}
