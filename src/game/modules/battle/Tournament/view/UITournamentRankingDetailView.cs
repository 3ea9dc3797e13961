/*
 * Shows one ranked player's details from the UserInfo in the model: name, head icon, level,
 * win/loss record, guild, rank icon, stars and title. A guild that is null or empty shows a
 * localized fallback. The title icon appears only when archive is positive and the TitleObj found
 * for it has a non-empty icon; otherwise Panel_zwch is shown in its place. The close image
 * dismisses the panel as the UITournamentLiftRankingDetail alert.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.view
{
    public class UITournamentRankingDetailView : ViewBase
    {
        #region UI组件配置

        [UIChild("Image_shop_close")]
        private GameObject Image_shop_close;

        [UIChild("Text_icon_name")]
        private Text Text_icon_name;

        [UIChild("Image_icon")]
        private Image Image_icon;

        [UIChild("Text_lv_num")]
        private Text Text_lv_num;

        [UIChild("Text_zj2")]
        private Text Text_zj2;

        [UIChild("Text_ghmc2")]
        private Text Text_ghmc2;

        [UIChild("Image_dw_icon")]
        private Image Image_dw_icon;

        [UIList("Image_dw_star_yellow", 1, 3, false)]
        private List<GameObject> Image_dw_star_yellow;

        [UIChild("Image_ch_icon")]
        private Image Image_ch_icon;

        [UIChild("Panel_zwch")]
        private GameObject Panel_zwch;

        #endregion UI组件配置

        private UITournamentRankingDetailModel rdm;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(Image_shop_close).onClick = this.CloseHandler;
        }

        private void CloseHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentLiftRankingDetail);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            rdm = model as UITournamentRankingDetailModel;
            Text_icon_name.text = rdm.userinfo.name;
            // The head icon is looked up through the UserHeadObj row whose id equals
            // userinfo.icon.
            UserHeadObj icon = StaticData.GetData<UserHeadObj>(rdm.userinfo.icon);
            TextureUtil.SetImageWithPng(Image_icon.gameObject, icon.user_head_icon, GameUIPath.GoodsIcon);
            Text_lv_num.text = rdm.userinfo.lv.ToString();
            // Win and loss counts are format arguments to UI_room_11.
            Text_zj2.text = TextCsv.Load("UI_room_11", rdm.userinfo.wincnt, rdm.userinfo.losecnt);
            Text_ghmc2.text = !string.IsNullOrEmpty(rdm.userinfo.guild) ? rdm.userinfo.guild : TextCsv.Load("UI_room_12");
            // Only a bigLevel of 0 is mapped to 1, so a player with no level shows
            // icon_dan_grading_1; other values are used as they are.
            TextureUtil.SetImageWithPng(Image_dw_icon.gameObject, "icon_dan_grading_" + (rdm.userinfo.bigLevel != 0 ? rdm.userinfo.bigLevel : 1), GameUIPath.LoadBg);
            for (int i = 0; i < 3; i++)
            {
                // Lights stars below smallLevel, e.g. 2 lights stars 0 and 1.
                Image_dw_star_yellow[i].SetActive(i < rdm.userinfo.smallLevel);
            }
            if (rdm.userinfo.archive > 0)
            {
                // archive is narrowed to int for the TitleObj lookup; a missing row or an empty
                // icon both fall through to the placeholder.
                TitleObj title = StaticData.GetData<TitleObj>((int)rdm.userinfo.archive);
                string text = title != null ? title.icon : string.Empty;
                if (!string.IsNullOrEmpty(text))
                {
                    Image_ch_icon.gameObject.SetActive(true);
                    Panel_zwch.SetActive(false);
                    TextureUtil.SetImageWithPng(Image_ch_icon.gameObject, text, GameUIPath.GoodsIcon);
                }
                else
                {
                    Image_ch_icon.gameObject.SetActive(false);
                    // Panel_zwch takes the place of the title icon whenever no title icon can be
                    // shown.
                    Panel_zwch.SetActive(true);
                }
            }
            else
            {
                Image_ch_icon.gameObject.SetActive(false);
                Panel_zwch.SetActive(true);
            }
        }
    }
}
