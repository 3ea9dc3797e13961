/*
 * Shows the end-of-battle result: Open takes a GuildBattleFinishModel and writes its winner and
 * loser names into two labels, and a click anywhere on the panel closes it.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using DG.Tweening;
using Text = UnityEngine.UI.Text;

namespace game.modules.guild.guildbattle
{
    public class GuildBattleFinishModel : PanelModelBase
    {
        public string VictoryName { get; set; }
        public string LostName { get; set; }
    }

    public class GuildBattleFinishView : ViewBase
    {
        private GuildBattleFinishModel m_model;
        [UIChild("Text_winner_name")]
        private Text m_textVictoryName;
        [UIChild("Text_loser_name")]
        private Text m_textLoserName;
        /// <summary>
        /// Bound to the view's own object, so a click anywhere on the panel acts as the back
        /// button.
        /// </summary>
        [UIChild("this")]
        private UnityEngine.GameObject m_btnBack;

        private void Awake()
        {
            this.InitAllChildren();
            game.common.ui.events.UIEventListener.Get(this.m_btnBack).onClick = this.OnBtnBackClicked;
        }

        private void OnBtnBackClicked(UnityEngine.GameObject obj)
        {
            // The alert entry is closed through the panel manager first, and Back is called on the
            // view afterwards.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildBattleFinishView);
            this.Back();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // The cast yields null for any other model type, and the next line would then throw,
            // so callers must pass a GuildBattleFinishModel.
            this.m_model = model as GuildBattleFinishModel;
            this.m_textVictoryName.text = this.m_model.VictoryName;
            this.m_textLoserName.text = this.m_model.LostName;
        }
    }
}
