/*
 * Requests one page of guild applicants by a start and an end index, both sent as optional
 * protobuf-net integers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildApplyMemberInfoRequest")]
  public class GetGuildApplyMemberInfoRequest : IExtensible
  {
    
    /// <summary>
    /// Tags, not field names or declaration order, fix the wire layout: end_index is tag 1 and
    /// start_index is tag 2, and both omit a value of 0.
    /// </summary>
    private int _end_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"end_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int end_index
    {
      get { return _end_index; }
      set { _end_index = value; }
    }
    
    private int _start_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_index
    {
      get { return _start_index; }
      set { _start_index = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
