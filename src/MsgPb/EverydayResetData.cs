/*
 * Carries per-day integer counters, a level, a nested room message and one flag as a protobuf-net
 * message with tags 1 to 7. Every member is a plain get/set field with no logic, so any checking
 * of values falls to whoever reads them.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"EverydayResetData")]
	public class EverydayResetData : IExtensible
	{
		public EverydayResetData() {}
		
		private int _phy_day_used;
		/// <summary>
		/// Tag 1 is a varint, so a value of 3 is written as key byte 0x08 followed by 0x03. A value
		/// equal to the declared default 0 is left out, and a missing field reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"phy_day_used", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int phy_day_used
		{
			get { return _phy_day_used; }
			set { _phy_day_used = value; }
		}

		private int _phy_buy_times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"phy_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int phy_buy_times
		{
			get { return _phy_buy_times; }
			set { _phy_buy_times = value; }
		}

		private int _gold_buy_times;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gold_buy_times
		{
			get { return _gold_buy_times; }
			set { _gold_buy_times = value; }
		}

		private int _gene_buy_times;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gene_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gene_buy_times
		{
			get { return _gene_buy_times; }
			set { _gene_buy_times = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private roomBaseInfo _roomInfo;
		/// <summary>
		/// Stays null when absent. When set, it is written as a length-delimited sub-message under
		/// tag 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"roomInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public roomBaseInfo roomInfo
		{
			get { return _roomInfo; }
			set { _roomInfo = value; }
		}

        private bool _skip_click_gold_tips;
        /// <summary>
        /// A boolean is a varint of 0 or 1. False matches the default, so only true is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"skip_click_gold_tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool skip_click_gold_tips
        {
            get { return _skip_click_gold_tips; }
            set { _skip_click_gold_tips = value; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not know, so they survive a read and are written
        /// back out unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
