/*
 * Declares a protobuf-net message wrapping one CombatPropertiesDto, properties_dto, on wire field
 * 1, plus storage for undeclared fields.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCombatPropertiesResponse")]
  public class GetCombatPropertiesResponse : IExtensible
  {
    
    private CombatPropertiesDto _properties_dto;
    private IExtension extensionObject;
    /// <summary>
    /// protobuf-net encodes the value by the CombatPropertiesDto contract and nests the bytes under
    /// tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"properties_dto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CombatPropertiesDto properties_dto
    {
      get { return _properties_dto; }
      set { _properties_dto = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
