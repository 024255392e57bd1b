/*
 * A response contract with one repeated PkLogDto field, log, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPkLogListResponse")]
  public class GetPkLogListResponse : IExtensible
  {
    
    /// <summary>
    /// Never null and initially empty. Entries are appended as they are decoded.
    /// </summary>
    private readonly List<PkLogDto> _log = new List<PkLogDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PkLogDto> log
    {
      get { return _log; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
