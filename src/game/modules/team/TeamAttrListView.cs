/*
 * Holds a row of three talent slots. Awake finds the children Icon1 to Icon3 and the blue, purple
 * and yellow panels, and SetData shows one of those panels.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.ui;
using game.common.info.data;
using game.common.manager;
using UnityEngine;

namespace game.modules.team
{
    public class TeamAttrListView : MonoBehaviour
    {
        public const int ItemNum = 3;
        public GameObject[] items;

        public List<GameObject> arrows;

        void Awake()
        {
            items = new GameObject[ItemNum];
            arrows = new List<GameObject>();
            for (int i = 0; i < ItemNum; i++)
            {
                items[i] = PublicTools.FindChild(this.gameObject, "Icon" + (i + 1));
            }

            arrows.Add(PublicTools.FindChild(this.gameObject, "Panel_blue"));
            arrows.Add(PublicTools.FindChild(this.gameObject, "Panel_purple"));
            arrows.Add(PublicTools.FindChild(this.gameObject, "Panel_yellow"));
        }

        /// <summary>
        /// index is 1-based: 2 shows only Panel_purple, while 0 or anything above 3 hides all three
        /// panels.
        /// </summary>
        public void SetData(int index)
        {
            for (int i = 0; i < arrows.Count; i++)
            {
                arrows[i].SetActive(i == index - 1);
            }
        }
    }
}
