/*
 * Config row type extending CfgBase with one int per weekday plus WorldLvl and OpenTime strings.
 */
namespace MELVERIX
{
	public class ActivityListCfg : CfgBase
	{
		public int Monday;
		public int Tuesday;
		public int Wednesday;
		public int Thursday;
		public int Friday;
		public int Saturday;
		public int Sunday;
		public string WorldLvl;
		public string OpenTime;
	}
}
