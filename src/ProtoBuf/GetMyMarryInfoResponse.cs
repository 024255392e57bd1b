/*
 * A response contract with a repeated MarryPlayerDto list, a flag, three ints and one nested
 * MarryPlayerDto, tagged 1 to 6. The optional scalars carry DefaultValue attributes. A value equal
 * to its default is left off the wire and reads back as that default. For example, a marry_id of 0
 * is not sent, and a missing field 3 decodes to 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMyMarryInfoResponse")]
  public class GetMyMarryInfoResponse : IExtensible
  {
    
    /// <summary>
    /// This list is never null. Merging data into an existing instance appends to the items already
    /// here instead of replacing them.
    /// </summary>
    private readonly List<MarryPlayerDto> _invite_list = new List<MarryPlayerDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"invite_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarryPlayerDto> invite_list
    {
      get { return _invite_list; }
    }
    
    /// <summary>
    /// The default is false, so false is not written and an absent field decodes as false. The
    /// receiver cannot tell the two apart.
    /// </summary>
    private bool _is_main_player;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_main_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_main_player
    {
      get { return _is_main_player; }
      set { _is_main_player = value; }
    }
    
    /// <summary>
    /// marry_id, marry_scope and marry_state are TwosComplement varints. Small positive values take
    /// one or two bytes, but a negative value such as -1 takes ten bytes.
    /// </summary>
    private int _marry_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"marry_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marry_id
    {
      get { return _marry_id; }
      set { _marry_id = value; }
    }
    
    private int _marry_scope;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"marry_scope", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marry_scope
    {
      get { return _marry_scope; }
      set { _marry_scope = value; }
    }
    
    private int _marry_state;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"marry_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marry_state
    {
      get { return _marry_state; }
      set { _marry_state = value; }
    }
    
    /// <summary>
    /// This nested message stays null when field 6 is absent, so callers must check it before
    /// reading its members.
    /// </summary>
    private MarryPlayerDto _other_info;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"other_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(MarryPlayerDto))]
    public MarryPlayerDto other_info
    {
      get { return _other_info; }
      set { _other_info = value; }
    }
  
    /// <summary>
    /// Stores fields this class does not declare. It is passed by ref so the helper can create it
    /// and assign it here when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
