/*
 * Sends a bool agreed as field 1 and an integer sender_id as varint field 2, plus an extension
 * object for fields it does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToTeamInvitationRequest")]
  public class ReplyToTeamInvitationRequest : IExtensible
  {
    
    /// <summary>
    /// false is the default and is never written, so an empty payload decodes as agreed false and
    /// sender_id 0.
    /// </summary>
    private bool _agreed;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"agreed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool agreed
    {
      get { return _agreed; }
      set { _agreed = value; }
    }
    
    /// <summary>
    /// A sender_id of 0 is omitted; negative ids cost ten bytes.
    /// </summary>
    private int _sender_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sender_id
    {
      get { return _sender_id; }
      set { _sender_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
