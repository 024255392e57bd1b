/*
 * Returns two ints, new_mood_level at tag 1 and new_mood_value at tag 2, as a protobuf-net
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PleaseBeastResponse")]
  public class PleaseBeastResponse : IExtensible
  {
    
    /// <summary>
    /// When either value is 0 it is omitted from the wire. A reader cannot tell a sent 0 from an
    /// absent field; both come back as 0.
    /// </summary>
    private int _new_mood_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_mood_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_mood_level
    {
      get { return _new_mood_level; }
      set { _new_mood_level = value; }
    }
    
    private int _new_mood_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_mood_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_mood_value
    {
      get { return _new_mood_value; }
      set { _new_mood_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
