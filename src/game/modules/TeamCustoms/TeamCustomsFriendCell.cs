/*
 * A list cell for one friend in the team invite popup, showing their head icon, name, level, fight
 * power and invite count. Clicking invite does two things unless the count has reached MAX_NUM. It
 * posts a private chat invitation and sends REQ_TEAM_INVITE. Only a successful reply bumps the
 * cell's local count and redraws the cell.
 */
using jalvonia.game.common.network;
using Assets.Scripts.lib.superList;
using game.modules.share;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.TeamCustoms
{
	public class TeamCustomsFriendCell : SuperListCell
	{
		[UIChild("btn_yq")]
		private GameObject btn_yq;
		[UIChild("name")]
		private Text Text_name;
		[UIChild("level")]
		private Text level;
		[UIChild("Image_hero")]
		private GameObject Image_hero;
		[UIChild("zdl_count")]
		private Text zdl_count;
		[UIChild("yqcs_count")]
		private Text yqcs_count;
		/// <summary>
		/// Invites allowed per friend; also the denominator of this cell's count label and of
		/// TeamCustomsHeroView's progress text.
		/// </summary>
		public const int MAX_NUM = 3;
		private teamcustoms.TeamCustomsFriendCellData _cellData;
		public  TeamCustomsFriendCell ()
		{
		}
		void Awake(){
			this.InitAllChildren();
			btn_yq.AddComponent<PointerClickComponent>().OnClick = OninviteClick;
		}

		void OninviteClick (GameObject obj)
		{
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// Once the local count reaches 3, no request is sent and only an alert appears.
			if (_cellData.num >= MAX_NUM) {
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_82"));
			}
			else{
				HeroObj TE_Info = StaticData.GetData<HeroObj>(TeamCustomsManager.Instance.RetTeamCloneData.cur_stage);
				// The chat message carries the current stage's hero name and the team id. It is
				// sent before, and separately from, the server invite request below.
				chat.ChatIndexMessage tip = new chat.ChatIndexMessage(chat.ChatModelType.AlmostFamousPrivateInvitation_TextMode,new string[]{TextCsv.Load(TE_Info.name)},null,new string[]{TeamCustomsManager.Instance.RetTeamCloneData.teamid.ToString()});
				//交给聊天模块去处理服务器发送
				ulong uid = _cellData.info.extend_info.base_info.id;
				chat.ChatInterface.SendIndexMessage(tip,common.ChatChannelType.CHAT_CHANNEL_PRIVATE,uid);

				reqTeamInvite reqTeamInvite_sk = new reqTeamInvite();
				reqTeamInvite_sk.userid = _cellData.info.extend_info.base_info.id;
				DOAService.Instance.CallRemote<reqTeamInvite>(common.Command.REQ_TEAM_INVITE, reqTeamInvite_sk, common.Command.RET_TEAM_INVITE, inviteSuc);
			}
		}
		
		void inviteSuc(byte[] obj)
		{
			retTeamInvite reto = ProtobufHelper.DeSerialize<retTeamInvite>(obj);
			// Only retcode 0 increments the count and redraws; codes 1 to 3 each show their own
			// alert and any other code does nothing.
			if (reto.retcode == 0) {
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_83"));
				_cellData.num += 1;
				RefrshUi();
			}else if (reto.retcode == 1) {
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_84"));
			}else if(reto.retcode == 2) {
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Tool_3258"));
			}else if(reto.retcode == 3) {
				AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_85"));
			}
		}


		public override bool SetData (object _data)
		{
			// The data is cast directly, so it must be a TeamCustomsFriendCellData; the UI is
			// drawn before the base call.
			_cellData = (teamcustoms.TeamCustomsFriendCellData)_data;
			RefrshUi();
			return base.SetData (_data);
		}
		private void RefrshUi()
		{
			UserHeadObj icon = StaticData.GetData<UserHeadObj>((int)_cellData.info.extend_info.base_info.portrait);
			TextureUtil.SetImageWithPng(Image_hero, icon.user_head_icon,GameUIPath.GoodsIcon);
			Text_name.text = _cellData.info.extend_info.base_info.name;
			level.text = _cellData.info.extend_info.level.ToString();
			zdl_count.text = _cellData.info.extend_info.fight_point.ToString();
			// With num 2 this shows 2/3.
			yqcs_count.text = _cellData.num+"/"+MAX_NUM;
		}
	}
}
