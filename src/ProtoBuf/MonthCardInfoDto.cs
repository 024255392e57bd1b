/*
 * Wraps a day count and a sign flag as a two-field protobuf message; both are required, so 0 and
 * false are still written, costing 2 bytes each.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"MonthCardInfoDto")]
  public class MonthCardInfoDto : IExtensible
  {
    private int _day;
    private bool _sign;
    private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        /// <summary>
        /// A bool is encoded as a one-byte varint, 0 or 1.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"sign", DataFormat = DataFormat.Default)]
        public bool sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
