/*
 * Response message returning MailDto entries as repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMailListResponse")]
  public class GetMailListResponse : IExtensible
  {
    
    /// <summary>
    /// Each MailDto is written as its own tag 0x0A record; the readonly list is appended to on
    /// decoding and writes nothing when empty.
    /// </summary>
    private readonly List<MailDto> _mail = new List<MailDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MailDto> mail
    {
      get { return _mail; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
