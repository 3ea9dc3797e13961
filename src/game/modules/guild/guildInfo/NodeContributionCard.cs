/*
 * Drives one guild contribution card. It shows the rewards and cost of the SocietyContributeObj
 * row picked by the serialized m_contributionType, and sends a contribution request when its
 * button is pressed. Setup loads that row and must run before the cost refresh and click handler
 * have data; WidgetGuildContribution calls it on each refresh. Event bus handlers keep the cost
 * colour and the button's enabled state current as resources and today's contribution count
 * change. On a successful reply the card raises OnContributeBtnClicked with a formatted reward
 * summary for its owner to show.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildInfo
{
    public class NodeContributionCard : MonoBehaviour
    {
        /// <summary>
        /// Shows contribute_award_3, the same value reported as liveness after a successful
        /// contribution.
        /// </summary>
        [UIChildAttribute("text_contribute_num")]
        private Text m_textEveryDayContribute;
        [UIChildAttribute("text_exp_num")]
        private Text m_textGuildExp;
        [UIChildAttribute("text_award_currency")]
        private Text m_textAwardCurrency;
        [UIChildAttribute("text_coin_num")]
        private Text m_textGuildGold;
        [UIChildAttribute("text_cost_num")]
        private Text m_textCost;
        [UIChildAttribute("btn_contribute")]
        private Button m_btnContribute;
        [UIChildAttribute("image_currency")]
        private GameObject m_imgCurrency;
        [UIChildAttribute("eff_guild_contribution")]
        private GameObject m_effect;

        /// <summary>
        /// Its integer value is both the SocietyContributeObj key and the type sent to the server.
        /// </summary>
        [SerializeField]
        [Header("贡献类型")]
        private EContributionType m_contributionType;
        /// <summary>
        /// Stays null until Setup finds a row. RefreshCurrency returns early while it is null.
        /// </summary>
        private SocietyContributeObj m_contributeData;

        public event DOnContributeBtnClicked OnContributeBtnClicked;

        public void Setup()
        {
            // If the row is missing, the type is logged and Setup stops, leaving the texts and
            // button state untouched.
            m_contributeData = StaticData.GetData<SocietyContributeObj>((int) m_contributionType);
            if (m_contributeData == null)
            {
                GuildDebug.LogError("贡献类型错误：" + m_contributionType);
                return;
            }

            // contribute_award_2 is read as a pair: index 0 is a CurrencyType value and index 1
            // the amount. contribute_award_1 is shown as guild exp.
            m_textGuildExp.text = m_contributeData.contribute_award_1.ToString();
            m_textAwardCurrency.text =
                game.common.GameTextConst.GetCurrencyName((game.common.CurrencyType) m_contributeData.contribute_award_2[0]);
            m_textGuildGold.text = m_contributeData.contribute_award_2[1].ToString();
            m_textEveryDayContribute.text = m_contributeData.contribute_award_3.ToString();
            RefreshCurrency();
            // Called with null because the handler ignores its event argument. This applies the
            // daily-limit state on every Setup.
            onContributeTimesChangeCallback(null);
        }


        private void Awake()
        {
            this.InitAllChildren();
            utils.UiUtils.SetGaryMaskMaterial(m_btnContribute.gameObject, false);
            m_btnContribute.onClick.AddListener(OnBtnContributeClicked);

            // These handlers are added here and removed in OnDestroy.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("GUILD_CONTRIBUTE_TIMES_CHANGE", onContributeTimesChangeCallback);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", onResourceChangeCallback);

        }

        private void OnDestroy()
        {
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("GUILD_CONTRIBUTE_TIMES_CHANGE", onContributeTimesChangeCallback);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", onResourceChangeCallback);
        }

        private void onResourceChangeCallback(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            RefreshCurrency();
        }

        void RefreshCurrency()
        {
            if (m_contributeData == null)
            {
                return;
            }

            // contribute_cost is a pair as well: index 0 is the CurrencyType and index 1 the
            // amount. The amount text is coloured by SetCurrencyColor for that currency.
            var ct = (game.common.CurrencyType) m_contributeData.contribute_cost[0];
            var count = m_contributeData.contribute_cost[1];
            TextureUtil.SetImageWithPng(m_imgCurrency, game.common.ui.UICommonString.GetCurrencyIconName(ct),
                GameUIPath.Common);
            m_textCost.text = game.modules.equip.EquipCommonUse.SetCurrencyColor(ct, count);
        }

        /// <summary>
        /// Each frame the effect is hidden while GetAlertLayer for the guild scene view returns
        /// more than 1, and shown otherwise. While that view is closed, the effect is left as it
        /// was.
        /// </summary>
        private void Update()
        {
            var rv = jalvonia.game.common.ui.ModuleVoAssemble.guildSceneView;
            var panelManager = jalvonia.game.common.manager.DOAUIPanelManager.Instance;

            if (rv.State == jalvonia.game.common.ui.ViewState.isClosed)
            {
                return;
            }

            if (panelManager.GetAlertLayer(rv) > 1)
            {
                m_effect.SetActive(false);
            }
            else
            {
                m_effect.SetActive(true);
            }
        }


        /// <summary>
        /// Matches the retcode of the contribution reply. A code outside 0 to 4 matches no case and
        /// shows nothing.
        /// </summary>
        enum EContributeRetType
        {
            Success = 0, //成功 
            Inexistence = 1, //奖励不存在
            NotEnoughTimes = 2, //次数不足
            NotEnoughCurrency = 3, //货币不足
            ErrorConfig = 4, //配置错误
        }

        /// <summary>
        /// 贡献按钮点击
        /// </summary>
        private void OnBtnContributeClicked()
        {
            GuildDebug.LogClientNomal("贡献按钮点击");
            // Currency is checked first. A gold shortfall opens the add-gold confirm, and a ticket
            // shortfall goes to the shop's not-enough handling with the held and needed counts.
            // Any other currency just returns.
            if (
                !GuildCommonUse.CheckCurrencyIsEnough((game.common.CurrencyType) m_contributeData.contribute_cost[0],
                    m_contributeData.contribute_cost[1]))
            {
                switch ((game.common.CurrencyType) m_contributeData.contribute_cost[0])
                {
                    case game.common.CurrencyType.CT_GOLD:
                        game.modules.Shop.ShopTool.DoubleConfirmOpenAddGold();
                        break;
                    case game.common.CurrencyType.CT_TICKET:
                        game.modules.Shop.ShopTool.CurrencyCountNotEnoughOperate(game.common.CurrencyType.CT_TICKET,
                            game.modules.Shop.ShopTool.GetCurrencyCount(game.common.CurrencyType.CT_TICKET),
                            m_contributeData.contribute_cost[1]);
                        break;
                }
                return;
            }

            // Next comes the daily limit from CommonObj row 1. For example, with a limit of 3, a
            // fourth press after 3 contributions shows the limit alert and the close sound.
            if (GuildManager.Instance.TodayContributeTimes >= StaticData.GetData<CommonObj>(1).society_contribute_time)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText1);
                
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // Nothing is sent yet. The tips panel shows the cost and currency, and only its
            // confirm callback sends the request.
            var model = new ContributeTipsModel();
            //确认后，向后台请求贡献，并处理结果
            model.ConfirmClicked = () =>
            {
                var msg = new MsgPb.ReqConsortiaContribute();
                msg.type = (int) m_contributionType;
                GuildManager.Instance.ReqGuildContribute(msg, retCallback =>
                {
                    GuildDebug.LogServiceNomal("返回公会贡献结果类型 retcode=" + retCallback.retcode);
                    switch ((EContributeRetType) retCallback.retcode)
                    {
                        case EContributeRetType.Success:
                            game.modules.phpcount.PhpCountManager.Instance.GuideDevote(GuildManager.Instance.ID,
                                (int) m_contributionType);
                            // A cost currency value of 1 is also reported through DiamondCost,
                            // with the fixed first argument 15 and the cost amount.
                            if (m_contributeData.contribute_cost[0] == 1)
                            {
                                game.modules.phpcount.PhpCountManager.Instance.DiamondCost(15,
                                    m_contributeData.contribute_cost[1]);
                            }
                            // Shown rewards add the server's extras to the configured base. For
                            // example, base coin 100 plus extra 20 gives 120. Liveness has no
                            // extra part.
                            int gold = m_contributeData.contribute_award_2[1] + retCallback.extra_consortia_coin;
                            int exp = m_contributeData.contribute_award_1 + retCallback.extra_exp;
                            int liveness = m_contributeData.contribute_award_3;
                            // Null when nothing has subscribed. WidgetGuildContribution subscribes
                            // each card to ShowTips in its Awake.
                            if (OnContributeBtnClicked != null)
                            {
                                OnContributeBtnClicked(string.Format(GuildTextConst.GuildNodeContributionCardText3,  gold, exp, liveness));
                            }
                            break;
                        case EContributeRetType.Inexistence:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                            break;
                        case EContributeRetType.NotEnoughTimes:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText5);
                            break;
                        case EContributeRetType.NotEnoughCurrency:
                            AlertPup.Instance()
                                .Alert(string.Format(GuildTextConst.GuildNodeContributionCardText2,
                                    game.common.GameTextConst.GetCurrencyName(
                                        (game.common.CurrencyType) m_contributeData.contribute_cost[0])));
                            break;
                        case EContributeRetType.ErrorConfig:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText6);
                            break;
                    }
                });
            };
            model.num = m_contributeData.contribute_cost[1];
            model.type = (game.common.CurrencyType) m_contributeData.contribute_cost[0];
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(
                jalvonia.game.common.ui.ModuleVoAssemble.guildContributeTips, model);
        }

        public delegate void DOnContributeBtnClicked(string content);

        void onContributeTimesChangeCallback(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            // Mask level is 0 while contributions remain today and 1 once the count reaches the
            // limit. The Button's enabled flag follows the same test, so a card at the limit stops
            // reacting to clicks.
            utils.UiUtils.SetGaryMask(m_btnContribute.gameObject,
                GuildManager.Instance.TodayContributeTimes < StaticData.GetData<CommonObj>(1).society_contribute_time
                    ? 0
                    : 1);
            m_btnContribute.enabled =
                GuildManager.Instance.TodayContributeTimes < StaticData.GetData<CommonObj>(1).society_contribute_time;
        }
    }
}
