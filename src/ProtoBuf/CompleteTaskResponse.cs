/*
 * Response wrapping one nested TaskInfoDto message, task_info, at protobuf field 1. protobuf-net
 * writes it as a length-prefixed submessage.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteTaskResponse")]
    public class CompleteTaskResponse : global::ProtoBuf.IExtensible
    {
        private TaskInfoDto _task_info;
        /// <summary>
        /// The backing field starts null, so a response built in code has no task_info until one is
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"task_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TaskInfoDto task_info
        {
            get { return _task_info; }
            set { _task_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
