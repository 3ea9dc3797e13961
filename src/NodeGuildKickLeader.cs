/*
 * Shows the guild impeachment vote prompt and sends the player's answer to the server. Open fills
 * the message from GuildManager's leader and impeachment names. The close and oppose buttons both
 * send a vote against and the suppose button a vote for. Each button leaves the view at once, and
 * the server reply is handled later in a callback.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.modules.guild;
using game.modules;
using jalvonia.game.common.manager;

public class NodeGuildKickLeader : ViewBase
{
    [UIChild("btn_oppose")] private GameObject m_btnOppose;
    [UIChild("btn_suppose")] private GameObject m_btnSuppose;
    [UIChild("Btn_close")] private GameObject m_btnClose;
    [UIChild("text_content")] private Text m_textContent;

    /// <summary>
    /// Mirrors the server's retcode values for the vote reply; the callback casts the raw integer
    /// to this enum.
    /// </summary>
    private enum KickRetType
    {
        Success = 0,
        NoGuild = 1,
        RequirePastDue = 2,
        HasKich = 3,
    }

    private void Awake()
    {
        this.InitAllChildren();
        // Closing the prompt counts as a vote against, not a silent dismissal.
        UIEventListener.Get(m_btnClose).onClick = OnBtnOpposeClicked;
        UIEventListener.Get(m_btnOppose).onClick = OnBtnOpposeClicked;
        UIEventListener.Get(m_btnSuppose).onClick = OnBtnSupposeClicked;
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        // The impeachment name is passed twice, as the second and third format arguments.
        m_textContent.text = TextCsv.Load("Auto_UIGuildMemberImpeachmentPrefab_2",
            GuildManager.Instance.LeaderName, GuildManager.Instance.ImpeachmentName,
            GuildManager.Instance.ImpeachmentName);
    }

    private void OnBtnOpposeClicked(GameObject obj)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        ReqVote(false);
        // Back runs right after the request is sent, so the reply callback can fire after this
        // view has gone back.
        this.Back();
    }

    private void OnBtnSupposeClicked(GameObject obj)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        ReqVote(true);
        this.Back();
    }

    private void ReqVote(bool isAgree)
    {
        MsgPb.ReqConsortiaImpeachmentVote reqVote = new MsgPb.ReqConsortiaImpeachmentVote();
        reqVote.agree = isAgree;
        GuildManager.Instance.ReqGuildImpeachmentVote(reqVote, retCallback =>
        {
            // A retcode outside 0 to 3 matches no case, and the reply is dropped without feedback.
            switch ((KickRetType) retCallback.retcode)
            {
                case KickRetType.Success:
                {
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildImpeachmentView);
                    break;
                }
                case KickRetType.NoGuild:
                    AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    break;
                case KickRetType.RequirePastDue:
                    AlertPup.Instance().Alert(GuildTextConst.GuildKickLeaderText1);
                    break;
                case KickRetType.HasKich:
                    AlertPup.Instance().Alert(GuildTextConst.GuildKickLeaderText2);
                    break;
            }
        });
    }
}
