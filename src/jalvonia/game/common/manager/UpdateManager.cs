/*
 * Runs the startup update chain: it fetches a remote config, checks the client version, unpacks a
 * local OBB archive when one is present, then starts the hot update and preloads data before
 * loading the "game" scene. Each step hands control to the next through a callback, and progress
 * text and a 0–1 value go to the shared `UpdateView` along the way. A failed config load shows a
 * warning whose action retries the same URL. A client version above 1 deletes a cached assembly
 * file and asks for a new client instead of continuing.
 */
using System;
using System.IO;

using UnityEngine;

using game.common.tools;
using game.common.config;
using game.modules.loading;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.wwwManager;
using Assets.Scripts.lib.versionControl;
using Assets.Scripts.lib.thread;
using AssemblyCSharp;

namespace jalvonia.game.common.manager
{
    public class UpdateManager 
    {
        private static UpdateManager _instance;
        private UpdateView _updateView;
        /// <summary>
        /// Progress text reused for every stage after the hot-fix init.
        /// </summary>
        public static string LOADING_UPDATE = "加載資源中···（不消耗流量）";
		public static UpdateManager Instance { 
			get {
				// Single shared instance, created on first access.
				return 	_instance ?? (_instance = new UpdateManager());
			}
		}

        /// <summary>
        /// 資源更新
        /// </summary>
        public void StartUpdateResource(UpdateView updateView)
        {
            // Kept for the whole chain, because every later callback reports progress and warnings
            // through this view.
            _updateView = updateView;

            string lang = "and";
            Debug.Log("加载远程local");
            string url = "http://patch.example/doa/" + lang + "/Android1/version_" + 1 + "/local.xml";
            // The URL goes through `URLAntiCacheRandomizer` once here. A retry reuses that same
            // resulting string.
            LoadRemoteLocalXml(url.URLAntiCacheRandomizer());
        }

        /// <summary>
        /// 获取远程local
        /// </summary>
        private void GetLocalConfig(WWW _www)
        {             
			// A successful load applies the config text. On error, it shows a message with -1 and
			// logs the URL, without offering a retry.
			if (_www.error == null)
            {
                SetConfig(_www.text);
            }
            else
            {
				_updateView.SetText("連接伺服器失敗，請檢查網路", -1);
				SuperDebug.Log("配置文件加载错误:" + _www.url);
			}	
        }


        /// <summary>
        /// 加载远程local文件
        /// </summary>
        /// <param name="_localXmlUrl"></param>
        private void LoadRemoteLocalXml(string _localXmlUrl)
        {
            Action<WWW> _successCallback = (WWW obj) =>
            {
                Debug.Log("加载远程local 结束");
                GetConfig(obj, _localXmlUrl);
            };
            Action _errorCallback = () => { LoadConfigFail(_localXmlUrl); };
            WWWManager.Instance.LoadRemote(_localXmlUrl, _successCallback, 10, _errorCallback);
        }

        /// <summary>
        /// 获取远程local
        /// </summary>
        private void GetConfig(WWW _www, string _localXmlUrl)
        {
            if (_www.error == null)
            {
                Debug.Log("GetConfig 成功");
                SetConfig(_www.text);
            }
            else
            {
                Debug.Log("GetConfig 失败");
                LoadConfigFail(_localXmlUrl);
            }
        }
            /// <summary>
            /// 加载 onfig 失败 回调
            /// </summary>
            private void LoadConfigFail(string _localXmlUrl)
        {
                // The warning's action restarts the remote load with the same URL, so the user can
                // retry as many times as needed.
                Action _reloadClient=()=> { LoadRemoteLocalXml(_localXmlUrl); };
            _updateView.ShowWarning("連接伺服器失敗，請檢查網路", _reloadClient);
        }

        private void ReloadClient()
        {
            // Opens the client download address from the loaded config. This is the action for the
            // "version too low" warning.
            Application.OpenURL(ConfigurationData.Instance.downloadClientUrl);
        }

        /// <summary>
        /// 设置initData数据
        /// </summary>
        /// <param name="_str"></param>
        private void SetConfig(string _str)
        {
            // The config must be applied first, because the version check, the OBB file count and
            // the update paths all read `ConfigurationData`.
            ConfigurationData.Instance.SetData(_str);
            _updateView.ShowLoading();
            
      
            if (ConfigurationData.Instance.gameVersion > 1)
            {
                // Before the redownload warning, any stored `Assembly-CSharp.dll` under the app's
                // files directory is deleted. The chain does not continue on this branch.
                string _assemblyDll = "/data/data/" + FileTool.GetPackageName() + "/files/Assembly-CSharp.dll";
                if (File.Exists(_assemblyDll))
                {
                    File.Delete(_assemblyDll);
                }
				_updateView.ShowWarning ("版本過低，請重新下載客戶端", ReloadClient);
            }
            else
            {
                StartUnzipObbFile();
            }
        }

