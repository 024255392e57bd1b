/*
 * Request message naming a config id (field 1) and an operation enum (field 2). Both are optional
 * and are skipped when equal to their defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OperateTeamGuardianRequest")]
  public class OperateTeamGuardianRequest : IExtensible
  {
    
    /// <summary>
    /// Sent as a varint; 0 is the default and is not sent.
    /// </summary>
    private int _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cfg_id
    {
      get { return _cfg_id; }
      set { _cfg_id = value; }
    }
    
    /// <summary>
    /// Defaults to OPEN in both the initializer and DefaultValue. An OPEN request therefore carries
    /// only the id, and a request with no field 2 decodes as OPEN.
    /// </summary>
    private TeamGuardianOperationType _operation_type = TeamGuardianOperationType.OPEN;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operation_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(TeamGuardianOperationType.OPEN)]
    public TeamGuardianOperationType operation_type
    {
      get { return _operation_type; }
      set { _operation_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
