/*
 * Request message with two optional integers, position (field 1) and typeid (field 2). Each is
 * encoded as a varint and omitted when it is zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenFallenWelfareBoxRequest")]
  public class OpenFallenWelfareBoxRequest : IExtensible
  {
    
    /// <summary>
    /// A value of zero cannot be told apart from not set, since both decode to 0.
    /// </summary>
    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    
    /// <summary>
    /// Field 2. As with position, a negative value would take the full ten-byte varint.
    /// </summary>
    private int _typeid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"typeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int typeid
    {
      get { return _typeid; }
      set { _typeid = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
