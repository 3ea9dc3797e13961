/*
 * Request message holding three ints, id, grid_id and hero_id, at tags 1 to 3 and nothing else.
 * Each is optional with default 0, so protobuf-net omits any that are 0 and a decoder fills them
 * in as 0.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAlbumHeroLeave")]
  public class ReqAlbumHeroLeave : global::ProtoBuf.IExtensible
  {
    
    private int _id;
    private int _grid_id;
    private int _hero_id;
    private global::ProtoBuf.IExtension extensionObject;

    public ReqAlbumHeroLeave() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// grid_id and hero_id are independent fields; this class checks no relation between them or to
    /// id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"grid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int grid_id
    {
      get { return _grid_id; }
      set { _grid_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
