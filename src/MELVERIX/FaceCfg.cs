/*
 * Config row type extending CfgBase with a short Common value and a Face string.
 */
namespace MELVERIX
{
	public class FaceCfg : CfgBase
	{
		public short Common;
		public string Face;
	}
}
