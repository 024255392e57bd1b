/*
 * Response message with three optional ints, my_credits, my_rank and my_stamina (fields 1 to 3),
 * followed by a repeated LadderRivalDto list in field 4. The ints are varints omitted at 0, and
 * the list is written one record per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetLadderRivalListResponse")]
  public class GetLadderRivalListResponse : IExtensible
  {
    
    /// <summary>
    /// A reply with no field 1 leaves my_credits at 0, the same as an explicit 0.
    /// </summary>
    private int _my_credits;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_credits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_credits
    {
      get { return _my_credits; }
      set { _my_credits = value; }
    }
    
    private int _my_rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }
    
    /// <summary>
    /// Tag byte 0x18; negative values are legal but cost ten varint bytes.
    /// </summary>
    private int _my_stamina;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"my_stamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_stamina
    {
      get { return _my_stamina; }
      set { _my_stamina = value; }
    }
    
    /// <summary>
    /// Tag byte 0x22 precedes each element's length and body, and decoding appends.
    /// </summary>
    private readonly List<LadderRivalDto> _rival = new List<LadderRivalDto>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rival", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<LadderRivalDto> rival
    {
      get { return _rival; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
