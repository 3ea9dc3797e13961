/*
 * Wraps a CProtoNet socket in a lazily created singleton component tied to a loading panel and a
 * reconnect panel. Connect closes any old socket and opens a new one; ConnectHandler then marks
 * the service connected and runs the stored callback once. CallRemote turns off
 * SuperGraphicRaycast and SuperRaycast until its reply, and each CallRemote or CallRemoteHeart
 * reply resets the reconnect count and closes loading. A lost socket leads to ShowReConnectPanel,
 * whose bound ResetAndReConnect waits two seconds and calls ReLogin.
 */
using UnityEngine;
using System.Collections;

using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using System;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superGraphicRaycast;
using jalvonia.game.common.ui;
using game.common;
using utils;

namespace jalvonia.game.common.network
{
    public class NetService : MonoBehaviour
    {
        string IP = string.Empty;
        int PORT;
        CProtoNet _cProtoNet;
        bool isConnect = false;

        string _sssss = string.Empty;

        int _reconnectCount = 0;
        /// <summary> 最大尝试重连次数 </summary>
        int _reconnectTimes;
        System.Action _connectBack;

        public NetService() { }

        private static NetService _instance;

        GameObject _canvasRec;

        private ReconnectManager _reconnectManager;

        /// <summary>
        /// The first call creates a new GameObject holding the component; Init is not called here
        /// and must be called separately.
        /// </summary>
        public static NetService Instance()
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("NetServiceGameObject");
                _instance = go.AddComponent<NetService>();
            }

            return _instance;
        }

        private LoadingManager _loadingManager;

        public void Init()
        {
            // Creates the socket wrapper and fetches both panels; most methods use these without
            // null checks, so this must run before Connect or CallRemote.
            _cProtoNet = new CProtoNet(this);

            _loadingManager = DOAUIPanelManager.Instance.GetPrefabByConst(ModuleVoAssemble.ServiceLoading).GetComponent<LoadingManager>();

            _reconnectManager = DOAUIPanelManager.Instance.GetPrefabByConst(ModuleVoAssemble.ReconnectPanel).GetComponent<ReconnectManager>();
        }
        void OnDestroy()
        {
            _cProtoNet.DisPose();
        }

        public void DisConnect()
        {
            isConnect = false;
            _cProtoNet.DisPose();
            _cProtoNet.Reset();
        }


        /// <summary>
        /// socket 断开 关闭 调用
        /// </summary>
        public void DisConnectedHandler()
        {
            SuperDebug.Log("****** DisConnectedHandler ********");
            isConnect = false;
            _cProtoNet.SocketClose();

            CloseLoading();
            // The argument is only written to the log by ShowReConnectPanel.
            ShowReConnectPanel(123123213);
        }

        /// <summary>
        /// 尝试重新连接
        /// </summary>
        /// <param name="_type"></param>
        public void TryReconnect(int _type)
        {
            SuperDebug.Log(string.Format("尝试重新连接，类型:{0};重连计数:{1}", _type, _reconnectCount));
            // Retries by closing the socket and calling ReLogin while _reconnectCount is below
            // _reconnectTimes; with a limit of 3, calls one to three relogin and the fourth shows
            // the panel, unless a reply in between resets the count to 0.
            if (_reconnectCount < _reconnectTimes)
            {
                _reconnectCount++;

                _cProtoNet.SocketClose();

                global::game.modules.gameLogin.GameLoginManager.Instance.ReLogin();
            }
            else
            {
                SuperDebug.Log("尝试重新连接，用户自己选择，调用重连面板");
                ShowReConnectPanel(14);
            }
        }


        /// <summary>
        /// 取消 或 重新连接时调用
        /// </summary>
        public void ResetAndReConnect()
        {
            _reconnectCount = 0;
            _reconnectManager.HidReconnectPanel();
            // Loading is shown directly rather than through SocketTimer, so _isShowLoading stays
            // false and the coroutine hides the panel itself.
            _loadingManager.ShowLoading();

            Assets.Scripts.game.common.ui.StartCoroutineManager.Start(ReconnectLoading());
        }

        /// <summary>
        /// 重连动画
        /// </summary>
        /// <returns></returns>
        IEnumerator ReconnectLoading()
        {
            // After two seconds the socket wrapper is reset before ReLogin starts a fresh login.
            yield return Yielders.WaitForSeconds(2);
            _loadingManager.HideLoading();
            _cProtoNet.Reset();
            global::game.modules.gameLogin.GameLoginManager.Instance.ReLogin();
        }


        /// <summary>
        /// 显示重连面板
        /// </summary>
        public void ShowReConnectPanel(int index)
        {
            SuperDebug.Log("*** 显示重连面板 *****:" + index);
            isConnect = false;
            _cProtoNet.SocketClose();
            CloseLoading();
            Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycast.SetIsOpenForce(1, "123");
            Assets.Scripts.lib.superRaycast.SuperRaycast.SetIsOpenForce(1, "123");
            _reconnectManager.ShowReconnectPanel();
            // The callback is bound even when ShowReconnectPanel restarts the game instead of
            // showing the panel; the confirm or close button then runs ResetAndReConnect once.
            _reconnectManager.BindCallback(ResetAndReConnect);
        }



        /// <summary>
        /// 建立连接  调用的方法/回调
        /// </summary>
        public void ConnectHandler()
        {
            SuperDebug.Log("****** 成功建立 socket 连接*******");
            isConnect = true;
            // Runs the callback stored by Connect once and clears it.
            _connectBack.Invoke();
            _connectBack = null;
        }
		
		public void ErrHandle(string d) 
		{
			if (d != null)
			{
			    SuperDebug.Log(d);
			}
		}
	
