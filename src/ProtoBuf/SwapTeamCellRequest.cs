/*
 * Protobuf-net request naming two cells, a source (from_col, from_row) and a target (to_col,
 * to_row), as four optional varint ints under tags 1 to 4. Any coordinate equal to 0 is omitted on
 * write, and a missing one decodes as 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SwapTeamCellRequest")]
  public class SwapTeamCellRequest : IExtensible
  {
    
    /// <summary>
    /// Columns take the lower tag numbers: from_col = 2 with from_row = 1 encodes as 08 02 10 01,
    /// so renumbering tags 1 and 2 would misplace the cell.
    /// </summary>
    private int _from_col;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"from_col", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int from_col
    {
      get { return _from_col; }
      set { _from_col = value; }
    }
    
    private int _from_row;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from_row", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int from_row
    {
      get { return _from_row; }
      set { _from_row = value; }
    }
    
    private int _to_col;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"to_col", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int to_col
    {
      get { return _to_col; }
      set { _to_col = value; }
    }
    
    private int _to_row;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"to_row", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int to_row
    {
      get { return _to_row; }
      set { _to_row = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
