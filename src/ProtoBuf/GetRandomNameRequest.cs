/*
 * A request contract with one optional bool, male, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRandomNameRequest")]
  public class GetRandomNameRequest : IExtensible
  {
    
    /// <summary>
    /// The default is false, so only true goes on the wire. An absent field decodes as false.
    /// </summary>
    private bool _male;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"male", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool male
    {
      get { return _male; }
      set { _male = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
