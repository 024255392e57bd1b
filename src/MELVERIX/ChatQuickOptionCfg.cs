/*
 * Config row type extending CfgBase with an int Cmd and an Icon string.
 */
namespace MELVERIX
{
	public class ChatQuickOptionCfg : CfgBase
	{
		public int Cmd;
		public string Icon;
	}
}
