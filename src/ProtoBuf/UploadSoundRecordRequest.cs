/*
 * Carries sound_record as raw bytes under tag 1 of a protobuf-net message, written length-prefixed
 * with a varint byte count. It defaults to null and is left out while null, so a request read
 * without tag 1 has sound_record null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UploadSoundRecordRequest")]
  public class UploadSoundRecordRequest : IExtensible
  {
    
    private byte[] _sound_record = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sound_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] sound_record
    {
      get { return _sound_record; }
      set { _sound_record = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
