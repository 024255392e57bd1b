/*
 * Carries a team as a protobuf-net message: two integer ids under tags 1 and 2 and a repeated list
 * of TeamRowDto under tag 3. An id equal to its default of 0 is left out when writing. Fields the
 * contract does not define are kept in the extension object, so they are written back out
 * unchanged.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamDto")]
  public class TeamDto : IExtensible
  {
    
    private int _hunt_lib_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hunt_lib_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hunt_lib_id
    {
      get { return _hunt_lib_id; }
      set { _hunt_lib_id = value; }
    }
    
    private int _leader_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leader_id
    {
      get { return _leader_id; }
      set { _leader_id = value; }
    }
    
    /// <summary>
    /// Has only a getter, so the serializer appends decoded rows to this existing list; reading
    /// into a reused instance adds to whatever rows it already holds.
    /// </summary>
    private readonly List<TeamRowDto> _row = new List<TeamRowDto>();
    [global::ProtoBuf.ProtoMember(3, Name=@"row", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TeamRowDto> row
    {
      get { return _row; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
