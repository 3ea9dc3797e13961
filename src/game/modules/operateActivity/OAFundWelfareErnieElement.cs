/*
 * Animates one digit as a vertical reel built on a SuperList. SetValue fills the list with the
 * digits to pass through and jumps to its last cell. With Immediate, Update reports completion on
 * the next frame. With StepByStep, Update first slides the list container down at a constant speed
 * until its y goes below zero. Either way, EndCallback then receives this element's index once and
 * the element goes idle.
 */
using Assets.Scripts.lib.superList;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateActivity
{
    public class OAFundWelfareErnieElement : MonoBehaviour
    {
        [UIChild("this")]
        private SuperList m_superList;
        private RectTransform m_container;
        public RectTransform container
        {
            get { return m_container = m_container ?? m_superList.Container.transform as RectTransform; }
        }


        /// <summary>
        /// Starts at -1 so the first value never matches; afterwards it holds the last digit set, 0
        /// to 9 for non-negative input.
        /// </summary>
        private int m_lastValue = -1;
        private ElementState m_nowState;
        private float m_duration;
        private List<int> m_cellData = new List<int>();

        public enum ElementState
        {
            None,
            Start,
            End,
        }

        public Action<int> EndCallback;
        public int index;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public void SetValue(int value, EErnieChangeType type, float duration)
        {
            if (m_lastValue == value)
            {
                return;
            }
            value = value % 10;
            m_duration = duration;
            m_cellData.Clear();
            switch (type)
            {
                case EErnieChangeType.Immediate:
                    m_cellData.Add(value);
                    m_nowState = ElementState.End;
                    break;
                case EErnieChangeType.StepByStep:
                    //向下滚动
                    if (m_lastValue <= value)
                    {
                        // The list runs from the new digit down to the old one: old 3 and new 6
                        // give 6,5,4,3.
                        for (int i = value; i >= m_lastValue; --i)
                        {
                            m_cellData.Add(i);
                        }
                    }
                    //向上滚动到底部右移到顶部后滚动
                    else
                    {
                        // When the digit decreases, the reel wraps through 0 to 9: old 8 and new 2
                        // give 2,1,0,9,8.
                        for (int i = value; i >= 0; --i)
                        {
                            m_cellData.Add(i);
                        }
                        for (int i = 9; i >= m_lastValue; --i)
                        {
                            m_cellData.Add(i);
                        }
                    }

                    m_nowState = ElementState.Start;
                    break;
            }
            m_lastValue = value;
            m_superList.SetData(m_cellData);

            // Starts the view at the last cell, which holds the old digit.
            m_superList.DisplayIndex(m_cellData.Count - 1);
        }

        private void Update()
        {
            switch (m_nowState)
            {
                case ElementState.None:
                    break;
                case ElementState.Start:
                    // Each second the container moves down by its own height divided by the
                    // duration, so the whole list passes in about duration seconds.
                    container.anchoredPosition3D -= new Vector3(0f, GetMoveValue(), 0f) * Time.deltaTime;
                    if (container.anchoredPosition3D.y < 0f)
                    {
                        m_nowState = ElementState.End;
                    }
                    break;
                case ElementState.End:
                    // End lasts one frame: the callback fires once and the state drops to None.
                    if (EndCallback != null)
                    {
                        EndCallback(index);
                    }
                    m_nowState = ElementState.None;
                    break;
            }
        }

        private float GetMoveValue()
        {
            // Reached only in the Start state, so an Immediate change with zero duration never
            // divides by it.
            float length = container.sizeDelta.y; //列表高度
            return length / m_duration;
        }
    }
}
