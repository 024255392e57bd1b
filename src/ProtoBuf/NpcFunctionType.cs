using ProtoBuf;

namespace ProtoBuf
{
  /// <summary>
  /// NPC function types (NpcCfg.Type). 3 is a number that the other types in QDialogUIController (1, 2, 4, 6-9, 11, 12) leave free.
  /// </summary>
  [ProtoContract(Name = @"NpcFunctionType")]
  public enum NpcFunctionType
  {
    [ProtoEnum(Name = @"NFT_PK_NPC", Value = 3)] NFT_PK_NPC = 3
  }
}
