/*
 * Android implementation of SDKTCI that sends every request to one Java method, GetUntiyMessage,
 * on the current Unity activity. Each request carries an integer command code and either null, a
 * single string, or several values joined with '#'. Both call wrappers catch any exception, log it
 * and carry on, so a Java failure never reaches the caller. Login goes to Java only while no
 * sdkData is stored; otherwise it raises the SDKLOGIN event directly. Analytics events all go
 * through FBLog with code 20 and an event name.
 */
using System;
using UnityEngine;

public class SDKAndroid : SDKTCI
{
	private AndroidJavaObject jo;

	private const string SDKAndroidFuncName = "GetUntiyMessage";

	/// <summary>
	/// Reads the static currentActivity field of the Unity player class once; the class wrapper is
	/// disposed, while the activity object is kept for every later call.
	/// </summary>
	public SDKAndroid()
	{
		using (var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	/// <summary>
	/// On any exception the error is logged and default(T) is returned, for example null for a
	/// reference type or 0 for an int.
	/// </summary>
	private T SDKCall<T>(string method, params object[] param)
	{
		try
		{
			return jo.Call<T>(method, param);
		} catch (Exception e) {
			SuperDebug.LogError(e);
		}

		return default(T);
	}

	private void SDKCall(string method, params object[] param)
	{
		try
		{
			jo.Call(method, param);
		}
		catch (Exception e)
		{
			SuperDebug.LogError(e);
		}
	}

	public override void Login()
	{
		if (sdkData == null)
		{
			// Code 2 asks the Java side to start a login; the reply is expected through
			// SDKCallBack.OnLogin, which stores sdkData.
			SDKCall(SDKAndroidFuncName, 2, null);
		}
		else
		{
			// Already logged in: the same SDKLOGIN event that a first successful callback would
			// dispatch is raised without a Java round trip.
			Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("SDKLOGIN");
		}
	}

	public override void Charge(int payTypeId)
	{
		var moneyObj = StaticData.GetData<PayMoneyObj>(payTypeId);

		// sdkData is read without a check, so Charge relies on a login having stored it.
		var userId = sdkData.UserId;
		var proId = moneyObj.product_id;

        string serverId;
        // A nonzero connect_gamezone takes precedence: gamezone 12 with connect_gamezone 0 gives
        // "12", while connect_gamezone 5 gives "5".
        if (jalvonia.game.common.manager.UserManager.Instance.CurServer.connect_gamezone == 0)
        {
            serverId = jalvonia.game.common.manager.UserManager.Instance.CurServer.gamezone.ToString();
        }
        else
        {
            serverId = jalvonia.game.common.manager.UserManager.Instance.CurServer.connect_gamezone.ToString();
        }
		var areaId = game.common.config.ConfigurationData.Instance.PayAreaId.ToString();

		// Code 3 with four '#'-separated fields, for example "u1#p9#12#3" for user u1, product p9,
		// server 12 and area 3.
		SDKCall(SDKAndroidFuncName, 3, string.Format("{0}#{1}#{2}#{3}", userId, proId, serverId, areaId));
	}

	public override void AppStart( string gameId )
	{
		SDKCall(SDKAndroidFuncName, 4, gameId);
	}

	public override void CreateRole( string gameId, string userId )
	{
		SDKCall(SDKAndroidFuncName, 5, string.Format("{0}#{1}", gameId, userId));
	}

	public override void GuideEnd( string gameId, string userId )
	{
		SDKCall(SDKAndroidFuncName, 6, string.Format("{0}#{1}", gameId, userId));
	}

	public override void Pay( string gameId, string userId, string product_id, string level )
	{
		SDKCall(SDKAndroidFuncName, 13, string.Format("{0}#{1}#{2}#{3}", gameId, userId, product_id, level));
	}

	private void FBLog(string param)
	{
		// Every analytics event uses code 20 with the event name as the only argument.
		SDKCall(SDKAndroidFuncName, 20, param);
	}

	public override void FBAppOpen()
	{
		FBLog("af_app_open");
	}

	public override void FBFastLogin()
	{
		FBLog("af_fast_login");
	}

	public override void FBAccountLogin()
	{
		FBLog("af_account_login");
	}

	public override void FBServerLogin()
	{
		FBLog("af_server_login");
	}

	public override void FBTurorialComplete()
	{
		FBLog("af_tutorial_complete");
	}

	public override void FBMission_1_3_Complete()
	{
		FBLog("af_mission1-3");
	}

	public override void FBMission_2_3_Complete()
	{
		FBLog("af_mission2-5");
	}

	public override void FBLevelUp_5()
	{
		FBLog("af_levelup5");
	}

	public override void FBLevelUp_10()
	{
		FBLog("af_levelup10");
	}

	public override void FBInAppPurchase(string price)
	{

	}

	public override void FBPurchaseVip1()
	{
		FBLog("af_purchase_vip1");
	}

	public override void FBPurchaseVip3()
	{
		FBLog("af_purchase_vip3");
	}

	public override void FBPurchaseVip5()
	{
		FBLog("af_purchase_vip5");
	}

	public override void FBPurchaseVip7()
	{
		FBLog("af_purchase_vip7");
	}

	public override void FBPurchaseVip10()
	{
		FBLog("af_purchase_vip10");
	}
}
