namespace MELVERIX
{
	/// <summary>
	/// Config row type extending CfgBase with a LowerLvl and UpperLvl pair of shorts.
	/// </summary>
	public class LoadingCfg : CfgBase
	{
		public short LowerLvl;
		public short UpperLvl;
	}
}
