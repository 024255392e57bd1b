/*
 * Two protobuf-net codes for an item's use state; 0, the default, is ITEMSTATE_NO_USE.
 */
using ProtoBuf;

namespace ProtoBuf
{
  [ProtoContract(Name = @"ItemState")]
  public enum ItemState
  {
    [ProtoEnum(Name = @"ITEMSTATE_NO_USE", Value = 0)] ITEMSTATE_NO_USE = 0,
    [ProtoEnum(Name = @"ITEMSTATE_IN_USE", Value = 1)] ITEMSTATE_IN_USE = 1
  }
}
