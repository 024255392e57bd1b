/*
 * Declares a protobuf-net message with a required int, add_potential, on tag 1 and an optional
 * int, new_skill_id, on tag 2. It keeps undeclared fields in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelUpPetSpiritResponse")]
  public class LevelUpPetSpiritResponse : IExtensible
  {
    
    private int _add_potential;
    /// <summary>
    /// The initializer of 0 matches the DefaultValue below, so a missing tag 2 reads back as 0.
    /// </summary>
    private int _new_skill_id= (int)0;
    private IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"add_potential", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int add_potential
    {
      get { return _add_potential; }
      set { _add_potential = value; }
    }

    /// <summary>
    /// Optional: omitted on write when 0, so a message with add_potential 5 and new_skill_id 0
    /// carries only tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int new_skill_id
    {
      get { return _new_skill_id; }
      set { _new_skill_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
