/*
 * Protobuf-net message with one enum field, inspire_boss_type, as field 1, plus an extension slot
 * for unknown wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InspireBossRequest")]
  public class InspireBossRequest : IExtensible
  {
    
    /// <summary>
    /// Initializer and DefaultValue name the same member, INSPIRE_BOSS_NONE, so that value is
    /// omitted when writing and comes back when the field is absent on read.
    /// </summary>
    private InspireBossType _inspire_boss_type = InspireBossType.INSPIRE_BOSS_NONE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inspire_boss_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(InspireBossType.INSPIRE_BOSS_NONE)]
    public InspireBossType inspire_boss_type
    {
      get { return _inspire_boss_type; }
      set { _inspire_boss_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
