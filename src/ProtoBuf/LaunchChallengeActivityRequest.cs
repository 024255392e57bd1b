/*
 * Protobuf-net message carrying activity_id, challeng_type and difficulty as integer fields 1 to
 * 3, matching LaunchChallengeActivityPush field for field. Each is an optional plain varint; a
 * zero value equals the declared default and is omitted, so a negative value is the costliest at
 * ten bytes. Unknown wire fields are kept in the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LaunchChallengeActivityRequest")]
  public class LaunchChallengeActivityRequest : IExtensible
  {
    
    private int _activity_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    
    /// <summary>
    /// Name is spelled challeng_type both here and in the wire Name, so the two must be changed
    /// together to stay consistent.
    /// </summary>
    private int _challeng_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"challeng_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int challeng_type
    {
      get { return _challeng_type; }
      set { _challeng_type = value; }
    }
    
    private int _difficulty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int difficulty
    {
      get { return _difficulty; }
      set { _difficulty = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
