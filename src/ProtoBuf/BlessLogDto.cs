/*
 * Carries one protobuf record of a name and two integers. All three are required, so each is
 * written on every serialization regardless of its value.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"BlessLogDto")]
  public class BlessLogDto : IExtensible
  {
    
    /// <summary>
    /// There is no initializer, so name is null until it is assigned or read from the wire.
    /// </summary>
    private string _name;
    [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    
    private int _get_num;
    [ProtoMember(2, IsRequired = true, Name=@"get_num", DataFormat = DataFormat.TwosComplement)]
    public int get_num
    {
      get { return _get_num; }
      set { _get_num = value; }
    }
    
    private int _cost;
    [ProtoMember(3, IsRequired = true, Name=@"cost", DataFormat = DataFormat.TwosComplement)]
    public int cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
