/*
 * Carries the reply to a chat hyperlink lookup as a protobuf-net message with four optional object
 * fields and a result code. Each object has its own tag, so a reply can fill any mix of them.
 * Unset objects stay null and are left off the wire, and the decoded result falls back to OK when
 * tag 3 is absent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetChatHyperLinkInfoResponse")]
  public class GetChatHyperLinkInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Object fields default to null, and protobuf-net writes a tag only when the value is
    /// non-null, so a reader cannot tell a deliberately null object from one never set.
    /// </summary>
    private PetDto _pet;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PetDto))]
    public PetDto pet
    {
      get { return _pet; }
      set { _pet = value; }
    }
    
    private PetSpiritDto _pet_spirit;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pet_spirit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PetSpiritDto))]
    public PetSpiritDto pet_spirit
    {
      get { return _pet_spirit; }
      set { _pet_spirit = value; }
    }
    
    /// <summary>
    /// Starts at OK, and the DefaultValue matches it, so an OK result is not written; a decoder
    /// that sees no tag 3 keeps this initialiser and still reads OK.
    /// </summary>
    private GetChatHyperLinkInfoResponse.Result _result = GetChatHyperLinkInfoResponse.Result.OK;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(GetChatHyperLinkInfoResponse.Result.OK)]
    public GetChatHyperLinkInfoResponse.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    private SignetDto _signet;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"signet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(SignetDto))]
    public SignetDto signet
    {
      get { return _signet; }
      set { _signet = value; }
    }
    
    private TradeItemDto _trade_item;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"trade_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TradeItemDto))]
    public TradeItemDto trade_item
    {
      get { return _trade_item; }
      set { _trade_item = value; }
    }
    
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
      
      /// <summary>
      /// OK is the only member, and since it is also the default, a result left at OK adds no bytes
      /// to the message.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=1)]
      OK = 1
    }
  
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they survive a
    /// decode and re-encode; the helper creates the store lazily, only when createIfMissing is
    /// true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
