/*
 * Returns advanced PvP winner data as protobuf-net fields: two repeated AdvancedPvpDto lists,
 * ranks_2 and ranks_4, and one optional winner.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAdvancedPvpWinnersResponse")]
  public class GetAdvancedPvpWinnersResponse : IExtensible
  {
    
    /// <summary>
    /// Both lists are get-only and created up front, so a reader appends into them and never sees
    /// null. Empty lists put nothing on the wire.
    /// </summary>
    private readonly List<AdvancedPvpDto> _ranks_2 = new List<AdvancedPvpDto>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ranks_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AdvancedPvpDto> ranks_2
    {
      get { return _ranks_2; }
    }
    
    private readonly List<AdvancedPvpDto> _ranks_4 = new List<AdvancedPvpDto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"ranks_4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AdvancedPvpDto> ranks_4
    {
      get { return _ranks_4; }
    }
    
    /// <summary>
    /// Null by default. A null winner is skipped on write and stays null when field 3 is absent.
    /// </summary>
    private AdvancedPvpDto _winner;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"winner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(AdvancedPvpDto))]
    public AdvancedPvpDto winner
    {
      get { return _winner; }
      set { _winner = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
