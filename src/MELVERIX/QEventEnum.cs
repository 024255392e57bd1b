/*
 * Event ids under other names, mostly copied from QEventType; EXREFINE_INTERVAL is a literal 3
 * instead.
 */
namespace MELVERIX
{
	public static class QEventEnum
	{
		public const int BAG_REFRESHED = QEventType.EVENT_UI_UPDATE_BAG_DATA;
		public const int PLAYER_UPDATED = QEventType.HavePlayerData;
		public const int EXREFINE_INTERVAL = 3;
		public const int EXREFINE_END_FINISH = QEventType.EVENT_UI_EQUIPMENT_EXREFINE;
		public const int EXREFINE_END_SAVE = QEventType.EVENT_UI_EQUIPMENT_EXREFINE_SAVE;
	}
}
