/*
 * Shows a row of awaken markers by switching on the first showCount objects of the bound list and
 * hiding the rest. With showCount 3, entries 0 to 2 show; 0 or less hides them all.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace game.modules.equip
{
    public class EquipAwakenEffect : MonoBehaviour
    {
        [UIList("Plane00", 1, 8)]
        private List<GameObject> m_listNum = null;
        public void SetNum(int showCount)
        {
            for (int i = 0; i < m_listNum.Count; i++)
            {
                m_listNum[i].SetActive(i < showCount);
            }
        }
        private void Awake()
        {
            this.InitAllChildren();
        }
    }
}
