/*
 * Column of per-round hero slots. SetData resets each slot and assigns heros[i] to slot i by
 * index. GetArrangedHeroIDs returns the IDs in slot order, with 0 for an empty slot.
 */
using Assets.Scripts.lib.gameObjectFactory;
using System.Collections.Generic;
using UnityEngine;
using MsgPb;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    public class UIDWAEmbattleTTS : MonoBehaviour
    {


        //集合类型
        [UIList("Panel_hero", 1, 10)]
        public List<UIDWAEmbattleTTSHero> mHeroList;

        void Awake()
        {
            this.InitAllChildren();
        }

        /// <summary>
        /// heros is indexed by slot, so it needs at least as many entries as mHeroList. Reset runs
        /// on each slot before it is given new data.
        /// </summary>
        public void SetData(List<LadderFormatDetailHero> heros)
        {
            for (int i = 0; i < mHeroList.Count; i++)
            {
                mHeroList[i].Reset();
                mHeroList[i].SetData(heros[i]);
            }
        }

        public List<int> GetArrangedHeroIDs()
        {
            List<int> result = new List<int>();
            for (int i = 0; i < mHeroList.Count; i++)
            {
                int id = mHeroList[i].GetCurrentHeroID();
                result.Add(id);
            }

            return result;
        }
    }
}
