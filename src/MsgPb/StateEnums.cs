// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// Each ProtoEnum Value goes on the wire as a varint. Award_State has no member for 0, so
	/// default(Award_State) is 0, which names neither GotReward nor Buyable.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"Award_State")]
	public enum Award_State
	{
		[global::ProtoBuf.ProtoEnum(Name=@"GotReward", Value = 1)]
		GotReward = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"Buyable", Value = 2)]
		Buyable = 2
	}

	[global::ProtoBuf.ProtoContract(Name=@"BUFF_TYPE")]
	public enum BUFF_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"BUFF_HALO", Value = 2)]
		BUFF_HALO = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"BUFF_TALENT", Value = 3)]
		BUFF_TALENT = 3
	}

	/// <summary>
	/// OpenPanelVO.State values as AchievementDataManager compares them with the int State: the same as ModuleState.
	/// </summary>
	public static class DOAInjectModuleState
	{
		/// <summary>
		/// Being const, these need ModuleState.Opend and ModuleState.CLOSED to be compile-time
		/// constants convertible to int, and their values are copied into each use site when that
		/// code is compiled.
		/// </summary>
		public const int OPENED = global::ModuleState.Opend;
		public const int CLOSED = global::ModuleState.CLOSED;
	}

	[global::ProtoBuf.ProtoContract(Name=@"EEffectIdType")]
	public enum EEffectIdType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"AUDIO_UI_GUILD_CLICK_BTN", Value = 1)]
		AUDIO_UI_GUILD_CLICK_BTN = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"UIClosePanel", Value = 2)]
		UIClosePanel = 2
	}

	[global::ProtoBuf.ProtoContract(Name=@"EFormatMode")]
	public enum EFormatMode
	{
		[global::ProtoBuf.ProtoEnum(Name=@"FORMAT_MODE_TTS", Value = 1)]
		FORMAT_MODE_TTS = 1
	}

	[global::ProtoBuf.ProtoContract(Name=@"ETargetCellState")]
	public enum ETargetCellState
	{
		/// <summary>
		/// Get and CanGet use 1 and 2, the same numbers as Award_State's members, but as separate
		/// enum types they convert to each other only by explicit cast.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Get", Value = 1)]
		Get = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CanGet", Value = 2)]
		CanGet = 2
	}

	[global::ProtoBuf.ProtoContract(Name=@"GeneBigState")]
	public enum GeneBigState
	{
		[global::ProtoBuf.ProtoEnum(Name=@"GeneBigState_Open", Value = 1)]
		GeneBigState_Open = 1
	}

	/// <summary>
	/// WHITE is 0, the default of the enum type, so a fresh ItemQuality variable already reads as
	/// WHITE.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ItemQuality")]
	public enum ItemQuality
	{
		[global::ProtoBuf.ProtoEnum(Name=@"WHITE", Value = 0)]
		WHITE = 0
	}

	/// <summary>OpenPanelVO.State values as DOAUIPanelManager sets them: 0 closed, 1 shown.</summary>
	public static class PanelViewState
	{
		/// <summary>
		/// Plain int constants with no ProtoContract, so protobuf-net maps no names here; each use
		/// compiles to the literal 0 or 1.
		/// </summary>
		public const int Close = 0;
		public const int PVS_Shown = 1;
	}

	[global::ProtoBuf.ProtoContract(Name=@"POINT_TYPE")]
	public enum POINT_TYPE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"POINT_SKILL", Value = 1)]
		POINT_SKILL = 1
	}

	[global::ProtoBuf.ProtoContract(Name=@"RankType")]
	public enum RankType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"CONSORTIA_BATTLE_SCORE", Value = 1)]
		CONSORTIA_BATTLE_SCORE = 1
	}

	[global::ProtoBuf.ProtoContract(Name=@"SevenSignedState")]
	public enum SevenSignedState
	{
		[global::ProtoBuf.ProtoEnum(Name=@"UN_SIGN", Value = 1)]
		UN_SIGN = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CAN_SIGN", Value = 2)]
		CAN_SIGN = 2
	}

	[global::ProtoBuf.ProtoContract(Name=@"TaskState")]
	public enum TaskState
	{
		/// <summary>
		/// Success takes 0, the default of the enum type, so an unassigned TaskState field reads as
		/// Success rather than Finished.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Success", Value = 0)]
		Success = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"Finished", Value = 1)]
		Finished = 1
	}
}
