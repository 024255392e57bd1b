/*
 * Protobuf response returning a single optional integer, score, on tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyCreditItemResponse")]
  public class BuyCreditItemResponse : IExtensible
  {
    
    /// <summary>
    /// A score of zero is left out of the output and is restored as 0 on read, so it looks the same
    /// as no score at all.
    /// </summary>
    private int _score;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
