namespace MELVERIX
{
	/// <summary>
	/// Config row type extending CfgBase with four short fields, a float Scale and a ProloguePara
	/// string.
	/// </summary>
	public class MonsterDescCfg : CfgBase
	{

		public short Quality;
		public short Model;
		public short IsBoss;
		public short DeadDropEffect;
		public float Scale;
		public string ProloguePara;
	}
}
