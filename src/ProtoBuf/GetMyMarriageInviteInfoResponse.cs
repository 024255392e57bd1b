/*
 * A response contract with one repeated field, invite_list, under tag 1, holding MarryOrderDto
 * entries. Undeclared fields go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMyMarriageInviteInfoResponse")]
  public class GetMyMarriageInviteInfoResponse : IExtensible
  {
    
    /// <summary>
    /// There is no setter and the list is created inline, so it is never null. protobuf-net adds
    /// decoded items to this list, which starts out empty.
    /// </summary>
    private readonly List<MarryOrderDto> _invite_list = new List<MarryOrderDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"invite_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarryOrderDto> invite_list
    {
      get { return _invite_list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
