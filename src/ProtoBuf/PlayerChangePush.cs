/*
 * Defines a protobuf-net message that pairs a message id (field 1) with a nested PlayerChangeDto
 * payload (field 2); unknown wire fields are kept in extensionObject, reached through IExtensible.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"PlayerChangePush")]
    public class PlayerChangePush : IExtensible
    {
        private PlayerChangeDto _change;
        private int _msg_id;
        private IExtension extensionObject;
        public PlayerChangePush() {}
        /// <summary>
        /// Being required, change is written even when null-free defaults apply; a null value
        /// leaves the message unserializable.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"change", DataFormat = DataFormat.Default)]
        public PlayerChangeDto change
        {
            get { return _change; }
            set { _change = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name=@"msg_id", DataFormat = DataFormat.TwosComplement)]
        public int msg_id
        {
            get { return _msg_id; }
            set { _msg_id = value; }
        }
    }
}
