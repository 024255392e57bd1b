/*
 * Carries one chat-related player record as a protobuf message, with protobuf-net mapping each
 * property to a numbered field through its attributes. The four required members are written even
 * when they are 0 or false. name and clothes_cfg_id are skipped on the wire when they equal their
 * declared defaults, so a reader gets "" and 0 back for them. Fields with tags this class does not
 * declare are kept in the extension object rather than dropped.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"ChatPlayerDto")]
  public class ChatPlayerDto : IExtensible
  {
    private int _id;
    private int _profession;
    private int _level;
    /// <summary>
    /// Starts as string.Empty to match the DefaultValue("") on name, so an unset name is not
    /// serialized and a message without tag 5 still yields an empty string rather than null.
    /// </summary>
    private string _name = string.Empty;
    private bool _online;
    private int _clothes_cfg_id = default(int);
    private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"online", DataFormat = DataFormat.Default)]
        public bool online
        {
            get { return _online; }
            set { _online = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"clothes_cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int clothes_cfg_id
        {
            get { return _clothes_cfg_id; }
            set { _clothes_cfg_id = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
