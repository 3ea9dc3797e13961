/*
 * Persistent MonoBehaviour singleton that receives SDK replies as strings on a GameObject kept
 * across scene loads. OnLogin splits the reply on '$' and stores the user id and key in
 * SDKTCI.Instance.sdkData when the leading code is 100000. It then dispatches SDKLOGIN with the
 * raw reply on the first login, or asks GameLoginManager to log in again otherwise.
 */
using UnityEngine;
using Assets.Scripts.lib.eventBus;
using System;
using game.modules.gameLogin;

public class SDKCallBack : MonoBehaviour {
	private static SDKCallBack _instance;

	public SDKCallBack()
	{

	}

	public static SDKCallBack InitCallBack()
	{
		SuperDebug.Log("sdk#####CallBack->initCallBack");

		// Only the first call creates the object; later calls return the same component.
		if (_instance == null)
		{
			GameObject cbObj = new GameObject("SDKCallBackObj");
			DontDestroyOnLoad(cbObj);
			_instance = cbObj.AddComponent<SDKCallBack>();
		}

		return _instance;
	}

	void Update() 
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			SuperDebug.Log("请求推出：");
		}
	}

	/// <summary>
	/// Sdk登录 回调
	/// </summary>
	/// 后台返回：code$userId$ZalvanorKey
	public void OnLogin(string backStr)
	{
		SuperDebug.Log("callback-login");
		
		// Captured before sdkData is overwritten below, so a first successful reply still counts
		// as the first login.
		var firstLogin = SDKTCI.Instance.sdkData == null;

		var callbackArr = backStr.Split('$');
		SuperDebug.Log("SDK:" + backStr);
			
		// Any other code leaves sdkData as it was; the fields are read as code$userId$key.
		if (Convert.ToInt32(callbackArr[0]) == 100000)
		{
			SDKData sdkdata = new SDKData();
			sdkdata.UserId = callbackArr[1];
			sdkdata.ZalvanorKey = callbackArr[2];
			
			SDKTCI.Instance.sdkData = sdkdata;
		}

		// The event is dispatched on the first reply even when the code is not 100000; handlers
		// receive the raw string to inspect it.
		if (firstLogin)
		{
			var evt =new SimpleEvent("SDKLOGIN");
			evt.data = new object[] { backStr };
			EventBus.Instance.Dispatch(evt);
		}
		else
		{
			GameLoginManager.Instance.SdkReLogin();
		}
	}
}
