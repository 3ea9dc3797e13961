/*
 * Shows the result of a treasure-area boss fight from a TreasureBossWinModel: damage dealt,
 * remaining boss HP as a percentage, and the guild coin earned with its icon. Clicking the panel
 * runs Back, which opens the acquired-goods panel with the model's award list. When that panel
 * closes, the player goes to the treasure boss view of the current area, or to the main screen if
 * they have no guild. Open must run before Back, since Back reads m_model.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.common;
using game.common.info.data;
using game.modules.bag;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.guild.guildTreasure
{
    /// <summary>
    /// 获取寻宝区BOSS战结果界面界面
    /// </summary>
    public class GuildTreasureBossResultView : ViewBase
    {
        [UIChild("this")]
        GameObject m_btnSelf;                   //self btn
        [UIChild("Text_hurt_num")]
        Text m_textDamage;                      //造成总伤害
        [UIChild("Text_damage_num")]
        Text m_textSurplusHP;                   //总伤害比率

        [UIChild("Text_gold_num")]
        Text m_textGuildCoin;                   //获取公会币的总数
        [UIChild("img_currency")]
        GameObject m_imgCoin;                   //公会币ICON

        TreasureBossWinModel m_model;
        /// <summary>
        /// Kept as a field so the close callback can unsubscribe from the same model it was
        /// attached to.
        /// </summary>
        UIAcquireGoodsModel awardModel;
        /// <summary>
        /// 初始化
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnSelf).onClick = OnBtnSelfClicked;
        }
        /// <summary>
        /// 数据
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as TreasureBossWinModel;
            m_textDamage.text = m_model.Damage.ToString();
            // SurplusHP is already a whole percentage, so 25 is shown as "25%".
            m_textSurplusHP.text = m_model.SurplusHP + "%";
            ResouseTypeObserveObj resouseObj = StaticData.GetData<ResouseTypeObserveObj>(6); 

            TextureUtil.SetImageWithPng(m_imgCoin, resouseObj.observe_icon, GameUIPath.GoodsIcon);
            m_textGuildCoin.text = m_model.GuildCoin.ToString();
        }
        /// <summary>
        /// 返回
        /// </summary>
        public override void Back()
        {
            //奖励界面
            awardModel = new UIAcquireGoodsModel();
            awardModel.itemList = m_model.Awards;
            awardModel.dataType = DataType.ITEM;
            awardModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
            // This only opens the award panel; the next screen is chosen later, in the close
            // callback.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, awardModel, false);
        }

        void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            // Detaches first, so this handler stays attached for only one close of this award
            // panel.
            awardModel.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelCloseCallback;
            if (GuildManager.Instance.HasGuild)
            {
                GuildManager.Instance.OpenTreasureBossView(GuildManager.Instance.AreaId);
            }
            else
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
            }
        }

        /// <summary>
        /// 返回
        /// </summary>
        void OnBtnSelfClicked(GameObject obj)
        {
            Back();
        }
    }
}
