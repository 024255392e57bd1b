/*
 * A response contract wrapping one optional nested PetDto under tag 1, plus extension storage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPetDetailResponse")]
  public class GetPetDetailResponse : IExtensible
  {
    
    /// <summary>
    /// Remains null when tag 1 is absent. Setting it to null means nothing is written for this
    /// field.
    /// </summary>
    private PetDto _pet_dto;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_dto", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PetDto))]
    public PetDto pet_dto
    {
      get { return _pet_dto; }
      set { _pet_dto = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
