/*
 * A TCP client that resolves a host, connects asynchronously and blocks the caller for up to 10
 * seconds waiting for the result. It then keeps reading frames, each a 4-byte big-endian length
 * followed by a body, on socket callback threads. A body starts with a 4-byte field id and a
 * 4-byte inner length, both read in host byte order, followed by the payload. Ids registered
 * through RegisterCallback go to the initiative handler along with their registered handler. Any
 * other id goes to the single callback bound by BindCallBack, which fires once and only when the
 * id matches. Send adds the same big-endian length prefix to outgoing data.
 */
using jalvonia.game.common.network;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System;
using System.Collections.Generic;
using UnityEngine;


public class Client : SClient
{
	/// <summary>
	/// Size of the outer frame header, which holds the big-endian body length.
	/// </summary>
	private const int headLength = 4;

	private Socket _socket;

	private Action<byte[]> _HandleCallback;

	private Action _ConnectCallBack;

	private Action _DisConnectCallBack;

	private Action _TimeOutCallback;

	/// <summary>
	/// Receives the payload of a registered push id together with the handler registered for that
	/// id.
	/// </summary>
	private Action<byte[], Action<byte[]>> _HandleInitiative;

	/// <summary>
	/// Written by ConnectCallback on the socket thread and read by SocketConnect once the wait
	/// ends.
	/// </summary>
	private int _stat;

	private byte[] headBuffer = new byte[headLength];

	private int bodyLength;

	private byte[] bodyBuffer;

	/// <summary>
	/// Count of header bytes already received when a read returns only part of the header; it is
	/// reset to 0 once all 4 have arrived.
	/// </summary>
	private int headOffset;

	/// <summary>
	/// Count of body bytes already received; it is reset to 0 after each complete body.
	/// </summary>
	private int bodyOffset;

	private Dictionary<int, Action<byte[]>> _handles = new Dictionary<int, Action<byte[]>>();

	/// <summary>
	/// Reply id the bound callback is waiting for; -1 means no reply is expected.
	/// </summary>
	private int _HandleS2cId = -1;

	/// <summary>
	/// Static, so every Client instance shares this one event; ConnectCallback sets it and
	/// SocketConnect resets it before each connect.
	/// </summary>
	private static ManualResetEvent TimeoutObject = new ManualResetEvent(false);

	//自己断线执行
	public void Dispose()
	{
		// Callbacks are dropped before the socket closes so that nothing fires during teardown;
		// this is the only place the push registrations in _handles are cleared.
		_HandleCallback = null;
		_HandleS2cId = -1;
		_ConnectCallBack = null;
		_DisConnectCallBack = null;
		_TimeOutCallback = null;
		_stat = STAT_DEAD;
		TimeoutObject.Reset();
		_handles.Clear();
		bodyLength = 0;
		bodyBuffer = null;
		headOffset = 0;
		bodyOffset = 0;
		SocketClose();
	}

	//服务器中断处理的回调
	private void DisconnectHandler()
	{
		// The field is cleared before the call, so the disconnect callback runs at most once even
		// if both the head and body paths report a failure.
		if (_DisConnectCallBack != null)
		{
			Action _OnCallBack = _DisConnectCallBack;
			_DisConnectCallBack = null;
			_OnCallBack();
		}
	}

