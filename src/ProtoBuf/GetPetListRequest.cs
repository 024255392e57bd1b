/*
 * A request contract with a single optional enum field, list_type, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPetListRequest")]
  public class GetPetListRequest : IExtensible
  {
    
    /// <summary>
    /// The field is initialised to PetListType.ALL to match its DefaultValue. When it is ALL,
    /// nothing is written, and an absent field decodes back to ALL.
    /// </summary>
    private PetListType _list_type = PetListType.ALL;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"list_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(PetListType.ALL)]
    public PetListType list_type
    {
      get { return _list_type; }
      set { _list_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
