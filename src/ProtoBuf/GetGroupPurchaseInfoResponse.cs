/*
 * A protobuf-net message carrying a repeated list of group purchase items as field 1, plus
 * extension storage for unknown fields.
 */
namespace ProtoBuf
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GetGroupPurchaseInfoResponse")]
	public class GetGroupPurchaseInfoResponse : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// The list is created up front and exposed read-only, so it is never null and
		/// deserialization appends into it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GroupPurchaseItemDto> _items = new global::System.Collections.Generic.List<GroupPurchaseItemDto>();
		[global::ProtoBuf.ProtoMember(1, Name="items", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GroupPurchaseItemDto> items
		{
			get { return this._items; }
		}
		
		/// <summary>
		/// Passing the field by ref lets the library create and store it on first request.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
	
}
