/*
 * Push message that wraps one nested box message as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenFallenWelfareBoxPush")]
  public class OpenFallenWelfareBoxPush : IExtensible
  {
    
    /// <summary>
    /// Null by default and omitted when null, so a push without the field leaves this null for the
    /// handler to check.
    /// </summary>
    private FallenWelfareBoxDto _dto;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(FallenWelfareBoxDto))]
    public FallenWelfareBoxDto dto
    {
      get { return _dto; }
      set { _dto = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
