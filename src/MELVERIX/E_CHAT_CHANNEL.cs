using ProtoBuf;

namespace MELVERIX
{
	/// <summary>
	/// Chat filters of the chat screen, numbered as the ChannelType they show; the profession tab
	/// sits where the guild channel does.
	/// </summary>
	public static class E_CHAT_CHANNEL
	{
		public const int ECC_WORLD = (int)ChannelType.CHANNEL_WORLD;
		public const int ECC_WHISPER = (int)ChannelType.CHANNEL_PRIVATE;
		public const int ECC_MAP = (int)ChannelType.CHANNEL_MAP;
		public const int ECC_SYSTEM = (int)ChannelType.CHANNEL_SYSTEM;
		public const int ECC_TEAM = (int)ChannelType.CHANNEL_TEAM;
		public const int ECC_GUILD = (int)ChannelType.CHANNEL_GUILD;
		public const int ECC_PROFESSION = ECC_GUILD;
	}
}
