/*
 * Response message returning AutoGraghDto entries as repeated field 1, autograph.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMomentsAutograghResponse")]
  public class GetMomentsAutograghResponse : IExtensible
  {
    
    /// <summary>
    /// Readonly and getter-only, so decoding adds one AutoGraghDto per length-delimited record to
    /// this list; zero entries write zero bytes.
    /// </summary>
    private readonly List<AutoGraghDto> _autograph = new List<AutoGraghDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"autograph", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AutoGraghDto> autograph
    {
      get { return _autograph; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