	public void SocketConnect(string serverIp, int serverPort, Action connectCallback, Action disConnectCallback, Action<byte[], Action<byte[]>> handleInitiative, Action timeOut)
	{
		SuperDebug.Log("SocketConnect : " + serverIp + "  port : " + serverPort);
		SuperDebug.Log("*** cProtonet 连接服务器 ******");

		_ConnectCallBack = connectCallback;
		_DisConnectCallBack = disConnectCallback;
		_TimeOutCallback = timeOut;
		_HandleInitiative = handleInitiative;
		_HandleCallback = null;
		_HandleS2cId = -1;
		headOffset = 0;
		bodyOffset = 0;


		// Only the first resolved address is used, and the socket's address family follows it.
		IPAddress[] ipv4pv6s = Dns.GetHostAddresses(serverIp);
		if (ipv4pv6s[0].AddressFamily == AddressFamily.InterNetworkV6)
		{
			SuperDebug.Log("ipv6++++++++");
			_socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
		}
		else
		{
			SuperDebug.Log("ipv4++++++++");
			_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		}

		SuperDebug.Log("IPEndPoint : " + ipv4pv6s[0].ToString());
		IPEndPoint remoteEP = new IPEndPoint(ipv4pv6s[0], serverPort);
		TimeoutObject.Reset();
		try
		{
			// If BeginConnect throws, the event is never set, so the wait below runs for the full
			// 10 seconds.
			_socket.BeginConnect(remoteEP, ConnectCallback, null);
		}
		catch (Exception e)
		{
			SuperDebug.Log(string.Format("socket 连接出现错误：{0}"
                , e.Message.ToString()));
		}

		SuperDebug.Log("**** 阻塞开始 ******");
		// Blocks the calling thread; the wait ends early when ConnectCallback sets the event.
		TimeoutObject.WaitOne(10000, false);
		SuperDebug.Log("*** 阻塞结束 *****");

		if (_stat != Client.STAT_CONNECTED)
		{
			_TimeOutCallback();
			return;
		}

		if (_ConnectCallBack != null)
		{
			Action _OnCallBack = _ConnectCallBack;
			_ConnectCallBack = null;
			_OnCallBack();
		}
	}

	private void ConnectCallback(IAsyncResult ar)
	{
		SuperDebug.Log("******* ConnectCallback ********");
		try
		{
			this._socket.EndConnect(ar);

			_stat = STAT_CONNECTED;
			// The receive loop is started before the event is set, so reading is already running
			// when SocketConnect resumes.
			Receive();
		}
		catch (Exception e)
		{
			SuperDebug.Log("连接回调出现错误：" + e.ToString());
			_stat = STAT_DEAD;
		}
		finally
		{
			TimeoutObject.Set();
		}
	}

	private void Receive()
	{
		SuperDebug.Log("建立守包监听");
		if (!_socket.Connected)
		{
			SuperDebug.Log("Socket没有连接");
			return;
		}

		try
		{
			// The socket is passed as the async state so that the callbacks can check it is still
			// the current socket.
			_socket.BeginReceive(headBuffer, headOffset, headLength - headOffset, SocketFlags.None, ReceiveHead, _socket);
		}
		catch (Exception e)
		{
			SuperDebug.Log(string.Format("接收消息出现错误{0}",e.ToString()));
		}

	}

	private void ReceiveHead(IAsyncResult result)
	{
		SuperDebug.Log("ReceiveHead");
		try
		{

			// A receive of a socket closed since (Connect closes the old one first) is not this connection's end.
			if (result.AsyncState != this._socket) return;
			int byteGet = this._socket.EndReceive(result);
			

			if (byteGet > 0)
			{
				SuperDebug.Log(string.Format("**** 收到包的头,长度为：{0}",byteGet));
				// Example: if 3 header bytes arrive, headOffset becomes 3 and the next read asks
				// for 1 byte at index 3.
				if ((byteGet + headOffset) < headLength)
				{
					headOffset += byteGet;
					_socket.BeginReceive(headBuffer, headOffset, headLength - headOffset, SocketFlags.None, ReceiveHead, _socket);
				}
				else
				{
					headOffset = 0;

					// Converted from network byte order, so the header bytes 00 00 00 0C give a
					// 12-byte body.
					int length = BitConverter.ToInt32(headBuffer, 0);

					bodyLength = IPAddress.NetworkToHostOrder(length);

					SuperDebug.Log(string.Format("**** 收完包的头需要身体的长度为:{0}",bodyLength));

					// The body must hold at least the 8 bytes of field id and inner length that
					// AnalizePackage reads.
					if (bodyLength < 8)
					{
						SuperDebug.LogError(string.Format("包头中的长度无效：{0}，断开连接", bodyLength));
						bodyLength = 0;
						DisconnectHandler();
						return;
					}

					bodyBuffer = new byte[bodyLength];
					// bodyOffset is 0 here because it is reset after every completed body.
					_socket.BeginReceive(bodyBuffer, bodyOffset, bodyLength - bodyOffset, SocketFlags.None, ReceiveBody, _socket);
				}
			}
			else//接包的时候接受到0字节的包,断开连接
			{
				SuperDebug.Log("在收包头的时候:收到0字节的包，服务器主动断线");
				DisconnectHandler();
			}

		}
		catch(Exception e)
		{
			SuperDebug.Log(string.Format("在收包包头的时候出现错误：{0}",e.Message));
			DisconnectHandler();
		}
	}

