/*
 * Protobuf request pairing a pet id (tag 1) with a new name string (tag 2). Both fields are
 * optional on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangePetNameRequest")]
  public class ChangePetNameRequest : IExtensible
  {
    
    /// <summary>
    /// Omitted from the output when zero, because 0 is the declared default.
    /// </summary>
    private int _pet_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    
    /// <summary>
    /// The initializer and the declared default are both the empty string, so an empty name is not
    /// serialized and a request without tag 2 reads back as empty. Setting the property to null is
    /// not prevented here.
    /// </summary>
    private string _pet_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pet_name
    {
      get { return _pet_name; }
      set { _pet_name = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
