/*
 * iOS implementation of SDKTCI that binds to native functions linked into the app binary itself,
 * which is what "__Internal" selects in a Unity DllImport. Each override passes its arguments
 * straight to the matching native function as separate strings, rather than joining them as the
 * Android side does. Charge builds user, product, server and area ids with the same server-zone
 * rule as the Android implementation. Login always calls the native login, whether or not sdkData
 * is already set. LaJiaoCountInit has a native call here, and FBInAppPurchase sends the event
 * af_purchase together with the price.
 */
using System.Runtime.InteropServices;
using game.common.config;

public class SDKIOS : SDKTCI
{
	#region DLL

	/// <summary>
	/// Every binding below resolves its symbol from the process's own binary, so the native code
	/// must be compiled into the iOS app with these exact names.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _sdkLogin();

	[DllImport("__Internal")]
	private static extern void _sdkCharge(string userId, string productId, string serverId, string areaId);

	[DllImport("__Internal")]
	private static extern void _laJiaoCountInit();

	[DllImport("__Internal")]
	private static extern void _appStart(string gameId);

	[DllImport("__Internal")]
	private static extern void _createRole(string gameId, string userId);

	[DllImport("__Internal")]
	private static extern void _guideEnd( string gameId, string userId );

	[DllImport("__Internal")]
	private static extern void _pay( string gameId, string userId, string product_id, string level );

	[DllImport("__Internal")]
	private static extern void _fbEventAdd( string eventName );

	/// <summary>
	/// Same as _fbEventAdd but with one extra string value, used only for the purchase price.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _fbEventAddParams( string eventName, string price );

	#endregion
	
	#region sdk-interface

	public override void Login()
	{
		// The login result is expected back through SDKCallBack.OnLogin.
		_sdkLogin();
	}

	/// <summary>
	/// 充值
	/// </summary>
	/// <param name="payTypeId">消费类型，与pay_money表中id对应</param>
	public override void Charge(int payTypeId)
	{
		PayMoneyObj moneyObj = StaticData.GetData<PayMoneyObj>(payTypeId);
		// Reads sdkData through the singleton without a check, so a completed login is required
		// before charging.
		string userId = SDKTCI.Instance.sdkData.UserId;
		string productId = moneyObj.product_id;
		string serverId = string.Empty;
		// A nonzero connect_gamezone wins over gamezone; for example gamezone 12 with
		// connect_gamezone 0 gives "12".
		if (jalvonia.game.common.manager.UserManager.Instance.CurServer.connect_gamezone == 0) {
			serverId = jalvonia.game.common.manager.UserManager.Instance.CurServer.gamezone.ToString();
		} else {
			serverId = jalvonia.game.common.manager.UserManager.Instance.CurServer.connect_gamezone.ToString();
		}
		string areaId = ConfigurationData.Instance.PayAreaId.ToString();

		_sdkCharge(userId, productId, serverId, areaId);
	}

	public override void LaJiaoCountInit()
	{
		_laJiaoCountInit();
	}

	public override void AppStart( string gameId )
	{
		_appStart(gameId);
	}

	public override void CreateRole( string gameId, string userId )
	{
		_createRole(gameId, userId);
	}

	public override void GuideEnd ( string gameId, string userId )
	{
		_guideEnd(gameId, userId);
	}

	public override void Pay( string gameId, string userId, string product_id, string level )
	{
		_pay(gameId, userId, product_id, level);
	}

	public override void FBAppOpen()
	{
		_fbEventAdd("af_app_open");
	}
	
	public override void FBFastLogin()
	{
		_fbEventAdd("af_fast_login");
	}
	
	public override void FBAccountLogin()
	{
		_fbEventAdd("af_account_login");
	}
	
	public override void FBServerLogin()
	{
		_fbEventAdd("af_server_login");
	}
	
	public override void FBTurorialComplete()
	{
		_fbEventAdd("af_tutorial_complete");
	}
	
	public override void FBMission_1_3_Complete()
	{
		_fbEventAdd("af_mission1-3");
	}
	
	public override void FBMission_2_3_Complete()
	{
		_fbEventAdd("af_mission2-5");
	}
	
	public override void FBLevelUp_5()
	{
		_fbEventAdd("af_levelup5");
	}
	
	public override void FBLevelUp_10()
	{
		_fbEventAdd("af_levelup10");
	}
	
	public override void FBInAppPurchase(string price)
	{
		// The price string is passed through unchanged as the event's parameter.
		_fbEventAddParams("af_purchase", price);
	}
	
	public override void FBPurchaseVip1()
	{
		_fbEventAdd("af_purchase_vip1");
	}
	
	public override void FBPurchaseVip3()
	{
		_fbEventAdd("af_purchase_vip3");
	}
	
	public override void FBPurchaseVip5()
	{
		_fbEventAdd("af_purchase_vip5");
	}
	
	public override void FBPurchaseVip7()
	{
		_fbEventAdd("af_purchase_vip7");
	}
	
	public override void FBPurchaseVip10()
	{
		_fbEventAdd("af_purchase_vip10");
	}
	#endregion
}
