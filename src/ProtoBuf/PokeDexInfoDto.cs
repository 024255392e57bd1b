/*
 * Holds three optional int fields, id, model_index and star, at tags 1 to 3, as a protobuf-net
 * message. Each field is written only when it differs from 0. Unknown tags are kept in the
 * extension object for round trips.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PokeDexInfoDto")]
  public class PokeDexInfoDto : IExtensible
  {
    
    /// <summary>
    /// Tag 1 is encoded as a varint, so small positive ids take one or two bytes.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    /// <summary>
    /// Zero counts as the default and is dropped when writing. An index of 0 and an unset index
    /// decode the same way.
    /// </summary>
    private int _model_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"model_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int model_index
    {
      get { return _model_index; }
      set { _model_index = value; }
    }
    
    private int _star;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
