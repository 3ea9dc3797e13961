/*
 * Shows the totals for the stones chosen for decomposition and forwards the decompose button press
 * as the OnDecompose event. OnDecomposeListChanged recomputes the totals and greys the button when
 * nothing is chosen. PlayDecompose and Reset are called by the owning view after a successful
 * decompose and on a tab switch.
 */
using UnityEngine;
using UnityEngine.UI;

using utils;


using System;
using System.Collections.Generic;
using MsgPb;




namespace game.modules.hero
{
    public class HeroXingYunStoneDecompose : MonoBehaviour
    {
        public Animator DecomposeAnimator;
        public event Action OnDecompose;
        public Text ComposedNum;
        public Text SelectNumber;
        public Button BtnCompose;

        void Awake()
        {
            this.InitAllChildren();
            BtnCompose.onClick.AddListener(OnComposeClicked);
            // The button starts greyed, matching an empty selection.
            UiUtils.SetGaryMaskMaterial(BtnCompose.gameObject, false);
            BtnCompose.gameObject.SetGaryMask(1);
        }

        /// <summary>
        /// Example: two stones with decompose exp 10 and 25 show "35" and "2" and enable the
        /// button; an empty list shows "0" and "0" and greys it.
        /// </summary>
        public void OnDecomposeListChanged(List<Itemstone> listStones)
        {
            var totalComposeExp = 0;
            for (int i = 0; i < listStones.Count; ++i)
            {
                var stone = listStones[i];
                totalComposeExp += stone.GetDecomposeExp();
            }
            ComposedNum.text = totalComposeExp.ToString();
            SelectNumber.text = listStones.Count.ToString();
            
            if (listStones.Count == 0)
            {
                BtnCompose.gameObject.SetGaryMask(1);
            }
            else
            {
                BtnCompose.gameObject.SetGaryMask(0);
            }
        }

        /// <summary>
        /// Raises OnDecompose only when something has subscribed.
        /// </summary>
        void OnComposeClicked()
        {
            if (OnDecompose!=null)
            {
                OnDecompose();
            }
        }

        public void PlayDecompose()
        {
            DecomposeAnimator.SetTrigger("do_decompose");
        }

        /// <summary>
        /// Zeroes only the two texts.
        /// </summary>
        public void Reset()
        {
            ComposedNum.text = "0";
            SelectNumber.text = "0";
        }
    }
}