        private void StartHotUpgrade()
        {
            // When updates are enabled the config's resource version is passed in. Otherwise -1 is
            // passed. Both calls route completion to `UpdateOver` and progress to the view.
            if (ConfigurationData.Instance.isUpdate)
            {
                Debug.Log("SetConfig update");
                VersionControl.Instance.Init(1000, ConfigurationData.Instance.resourceVersion, FixUpdateXmlUrl,
                    FixResourceUrl, UpdateOver, _updateView.SetText, _updateView.SetData, _updateView.ShowWarning);
            }
            else 
            {
                Debug.Log("SetConfig update2");
                VersionControl.Instance.Init(1000, -1, FixUpdateXmlUrl, FixResourceUrl, UpdateOver, _updateView.SetText,
                    _updateView.SetData, _updateView.ShowWarning);
            }
        }

        private JALVONIAUnzipCallback _doaUnzipCallback;
        private string _assetFileDestPath;
        private string _obbFilePath;

        //遊戲重置帳號
        private void ChangeUseAccount()
        {
            // Reads every line of local.xml into memory before rewriting it, because the same file
            // is opened again for writing. Each line containing `<account>` is replaced with the
            // configured account, and all other lines are written back unchanged.
            var str = new System.Collections.Generic.List<string>();
            using (FileStream fsWrite = new FileStream(Application.streamingAssetsPath + "/local.xml",
                FileMode.Open, FileAccess.Read))
            {
                using (StreamReader stream = new StreamReader(fsWrite, System.Text.Encoding.UTF8))
                {
                    string temp = stream.ReadLine();
                    while (temp != null)
                    {
                        if (temp.Contains("<account>"))
                        {
                            temp = "	<account>" + ConfigurationData.Instance.account + "</account>";
                        }
                        str.Add(temp);
                        temp = stream.ReadLine();
                    }
                }
            }
            using (StreamWriter stream = new StreamWriter(Application.streamingAssetsPath + "/local.xml", false, System.Text.Encoding.UTF8))
            {
                for (int i = 0; i < str.Count; i++)
                {
                    stream.WriteLine(str[i]);
                }
                stream.Flush();
            }
        }


        private string FixUpdateXmlUrl(int _version)
        {
            string lang = "and";
            // Builds the URL of one version XML from the config's update path, for example
            // `updatePath + "versions/and/Android1/12.xml"` for version 12.
            return ConfigurationData.Instance.updatePath + "versions/" + lang + "/Android1/" + _version + ".xml";
        }

        private string FixResourceUrl(string _path)
        {
            return ConfigurationData.Instance.updatePath + _path;
        }

        private int m_loadNum = 1;
        /// <summary>
        /// 资源下载完成
        /// </summary>
        private void UpdateOver()
        {
            Debug.Log("UpdateOver +++++++++++++");
            // From here on, resource URLs are rewritten by `VersionControl` before loading.
            WWWManager.Instance.SetUrlFixFun(VersionControl.Instance.FixResourceLoadUrl);
            DOAHotFix.Instance.Init(HotFixInitComplete); 

        }


        private void UnzipCompleteCallback()
        {
            SuperDebug.Log("UnzipCompleteCallback");
            _updateView.SetText("解壓完成 ", 100);
            _updateView.SetData(1);
            // After unzipping, the archive is deleted and the version data file is cleared, and
            // then the hot upgrade runs.
            DeleteObbFile();
            VersionControl.ClearVersionDatFile();
            StartHotUpgrade();
        }

        private void DeleteObbFile()
        {
            if (File.Exists(_obbFilePath))
            {
                File.Delete(_obbFilePath);
            }
        }

        private bool checkUnzipObbComplete()
        {
            // Progress is the files unzipped so far divided by the expected count from config,
            // rounded to 3 places. For example, 250 of 1000 gives 0.25 and shows as 25.
            var progress = (float)Math.Round((float)_doaUnzipCallback.hasUnzipFileNum / ConfigurationData.Instance.ObbAssetFileNumber, 3);
            _updateView.SetText("正在解壓遊戲文件，不消耗流量 ", (int)(progress * 100));
            _updateView.SetData(progress);
            // Returns the unzip callback's completion flag, which is passed to `ThreadScript` as
            // the check alongside `UnzipObbFile` and `UnzipCompleteCallback`.
            return _doaUnzipCallback.hasUnzipComplete;
        }