	private void ReceiveBody(IAsyncResult result)
	{
		SuperDebug.Log("ReceiveBody");
		try
		{

			// A receive of a socket closed since (Connect closes the old one first) is not this connection's end.
			if (result.AsyncState != this._socket) return;
			int byteGet = this._socket.EndReceive(result);
			SuperDebug.Log(string.Format("**** 收到包的身子,长度为：{0}，实际需要长度:{1}",byteGet,bodyLength));
			if (byteGet > 0)
			{
				// Example: if bodyLength is 100 and 60 bytes arrive, the next read asks for 40
				// bytes at index 60.
				if ((byteGet + bodyOffset) < bodyLength)
				{
                    bodyOffset += byteGet;

					_socket.BeginReceive(bodyBuffer, bodyOffset, bodyLength - bodyOffset, SocketFlags.None, ReceiveBody, _socket);
				}
				else
				{
					SuperDebug.Log(string.Format("**** 收完包的身子，收到的实际长度{0}",bodyLength));
					// Runs on this socket thread before the next header read is posted, so frames
					// are handled strictly in order.
					AnalizePackage(bodyBuffer);

					bodyOffset = 0;
					// headOffset is already 0 here because it was reset when the header completed.
					_socket.BeginReceive(headBuffer, headOffset, headLength - headOffset, SocketFlags.None, ReceiveHead, _socket);
				}
			}
			else
			{
				SuperDebug.Log("在收包身的时候:收到0字节的包,服务器主动断线");
				DisconnectHandler();
			}


		}
		catch(Exception e)
		{
			SuperDebug.Log(string.Format("在收包身的时候出现SocketException错误：{0}",e.Message));
			DisconnectHandler();
		}
	}

	private void AnalizePackage(byte[] data)
	{
		if (data == null || data.Length < 8)
		{
			SuperDebug.LogError("收到的包长度不足，丢弃");
			return;
		}
		byte[] fieldBytes = new byte[4];
		byte[] lengthBytes = new byte[4];
		Array.Copy(data, 0, fieldBytes, 0, 4);

		// Uses host byte order, unlike the outer header; this matches CProtoNet.SendToServer,
		// which writes these fields with BitConverter.GetBytes.
		int fieldId = BitConverter.ToInt32(fieldBytes, 0);
		Array.Copy(data, 4, lengthBytes, 0, 4);
		int length = BitConverter.ToInt32(lengthBytes, 0);
		// Example: a 20-byte body allows an inner length of up to 12; any bytes after the payload
		// are ignored.
		if (length < 0 || length > data.Length - 8)
		{
			SuperDebug.LogError(string.Format("包内长度无效：{0}，包长度：{1}，丢弃", length, data.Length));
			return;
		}
		byte[] body = new byte[length];
		Array.Copy(data, 8, body, 0, length);

		SuperDebug.Log("收到服务器数据推送包: " + fieldId);
		// Registered push ids are checked before the bound reply callback, so a push never
		// consumes a pending reply.
		if(_handles.ContainsKey(fieldId))
		{
			SuperDebug.Log("此数据为同步包: " + fieldId);
			_HandleInitiative(body, _handles[fieldId]);
			return;
		}

		if (_HandleCallback != null)
		{
			// On a mismatch the callback stays bound, so the expected reply is still awaited.
			if (fieldId != _HandleS2cId)
			{
				SuperDebug.LogError("有可能是忘记加全局服务器推送了 收到的: " + fieldId + "实际需要的: " + _HandleS2cId);
				SuperDebug.LogError("之后的处理错误！");
			}
			else
			{
			    // The binding is cleared before the call, so a new binding made inside the
			    // callback is not wiped out afterwards.
			    Action<byte[]> _OnCallBack = _HandleCallback;
            	_HandleCallback = null;
				_HandleS2cId = -1;
            	_OnCallBack(body);
			}
		}
	}

