/*
 * Config row type extending CfgBase with a short ChannelTag and two color strings.
 */
namespace MELVERIX
{
	public class ChatChannelCfg : CfgBase
	{
		public short ChannelTag;
		public string Color1;
		public string Color2;
	}
}
