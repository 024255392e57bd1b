/*
 * Holds one protobuf record: a repeated list of ids plus five required integers, each bound to a
 * fixed wire tag through ProtoMember. protobuf-net reads and writes the public properties. Fields
 * the contract does not declare are kept in the extension object, so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"BeastDto")]
  public class BeastDto : IExtensible
  {
    
    /// <summary>
    /// The list is readonly and has no setter, so deserialization appends into this same list. An
    /// absent field 1 leaves it empty. Elements are written one field each, because IsPacked is not
    /// set.
    /// </summary>
    private readonly List<int> _opened_beast_id = new List<int>();
    [ProtoMember(1, Name=@"opened_beast_id", DataFormat = DataFormat.TwosComplement)]
    public List<int> opened_beast_id
    {
      get { return _opened_beast_id; }
    }
    
    private int _front_beast_id;
    /// <summary>
    /// IsRequired puts the value on the wire even when it is 0. TwosComplement is plain varint, so
    /// a negative value costs ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"front_beast_id", DataFormat = DataFormat.TwosComplement)]
    public int front_beast_id
    {
      get { return _front_beast_id; }
      set { _front_beast_id = value; }
    }
    
    private int _mood;
    [ProtoMember(3, IsRequired = true, Name=@"mood", DataFormat = DataFormat.TwosComplement)]
    public int mood
    {
      get { return _mood; }
      set { _mood = value; }
    }
    
    private int _mood_level;
    [ProtoMember(4, IsRequired = true, Name=@"mood_level", DataFormat = DataFormat.TwosComplement)]
    public int mood_level
    {
      get { return _mood_level; }
      set { _mood_level = value; }
    }
    
    private int _soul;
    [ProtoMember(5, IsRequired = true, Name=@"soul", DataFormat = DataFormat.TwosComplement)]
    public int soul
    {
      get { return _soul; }
      set { _soul = value; }
    }
    
    private int _soul_level;
    [ProtoMember(6, IsRequired = true, Name=@"soul_level", DataFormat = DataFormat.TwosComplement)]
    public int soul_level
    {
      get { return _soul_level; }
      set { _soul_level = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