/// <summary>
/// 连接请求
/// </summary>
/// <param name="serverIp"></param>
/// <param name="port"></param>
/// <returns></returns>
public void Connect(string serverIp, int port, Action callback)
{
    SuperDebug.Log("**** NetService Connect ******");
    isConnect = false;
    IP = serverIp;
    PORT = port;
    // An earlier callback not yet run is replaced, and isConnect stays false until ConnectHandler,
    // so CallRemote drops requests made in between.
    _connectBack = callback;
    _cProtoNet.SocketClose();
    _cProtoNet.SocketConnect(IP, PORT);
}

        #region 被锁住
        /// <summary>
        /// 发送请求后被锁住
        /// </summary>
        private void BlockedHandler()
        {
            SuperDebug.Log("套接字锁住");
        }

        #endregion

        /// <summary>
        /// c2sId 发送Id;data 发送数据;s2cId 回传Id
        /// </summary>
        /// <param name="c2sId"></param>
        /// <param name="data"></param>
        /// <param name="s2cId"></param>
        /// <param name="del"></param>
        public void CallRemote(int c2sId, byte[] data, int s2cId, System.Action<byte[]> del)
        {
            // Requests made while disconnected are dropped and del is never called.
            if (!isConnect)
            {
                return;
            }
            // The wrapper reopens both raycasters turned off below, resets the reconnect count and
            // closes loading before passing the bytes to del.
            System.Action<byte[]> back = (byte[] msg) =>
            {
                _reconnectCount = 0;
                CloseLoading();
                SuperGraphicRaycast.SetIsOpen(true, "NetService-CallRemote");
                SuperRaycast.SetIsOpen(true, "NetService-CallRemote");
                if (del != null)
                {
                    del(msg);
                }
            };

            SuperGraphicRaycast.SetIsOpen(false, "NetService-CallRemote");
            SuperRaycast.SetIsOpen(false, "NetService-CallRemote");
            _cProtoNet.CallRemote(c2sId, data, s2cId, back);
        }

        public void CallRemoteHeart(int c2sId, byte[] data, int s2cId, System.Action<byte[]> del)
        {
            if (!isConnect)
            {
                return;
            }
            System.Action<byte[]> back = (byte[] msg) =>
            {
                _reconnectCount = 0;
                CloseLoading();
                if (del != null)
                {
                    del(msg);
                }
            };

            // Unlike CallRemote, this leaves SuperGraphicRaycast and SuperRaycast untouched while
            // the reply is pending.
            _cProtoNet.CallRemote(c2sId, data, s2cId, back);
        }
        public void RegisterFeedback(Command s2cId, System.Action<byte[]> callBack)
        {
            _cProtoNet.RegisterCallback((int)s2cId, callBack);
        }

        /// <summary>
        /// Pairs SocketTimer with CloseLoading: repeated SocketTimer calls show loading once, and
        /// CloseLoading hides it only if SocketTimer showed it.
        /// </summary>
        public bool _isShowLoading = false;
        private void CloseLoading()
        {
            if (_isShowLoading)
            {
                SuperDebug.Log(" *****   Close Loading **********");
                _loadingManager.HideLoading();
                _isShowLoading = false;
            }
        }


        public void SocketTimer()
        {
            if (!_isShowLoading)
            {
                SuperDebug.Log("******   show loading  **********");
                _loadingManager.ShowLoading();
                _isShowLoading = true;
            }
        }

        public void Dispose()
        {
            SuperDebug.Log("******* NetService DisPose ************");
            if (_cProtoNet != null)
            {
                _cProtoNet.SocketClose();
            }
            // Reopens both raycasters even if a CallRemote reply never arrived.
            SuperGraphicRaycast.SetIsOpen(true, "NetService-Dispose");
            SuperRaycast.SetIsOpen(true, "NetService-Dispose");
        }
    }
}
