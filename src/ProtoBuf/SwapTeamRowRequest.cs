/*
 * Protobuf-net request with two optional varint ints, row1 under tag 1 and row2 under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SwapTeamRowRequest")]
  public class SwapTeamRowRequest : IExtensible
  {
    
    private int _row1;
    /// <summary>
    /// 0 matches the DefaultValue and is omitted, so row1 = 0 with row2 = 3 encodes as just 10 03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"row1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int row1
    {
      get { return _row1; }
      set { _row1 = value; }
    }
    
    private int _row2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"row2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int row2
    {
      get { return _row2; }
      set { _row2 = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
