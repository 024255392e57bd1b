/*
 * Carries a success flag and a count under tags 1 and 2 of a protobuf-net message; each property
 * only reads or writes its backing field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RealPvpMatchPush")]
  public class RealPvpMatchPush : IExtensible
  {
    
    private bool _is_match_success;
    /// <summary>
    /// true encodes as 08 01; false matches the default and is omitted, so an empty message reads
    /// as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_match_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_match_success
    {
      get { return _is_match_success; }
      set { _is_match_success = value; }
    }
    
    private int _matched_count;
    /// <summary>
    /// Tag 2 with key byte 10; a count of 0 is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"matched_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int matched_count
    {
      get { return _matched_count; }
      set { _matched_count = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
