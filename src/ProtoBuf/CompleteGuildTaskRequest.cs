/*
 * Protobuf-net request carrying a task id, a list of pet ids and a quick-complete flag. It uses
 * tags 1 to 3, and unknown tags go to the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteGuildTaskRequest")]
  public class CompleteGuildTaskRequest : IExtensible
  {
    
    private int _guild_task_id;
    /// <summary>
    /// Plain varint. A value of 0 matches the DefaultValue and is skipped when writing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_task_id
    {
      get { return _guild_task_id; }
      set { _guild_task_id = value; }
    }
    
    /// <summary>
    /// No setter, so the list exists from construction and deserialising adds items to it. IsPacked
    /// is unset, so each id is written under its own tag 2.
    /// </summary>
    private readonly List<int> _pet_ids = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pet_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> pet_ids
    {
      get { return _pet_ids; }
    }
    
    private bool _quick_complete;
    /// <summary>
    /// A value of false is the default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"quick_complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool quick_complete
    {
      get { return _quick_complete; }
      set { _quick_complete = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
