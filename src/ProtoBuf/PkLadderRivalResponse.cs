/*
 * Response message holding a nested combat message (field 1) and a bool (field 2). It uses the
 * same combat message type as PkDailyChallengeResponse.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PkLadderRivalResponse")]
  public class PkLadderRivalResponse : IExtensible
  {
    
    /// <summary>
    /// Null when field 1 is absent. Nothing in this class ties it to ok, so check it separately.
    /// </summary>
    private CombatDto _combat;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CombatDto))]
    public CombatDto combat
    {
      get { return _combat; }
      set { _combat = value; }
    }
    
    /// <summary>
    /// False is the default and is not written, so a reply without field 2 reads as false.
    /// </summary>
    private bool _ok;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ok
    {
      get { return _ok; }
      set { _ok = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
