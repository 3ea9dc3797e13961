/*
 * Lists the player's heroes so one can be chosen for a fragment request to the guild exchange,
 * then sends that request. Open calls RefreshUI, which copies HeroDataManager's list, sorts it and
 * gives it to the SuperList. A cell click stores the hero ID in currentHeroId and opens a confirm
 * dialog, whose confirm button runs OnAskFor. OnAskFor rechecks the aptitude cap and sends the
 * request. AskForCallBack turns the server retcode into an alert, and only on retcode 0 does it
 * close the view and dispatch GUILD_EXCHANGE_ASK_FOR_SUCCEED.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.superList;
using game.common.info.data;
using game.data;
using MsgPb;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using game.common;
using game.modules.share;

namespace game.modules.guild.guildinfo
{
    public class GuildExchangeAskForView : ViewBase
    {
        [UIChildAttribute("Btn_close")]
        private GameObject m_btnClose;
        [UIChildAttribute("Panel_superList")]
        private SuperList m_superList;
        [UIChildAttribute("Text_desc")]
        private Text m_textDesc;


        /// <summary>
        /// Written by the last cell click and read by both OnAskFor and AskForCallBack. It must
        /// stay the same between the confirm and the server reply.
        /// </summary>
        private int currentHeroId;

        /// <summary>
        /// Rebuilt on each RefreshUI, so sorting reorders this copy and not the manager's list.
        /// </summary>
        private List<HeroData> m_listHeroData = new List<HeroData>();

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnClose).OnClick = OnClickClose;
            // Clicks arrive as an index into m_listHeroData. That list must therefore keep the
            // order it had when passed to SetData.
            m_superList.CellClickIndexHandle = OnCellClecked;
        }

        private void OnClickClose(GameObject obj)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildExchangeAskForView);
        }

        private void OnCellClecked(int index)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            currentHeroId = m_listHeroData[index].ID;
            var data = StaticData.GetData<HeroObj>(currentHeroId);
            var itemData = StaticData.GetData<ItemObj>(data.fragment_id);
            // The dialog text holds the localized name of the fragment item and the hero's
            // configured fragment count per exchange request.
            string content = string.Format(GuildTextConst.AskForConfirm, TextCsv.Load(itemData.item_name), data.society_exchange_get_fragment_count);
            CommonUITool.ShowCommonDialog("text_common_title", content, "UI_button_common_2", OnAskFor, true, "UI_button_common_3");
        }

        private void OnAskFor()
        {
            // Uses the static HeroObj aptitude against the level's unlock aptitude. A hero above
            // the cap is not sent.
            if (StaticData.GetData<HeroObj>(currentHeroId).aptitude >
                StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level).guild_exchange_unlock_aptitude)
                return;

            var msg = new ReqConsortiaExchangeGet();
            msg.hero_id = currentHeroId;
            GuildManager.Instance.ReqGuildExchangeGet(msg, AskForCallBack);
        }

        private void AskForCallBack(RetConsortiaExchangeGet ret)
        {
            // Back runs for every reply, before the retcode is examined.
            Back();
            // On success the request is reported through PhpCountManager with the guild ID, hero
            // ID and aptitude. Then the view closes and the event bus is notified.
            if (ret.retcode == 0)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_45"));
                game.modules.phpcount.PhpCountManager.Instance.GuideRequirePiece(GuildManager.Instance.ID, currentHeroId, StaticData.GetData<HeroObj>(currentHeroId).aptitude);
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildExchangeAskForView);
                EventBus.Instance.Dispatch("GUILD_EXCHANGE_ASK_FOR_SUCCEED");
            }
            else if (ret.retcode < 0)
            {
                // Negative codes share one alert. Codes 1 to 4 each have their own text, and any
                // other positive code falls to the last branch. Every failure is also logged with
                // its code.
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_30"));
                SuperDebug.LogErrorFormat("索求失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 1)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_46"));
                SuperDebug.LogErrorFormat("索求失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 2)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_47"));
                SuperDebug.LogErrorFormat("索求失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 3)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_48"));
                SuperDebug.LogErrorFormat("索求失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 4)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_49"));
                SuperDebug.LogErrorFormat("索求失败，错误码{0}", ret.retcode);
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_50"));
                SuperDebug.LogErrorFormat("索求失败，错误码{0}", ret.retcode);
            }
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            RefreshUI();
        }

        private void RefreshUI()
        {
            // The list is hidden while its data is rebuilt and shown again after SetData.
            m_superList.gameObject.SetActive(false);
            m_textDesc.text = TextCsv.Load("Guild_exchange_3");
            m_listHeroData.Clear();
            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                HeroData heroData = HeroDataManager.Instance.HeroDataList[i];
                m_listHeroData.Add(heroData);
            }
            PlayerLevelExpObj playerLevelExpObj = StaticData.GetData<PlayerLevelExpObj>((UserManager.Instance.UserInfo.level));
            // Sort order is: heroes within the aptitude cap first, then higher heroObj aptitude,
            // then higher fight power. For example, with a cap of 10, an aptitude 12 hero goes
            // after any aptitude 8 hero, and two aptitude 8 heroes are ordered by fight power. The
            // lock test reads HeroData.Aptitude, while the second key reads heroObj.aptitude.
            m_listHeroData.Sort((x, y) =>
            {
                bool xUnlock = x.Aptitude <= playerLevelExpObj.guild_exchange_unlock_aptitude;
                bool yUnlock = y.Aptitude <= playerLevelExpObj.guild_exchange_unlock_aptitude;
                if (xUnlock != yUnlock)
                    return xUnlock ? -1 : 1;
                if (x.heroObj.aptitude != y.heroObj.aptitude)
                    return x.heroObj.aptitude > y.heroObj.aptitude ? -1 : 1;
                int xFightPower = x.FightPower;
                int yFightPower = y.FightPower;
                if (xFightPower != yFightPower)
                    return xFightPower > yFightPower ? -1 : 1;
                // Heroes equal on every key return 0. List.Sort is unstable, so they may not keep
                // their HeroDataManager order.
                return 0;
            });
            m_superList.SetData(m_listHeroData);
            m_superList.gameObject.SetActive(true);
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
