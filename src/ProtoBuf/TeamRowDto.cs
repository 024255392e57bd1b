/*
 * Groups two TeamCellDto values as a protobuf-net message under tags 1 and 2. Each cell defaults
 * to null and is written as a nested length-prefixed message only when set. A row read back may
 * therefore have either cell null, and code reading it has to check.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamRowDto")]
  public class TeamRowDto : IExtensible
  {
    
    private TeamCellDto _cell1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cell1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TeamCellDto))]
    public TeamCellDto cell1
    {
      get { return _cell1; }
      set { _cell1 = value; }
    }
    
    private TeamCellDto _cell2;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cell2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(TeamCellDto))]
    public TeamCellDto cell2
    {
      get { return _cell2; }
      set { _cell2 = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
