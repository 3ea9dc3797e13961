/// <summary>
/// Base SDK interface and singleton; the defaults do nothing except Login, which only logs an
/// error.
/// </summary>
public class SDKTCI {

	private static SDKTCI _instance;

	/// <summary>
	/// SDKData(UserId可供游戏服务器获取用户信息，此时AccountKey为MD5（Zalvanor+UserId）；ZalvanorKey服务器进行token验证获取)
	/// </summary>
	public SDKData sdkData;

	public static SDKTCI Instance
	{
		get{
			// The iOS build gets the iOS implementation, every other build the Android one.
			if (_instance == null)
			{
#if UNITY_IOS
				_instance = new SDKIOS();
#else
				_instance = new SDKAndroid();
#endif
			}

			return _instance;
		}
	}

	public virtual void Login(){
		SuperDebug.LogError("1111");
	}

	/// <summary>
	/// 支付
	/// </summary>
	/// <param name="payTypeId">消费类型，与pay_money表中id对应</param>
	public virtual void Charge(int payTypeId){}

	public virtual void LaJiaoCountInit(){}

	public virtual void AppStart( string gameId ){}

	public virtual void CreateRole( string gameId, string userId ){}

	public virtual void GuideEnd ( string gameId, string userId ){}

	public virtual void Pay( string gameId, string userId, string product_id, string level ){}

	public virtual void FBAppOpen(){}

	public virtual void FBFastLogin(){}

	public virtual void FBAccountLogin(){}

	public virtual void FBServerLogin(){}

	public virtual void FBTurorialComplete(){}

	public virtual void FBMission_1_3_Complete(){}

	public virtual void FBMission_2_3_Complete(){}

	public virtual void FBLevelUp_5(){}

	public virtual void FBLevelUp_10(){}

	public virtual void FBInAppPurchase(string price){}

	public virtual void FBPurchaseVip1(){}

	public virtual void FBPurchaseVip3(){}

	public virtual void FBPurchaseVip5(){}

	public virtual void FBPurchaseVip7(){}

	public virtual void FBPurchaseVip10(){}
}
