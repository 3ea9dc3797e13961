/*
 * Asks the player to confirm a friend request to a guild member. GuildAddFriendModel carries the
 * target's name and ID. Open shows the name in colour inside the prompt text. Close and cancel
 * both just close the dialog. Confirm sends the request through FriendTools, shows a success or
 * failure alert when the callback runs, and then closes.
 */
using UnityEngine;
using game.common.ui.events;
using UnityEngine.UI;
using game.modules.friend;
using game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;


namespace game.modules.guild
{
	public class GuildAddFriendModel: PanelModelBase {
		public GuildAddFriendModel():base(){}

		public string Name { get; set; }
		public ulong ID { get; set; }
	}

	public class GuildAddFriendView : ViewBase
	{
		[UIChild("btn_close")]
		private GameObject m_btnClose;
		[UIChild("btn_cancel")]
		private GameObject m_btnCancel;
		[UIChild("btn_confirm")]
		private GameObject m_btnConfirm;

		[UIChild("text_content")]
		private Text m_textContent;

		private GuildAddFriendModel m_model;

		public GuildAddFriendView()
		{
		}

		private void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get (m_btnClose).onClick     = OnBtnCloseClicked;
			UIEventListener.Get (m_btnCancel).onClick    = OnBtnCloseClicked;
			UIEventListener.Get (m_btnConfirm).onClick = OnBtnConfirmClicked;
		}

		public override void Open(PanelModelBase model)
		{
			base.Open (model);
			// Open must receive a GuildAddFriendModel, because the next line and the confirm
			// handler read it without a null check.
			m_model = model as GuildAddFriendModel;
			m_textContent.text = string.Format(GuildTextConst.GuildAddFriendText1,string.Format("<color=#FFB24FFF>{0}</color>",m_model.Name));
		}

		private void OnBtnCloseClicked(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (52);
			this.Back ();
		}

		private void OnBtnConfirmClicked(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			// The dialog stays open until this callback runs.
			FriendTools.AddRelationship (m_model.ID, FriendAddRelationType.AddFriend, (bool isSuccess) => {
				if(isSuccess)
				{
					AlertPup.Instance().Alert(GuildTextConst.GuildAddFriendText2);
				}
				else
				{
					AlertPup.Instance().Alert(GuildTextConst.GuildAddFriendText3);
				}
				// The dialog closes after either result.
				Back();
			});
		}
	}
}
