/*
 * A protobuf-net message carrying an optional gift configuration (field 1), a repeated list of
 * items (field 2) and an integer activity id (field 3); fields it doesn't recognise are kept in an
 * extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
	[Serializable, ProtoContract(Name=@"PurcharseProcessPush")]
	public class PurcharseProcessPush : IExtensible
	{
		private MoneyPurcharseGiftCfgDto _current_process = null;
		/// <summary>
		/// The list has no setter, so deserialization adds into this instance, and it is never
		/// null.
		/// </summary>
		private readonly List<ItemDto> _items = new List<ItemDto>();
		private int _activity_id = default(int);

		public PurcharseProcessPush() {}
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name=@"current_process", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MoneyPurcharseGiftCfgDto current_process
		{
			get { return _current_process; }
			set { _current_process = value; }
		}
		[ProtoMember(2, Name=@"items", DataFormat = DataFormat.Default)]
		public List<ItemDto> items
		{
			get { return _items; }
		}

		/// <summary>
		/// TwosComplement writes a plain varint, so a negative id takes ten bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activity_id
		{
			get { return _activity_id; }
			set { _activity_id = value; }
		}
		/// <summary>
		/// The extension object is created only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
