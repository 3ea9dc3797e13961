/*
 * Shows a champion-mode lineup: up to three groups of three heroes, each with a battle result,
 * plus one extra hero taken from the end of the list. The top view cuts the incoming list into
 * groups and hands the last entry to the HB panel. Each group and the HB panel spawn head icons
 * from a prefab in Start and redraw on SetData and again in Start, so data that arrives before the
 * icons exist is still shown once they are built. A group shows the sum of first_val, each hero's
 * power, and its icons grayed on a loss.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    public class UIDWALineUpGJS : MonoBehaviour
    {
        [UIListAttribute("Panel_", 1, 3, false)]
        public List<UIDWALineUpGJSGroup> mGropus;
        [UIChildAttribute("Panel_hb")]
        UIDWALineUpGJSHB mHB;

        public UIDWALineUpGJS()
        {
        }

        void Awake()
        {
            this.InitAllChildren();
        }

        public void SetData(List<MsgPb.LadderFormatDetailHero> heros, List<int> states)
        {
            // Ten is the minimum: the groups read indexes 0–8 and the HB panel reads the last
            // entry. With a shorter list the method logs a message and returns, and every panel
            // keeps whatever it showed before.
            if (heros.Count < 10)
            {
                SuperDebug.Log("heros, list's length less than 10");
                return;
            }
            // states holds one battle result per group, read by group index.
            if (states.Count < 3)
            {
                SuperDebug.Log("champion_bt_rets, list's length less than 3");
                return;
            }
            for (int i = 0; i < mGropus.Count; i++)
            {
                // Group i takes three heroes starting at i*3; for example, i = 2 takes heroes 6, 7
                // and 8 with states[2].
                mGropus[i].SetData(heros.GetRange(i * 3, 3), states[i]);
            }

            // Always uses the last entry, which is index 9 only when exactly ten heroes arrive.
            mHB.SetData(heros[heros.Count - 1]);
        }
    }

    public class UIDWALineUpGJSGroup : MonoBehaviour
    {
        [UIChildAttribute("Text_hero_title")]
        public Text mTxtText_hero_title;
        [UIChildAttribute("Text_xsz")]
        public Text mTxtText_xsz;
        [UIChildAttribute("Text_xsz_num")]
        public Text mTxtText_xsz_num;
        [UIChildAttribute("Image_hero_title")]
        public Image mImgImage_hero_title;
        [UIChildAttribute("Image_xsz")]
        public Image mImgImage_xsz;
        [UIChildAttribute("Image_win")]
        public Image mImgImage_win;
        [UIChildAttribute("Image_lose")]
        public Image mImgImage_lose;
        [UIListAttribute("Text_hero_zdl_num_", 1, 3, false)]
        public List<Text> mZDLNumbers;
        [UIListAttribute("Text_z_", 1, 3, false)]
        public List<Text> mTxtText_z;
        [UIListAttribute("Image_hero", 1, 3, false)]
        public List<GameObject> mHeroHeads;

        public string TitleName;

        /// <summary>
        /// Filled in Start with one icon per mHeroHeads slot. Until then Refresh updates texts and
        /// markers but draws no icons.
        /// </summary>
        List<LadderHeadIcon> mHeroIcons = new List<LadderHeadIcon>();
        List<MsgPb.LadderFormatDetailHero> Data;
        int State;

        public UIDWALineUpGJSGroup()
        {
        }

        void Awake()
        {
            this.InitAllChildren();

            mTxtText_xsz.text = LadderManager.GetText("dwa_currency_52");
            for (int i = 0; i < mTxtText_z.Count; i++)
            {
                mTxtText_z[i].text = LadderManager.GetZhan();
            }
        }

        void Start()
        {
            for (int i = 0; i < mHeroHeads.Count; i++)
            {
                // Each slot gets its own prefab instance. It is parented without keeping its world
                // position, and its local scale, position and rotation are then reset so it fits
                // the slot.
                var item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null, true);
                var icon = item.AddComponent<LadderHeadIcon>();
                item.transform.SetParent(mHeroHeads[i].transform, false);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                item.transform.rotation = Quaternion.identity;

                mHeroIcons.Add(icon);
            }

            // Draws any data that SetData stored before the icons existed.
            Refresh();
        }

        public void SetData(List<MsgPb.LadderFormatDetailHero> data, int state)
        {
            Data = data;
            State = state;

            Refresh();
        }

        void Refresh()
        {
            // Any state other than won or lost shows neither marker.
            bool isWin = State == (int)MsgPb.ELadderBattleRet.LADDER_BATTLE_RET_WON;
            bool isLose = State == (int)MsgPb.ELadderBattleRet.LADDER_BATTLE_RET_LOSS;

            mImgImage_win.gameObject.SetActive(isWin);
            mImgImage_lose.gameObject.SetActive(isLose);

            // With no data, only the win and lose markers change, and the texts and icons keep
            // their previous content.
            if (Data != null)
            {
                int total = 0;
                for (int i = 0; i < Data.Count; i++)
                {
                    // For example, first_val values of 3, 5 and 2 show a total of 10.
                    total += Data[i].first_val;
                }

                mTxtText_xsz_num.text = total.ToString();
                for (int i = 0; i < mZDLNumbers.Count; i++)
                {
                    // Slots with no matching hero get an empty power text.
                    if (i < Data.Count)
                        mZDLNumbers[i].text = Data[i].power.ToString();
                    else
                        mZDLNumbers[i].text = string.Empty;
                }
                for (int i = 0; i < mHeroIcons.Count; i++)
                {
                    // Grays every icon in the group on a loss, including the empty ones.
                    mHeroIcons[i].Gray(isLose ? 1 : 0);
                    // A slot is drawn as empty when it has no data, no brief, or a hero id of 0.
                    if (i < Data.Count && Data[i].hero_brief != null && Data[i].hero_brief.id != 0)
                    {
                        mHeroIcons[i].SetData(Data[i].hero_brief);
                    }
                    else
                    {
                        mHeroIcons[i].Empty(false);
                    }
                }
            }
        }
    }

    public class UIDWALineUpGJSHB : MonoBehaviour
    {
        [UIChildAttribute("Text_hb_title")]
        public Text mTxtText_hb_title;
        [UIChildAttribute("Text_hb_xsz")]
        public Text mTxtText_hb_xsz;
        [UIChildAttribute("Text_hb_xsz_num")]
        public Text mTxtText_hb_xsz_num;
        [UIChildAttribute("Text_hb_zdl_num")]
        public Text mTxtText_hb_zdl_num;
        [UIChildAttribute("Text_z")]
        public Text mTxtText_z;
        [UIChildAttribute("Image_hb_bg")]
        public Image mImgImage_hb_bg;
        [UIChildAttribute("Image_hb_hero")]
        public Image mImgImage_hb_hero;
        [UIChildAttribute("Image_hb_xsz")]
        public Image mImgImage_hb_xsz;

        /// <summary>
        /// Used as a text key in Awake, so it has to be set before Awake runs, for example in the
        /// inspector.
        /// </summary>
        public string HoubuLabel = string.Empty;

        MsgPb.LadderFormatDetailHero Data;
        LadderHeadIcon Icon;

        public UIDWALineUpGJSHB()
        {
        }

        void Awake()
        {
            this.InitAllChildren();

            mTxtText_hb_title.text = LadderManager.GetText(HoubuLabel);
            mTxtText_hb_xsz.text = LadderManager.GetText("dwa_currency_52");
            mTxtText_z.text = LadderManager.GetZhan();
        }

        void Start()
        {
            // Builds the single icon under the hero image, in the same way the group slots are
            // built.
            var item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null, true);
            Icon = item.AddComponent<LadderHeadIcon>();
            item.transform.SetParent(mImgImage_hb_hero.transform, false);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            item.transform.rotation = Quaternion.identity;

            Refresh();
        }

        public void SetData(MsgPb.LadderFormatDetailHero data)
        {
            Data = data;

            Refresh();
        }

        void Refresh()
        {
            // With no data the panel keeps its previous texts and icon.
            if (Data != null)
            {
                mTxtText_hb_xsz_num.text = Data.first_val.ToString();
                mTxtText_hb_zdl_num.text = Data.power.ToString();
                // Icon exists only after Start, so an earlier SetData fills in the texts now and
                // the icon later, when Start calls Refresh.
                if (Icon != null)
                {
                    // As in the group view, a missing brief or hero id 0 means an empty slot.
                    if (Data.hero_brief == null || Data.hero_brief.id == 0)
                    {
                        Icon.Empty(false);
                    }
                    else
                    {
                        Icon.SetData(Data.hero_brief);
                    }
                }
            }
        }
    }
}
