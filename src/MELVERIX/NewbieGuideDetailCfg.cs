namespace MELVERIX
{
	/// <summary>
	/// Config row type extending CfgBase with six short fields, including Step and TriggerType, and
	/// seven strings for positions, highlight, target UI path and trigger value.
	/// </summary>
	public class NewbieGuideDetailCfg : CfgBase
	{

		public short Step;
		public short FxType;
		public short TrueLogic;
		public short TriggerType;
		public short ClearType;
		public short Sound;
		public string NpcPosition;
		public string DialoguePosition;
		public string Highlight;
		public string TargetUiPath;
		public string FxPosition;
		public string TargetUI;
		public string TriggerValue;
	}
}
