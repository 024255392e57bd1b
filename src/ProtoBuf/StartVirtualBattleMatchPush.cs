/*
 * Protobuf-net message with an int error code, a bool match flag and a repeated string list,
 * names. An error of 0 and a match of false are defaults and are omitted, so both read back as 0
 * and false when absent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartVirtualBattleMatchPush")]
  public class StartVirtualBattleMatchPush : IExtensible
  {
    
    private int _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int error
    {
      get { return _error; }
      set { _error = value; }
    }
    
    private bool _match;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"match", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool match
    {
      get { return _match; }
      set { _match = value; }
    }
    
    /// <summary>
    /// Each string is written as its own UTF-8, length-delimited tag-3 entry. The list is never
    /// null, and the serializer only appends to it.
    /// </summary>
    private readonly List<string> _names = new List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> names
    {
      get { return _names; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
