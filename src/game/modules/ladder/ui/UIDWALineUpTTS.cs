/*
 * Shows a TTS lineup as up to ten round panels, each holding one hero with its first_val, power,
 * portrait icon and win or loss marker. The top view passes the heroes to the panels by index.
 * Each hero panel builds its icon in Start and redraws from SetData only after Start has run.
 * Start then draws whatever data was stored earlier.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine.UI;

namespace game.modules.ladder.ui
{
    public class UIDWALineUpTTS : MonoBehaviour
    {
        [UIListAttribute("Panel_hero", 1, 10, false)]
        public List<UIDWALineUpTTSHero> mHeroList;

        public UIDWALineUpTTS()
        {
        }

        void Awake()
        {
            this.InitAllChildren();
        }

        public void SetData(List<MsgPb.LadderFormatDetailHero> heros)
        {
            // Indexes heros by panel; panels beyond the end of the list get no data and show
            // empty; the round number starts at 1.
            for (int i = 0; i < mHeroList.Count; i++)
            {
                mHeroList[i].SetData(i < heros.Count ? heros[i] : null, i + 1);
            }
        }
    }

    public class UIDWALineUpTTSHero : MonoBehaviour
    {
        [UIChildAttribute("Text_hero_title")]
        public Text mTxtText_hero_title;
        [UIChildAttribute("Text_xsz")]
        public Text mTxtText_xsz;
        [UIChildAttribute("Text_xsz_num")]
        public Text mTxtText_xsz_num;
        [UIChildAttribute("Text_zdl_num")]
        public Text mTxtText_zdl_num;
        [UIChildAttribute("Text_z")]
        public Text mTxtText_z;
        [UIChildAttribute("Image_hero_bg")]
        public Image mImgImage_hero_bg;
        [UIChildAttribute("Image_hero")]
        public Image mImgImage_hero;
        [UIChildAttribute("Image_xsz")]
        public Image mImgImage_xsz;
        [UIChildAttribute("Image_win")]
        public Image mImgImage_win;
        [UIChildAttribute("Image_lose")]
        public Image mImgImage_lose;
        [UIChildAttribute("Panel_zdl")]
        public GameObject PanelZDL;

        /// <summary>
        /// Set in Start, so that SetData called before Start only stores the data and round.
        /// </summary>
        bool Started;

        int State
        {
            get
            {
                // A panel without data reads as state 0.
                return Data == null ? 0 : Data.battle_ret;
            }
        }

        MsgPb.LadderFormatDetailHero Data;
        LadderHeadIcon Icon;
        int Round;

        public int GetCurrentHeroID()
        {
            // An id of 0 marks an empty panel throughout Refresh.
            return Data == null ? 0 : Data.hero_brief.id;
        }

        public UIDWALineUpTTSHero()
        {

        }

        void Awake()
        {
            this.InitAllChildren();

            // Prepares the background and value images for the gray mask that Refresh switches on
            // and off.
            utils.UiUtils.SetGaryMaskMaterial(mImgImage_hero_bg.gameObject, false);
            utils.UiUtils.SetGaryMaskMaterial(mImgImage_xsz.gameObject, false);

            mTxtText_z.text = LadderManager.GetZhan();
            mTxtText_xsz.text = LadderManager.GetText("dwa_currency_52");
        }

        void Start()
        {
            var item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null, true);
            Icon = item.AddComponent<LadderHeadIcon>();
            item.transform.SetParent(mImgImage_hero.transform, false);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            item.transform.rotation = Quaternion.identity;

            Started = true;
            Refresh();
        }

        void Refresh()
        {
            // The title is formatted with the round number; the third panel, for example, shows
            // round 3.
            mTxtText_hero_title.text = LadderManager.GetText("dwa_currency_53", Round);

            bool isLose = State == (int)MsgPb.ELadderBattleRet.LADDER_BATTLE_RET_LOSS;
            // A loss grays the background, the value image and, further down, the icon.
            utils.UiUtils.SetGaryMask(mImgImage_hero_bg.gameObject, isLose ? 1 : 0);
            utils.UiUtils.SetGaryMask(mImgImage_xsz.gameObject, isLose ? 1 : 0);

            // Empty panels hide the value image and the power panel and clear both numbers, so
            // Data is only read when a hero is present.
            mImgImage_xsz.gameObject.SetActive(GetCurrentHeroID() != 0);
            mTxtText_xsz_num.text = GetCurrentHeroID() == 0 ? string.Empty : Data.first_val.ToString();

            mTxtText_zdl_num.text = GetCurrentHeroID() == 0 ? string.Empty : Data.power.ToString();

            PanelZDL.SetActive(GetCurrentHeroID() != 0);

            if (Icon != null)
            {
                if (GetCurrentHeroID() != 0)
                {
                    Icon.SetData(Data.hero_brief);
                }
                else
                {
                    Icon.Empty(false);
                }
                // Gray is applied after SetData or Empty, so it is the last word on the icon's
                // look.
                Icon.Gray(isLose ? 1 : 0);
            }

            mImgImage_win.gameObject.SetActive(State == (int)MsgPb.ELadderBattleRet.LADDER_BATTLE_RET_WON);
            mImgImage_lose.gameObject.SetActive(State == (int)MsgPb.ELadderBattleRet.LADDER_BATTLE_RET_LOSS);
        }

        public void SetData(MsgPb.LadderFormatDetailHero data, int round)
        {
            Data = data;
            Round = round;

            if (Started)
            {
                Refresh();
            }
        }
    }
}
