/*
 * A response contract pairing an optional byte array, sound (tag 1), with an optional int,
 * sound_id (tag 2).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPrivateChatSoundResponse")]
  public class GetPrivateChatSoundResponse : IExtensible
  {
    
    /// <summary>
    /// Written as a length-delimited field. Null is the default, so a null array is skipped and an
    /// absent field leaves it null. The setter stores the caller's array reference as given.
    /// </summary>
    private byte[] _sound = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] sound
    {
      get { return _sound; }
      set { _sound = value; }
    }
    
    /// <summary>
    /// Varint-encoded. The value 0 is omitted, so an absent tag 2 reads as 0.
    /// </summary>
    private int _sound_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sound_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
