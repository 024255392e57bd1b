/*
 * Pairs a condition type with a list of integer values as a protobuf-net message. A type equal to
 * TEAM_MATCH_MAP_GUARDIAN matches the declared default and is omitted when writing, so a reader
 * gets that value back whenever tag 1 is absent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamMatchConditionDto")]
  public class TeamMatchConditionDto : IExtensible
  {
    
    private TeamMatchConditionType _type = TeamMatchConditionType.TEAM_MATCH_MAP_GUARDIAN;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(TeamMatchConditionType.TEAM_MATCH_MAP_GUARDIAN)]
    public TeamMatchConditionType type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    /// <summary>
    /// Each value is written as a separate varint entry under tag 2; the list is never replaced,
    /// only filled.
    /// </summary>
    private readonly List<int> _value = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> value
    {
      get { return _value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
