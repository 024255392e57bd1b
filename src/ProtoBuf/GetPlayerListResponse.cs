/*
 * A response contract pairing a repeated PlayerInfo list (tag 1) with an optional int version_num
 * (tag 2).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPlayerListResponse")]
  public class GetPlayerListResponse : IExtensible
  {
    
    /// <summary>
    /// Getter-only and never null. Decoding adds PlayerInfo entries to this existing list.
    /// </summary>
    private readonly List<PlayerInfo> _player = new List<PlayerInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerInfo> player
    {
      get { return _player; }
    }
    
    /// <summary>
    /// A TwosComplement varint. A value of 0 equals the default and is left off the wire, so the
    /// receiver cannot tell it from an absent field.
    /// </summary>
    private int _version_num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int version_num
    {
      get { return _version_num; }
      set { _version_num = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
