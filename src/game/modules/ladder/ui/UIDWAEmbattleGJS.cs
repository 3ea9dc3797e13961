/*
 * Lays out a champion formation panel made of a list of three-hero groups plus one standby slot.
 * The panel is filled from a flat hero list and a list of per-group battle states. SetData gives
 * each group a three-hero slice and gives the last hero to the standby panel. GetArrangedHeroIDs
 * reads the IDs back in the same order, so the output lines up with the input layout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using MsgPb;
using Assets.Scripts.lib.gameObjectFactory;

namespace game.modules.ladder.ui
{
    public class UIDWAEmbattleGJS : MonoBehaviour
    {
        /// <summary>
        /// Key under which a head icon's LadderDataContainer stores its hero. The group and standby
        /// views both read and write it, so a dragged icon carries its hero data with it.
        /// </summary>
        public const string HERODATAKEY = "HeroData";
        //界面组件对象
        [UIChild("Text_hb_title")]
        public Text mTxtText_hb_title;
        //界面组件属性
        [UIChild("Text_hb_xsz")]
        public Text mTxtText_hb_xsz;
        //界面组件属性
        [UIChild("Text_hb_xsz_num")]
        public Text mTxtText_hb_xsz_num;
        //界面组件属性
        [UIChild("Text_hb_zdl_num")]
        public Text mTxtText_hb_zdl_num;
        //界面组件对象
        [UIChild("Image_hb_bg")]
        public GameObject mImgImage_hb_bg;
        //界面组件对象
        [UIChild("Image_hb_hero")]
        public GameObject mImgImage_hb_hero;
        //界面组件对象
        [UIChild("Image_hb_xsz")]
        public GameObject mImgImage_hb_xsz;
        //集合类型
        [UIList("Panel_", 1, 3)]
        public List<UIDWAEmbattleGJSGroup> mGropus;

        [UIChild("Panel_hb")]
        public UIDWAEmbattleGJSHB mHB;

        void Awake()
        {
            this.InitAllChildren();
        }

        /// <summary>
        /// If there are fewer than 10 heroes or fewer than 3 states, it only logs and leaves the
        /// view unchanged. Group i gets heroes i*3 to i*3+2; for example, group 2 gets indices 6 to
        /// 8. The standby panel takes the last element, which is index 9 when the count is 10.
        /// </summary>
        public void SetData(List<LadderFormatDetailHero> heros, List<int> states)
        {
            if (heros.Count < 10)
            {
                SuperDebug.Log("heros, list's length less than 10");
                return;
            }
            if (states.Count < 3)
            {
                SuperDebug.Log("champion_bt_rets, list's length less than 3");
                return;
            }

            for (int i = 0; i < mGropus.Count; i++)
            {
                mGropus[i].SetData(heros.GetRange(i * 3, 3), states[i]);
            }
            mHB.SetData(heros[heros.Count - 1]);
        }

        /// <summary>
        /// Each group's IDs are added in slot order and the standby ID comes last, mirroring what
        /// SetData consumes. Three groups of three therefore yield 10 IDs.
        /// </summary>
        public List<int> GetArrangedHeroIDs()
        {
            List<int> list = new List<int>();

            for (int i = 0; i < mGropus.Count; i++)
            {
                list.AddRange(mGropus[i].GetCurrentHeroID());
            }
            list.Add(mHB.GetCurrentHeroID());
            return list;
        }
    }
}
