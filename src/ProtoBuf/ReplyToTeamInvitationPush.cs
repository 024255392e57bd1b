/*
 * Pairs a bool agreed on field 1 with a nested TeamOpPlayerDto message on field 2, plus an
 * extension object for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyToTeamInvitationPush")]
  public class ReplyToTeamInvitationPush : IExtensible
  {
    
    /// <summary>
    /// Only true is written, since false equals the DefaultValue.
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
    /// Starts null and its DefaultValue is null, so a message without field 2 leaves player null
    /// and readers must check before use; a non-null value is written as an embedded
    /// length-prefixed message.
    /// </summary>
    private TeamOpPlayerDto _player;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TeamOpPlayerDto))]
    public TeamOpPlayerDto player
    {
      get { return _player; }
      set { _player = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
