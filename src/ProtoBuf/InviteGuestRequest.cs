/*
 * Protobuf-net message with one integer, be_invited_id, as field 1, plus an extension slot for
 * unknown wire fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InviteGuestRequest")]
  public class InviteGuestRequest : IExtensible
  {
    
    private int _be_invited_id;
    /// <summary>
    /// Plain varint encoding; zero matches the default and is omitted, so a reader cannot tell zero
    /// from not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"be_invited_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int be_invited_id
    {
      get { return _be_invited_id; }
      set { _be_invited_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
