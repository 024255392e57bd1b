namespace MELVERIX
{
	/// <summary>
	/// Config row type extending CfgBase with a single int HelpId.
	/// </summary>
	public class HelpLibCfg : CfgBase
	{
		public int HelpId;		
	}
}
