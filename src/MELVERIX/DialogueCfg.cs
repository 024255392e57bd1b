/*
 * Config row type extending CfgBase with a short Pos and an int Npc.
 */
namespace MELVERIX
{
	public class DialogueCfg : CfgBase
	{

		public short Pos;
		public int Npc;
	}
}
