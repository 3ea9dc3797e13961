/*
 * Adds a request/reply layer on top of Client. Only one request is in flight at a time, stored in
 * the _bak fields, and later CallRemote calls wait in four parallel lists and are sent in order as
 * each reply is handled. Replies and server pushes arrive on socket threads and are queued in
 * DispatchSignal, so their handlers run in Unity's Update on the main thread. Each send starts 2-
 * and 8-second SuperTween timers that notify NetService, and a reply cancels them. When the queue
 * empties, a 15-second heartbeat is scheduled if the player has logged in. Connect, disconnect and
 * timeout events from Client are passed on to NetService.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.network;
using game.common;
using UnityEngine;
using game.modules.gameLogin;


namespace jalvonia.game.common.network
{
    public class CProtoNet : SClient
    {
        public Action<byte[]> _currentWaitAction;

        //giving out warning message if a request takes longer than oneSecond. and a reconnect window appears if takes more than eightSecond
        private int _oneSecond = 0;
        /// <summary>
        /// Holds a handle returned by SuperTween.DelayCall and is used only to cancel that timer;
        /// each send overwrites it.
        /// </summary>
        private int _eightSecond = 0;
        private const float HEART_DELTA_TIME = 15;
        /// <summary>
        /// Handle of the pending heartbeat timer; it starts at this value before any heartbeat has
        /// been scheduled.
        /// </summary>
        private int _heartSecond = -999999;

        /// <summary>
        /// Set to STAT_CONNECTED by ConnectHandler and to STAT_DEAD on disconnect; SendToServer
        /// sends only while it is 3.
        /// </summary>
        private int _stat;//网络运行状态

        //用于保存请求的根节点
        private byte[] _o_bak = null;
        /// <summary>
        /// A non-null value means a request is in flight, and CallRemote queues new requests until
        /// HandleNormal clears it.
        /// </summary>
        public Action<byte[]> _handle_bak = null;
        private int _field_bak = -1;
        private int _send_field_bak = -1;
        private object _bakLock = new object();

        /// <summary>
        /// These four lists run in parallel: entry i of each describes the same queued request, and
        /// entries are added and removed at the same index.
        /// </summary>
        private List<Action<byte[]>> _resultCallback = new List<Action<byte[]>>();
        private List<int> _resultName = new List<int>();

        private List<int> _sendName = new List<int>();
        private List<byte[]> _sendMsg = new List<byte[]>();

        private static ManualResetEvent TimeoutObject = new ManualResetEvent(false);

        private Client _client;
        public DispatchSignal _dispatcher;
        
        public NetService Service { get; set; }

        public CProtoNet(NetService service)
        {
            Service = service;
            _client = new Client();
            // The dispatcher GameObject drains the message queue every frame, so callbacks run on
            // Unity's main thread.
            var go = new GameObject("NetServiceDispatcher");
            _dispatcher = go.AddComponent<DispatchSignal>();
        }

        public void DisPose()
        {
            SuperTween.Instance.Remove(_oneSecond);
            SuperTween.Instance.Remove(_eightSecond);
            SuperTween.Instance.Remove(_heartSecond);
            if (_client != null)
            {
                _client.Dispose();
                _client = null;
            }
        }

        /// <summary>
        /// Cancels only the 8-second timer and does not advance the request queue.
        /// </summary>
        private void HandleInvert(byte[] msg)
        {
            SuperTween.Instance.Remove(_eightSecond);

            _call_back(msg, _currentWaitAction);

        }

        private void HandleNormal(byte[] msg)
        {

            SuperTween.Instance.Remove(_eightSecond);
            SuperTween.Instance.Remove(_oneSecond);

            // Runs on the main thread from DispatchSignal. Under the lock it calls the reply
            // handler, then either sends the next queued request, which becomes the in-flight one,
            // or clears the _bak fields and schedules the heartbeat.
            lock (_bakLock)
            {
                _call_back(msg, _handle_bak);

                if (_resultName.Count > 0)
                {
                    SuperDebug.Log("******** 处理队列 ********" + "Send = " +_sendName[0] + "Wait = " + _resultName[0]);
                    // The request is saved before it is sent, so _handle_bak is set before its
                    // reply can be dispatched.
                    SaveTheSendPacket(_sendName[0], _sendMsg[0], _resultName[0], _resultCallback[0]);
                    SendToServer(_sendName[0], _sendMsg[0], _resultName[0], _resultCallback[0], false, true);

                    // Index 0 is removed only after the send, so the queue is handled first in,
                    // first out.
                    _sendName.RemoveAt(0);
                    _sendMsg.RemoveAt(0);
                    _resultName.RemoveAt(0);
                    _resultCallback.RemoveAt(0);
                }
                else
                {
					SuperDebug.Log("****** 队列处理空了 ********");
                    _handle_bak = null;
                    _send_field_bak = -1;
                    _o_bak = null;
                    _field_bak = -1;

                    RegisterHeart();
                }
            }
        }

        public void Reset()
        {
            SuperTween.Instance.Remove(_oneSecond);
            SuperTween.Instance.Remove(_eightSecond);
            SuperTween.Instance.Remove(_heartSecond);
            // Uses the same lock object as HandleInitiative and DispatchSignal.Update.
            lock (_dispatcher.msgList)
            {
                _dispatcher.callBackList.Clear();
                _dispatcher.msgList.Clear();
            }
            _sendName.Clear();
            _sendMsg.Clear();
            _resultName.Clear();
            _resultCallback.Clear();
            _handle_bak = null;
            _send_field_bak = -1;
            _o_bak = null;
            _field_bak = -1;
        }

        void RegisterHeart()
        {
            // The pending heartbeat is removed before a new one is scheduled, so at most one is
            // ever waiting.
            if (GameLoginManager.Instance.hasLogin)
            {
                SuperTween.Instance.Remove(_heartSecond);
                _heartSecond = SuperTween.Instance.DelayCall(HEART_DELTA_TIME, SendHeartPackage);
            }
        }

        void SendHeartPackage()
        {
            MsgPb.HeartBeat heart = new MsgPb.HeartBeat();
            // Goes through CallRemoteNoBlock, so no red-dot refresh event is dispatched for the
            // heartbeat reply.
            DOAService.Instance.CallRemoteNoBlock(Command.HEARTBEAT, heart, Command.HEARTBEAT, heartBeatCallBack);
        }

        void heartBeatCallBack(byte[] msg)
        {
        }

        // message
        private void _call_back(byte[] msg, Action<byte[]> callback)
        {
            // Setting the parameter to null changes only the local copy; the caller's field keeps
            // its value, which is why HandleNormal clears _handle_bak itself.
            Action<byte[]> action = callback;
            callback = null;
            action(msg);
        }

        public void RegisterCallback(int s2cId, Action<byte[]> delta)
        {
            _client.RegisterCallback(s2cId, delta);
        }

        public void SocketClose()
        {
            _client.SocketClose();
        }

        private void DisconnectedHandler()
        {
			SuperTween.Instance.Remove(_eightSecond);
			SuperTween.Instance.Remove(_oneSecond);
            SuperDebug.Log("连接断开处理回调");
            _stat = SClient.STAT_DEAD;
            Service.DisConnectedHandler();
        }

        private void DisconnectHandlerDelegate()
        {
            // Called on a socket thread; it only stores the handler, so DisconnectedHandler runs
            // in the next Update on the main thread.
            _dispatcher.disconnectHandler = DisconnectedHandler;
        }

        private void ConnectHandler()
        {
            _stat = SClient.STAT_CONNECTED;
            Service.ConnectHandler();
        }

        private void TimeoutCallback()
        {
            Service.ShowReConnectPanel(9999);
        }

        /// <summary>
        /// Push messages are queued with their registered handler, to be run by DispatchSignal.
        /// </summary>
        private void HandleInitiative(byte[] msg, Action<byte[]> handle)
        {
            lock (_dispatcher.msgList)
            {
                _dispatcher.msgList.Add(msg);
                _dispatcher.callBackList.Add(handle);
            }
        }
        public void SocketConnect(string serverIp, int serverPort)
        {
            _client.SocketConnect(serverIp, serverPort, ConnectHandler, DisconnectHandlerDelegate,HandleInitiative, TimeoutCallback);
        }

        private void HandleActiveSendPacket(bool invert, byte[] msg)
        {
            if (invert)
            {
                lock (_dispatcher.msgList)
                {
                    _dispatcher.msgList.Add(msg);
                    _dispatcher.callBackList.Add(HandleInvert);
                }
            }
            else
            {
                lock (_dispatcher.msgList)
                {
                    _dispatcher.msgList.Add(msg);
                    _dispatcher.callBackList.Add(HandleNormal);
                }
            }
        }

        private void SaveTheSendPacket(int c2sId, byte[] data, int s2cId, Action<byte[]> getResult)
        {
            _send_field_bak = c2sId;
            _o_bak = data;
            _field_bak = s2cId;
            _handle_bak = getResult;
        }

        private void SendToServer(int c2sId, byte[] data, int s2cId, Action<byte[]> getResult, bool invert, bool needPacketSeed)
        {
            SuperDebug.Log(string.Format("发送的包为：{0},等待的回包{1}",c2sId,s2cId));

            // 3 is SClient.STAT_CONNECTED. While not connected the request is not sent, but
            // CallRemote has already stored it in the _bak fields, so sendRecMsg can send it
            // again.
            if (_stat != 3)
            {
                return;
            }
            Action<byte[]> handle = (msg) =>
            {
                HandleActiveSendPacket(invert,msg);
            };
            // The callback is bound before Send so that a fast reply cannot arrive before the
            // binding exists.
            _client.BindCallBack(handle, s2cId);

            int length = data.Length;

            int fieldId = c2sId;

            byte[] bodyLength = BitConverter.GetBytes(length);
            byte[] fieldByte = BitConverter.GetBytes(fieldId);

            // Example: 5 bytes of data give a 13-byte buffer laid out as id(4), length 5 (4),
            // data(5); Client.Send then adds 4 more bytes, for 17 in all.
            byte[] newData = new byte[data.Length + bodyLength.Length + fieldByte.Length];
            Array.Copy(fieldByte, 0, newData, 0, fieldByte.Length);
            Array.Copy(bodyLength, 0, newData, fieldByte.Length, bodyLength.Length);
            Array.Copy(data, 0, newData, fieldByte.Length + bodyLength.Length, data.Length);


            _oneSecond = SuperTween.Instance.DelayCall(2f, OneSecondTimer);
            _eightSecond = SuperTween.Instance.DelayCall(8f, EightSecondTimer);

            _client.Send(newData);
        }

        public void CallRemote(int c2sId, byte[] data, int s2cId, Action<byte[]> getResult)
        {
            // Checking _handle_bak and saving or queuing happen under one lock, together with
            // HandleNormal's dequeue, so two requests cannot both become the in-flight one.
            lock (_bakLock)
            {
                if (_handle_bak == null)
                {
                    SaveTheSendPacket(c2sId, data, s2cId, getResult);
                    SendToServer(c2sId, data, s2cId, getResult, false, true);
                }
                else
                {
                    SuperDebug.Log("******** 加入队列 ********" + "Send = " + c2sId + "Wait = " + s2cId);
                    _sendName.Add(c2sId);
                    _sendMsg.Add(data);
                    _resultName.Add(s2cId);
                    _resultCallback.Add(getResult);
                }

            }
        }

        public void sendRecMsg()
        {
            // Sends the in-flight request again from the _bak fields without touching the queue.
            SendToServer(_send_field_bak, _o_bak, _field_bak, _handle_bak, false, false);
        }

        private void FiveSecondTimer()
        {
            SuperDebug.Log("*** NetService 客户端检测到5秒没有回包，进行重连 ***");
        }

        private void EightSecondTimer()
        {
            SuperTween.Instance.Remove(_eightSecond);
            SuperDebug.Log("*** NetService 客户端检测到登入8秒没有回包，弹出重连窗口 ***");
            // The 8-second timer has already removed its own handle before asking NetService to
            // try a reconnect.
            Service.TryReconnect(11);
        }

        private void OneSecondTimer()
        {
            SuperTween.Instance.Remove(_oneSecond);
            SuperDebug.Log("***** NetService 客户端检测到2秒没有回包 ***");
            // Fires after 2 seconds without a reply and only notifies NetService; the request
            // stays in flight.
            Service.SocketTimer();
        }
    }
}
