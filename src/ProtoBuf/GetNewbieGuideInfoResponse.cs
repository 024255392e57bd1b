/*
 * A response contract carrying one repeated int field, no_complete_cfg_id, under tag 1, plus the
 * usual extension storage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetNewbieGuideInfoResponse")]
  public class GetNewbieGuideInfoResponse : IExtensible
  {
    
    /// <summary>
    /// IsPacked is not set, so each int is written as its own tag-1 varint. An empty list writes
    /// nothing, and a decoded list may contain duplicates exactly as sent.
    /// </summary>
    private readonly List<int> _no_complete_cfg_id = new List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"no_complete_cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> no_complete_cfg_id
    {
      get { return _no_complete_cfg_id; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
