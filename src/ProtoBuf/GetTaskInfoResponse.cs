/*
 * Response holding one required nested TaskInfoDto message, task, at protobuf field 1.
 */
using global::System;
using ProtoBuf.Meta;
using global::System.Collections.Generic;

namespace ProtoBuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetTaskInfoResponse")]
    public class GetTaskInfoResponse : global::ProtoBuf.IExtensible
    {
        private TaskInfoDto _task;
        /// <summary>
        /// The backing field starts null, so a response built in code has no task until one is
        /// assigned. When set, the task is written as a length-prefixed submessage.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"task", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TaskInfoDto task
        {
            get { return _task; }
            set { _task = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
