/*
 * Carries a flag and two integers under tags 1 to 3 of a protobuf-net message. false and 0 equal
 * the declared defaults, so they are not written and read back as the same values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RealPvpInfoDto")]
  public class RealPvpInfoDto : IExtensible
  {
    
    private bool _is_in_front;
    /// <summary>
    /// A bool is sent as a one-byte varint after key byte 08: true gives 08 01, and false gives
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_in_front", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_in_front
    {
      get { return _is_in_front; }
      set { _is_in_front = value; }
    }
    
    private int _left_match_count;
    /// <summary>
    /// Signed varint under tag 2, so a negative count would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_match_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_match_count
    {
      get { return _left_match_count; }
      set { _left_match_count = value; }
    }
    
    private int _pet_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
