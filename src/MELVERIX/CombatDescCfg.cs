/*
 * Config row type extending CfgBase with a short Effect, two ints and four string fields.
 */
namespace MELVERIX
{
	public class CombatDescCfg : CfgBase
	{
		public short Effect;
		public int Para;
		public int EscapeTime;
		public string Scene;
		public string DialogMonster;
		public string Dialog;
		public string Cutscene;
	}
}
