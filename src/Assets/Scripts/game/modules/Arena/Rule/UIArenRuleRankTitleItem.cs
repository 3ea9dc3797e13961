/*
 * Fills one row of the arena rule panel's ranking-title list with a rank label, a title name and a
 * small title picture. Awake finds the three children by name, so SetData relies on Awake having
 * run first.
 */
using Assets.Scripts.lib.publicTools;
using game.modules;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.game.modules.Arena.Rule
{
    /// <summary>
    /// 竞技场排名奖励称号项
    /// </summary>
    public class UIArenRuleRankTitleItem : MonoBehaviour
    {
        private Text rankNameText;
        private Text rankTitleText;
        private GameObject RankTitleImage;

        private void Awake()
        {
            rankNameText = PublicTools.FindChild(gameObject, "Text_rule_rydw_1").GetComponent<Text>();
            rankTitleText = PublicTools.FindChild(gameObject, "Text_rule_rydw_zz").GetComponent<Text>();
            RankTitleImage = PublicTools.FindChild(gameObject, "Icon_rule_rydw_zz");
        }

        private void Start()
        {

        }

        private void Update()
        {

        }


        /// <summary>
        /// rank_num is passed as a format argument to the UI_pvp_rule6 text, while rank_name is
        /// itself a text key.
        /// </summary>
        public void SetData(PvpRankingTitleObj titleData)
        {
            rankNameText.text = TextCsv.Load("UI_pvp_rule6", titleData.rank_num);

            rankTitleText.text = TextCsv.Load(titleData.rank_name);


            // The picture is loaded from the Arena UI path. SetNativeSize runs in the callback so
            // the image takes the loaded texture's size once it arrives.
            TextureUtil.SetImageWithPng(RankTitleImage, titleData.ranking_title_picture_little, GameUIPath.Arena, () =>
            {
                RankTitleImage.GetComponent<Image>().SetNativeSize();
            });

        }


    }
}
