/*
 * Declares a protobuf-net message carrying one int, new_power, as wire field 1, and keeps any
 * undeclared fields it reads in its extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyPhysicalPowerResponse")]
  public class BuyPhysicalPowerResponse : IExtensible
  {
    
    private int _new_power;
    private IExtension extensionObject;
    /// <summary>
    /// IsRequired means the value is always serialized, 0 included, so the reader sees field 1
    /// every time.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"new_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_power
    {
      get { return _new_power; }
      set { _new_power = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
