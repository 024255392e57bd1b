/*
 * A request contract with a single optional varint int, sound_id, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPrivateChatSoundRequest")]
  public class GetPrivateChatSoundRequest : IExtensible
  {
    
    /// <summary>
    /// A sound_id of 0 matches the default and is not serialized.
    /// </summary>
    private int _sound_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sound_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sound_id
    {
      get { return _sound_id; }
      set { _sound_id = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
