/*
 * Response message with one repeated int list and seven optional int fields, numbered 1 to 8.
 * Every int uses varint (TwosComplement) encoding, so small non-negative values cost one byte and
 * negatives cost ten. Each scalar left at 0 is omitted when writing, and a missing field reads
 * back as 0, so a receiver cannot tell the two apart. Fields not declared here are kept through
 * the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGuildTaskInfoResponse")]
  public class GetGuildTaskInfoResponse : IExtensible
  {
    
    /// <summary>
    /// Not marked packed, so each int goes out as its own tag 0x08 plus a varint; for example the
    /// values 3 and 7 encode as 08 03 08 07. Decoding appends to this list.
    /// </summary>
    private readonly List<int> _guild_count_reward = new List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"guild_count_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> guild_count_reward
    {
      get { return _guild_count_reward; }
    }
    
    private int _guild_star;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_star
    {
      get { return _guild_star; }
      set { _guild_star = value; }
    }
    
    private int _guild_status;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_status
    {
      get { return _guild_status; }
      set { _guild_status = value; }
    }
    
    private int _guild_task_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guild_task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_task_id
    {
      get { return _guild_task_id; }
      set { _guild_task_id = value; }
    }
    
    /// <summary>
    /// Tag byte 0x28 (field 5 shifted left three bits, wire type 0); like the other ints here, 0 is
    /// not written.
    /// </summary>
    private int _refresh_countdown;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refresh_countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refresh_countdown
    {
      get { return _refresh_countdown; }
      set { _refresh_countdown = value; }
    }
    
    private int _task_difficult;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"task_difficult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int task_difficult
    {
      get { return _task_difficult; }
      set { _task_difficult = value; }
    }
    
    private int _task_progress;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"task_progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int task_progress
    {
      get { return _task_progress; }
      set { _task_progress = value; }
    }
    
    /// <summary>
    /// Field 8 needs tag byte 0x40, still a single byte because field numbers up to 15 fit in one.
    /// </summary>
    private int _weekly_finished_count;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"weekly_finished_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weekly_finished_count
    {
      get { return _weekly_finished_count; }
      set { _weekly_finished_count = value; }
    }
  
    /// <summary>
    /// Holds fields present in incoming data but not declared above, so they can be written back
    /// unchanged.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
