// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// ERetcodeType has no member for 0, so a default field of this type holds 0, which matches no
	/// name here.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERetcodeType")]
	public enum ERetcodeType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"RET_RANK_IS_LIMITED", Value = 1)]
		RET_RANK_IS_LIMITED = 1
	}

	[global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
	public enum ErrorCode
	{
		/// <summary>
		/// OK and ERR_SUCCEED share the value 0; only the number travels on the wire, so a value
		/// read back compares equal to either name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"OK", Value = 0)]
		OK = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ERR_SUCCEED", Value = 0)]
		ERR_SUCCEED = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Operate_Error_Code1", Value = 1)]
		Operate_Error_Code1 = 1
	}

	[global::ProtoBuf.ProtoContract(Name=@"Result")]
	public enum Result
	{
		[global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value = 0)]
		SUCCESS = 0
	}

	[global::ProtoBuf.ProtoContract(Name=@"RetCode")]
	public enum RetCode
	{
		/// <summary>
		/// RET_OK is 0, the default of the enum, so an unset RetCode field reads as RET_OK.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RET_OK", Value = 0)]
		RET_OK = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"RET_FAIL", Value = 1)]
		RET_FAIL = 1
	}

	[global::ProtoBuf.ProtoContract(Name=@"RetCodeDefine")]
	public enum RetCodeDefine
	{
		[global::ProtoBuf.ProtoEnum(Name=@"RetOk", Value = 0)]
		RetOk = 0
	}
}
