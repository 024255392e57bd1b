/*
 * Returns an advanced PvP ranking as protobuf-net fields 1 to 3: the caller's rank, a list of
 * ranked AdvancedPvpDto entries and a type value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAdvancedPvpRankResponse")]
  public class GetAdvancedPvpRankResponse : IExtensible
  {
    
    private int _my_rank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }
    
    /// <summary>
    /// This list is get-only and filled by appending during deserialization. Each entry becomes its
    /// own field-2 record, and an empty list writes none.
    /// </summary>
    private readonly List<AdvancedPvpDto> _ranks = new List<AdvancedPvpDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AdvancedPvpDto> ranks
    {
      get { return _ranks; }
    }
    
    /// <summary>
    /// The request carries type as field 1, but here it is field 3. Renumbering either field would
    /// break decoding by the other side.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
