/*
 * Groups a player's glamour counters with a repeated list of per-flower send records. The list is
 * read-only and created with the object; protobuf-net appends each incoming tag-2 entry into it,
 * so it is never null and is empty when the message carries no entries.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
  [global::System.Serializable, ProtoContract(Name=@"GlamourInfoDto")]
  public class GlamourInfoDto : IExtensible
  {
    private int _daily_send_count;
    private readonly List<SendFlowerInfoDto> _send_flower = new List<SendFlowerInfoDto>();
    private int _total_glamour;
    private int _can_use_glamour;
    private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"daily_send_count", DataFormat = DataFormat.TwosComplement)]
        public int daily_send_count
        {
            get { return _daily_send_count; }
            set { _daily_send_count = value; }
        }
        /// <summary>
        /// IsRequired is not set on this repeated member: each SendFlowerInfoDto is written as its
        /// own length-prefixed tag-2 entry in list order, and an empty list writes nothing at all.
        /// </summary>
        [ProtoMember(2, Name=@"send_flower", DataFormat = DataFormat.Default)]
        public List<SendFlowerInfoDto> send_flower
        {
            get { return _send_flower; }
        }
        
        [ProtoMember(3, IsRequired = true, Name=@"total_glamour", DataFormat = DataFormat.TwosComplement)]
        public int total_glamour
        {
            get { return _total_glamour; }
            set { _total_glamour = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"can_use_glamour", DataFormat = DataFormat.TwosComplement)]
        public int can_use_glamour
        {
            get { return _can_use_glamour; }
            set { _can_use_glamour = value; }
        }
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
