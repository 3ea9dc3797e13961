/*
 * Protobuf-net wire enum of chat model ids with sparse values from 1 to 1000. The numbers are not
 * contiguous: 10 through 14, 17 and 28 through 33 have no member, so the values cannot be treated
 * as array indices or walked as a range. Each attribute Value must equal the C# value beside it,
 * because the number, not the name, is what the wire carries.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"ChatModelId")]
	public enum ChatModelId
	{
		/// <summary>
		/// No member is 0, so default(ChatModelId) or an unassigned field holds a value that names
		/// none of these members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ChouKa4star", Value = 1)]
		ChouKa4star = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"FRAG_HERO_SEGMENT", Value = 2)]
		FRAG_HERO_SEGMENT = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"HERO_STAR_UP", Value = 3)]
		HERO_STAR_UP = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"ARENA_RANK_TOP", Value = 4)]
		ARENA_RANK_TOP = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"AWARD_UPSTAR", Value = 5)]
		AWARD_UPSTAR = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"BOOK_UPSTAR", Value = 6)]
		BOOK_UPSTAR = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"EQUIP_UPSTAR", Value = 7)]
		EQUIP_UPSTAR = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"GET_EXCLUSIVE_EQUIP", Value = 8)]
		GET_EXCLUSIVE_EQUIP = 8,
		[global::ProtoBuf.ProtoEnum(Name = @"CLIMB_PASS30", Value = 9)]
		CLIMB_PASS30 = 9,
		[global::ProtoBuf.ProtoEnum(Name = @"CONSORTIA_RECRUIT", Value = 15)]
		CONSORTIA_RECRUIT = 15,
		[global::ProtoBuf.ProtoEnum(Name = @"CONSORTIA_RECRUIT_CUSTOM", Value = 16)]
		CONSORTIA_RECRUIT_CUSTOM = 16,
		[global::ProtoBuf.ProtoEnum(Name = @"NORMAL_CHAPTER6", Value = 18)]
		NORMAL_CHAPTER6 = 18,
		[global::ProtoBuf.ProtoEnum(Name = @"ELITE_CHAPTER6", Value = 19)]
		ELITE_CHAPTER6 = 19,
		[global::ProtoBuf.ProtoEnum(Name = @"LADDER_SIGN_WILL_OVER", Value = 20)]
		LADDER_SIGN_WILL_OVER = 20,
		[global::ProtoBuf.ProtoEnum(Name = @"LADDER_IS_BEG", Value = 21)]
		LADDER_IS_BEG = 21,
		[global::ProtoBuf.ProtoEnum(Name = @"LADDER_TOP8_OCCUR", Value = 22)]
		LADDER_TOP8_OCCUR = 22,
		[global::ProtoBuf.ProtoEnum(Name = @"LADDER_IS_END", Value = 23)]
		LADDER_IS_END = 23,
		[global::ProtoBuf.ProtoEnum(Name = @"CONSORTIA_ALTER_NOTICE", Value = 24)]
		CONSORTIA_ALTER_NOTICE = 24,
		[global::ProtoBuf.ProtoEnum(Name = @"CONSORTIA_LV_UP", Value = 25)]
		CONSORTIA_LV_UP = 25,
		[global::ProtoBuf.ProtoEnum(Name = @"WORLD_CONSORTIA_LV_UP", Value = 26)]
		WORLD_CONSORTIA_LV_UP = 26,
		[global::ProtoBuf.ProtoEnum(Name = @"VIP_AWARD_REBATE", Value = 27)]
		VIP_AWARD_REBATE = 27,
		[global::ProtoBuf.ProtoEnum(Name = @"STARSTONE_CK", Value = 34)]
		STARSTONE_CK = 34,
		[global::ProtoBuf.ProtoEnum(Name = @"OPEN_BOX_COMMON", Value = 35)]
		OPEN_BOX_COMMON = 35,
		[global::ProtoBuf.ProtoEnum(Name = @"OPEN_BOX_RARE", Value = 36)]
		OPEN_BOX_RARE = 36,
		/// <summary>
		/// GM_SYSTEM_BROADCAST stands far apart at 1000, well above the next highest, OPEN_BOX_RARE
		/// at 36.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"GM_SYSTEM_BROADCAST", Value = 1000)]
		GM_SYSTEM_BROADCAST = 1000
	}
}
