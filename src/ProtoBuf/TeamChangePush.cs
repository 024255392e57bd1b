/*
 * Protobuf-net message with a bool formation_change under tag 1 and two optional varint ints,
 * member_id under tag 2 and member_new_level under tag 3. Each field is left off the wire when it
 * equals its default of false or 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamChangePush")]
  public class TeamChangePush : IExtensible
  {
    
    /// <summary>
    /// For example, formation_change = true, member_id = 7 and member_new_level = 0 encode as 08 01
    /// 10 07, with tag 3 dropped and read back as 0.
    /// </summary>
    private bool _formation_change;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formation_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool formation_change
    {
      get { return _formation_change; }
      set { _formation_change = value; }
    }
    
    private int _member_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int member_id
    {
      get { return _member_id; }
      set { _member_id = value; }
    }
    
    private int _member_new_level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"member_new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int member_new_level
    {
      get { return _member_new_level; }
      set { _member_new_level = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
