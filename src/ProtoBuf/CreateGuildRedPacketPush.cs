/*
 * Protobuf-net push describing a red packet with four optional fields: create_time and
 * red_packet_id as varint integers at tags 1 and 2, and sender_name and uuid as strings at tags 3
 * and 4. Each field equal to its default (0 or the empty string) is left out when serialising, so
 * a receiver cannot tell an unset field from a default one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateGuildRedPacketPush")]
  public class CreateGuildRedPacketPush : IExtensible
  {
    
    private int _create_time;
    /// <summary>
    /// A 32-bit signed varint. A negative value would be sign-extended to ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int create_time
    {
      get { return _create_time; }
      set { _create_time = value; }
    }
    
    private int _red_packet_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"red_packet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int red_packet_id
    {
      get { return _red_packet_id; }
      set { _red_packet_id = value; }
    }
    
    /// <summary>
    /// The field starts as the empty string, matching the DefaultValue, so a fresh instance writes
    /// nothing for tag 3. Non-empty names are written length-prefixed as UTF-8.
    /// </summary>
    private string _sender_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sender_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sender_name
    {
      get { return _sender_name; }
      set { _sender_name = value; }
    }
    
    /// <summary>
    /// Same rules as sender_name: an empty uuid is skipped, and a missing tag 4 reads back as "".
    /// </summary>
    private string _uuid = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uuid
    {
      get { return _uuid; }
      set { _uuid = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