        private string GetObbFileName()
        {
            // The file name carries the Android version code from config.
            return "main." + ConfigurationData.Instance.AndroidVersionCode + ".tw.com.selritec.doam.obb";
        }

        /// <summary>
        /// 开始解压obb文件
        /// </summary>
        private void StartUnzipObbFile()
        {
            _obbFilePath = GetObbFilePath();
            // Without an archive, the unzip step is skipped and the chain goes straight to the hot
            // upgrade.
            if (File.Exists(_obbFilePath))
            {
                _updateView.SetText("开始解壓遊戲文件，不消耗流量 ", 0);
                _updateView.SetData(0);
                _assetFileDestPath = Application.persistentDataPath + "/assetbundle";
                if (Directory.Exists(_assetFileDestPath))
                {
                    // Deletes any existing assetbundle folder, with its contents, before
                    // extracting into it.
                    Directory.Delete(_assetFileDestPath, true);
                }
                ThreadScript.Instance.Add(UnzipObbFile, UnzipCompleteCallback, checkUnzipObbComplete);
            }
            else
            {
                SuperDebug.Log("StartUnzipObbFile2     path: " + _obbFilePath);
                StartHotUpgrade();
            }            
        }

        private string GetObbFilePath()
        {
            // Swaps the app's files-directory part of `persistentDataPath` for the matching OBB
            // directory plus the archive name.
            return Application.persistentDataPath.Replace("data/tw.com.selritec.doam/files", "obb/tw.com.selritec.doam/"+GetObbFileName());
        }

        private void UnzipObbFile()
        {
            // A fresh callback object is made for each unzip. The progress check reads its file
            // count and completion flag.
            _doaUnzipCallback = new JALVONIAUnzipCallback();
            SuperDebug.Log("UnzipObbFile : " + _obbFilePath+" +++ "+ _assetFileDestPath);
            ZipUtility.UnzipFile(_obbFilePath, _assetFileDestPath, null,_doaUnzipCallback);
        }
        /// <summary>
        /// 退出应用程序
        /// </summary>
        private void QuitApplication()
        {
            Application.Quit();
        }
        
        /// <summary>
        /// hotFix初始化完成
        /// </summary>
        private void HotFixInitComplete()
        {         
            _updateView.SetData(0.05f); _updateView.SetText(LOADING_UPDATE, 5);
            // `InitData.init` is deferred by one frame, then given `LoadResource` as its
            // completion and the view's progress setters for reporting.
            SuperTween.Instance.NextFrameCall(
                    ()=>InitData.init(
                        LoadResource,
                        _updateView.SetData,
                        _updateView.SetText)); 
         
        }

        private void LoadResource()
        {
            Debug.Log("LoadResource ++++++++++");
            ItemTool.Init();
            TouchEffectController.Instance.PreLoadGameObject(TopEffectFinish);   
        }
         
        private void TopEffectFinish()
        {
            Debug.Log("TopEffectFinish ++++++++++");
            PreLoadLoginScene();
        }
        
        /// <summary>
        /// 预加载场景（login、default)  返回
        /// </summary>
        private void PreLoadLoginScene()
        {
            Debug.Log("PreLoadLoginScene ++++++++++");
            // The counter is set to 1 and decremented at once, so the single `FinishiLoad` call
            // reaches zero and moves on.
            m_loadNum = 1;
            FinishiLoad();
        }

        private void FinishiLoad()
        {
            m_loadNum--;
            Debug.Log("PreLoadLoginScene ++++++++++" + m_loadNum);
            // Moves on only when the counter reaches exactly zero.
            if (m_loadNum == 0)
            {
                _updateView.SetData(0.95f);
                _updateView.SetText(LOADING_UPDATE, 95);
                UILoadingView.CacheLoadingImage(FinishBgLoad);
            }
        }

        private void FinishBgLoad()
        {
            Debug.Log("FinishBgLoad ++++++++++" + m_loadNum);
            _updateView.SetData(0.98f);
            _updateView.SetText(LOADING_UPDATE, 98);
            DOAUIPanelManager.Instance.PreloadConst(ConstUiFinish);
        }

        private void ConstUiFinish()
        {
            Debug.Log("ConstUiFinish ++++++++++" + m_loadNum);
            _updateView.SetData(1);
            _updateView.SetText(LOADING_UPDATE, 100);
            // Last step: once the constant UI is preloaded, progress is set to 100 and the "game"
            // scene loads.
            UnityEngine.SceneManagement.SceneManager.LoadScene("game");
        }

    }

}
