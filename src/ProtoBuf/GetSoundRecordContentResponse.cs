/*
 * Response message returning an integer player_id in field 1 and a byte array, sound_record, in
 * field 2. This class holds the bytes as received and does not parse them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetSoundRecordContentResponse")]
  public class GetSoundRecordContentResponse : IExtensible
  {
    
    private int _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    
    /// <summary>
    /// Null by default and left off the wire while null. The bytes travel as one length-delimited
    /// field, and nothing here checks their size or format.
    /// </summary>
    private byte[] _sound_record = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sound_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
