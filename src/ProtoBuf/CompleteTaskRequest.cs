/*
 * Request carrying one integer, next_task_id, as protobuf field 1.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteTaskRequest")]
    public class CompleteTaskRequest : global::ProtoBuf.IExtensible
    {
        private int _next_task_id;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint. Values 0 to 127 take one byte, while
        /// any negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"next_task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int next_task_id
        {
            get { return _next_task_id; }
            set { _next_task_id = value; }
        }
        /// <summary>
        /// Keeps unknown fields for round trips.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
