/*
 * Sends a single ResponseChallengeActivityType value as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseChallengeActivityRequest")]
  public class ResponseChallengeActivityRequest : IExtensible
  {
    
    /// <summary>
    /// Initialised to and defaulting to AGREE, so an AGREE request serialises to an empty payload
    /// and an empty payload reads back as AGREE.
    /// </summary>
    private ResponseChallengeActivityType _response = ResponseChallengeActivityType.AGREE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(ResponseChallengeActivityType.AGREE)]
    public ResponseChallengeActivityType response
    {
      get { return _response; }
      set { _response = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
