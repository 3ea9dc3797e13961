/*
 * Shows the guild contribution tab: the guild exp and today's exp bars, the liveness bar with four
 * gift boxes, and three contribution cards. Awake gathers the gifts and cards into lists,
 * subscribes each card's OnContributeBtnClicked to ShowTips, and registers one refresh handler for
 * four event bus events, which OnDestroy removes. RefreshUI runs when the tab becomes active and
 * on each of those events, and re-runs Setup on every gift and card. ShowTips clones a hidden
 * template text, and TweenText slides the clone up while fading it, then destroys it.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.ui.tabButton;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildInfo
{
    public class WidgetGuildContribution : TabPage
    {
        [UIChildAttribute("this")]
        private UIGuildData m_uiGuildData;
        [UIChildAttribute("slider_guild_exp")]
        private Slider m_sliderExp;
        [UIChildAttribute("slider_guild_exp2")]
        private Slider m_sliderTodayExp;
        [UIChildAttribute("slider_contribute")]
        private Slider m_sliderContribution;
        [UIChildAttribute("eff_guild_progressbar")]
        private Transform m_effect;
        [UIChildAttribute("node_gift_1")]
        private NodeContributeGift m_gift1;
        [UIChildAttribute("node_gift_2")]
        private NodeContributeGift m_gift2;
        [UIChildAttribute("node_gift_3")]
        private NodeContributeGift m_gift3;
        [UIChildAttribute("node_gift_4")]
        private NodeContributeGift m_gift4;
        [UIChildAttribute("node_card_1")]
        private NodeContributionCard m_contributionCardPrimary;
        [UIChildAttribute("node_card_2")]
        private NodeContributionCard m_contributionCardIntermediate;
        [UIChildAttribute("node_card_3")]
        private NodeContributionCard m_contributionCardAdvanced;
        /// <summary>
        /// Template for the floating reward text. It is set inactive in Awake, and ShowTips shows
        /// copies of it.
        /// </summary>
        [UIChildAttribute("text_tips")]
        private CanvasGroup m_textTips;

        //所有领取底宝箱按钮
        private readonly List<NodeContributeGift> m_listAllGift = new List<NodeContributeGift>();
        //所有贡献按钮
        private readonly List<NodeContributionCard> m_listContributionCards = new List<NodeContributionCard>();

        private void Awake()
        {
            this.InitAllChildren();

            // List order fixes each gift's number. Setup receives index + 1, so m_gift1 gets 1 and
            // m_gift4 gets 4.
            m_listAllGift.Add(m_gift1);
            m_listAllGift.Add(m_gift2);
            m_listAllGift.Add(m_gift3);
            m_listAllGift.Add(m_gift4);

            m_listContributionCards.Add(m_contributionCardPrimary);
            m_listContributionCards.Add(m_contributionCardIntermediate);
            m_listContributionCards.Add(m_contributionCardAdvanced);
            // Each card reports a successful contribution here, so the widget can float the reward
            // text.
            for (int i = 0; i < m_listContributionCards.Count; i++)
            {
                m_listContributionCards[i].OnContributeBtnClicked += ShowTips;
            }

            // GUILD_CONTRIBUTE_TIMES_CHANGE is also heard by each card directly. Here it triggers
            // a full refresh, which calls Setup on the cards again.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("GUILD_CONTRIBUTE_CHANGE", onGuildContributeChangeCallback);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("GUILD_CONTRIBUTE_TIMES_CHANGE", onGuildContributeChangeCallback);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("GUILD_EVERYDAY_RESET", onGuildContributeChangeCallback);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add("GUILD_CONTRIBUTE_BOX_STATE_CHANGE", onGuildContributeChangeCallback);


            //文本设为非激活状态，复制其显示用
            m_textTips.gameObject.SetActive(false);
        }

        void OnDestroy()
        {
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("GUILD_CONTRIBUTE_CHANGE", onGuildContributeChangeCallback);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("GUILD_CONTRIBUTE_TIMES_CHANGE", onGuildContributeChangeCallback);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("GUILD_EVERYDAY_RESET", onGuildContributeChangeCallback);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove("GUILD_CONTRIBUTE_BOX_STATE_CHANGE", onGuildContributeChangeCallback);
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            RefreshUI();
        }

        /// <summary>
        /// Start offset for floating texts. A clone begins 230 units below the template position
        /// and rises back to it.
        /// </summary>
        readonly UnityEngine.Vector2 tempv2 = new UnityEngine.Vector2(0, -230);

        void TweenText(CanvasGroup cg)
        {
            UnityEngine.UI.Text t = cg.GetComponent<UnityEngine.UI.Text>();
            if (t == null)
            {
                return;
            }
            cg.gameObject.SetActive(true);

            // The clone is moved down by tempv2 from the template position, then tweened back up
            // over 1.5 seconds.
            UnityEngine.Vector2 sourcePosition = t.rectTransform.anchoredPosition;
            UnityEngine.Vector2 desPosition = sourcePosition + tempv2;
            t.rectTransform.anchoredPosition = desPosition;


            SuperTween.Instance.To(desPosition, sourcePosition, 1.5f, (v2) =>
            {
                t.rectTransform.anchoredPosition = v2;
            }, () =>
            {
                // The clone is destroyed when the move ends. The alpha tween has the same 1.5
                // second length and tests cg for null, because a destroyed Unity object compares
                // equal to null.
                UnityEngine.Object.Destroy(t.gameObject);
            });

            // Alpha goes from 1 to 0.5, so the text is still half visible when it is destroyed.
            SuperTween.Instance.To(1f, 0.5f, 1.5f, (value) =>
            {
                if (cg != null)
                {
                    cg.alpha = value;
                }
            }, null);
        }


        void ShowTips(string content)
        {
            // A new copy for each tip lets several tips float at once. The copy takes the
            // template's parent, local position and scale, so it appears where the template sits.
            CanvasGroup canvasGroup = UnityEngine.Object.Instantiate(m_textTips);
            canvasGroup.transform.SetParent(m_textTips.transform.parent);
            canvasGroup.transform.localPosition = m_textTips.transform.localPosition;
            canvasGroup.transform.localScale = m_textTips.transform.localScale;
            canvasGroup.gameObject.SetActive(true);
            canvasGroup.GetComponent<UnityEngine.UI.Text>().text = content;
            TweenText(canvasGroup);
        }

        #region UI设置

        private void RefreshUI()
        {
            m_uiGuildData.SetInfo(GuildManager.Instance);
            for (int i = 0; i < m_listAllGift.Count; i++)
            {
                m_listAllGift[i].Setup(i + 1);
            }
            for (int i = 0; i < m_listContributionCards.Count; i++)
            {
                m_listContributionCards[i].Setup();
            }

            // value is exp_now minus the exp still missing to exp_all. Example: exp_now 500,
            // exp_all 2000 and guild exp 1700 give 500 - 300 = 200, so the bar is at 0.4.
            var obj = StaticData.GetData<SocietyLevelObj>(GuildManager.Instance.Level);
            int value = obj.exp_now - (obj.exp_all - GuildManager.Instance.Exp);
            m_sliderExp.value = 1f * value / obj.exp_now;

            // Today's bar divides today's exp by the level's exp_daily. For example, 150 of 600
            // gives 0.25.
            m_sliderTodayExp.value = 1f * GuildManager.Instance.TodayExp / obj.exp_daily;
            // The full point of the liveness bar comes from GetFinalContributeNeed for the gift
            // count (4) and GuildManager.OldLevel, not the current Level used above.
            float x = 1f * GuildManager.Instance.GuildTodayTotalLiveness /
                      GuildCommonUse.GetFinalContributeNeed(m_listAllGift.Count, GuildManager.Instance.OldLevel);
            m_sliderContribution.value = x;
        }

        #endregion

        void onGuildContributeChangeCallback(SimpleEvent obj)
        {
            RefreshUI();
        }
    }
}
