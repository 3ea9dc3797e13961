using UnityEngine;

public class GlobalData
{
    public const string SHOW_VERSION = "0.1";
    public const int GAME_VERSION = 1;
    public const int RESOURCE_VERSION = 1000;
    public const string LANGUAGE = "(zh-cn)";
    public const string RESOURCE_UPDATE_PATH = "versions/";
    public const string LOCAL_FILE_PATH_REMOTE = "http://patch.example/doa/";
    public const bool LOAD_LOCAL_XML = false;
    public const string LOCAL_FILE_PATH = "local.xml";
    public const bool SHOW_FPS = false;
    public const string ZONE = "Android1";
    public const string OEMType = "1";
    public const string GameId = "20180130";
    public const string App_id = "YOUR_APP_ID";
    public const string AppFlyer_key = "YOUR_APPSFLYER_KEY";
    public const string Android_package_name = "tw.com.example.doam";
    public const string apple_bundle_id = "hk.com.example.doam";
    public static float GameTimeScale = 1.0f;

    public static int AssetBunldeId = 1;

    /// <summary>
    /// 多语言big_bag_name  3_big_bag_name
    /// </summary>
    /// <param name="gamezone"></param>
    /// <returns></returns>
	public static string GetServerName(int gamezone)
	{
        string vaule = TextCsv.Load("Localize_Text_Manual_Replace_112");
        ServerNameObj serData = StaticData.GetData<ServerNameObj>(gamezone);

        vaule = serData.ios_server_name;
		return vaule;
	}
    /// <summary>
    /// 根据需求是否真正包含data.obb，要根据包存放的路径给出判断
    /// </summary>
    /// <returns>有，返回true</returns>
    public static bool HasObbFile()
    {
#if DOA_ZF
        return true;
#else
        return false;
#endif
    }
}
