/*
 * Keeps the resident tips UI open until an EVENT_UI_CLOSE_RESIDENT_TIPS event arrives. The handler
 * ignores the event's argument and removes "UI_CommonResidentTips" through the UI manager.
 */
namespace MELVERIX
{
	public class QCommonResidentTipsUIController : QBaseController
	{
		public QCommonResidentTipsUIController()
		{
		}

		protected override void PreInit()
		{
		}

		protected override void RegisterEvent ()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_CLOSE_RESIDENT_TIPS, CloseResidentTips_handler);
		}

		protected override void UnregisterEvent ()
		{
			// The same method group is passed as in RegisterEvent so that the event center can
			// match and drop it.
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_CLOSE_RESIDENT_TIPS, CloseResidentTips_handler);
		}

		void CloseResidentTips_handler(object param)
		{
			CloseResidentTips();
		}

		void CloseResidentTips()
		{
			QUIManager.Instance.RemoveUIByName("UI_CommonResidentTips");
		}
	}
}
