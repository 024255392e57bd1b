/*
 * Config row type extending CfgBase with short Icon and Time values and an Effect string.
 */
namespace MELVERIX
{
	public class ExpressionBigCfg : CfgBase
	{
		public short Icon;
		
		public short Time;
		
		public string Effect;
	}
}
