/*
 * Config row type extending CfgBase with a level range and a FunctionId string.
 */
namespace MELVERIX
{
	public class AbilityEnhanceCfg : CfgBase
	{
		public short LevelStart;
		public short LevelEnd;
		public string FunctionId;
	}
}
