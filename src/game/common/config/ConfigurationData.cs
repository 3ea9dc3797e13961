/*
 * Holds the client's settings as one shared instance. SetData fills the fields and then points
 * StaticData at the table path, so StaticData gets its path from the same call that loads the
 * settings. SaveToLocalXml writes part of the settings back out as local.xml in the streaming
 * assets folder.
 */
using System;
using game.common.tools;
using UnityEngine;

namespace game.common.config
{
    public class ConfigurationData : Config
    {
        public string table_path;
        public bool IsGuide;
        public string innerIp;
        public string outIp;
        public string port;//!< 服务器端口
        public string number_table_path;//账号库的数据库 连接字符串
        public string account;
        /// <summary>
        /// These show flags are ints that default to 1, and SaveToLocalXml writes them out as plain
        /// numbers.
        /// </summary>
        public int isShowDebugLine = 1;//调试信息
        public int isShowFps = 1;
        public int IsShowLog = 1;
        public int isShowGM = 1;
        public int gameVersion;
        public int resourceVersion;
        public bool isUpdate;
        public string updatePath;
        public string downloadClientUrl;
        public string gameWebUrl;
        public string customServiceUrl;
        public string fansUrl;
        public string androidRateUrl;
        public string appleRateUrl;
        public string adBannerUrl;
        public string localUpdatePath;
        public int NetType;
        public string developmentEngineer;

        public bool StartBattle;                                  // 是否开启战斗
        public bool SendPhpCount;                                 // 是否发送Php记录
        public bool SendErrorLog;                                 // 是否发送错误日志

        public string showVersion;//!< 显示版本

        public bool IsReviewing;
        #region 特殊指令设置
        public bool ThirdPayIsOpen ;
        public string ThirdPayUrl;
        #endregion

        /// <summary>
        /// HQ复制功能
        /// </summary>
        public int ObbAssetFileNumber;		//对应Asset资源文件夹ObbAsset下的文件数量
        public int AndroidVersionCode;		//对应Android分支的VersionCode值
        public int PayAreaId;		//对应支付区域黑白名单id

        #region Single Instance
        /// <summary>
        /// Backing field for Instance, which stays null until Instance is first read.
        /// </summary>
        private static ConfigurationData _instance;
        public static ConfigurationData Instance
        {
            // The first read creates an instance that holds only field defaults, and it stays that
            // way until SetData runs on it.
            get { return _instance ?? (_instance = new ConfigurationData()); }
        }
        #endregion

        public override void SetData(string str)
        {
            // base.SetData runs first, so the path copied below is whatever table_path holds after
            // that call.
            base.SetData(str);
            StaticData.path = table_path;
        }
        
        public void SaveToLocalXml()
        {
	    	// Only the fields below are written. number_table_path, the URLs other than updatePath
	    	// and downloadClientUrl, the third-pay settings and the Android and OBB numbers are
	    	// left out. A null string field gives an empty element.
	    	string fileStr = "<root>\n";
			fileStr += "\t<isShowDebugLine>" + isShowDebugLine + "</isShowDebugLine>\n";
			fileStr += "\t<IsShowLog>" + IsShowLog + "</IsShowLog>\n";
			fileStr += "\t<isShowFps>" + isShowFps + "</isShowFps>\n";
            // Bool fields go through Convert.ToInt32, so true is written as 1 and false as 0.
            fileStr += "\t<SendPhpCount>" + Convert.ToInt32(SendPhpCount) + "</SendPhpCount>\n";
            fileStr += "\t<SendErrorLog>" + Convert.ToInt32(SendErrorLog) + "</SendErrorLog>\n";
			fileStr += "\t<NetType>" + NetType + "</NetType>\n";
			fileStr += "\t<innerIp>" + innerIp + "</innerIp>\n";
			fileStr += "\t<outIp>" + outIp + "</outIp>\n";
			fileStr += "\t<port>" + port + "</port>\n";
			fileStr += "\t<IsGuide>" + Convert.ToInt32(IsGuide) + "</IsGuide>\n";
			fileStr += "\t<showVersion>" + showVersion + "</showVersion>\n";
            fileStr += "\t<StartBattle>" + Convert.ToInt32(StartBattle) + "</StartBattle>\n";
			fileStr += "\t<account>" + account + "</account>\n";
			fileStr += "\t<gameVersion>" + gameVersion + "</gameVersion>\n";
			fileStr += "\t<resourceVersion>" + resourceVersion + "</resourceVersion>\n";
			fileStr += "\t<isUpdate>" + Convert.ToInt32(isUpdate) + "</isUpdate>\n";
            fileStr += "\t<IsReviewing>" + Convert.ToInt32(IsReviewing) + "</IsReviewing>\n";
			fileStr += "\t<updatePath>" + updatePath + "</updatePath>\n";
			fileStr += "\t<downloadClientUrl>" + downloadClientUrl + "</downloadClientUrl>\n";
			fileStr += "\t<table_path>" + table_path + "</table_path>\n";
			fileStr += "\t<localUpdatePath>" + localUpdatePath + "</localUpdatePath>\n";
            fileStr += "</root>";
            // The file is written to the streaming assets folder, e.g.
            // "<streamingAssetsPath>/local.xml".
            FileTool.WriteStrToFile(Application.streamingAssetsPath + "/local.xml", fileStr);
        }
    }

}
