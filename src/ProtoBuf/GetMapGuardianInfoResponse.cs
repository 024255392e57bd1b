/*
 * Response message with an int assist_count (field 1) and a repeated MapGuardianDto list (field
 * 2).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMapGuardianInfoResponse")]
  public class GetMapGuardianInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Omitted when 0, so an absent field and a count of 0 read the same.
    /// </summary>
    private int _assist_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"assist_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int assist_count
    {
      get { return _assist_count; }
      set { _assist_count = value; }
    }
    
    /// <summary>
    /// One length-delimited record per guardian, each led by tag byte 0x12; decoding appends to
    /// this readonly list, and an empty list adds no bytes.
    /// </summary>
    private readonly List<MapGuardianDto> _map_guardians = new List<MapGuardianDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"map_guardians", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapGuardianDto> map_guardians
    {
      get { return _map_guardians; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
