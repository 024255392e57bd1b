/*
 * Config row type extending CfgBase with a short SendChannelTag and a Mask string.
 */
namespace MELVERIX
{
	public class ChatChannelMaskCfg : CfgBase
	{
		public short SendChannelTag;
		public string Mask;
	}
}
