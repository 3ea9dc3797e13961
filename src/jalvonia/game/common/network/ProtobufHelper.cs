/*
 * Serializes and deserializes protobuf-net messages through a MemoryStream, passing each message
 * to Log_Msg tagged "send" or "recv".
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
namespace jalvonia.game.common.network {
public static class ProtobufHelper
{
	public static HashSet<Type> IgnoreType = new HashSet<Type>()
	{
		typeof(MsgPb.HeartBeat)
	};
	public static byte[] Serialize<T>(T t)
	{
		Log_Msg(t,"send");
		using (MemoryStream memoryStream = new MemoryStream())
		{
			Serializer.Serialize(memoryStream, t);
			byte[] result = memoryStream.ToArray();
			return result;
		}
	}

	/// <summary>
	/// An extension method, so it can be called as bytes.DeSerialize&lt;T&gt;().
	/// </summary>
	public static T DeSerialize<T>(this byte[] msg)
	{
		using (MemoryStream memoryStream = new MemoryStream(msg))
		{
			T result = Serializer.Deserialize<T>(memoryStream);
			Log_Msg(result,"recv");
			return result;
		}
	}
	public static void Log_Msg(object o, string tag)
	{
	}
}
}
