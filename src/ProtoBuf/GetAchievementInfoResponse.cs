/*
 * Returns achievement data as a protobuf-net message with one repeated field, number 1, of
 * AdvancedPvpDto-free AchievementDto entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAchievementInfoResponse")]
  public class GetAchievementInfoResponse : IExtensible
  {
    
    /// <summary>
    /// The list is get-only and created up front, so a reader appends entries into it. An empty
    /// list sends nothing for field 1.
    /// </summary>
    private readonly List<AchievementDto> _achievement = new List<AchievementDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AchievementDto> achievement
    {
      get { return _achievement; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
