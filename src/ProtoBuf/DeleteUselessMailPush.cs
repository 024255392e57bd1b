/*
 * Protobuf-net push carrying a repeated list of mail ids at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeleteUselessMailPush")]
  public class DeleteUselessMailPush : IExtensible
  {
    
    private readonly List<int> _mail_id = new List<int>();
    /// <summary>
    /// The list exists from construction and has no setter, so deserialising appends. IsPacked is
    /// unset, so each id is written under its own tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> mail_id
    {
      get { return _mail_id; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