	/// <summary>
	/// Only one reply can be awaited at a time; a new call replaces any earlier binding.
	/// </summary>
	public void BindCallBack(Action<byte[]> ret, int s2cId)
	{
		_HandleCallback = ret;
		_HandleS2cId = s2cId;
	}

	public void Send(byte[] _data)
	{
		SuperDebug.Log("底层发送数据");
		int length = _data.Length;
		// Example: a 10-byte payload becomes a 14-byte frame that starts 00 00 00 0A.
		length = IPAddress.HostToNetworkOrder(length);
		byte[] lengthBytes = BitConverter.GetBytes(length);

		byte[] fullData = new byte[_data.Length + lengthBytes.Length];
		Array.Copy(lengthBytes, 0, fullData, 0, lengthBytes.Length);
		Array.Copy(_data, 0, fullData, lengthBytes.Length, _data.Length);

		try
		{
			if (this._socket.Connected)
			{
				SuperDebug.Log("发送的信息长度为 : " + fullData.Length);
				this._socket.BeginSend(fullData, 0, fullData.Length, SocketFlags.None, SendCallBack, null);
			}
			else
			{
				SuperDebug.Log("套接字没有连接");
			}
		}
		catch(SocketException ex)
		{
			SuperDebug.Log(string.Format("发包错误码：{0}",ex.ErrorCode));

		}
		catch(Exception e)
		{
			SuperDebug.LogError(string.Format("发送消息出现错误:{0}", e.ToString()));
		}
	}
	private void SendCallBack(IAsyncResult result)
	{
		try
		{
			int i = this._socket.EndSend(result);

			SuperDebug.Log(string.Format("** 发送包的长度为：{0} **",i));
		}
		catch (Exception e)
		{
			SuperDebug.Log("发送回调出现错误：" + e.ToString());
		}
	}
	//关闭socket
	public void SocketClose()
	{
		// Closing on purpose ends the pending receive with 0 bytes: that is no disconnect of the server's.
		// The socket is let go before it is shut, so that receive (on another thread) sees it is no longer this one's.
		_DisConnectCallBack = null;
		Socket socket = _socket;
		_socket = null;
		if (socket != null && socket.Connected)
		{
			try
			{
				SuperDebug.Log("****** 关闭套接字 *****");
				socket.Shutdown(SocketShutdown.Both);//禁用发送和接受功能
				socket.Disconnect(false);
				socket.Close();
				_stat = STAT_DEAD;
			}
			catch
			{
				socket.Disconnect(false);
				socket.Close();
				_stat = STAT_DEAD;
			}
		}
	}

	public string IP
	{
		get
		{
            SuperDebug.Log("获取IP的时候socket = null" + (_socket == null));
			// Reads the local endpoint of the current socket, so it needs a live connection.
			return ((IPEndPoint)this._socket.LocalEndPoint).Address.ToString();
		}
	}

    /// <summary>
    /// 注册服务器推送的协议
    /// </summary>
    /// <param name="delta"></param>
    public void RegisterCallback(int s2cId, Action<byte[]> delta)
    {
        // Dictionary.Add throws on a duplicate id, and SocketConnect does not clear these entries,
        // so they persist across reconnects until Dispose.
        _handles.Add(s2cId, delta);
    }
}
