/*
 * Carries five required fields for one player entry. The three integers are written on every
 * serialization even at 0, and the two strings start null because they have no initializers. Tags
 * this class does not declare are held in the extension object.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"QuickInvitationPlayerDto")]
  public class QuickInvitationPlayerDto : IExtensible
  {
    private int _id;
    private int _detail_profession;
    private int _level;
    private string _name;
    private string _tag;
    private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"detail_profession", DataFormat = DataFormat.TwosComplement)]
        public int detail_profession
        {
            get { return _detail_profession; }
            set { _detail_profession = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Strings go out under wire type 2: key 0x2A ((5 &lt;&lt; 3) | 2), then a length varint,
        /// then the UTF-8 bytes of the text.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"tag", DataFormat = DataFormat.Default)]
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
