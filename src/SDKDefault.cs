/*
 * SDKTCI implementation that uses no external SDK. Login loads entry 1 of the CommonObj table and
 * immediately raises SDKLOGIN. Charge sends the server a chat command carrying the diamond amount
 * and pay type of the chosen pay_money row, in place of a store payment.
 */
using jalvonia.game.common.network;
using MsgPb;
using game.common;

public class SDKDefault:SDKTCI
{
	private CommonObj _commonObj;

	public SDKDefault()
	{
	}

	public override void Login()
	{	
		_commonObj = StaticData.GetData<CommonObj>(1);

		// 发消息给login sdk回包
		Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("SDKLOGIN");
	}

	public override void Charge(int payTypeId)
	{
		var moneyObj = StaticData.GetData<PayMoneyObj>(payTypeId);
		// For example, get_dimond 60 and pay_use 1 give "//chongzhi num=60 type=1".
		var msgStr = string.Concat("//chongzhi num=", moneyObj.get_dimond, " type=", moneyObj.pay_use);

		var chatMsg = new MsgPb.ChatMsg();
		chatMsg.strChat = msgStr;
		DOAService.Instance.CallRemote<ChatMsg>(Command.REQ_CHAT_MSG, chatMsg, Command.RET_CHAT_MSG, delegate(byte[] msg) {
			var retMsg = ProtobufHelper.DeSerialize<MsgPb.RetChatMsg>(msg);
			if (retMsg.retcode == 0)
			{
			}
		});
	}
}
