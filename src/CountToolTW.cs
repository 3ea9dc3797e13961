/*
 * Reports game milestones to AppsFlyer: most public methods send one rich event under a fixed
 * event name and then make the matching FB-prefixed call on SDKTCI.Instance. Init sets the
 * AppsFlyer key, the app id and the name of the callback receiver. All events except the purchase
 * one carry an empty property dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class CountToolTW {
	
	/// <summary>
	/// The string values, not the constant names, are what reaches AppsFlyer, so changing a value
	/// renames the event there.
	/// </summary>
	public const string AF_APP_INSTALL = "af_app_install";
	public const string AF_APP_OPEN = "af_app_open";
	public const string AF_FAST_LOGIN = "af_fast_login";
	public const string AF_ACCOUNT_LOGIN = "af_account_login";
	public const string AF_SERVER_LOGIN = "af_server_login";
	public const string AF_TUTORIAL_COMPLETE = "af_tutorial_complete";
	public const string AF_MISSION_1_3 = "af_mission1-3";
	public const string AF_MISSION_2_3 = "af_mission2-5";
	public const string AF_LEVELUP_5 = "af_levelup5";
	public const string AF_LEVELUP_10 = "af_levelup10";
	public const string AF_IN_APP_PURCHASE = "af_purchase";
	public const string AF_PURCHASE_VIP_1 = "af_purchase_vip1";
	public const string AF_PURCHASE_VIP_3 = "af_purchase_vip3";
	public const string AF_PURCHASE_VIP_5 = "af_purchase_vip5";
	public const string AF_PURCHASE_VIP_7 = "af_purchase_vip7";
	public const string AF_PURCHASE_VIP_10 = "af_purchase_vip10";
	
	
	
	/// <summary>
	/// Sets the developer key and the app id, then initialises with the same key and the name of
	/// the object that receives AppsFlyer callbacks.
	/// </summary>
	public static void Init(){
		AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setAppID("YOUR_APP_ID");
		AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
	}
	
	public static void AppInstall(){
	}
	
	/// <summary>
	/// Every tracking method follows this order: the AppsFlyer event is sent first, then the
	/// matching SDKTCI call, so a throw from the first step skips the second.
	/// </summary>
	public static void AppOpen(){
        AppsFlyer.trackRichEvent(AF_APP_OPEN, new Dictionary<string, string>());
		SDKTCI.Instance.FBAppOpen();
	}
	
	public static void FastLogin(){
        AppsFlyer.trackRichEvent(AF_FAST_LOGIN, new Dictionary<string, string>());
		SDKTCI.Instance.FBFastLogin();
	}
	
	public static void AccountLogin(){
        AppsFlyer.trackRichEvent(AF_ACCOUNT_LOGIN, new Dictionary<string, string>());
		SDKTCI.Instance.FBAccountLogin();
	}
	
	public static void ServerLogin(){
        AppsFlyer.trackRichEvent(AF_SERVER_LOGIN, new Dictionary<string, string>());
		SDKTCI.Instance.FBServerLogin();
	}
	
	public static void TurorialComplete(){
        AppsFlyer.trackRichEvent(AF_TUTORIAL_COMPLETE, new Dictionary<string, string>());
		SDKTCI.Instance.FBTurorialComplete();
	}
	
	public static void Mission_1_3_Complete(){
        AppsFlyer.trackRichEvent(AF_MISSION_1_3, new Dictionary<string, string>());
		SDKTCI.Instance.FBMission_1_3_Complete();
	}
	
	public static void Mission_2_3_Complete(){
        AppsFlyer.trackRichEvent(AF_MISSION_2_3, new Dictionary<string, string>());
		SDKTCI.Instance.FBMission_2_3_Complete();
	}
	
	public static void LevelUp_5(){
        AppsFlyer.trackRichEvent(AF_LEVELUP_5, new Dictionary<string, string>());
		SDKTCI.Instance.FBLevelUp_5();
	}
	
	public static void LevelUp_10(){
        AppsFlyer.trackRichEvent(AF_LEVELUP_10, new Dictionary<string, string>());
		SDKTCI.Instance.FBLevelUp_10();
	}
	
	/// <summary>
	/// The price goes out twice as a decimal string (30 becomes "30"): once as the "price" property
	/// of af_purchase and once as the argument to FBInAppPurchase.
	/// </summary>
	public static void InAppPurchase(int price){
		Dictionary<string, string> payProps = new Dictionary<string, string>();
		payProps.Add("price", price.ToString());
        AppsFlyer.trackRichEvent(AF_IN_APP_PURCHASE, payProps);
		SDKTCI.Instance.FBInAppPurchase(price.ToString());
	}
	
	/// <summary>
	/// Each VIP method sends its own fixed event name with no price property.
	/// </summary>
	public static void PurchaseVip1(){
        AppsFlyer.trackRichEvent(AF_PURCHASE_VIP_1, new Dictionary<string, string>());
		SDKTCI.Instance.FBPurchaseVip1();
	}
	
	public static void PurchaseVip3(){
        AppsFlyer.trackRichEvent(AF_PURCHASE_VIP_3, new Dictionary<string, string>());
		SDKTCI.Instance.FBPurchaseVip3();
	}
	
	public static void PurchaseVip5(){
        AppsFlyer.trackRichEvent(AF_PURCHASE_VIP_5, new Dictionary<string, string>());
		SDKTCI.Instance.FBPurchaseVip5();
	}
	
	public static void PurchaseVip7(){
        AppsFlyer.trackRichEvent(AF_PURCHASE_VIP_7, new Dictionary<string, string>());
		SDKTCI.Instance.FBPurchaseVip7();
	}
	
	public static void PurchaseVip10(){
        AppsFlyer.trackRichEvent(AF_PURCHASE_VIP_10, new Dictionary<string, string>());
		SDKTCI.Instance.FBPurchaseVip10();
	}
}
