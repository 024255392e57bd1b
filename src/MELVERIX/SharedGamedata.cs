namespace MELVERIX
{
	public static class SharedGamedata
	{
		/// <summary>
		/// Player states beyond those ProtoBuf.PlayerState sends, in a range of their own.
		/// </summary>
		public static class ECharacterState
		{
			public const int CS_Shop = 101;
			public const int CS_Chat = 102;
		}
	}
}
