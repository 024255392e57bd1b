/*
 * A response contract with a single repeated RechargeActivityDto field under tag 1, plus extension
 * storage for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetOpenRechargeActivitiesResponse")]
  public class GetOpenRechargeActivitiesResponse : IExtensible
  {
    
    /// <summary>
    /// The binary encoding keys on tag 1. The member name acitivity is used only by name-based
    /// mapping. The list is getter-only and never null.
    /// </summary>
    private readonly List<RechargeActivityDto> _acitivity = new List<RechargeActivityDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"acitivity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RechargeActivityDto> acitivity
    {
      get { return _acitivity; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
