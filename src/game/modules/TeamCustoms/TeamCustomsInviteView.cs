/*
 * A popup that posts a team invitation to a broadcast chat channel. Open reads the model's
 * InviteTarget and prefills the input with the manager's default text. It also puts the current
 * stage's hero name into the description. Editing stores the text only when editing ends. Confirm
 * sends either a custom-text invitation or the fixed template, both carrying the stage name and
 * team id, then closes the popup.
 */
using Assets.Scripts.game.modules.DailyActivity;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.modules.chat;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsInviteView : ViewBase
	{
		[UIChild("Text_miaoshu_up")]
		private Text Text_miaoshu_up;
		[UIChild("Text_word")]
		private Text Text_word;
		[UIChild("Btn_close")]
		private GameObject Btn_close;
		[UIChild("btn_fs")]
		private GameObject btn_fs;
		[UIChild("edit")]
		private InputField edit;
		/// <summary>
		/// Set only when editing ends, so it stays empty until the player edits and is cleared
		/// again on Close.
		/// </summary>
		private string _content;
		private TeamCustomsInviteViewModel invite;
		public TeamCustomsInviteView()
		{
		}
		
		void Awake()
		{
			this.InitAllChildren();
			UIEventListener.Get(Btn_close).onClick = OnCloseClick;
			UIEventListener.Get(btn_fs).onClick = OnConfrimClick;
			edit.characterLimit = 60;
			edit.onEndEdit.AddListener(new UnityEngine.Events.UnityAction<string>(EndEditHandler));
		}

		void EndEditHandler(string arg)
		{
			_content = arg;
		}

		void OnConfrimClick(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			HeroObj TE_Info = StaticData.GetData<HeroObj>(TeamCustomsManager.Instance.RetTeamCloneData.cur_stage);
			common.ChatChannelType target;
			// InviteTarget 1 posts to the team world channel; any other value posts to the
			// consortia channel.
			if(invite.InviteTarget == 1)
			{
				target = common.ChatChannelType.CHAT_CHANNEL_TEAM_WORLD;
			}else
			{
				target = common.ChatChannelType.CHAT_CHANNEL_CONSORTIA;
			}
			ChatIndexMessage tip;
			// Custom text is used only when non-empty and different from the default; otherwise
			// the fixed template is sent.
			if(!string.IsNullOrEmpty(_content) && _content != TeamCustomsManager.Instance.DefaultContent )
			{
				//检查过滤词
				if(MakeNameIllegalObj.CheckIsNameInDatas(_content)){
					AlertPup.Instance().Alert(TextCsv.Load("Tips_makename_error02"));
					// Returning here skips the send and leaves the popup open.
					return;
				}
				
				//限制字符数
				if(_content.Length > 60)
				{
					// The same 60 as the field's characterLimit; longer text is rejected before
					// sending.
					AlertPup.Instance().Alert(TextCsv.Load("Tips_makename_error06", 60));
					return;
				}
				
				tip = new ChatIndexMessage(ChatModelType.AlmostFamousWorldInvitation_TextMode_UserDefined,new string[]{TextCsv.Load(TE_Info.name)},_content,new string[]{TeamCustomsManager.Instance.RetTeamCloneData.teamid.ToString()});
				// Channel messages use 0 as the target id; the callback shows the success alert.
				ChatInterface.SendIndexMessage(tip, target,0,()=>{
					AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_86"));
				});
			}else
			{
				tip = new ChatIndexMessage(ChatModelType.AlmostFamousWorldInvitation_TextMode,new string[]{TextCsv.Load(TE_Info.name)},null,new string[]{TeamCustomsManager.Instance.RetTeamCloneData.teamid.ToString()});
				ChatInterface.SendIndexMessage(tip, target,0,()=>{
					AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_86"));
				});
			}
			// Closes as soon as the send is issued, without waiting for the callback.
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamCustomsInviteView);
		}


		
		void OnCloseClick (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamCustomsInviteView);
		}
		
		
		public override void Open (PanelModelBase model)
		{
			base.Open (model);
			invite = model as TeamCustomsInviteViewModel;
			// The prefilled default text counts as no custom text in the confirm check.
			edit.text = TeamCustomsManager.Instance.DefaultContent;
			HeroObj TE_Info = StaticData.GetData<HeroObj>(TeamCustomsManager.Instance.RetTeamCloneData.cur_stage);
			Text_miaoshu_up.text = TextCsv.Load("message_yaoqing_2",TextCsv.Load(TE_Info.name));
			Text_word.text = invite.InviteTarget ==1?TextCsv.Load("Auto_UIClonePopUpPrefab_1"):TextCsv.Load("Auto_UIClonePopUpPrefab_2");
		}
		public override void  Close ()
		{
			base.Close ();
			// Clears the stored text so a later send without editing falls back to the template.
			EndEditHandler(string.Empty);
		}
	}
}
