/*
 * Declares a protobuf-net message with a required int, pet_id, on tag 1 and an optional int,
 * ate_pet_id, on tag 2. Undeclared fields go to the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelUpQualificationRequest")]
  public class LevelUpQualificationRequest : IExtensible
  {
    
    private int _pet_id;
    /// <summary>
    /// Starts at 0 to match the DefaultValue attribute, which is the value seen when tag 2 is
    /// absent.
    /// </summary>
    private int _ate_pet_id= (int)0;
    private IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }

    /// <summary>
    /// Written only when non-zero; for example, pet_id 3 with ate_pet_id 0 sends just tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ate_pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ate_pet_id
    {
      get { return _ate_pet_id; }
      set { _ate_pet_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
