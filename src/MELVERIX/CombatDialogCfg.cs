/*
 * Config row type extending CfgBase with three NPC shorts, an NpcId, a float Duration and two id
 * strings.
 */
namespace MELVERIX
{
	public class CombatDialogCfg : CfgBase
	{

		public short NpcType;
		public short Pos;
		public short Click;
		public int NpcId;
		public float Duration;
		public string EquipmentId;
		public string HeadId;
	}
}
