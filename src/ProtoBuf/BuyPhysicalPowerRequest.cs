/*
 * Declares a protobuf-net message with a single int, spend, on wire field 1, plus storage for any
 * fields this class does not declare.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyPhysicalPowerRequest")]
  public class BuyPhysicalPowerRequest : IExtensible
  {
    
    private int _spend;
    private IExtension extensionObject;
    /// <summary>
    /// Required, so it is written even when 0; a negative value takes ten bytes under
    /// TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"spend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int spend
    {
      get { return _spend; }
      set { _spend = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
