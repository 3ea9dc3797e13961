/*
 * Lets the player publish a guild recruitment message. Open clears any earlier input, reads
 * today's recruit count, picks that attempt's cost row, and shows its currency icon and amount
 * with a header naming the guild. Input is stored only when editing ends. Publishing first
 * replaces banned words and stops, then checks the ticket balance, then sends the request. The
 * reply's retcode decides whether to record the cost, alert the player and close.
 */
using UnityEngine;
using game.common.ui.events;
using game.modules.share;
using jalvonia.game.common.ui;
using MsgPb;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using UnityEngine.UI;
using game.common;
using game.common.ui;
using game.modules.Shop;
using game.modules.phpcount;
using System.Collections.Generic;

namespace game.modules.guild.guildInfo
{
    public class GuildRecruitInfoView : ViewBase
    {
        private int m_todayRecruitTimes = 0;
        /// <summary>
        /// Cost of the next publish, read from the cost table's first entry; it is 0 when the row
        /// lists no cost.
        /// </summary>
        private int m_needDiamond = 0;
        [UIChild("btn_close")]
        private GameObject m_btnClose;

        [UIChild("input_content")]
        private InputField m_inputEditRecruit;
        [UIChild("icon_diamond")]
        private Image m_imageCurrency;
        [UIChild("Text_cost_num")]
        private Text m_textSpendDiamond;
        [UIChild("text_show")]
        private Text m_textShow;
        [UIChild("btn_recruit")]
        private GameObject m_btnPulish;

        private string m_currentInput = string.Empty;
        /// <summary>
        /// Format string taking the guild name and ID, set once in Awake.
        /// </summary>
        private string m_inputHead;

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Clearing the field and m_currentInput keeps text from an earlier opening from being
            // published.
            this.m_inputEditRecruit.text = string.Empty;
            this.m_currentInput = string.Empty;
            m_todayRecruitTimes = GuildManager.Instance.TodayRecruitTimes;
            GuildDebug.LogClientNomal("招募次数：" + m_todayRecruitTimes);
            // The cost row ID is one more than today's count. With 5 rows and 2 recruits today,
            // row 3 is used. With 4 or more recruits today, 4+1 >= 5, so the last row's ID is used
            // instead.
            int id = m_todayRecruitTimes + 1;

            List<SocietyRecruitCostObj> listRecruit = StaticData.GetList<SocietyRecruitCostObj>();
            if (m_todayRecruitTimes + 1 >= listRecruit.Count)
            {
                id = listRecruit[listRecruit.Count - 1].ID;
            }
            SocietyRecruitCostObj recruitCostObj = StaticData.GetData<SocietyRecruitCostObj>(id);

            List<string[]> costList = GuildCommonUse.TransConfig(recruitCostObj.cost);
            if (costList.Count > 0)
            {
                // Each cost entry is read as a pair: the currency type first, then the amount.
                m_needDiamond = int.Parse(costList[0][1]);
                TextureUtil.SetImageWithPng(m_imageCurrency.gameObject, UICommonString.GetCurrencyIconName((CurrencyType)int.Parse(costList[0][0])), GameUIPath.Common);
            }
            else
            {
                m_needDiamond = 0;
                TextureUtil.SetImageWithPng(m_imageCurrency.gameObject, UICommonString.GetCurrencyIconName(CurrencyType.CT_TICKET), GameUIPath.Common);
            }

            m_textSpendDiamond.text = m_needDiamond.ToString();
            this.m_textShow.text = string.Format(m_inputHead, GuildManager.Instance.Name, GuildManager.Instance.ID);
        }

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnPulish).onClick = OnBtnPublishClicked;

            this.m_inputEditRecruit.gameObject.AddComponent<game.modules.share.PointerClickComponent>().OnClick = obj =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            };

            this.m_inputEditRecruit.onEndEdit.AddListener(OnInputEndEditCallback);
            this.m_inputEditRecruit.onValueChanged.AddListener(OnInputValueChangedCallback);
            //此处拷贝的话，输入框修改时会大概率出问题
            m_inputHead = GuildTextConst.GuildRecruitInfoText1;
            // Caps the recruitment text at 60 characters.
            this.m_inputEditRecruit.characterLimit = 60;
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            this.Back();
        }

        /// <summary>
        /// Numbered to match the retcode values of the recruit reply.
        /// </summary>
        public enum ERetCodeType
        {
            Success = 0,            //成功
            Inexistence = 1,        //工会不存在
            NotEnoughMoney = 2,		//没有足够的钱
        }

        private void OnBtnPublishClicked(GameObject obj)
        {
            //聊天信息屏蔽词
            bool ret = MakeNameIllegalObj.CheckIsNameInDatas(m_currentInput);
            if (ret == true)
            {
                // Banned words are replaced and written back to the field, but nothing is sent;
                // the player must press publish again.
                this.m_currentInput = MakeNameIllegalObj.ChenckAndChangeIllegalString(m_currentInput);
                this.m_inputEditRecruit.text = this.m_currentInput;
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                AlertPup.Instance().Alert(GuildTextConst.RecruitInfoText1);
                return;
            }

            //判断货币是否足够
            if (UserManager.Instance.UserInfo.ticket < m_needDiamond)
            {
                ShopTool.CurrencyCountNotEnoughOperate(CurrencyType.CT_TICKET, ShopTool.GetCurrencyCount(CurrencyType.CT_TICKET), m_needDiamond);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqConsortiaRecruit req = new ReqConsortiaRecruit();
            req.text = m_currentInput;
            GuildManager.Instance.ReqGuildRecruit(req,
                retCallback =>
                {
                    switch ((ERetCodeType)retCallback.retcode)
                    {
                        case ERetCodeType.Success:
                            // The cost is reported only when one was charged; a free publish
                            // reports nothing.
                            if (m_needDiamond > 0)
                            {
                                PhpCountManager.Instance.DiamondCost((int)SystemModuleEnum.SME_ID_consortium, m_needDiamond);
                            }
                            AlertPup.Instance().Alert(GuildTextConst.RecruitInfoText2);
                            this.Back();
                            break;
                        case ERetCodeType.Inexistence:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                            break;
                        // A retcode outside these three cases produces no alert and leaves the
                        // panel open.
                        case ERetCodeType.NotEnoughMoney:
                            AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
                            break;
                    }
                }

                );
        }
        private void OnInputEndEditCallback(string inputContent)
        {
            // Typed text is captured into m_currentInput here, so text that never finishes editing is not
            // published.
            this.m_currentInput = inputContent;
        }

        private void OnInputValueChangedCallback(string arg0)
        {
            //  部分平台下输入框无法触发两个回调函数，人工赋值方法转移到loseFocus中
        }
    }
}
