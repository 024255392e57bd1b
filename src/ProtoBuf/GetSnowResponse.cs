/*
 * Response message holding a nested SnowActivityDto in field 1 and an integer type in field 2.
 * protobuf-net handles both by tag.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetSnowResponse")]
  public class GetSnowResponse : IExtensible
  {
    
    /// <summary>
    /// Null by default. When null the field is omitted, and on read it stays null if the sender
    /// left it out.
    /// </summary>
    private SnowActivityDto _snow_activity_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"snow_activity_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(SnowActivityDto))]
    public SnowActivityDto snow_activity_info
    {
      get { return _snow_activity_info; }
      set { _snow_activity_info = value; }
    }
    
    /// <summary>
    /// This is tag 2 here, unlike tag 1 for type in the request; tags, not names, decide the wire
    /// layout.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
