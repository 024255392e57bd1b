namespace MELVERIX
{
	/// <summary>
	/// Config row type extending CfgBase with an int FunctionId and Icon and Reward strings.
	/// </summary>
	public class GuildActivityCfg:CfgBase
	{
		public int FunctionId;
		public string Icon;
		public string Reward;
	}
}
