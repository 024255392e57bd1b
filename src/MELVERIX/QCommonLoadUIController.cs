namespace MELVERIX
{
    /// <summary>
    /// The collecting bar (UI_CommonProgress, QCommonProgressUIController) seen from outside:
    /// the map closes it when the player walks off, which cancels the collecting.
    /// </summary>
    public static class QCommonLoadUIController
    {
        public static void CloseCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName(QCommonProgressUIController.UI_NAME);
            QCollectionNpcData.Instance.isNpcCollecting = false;
        }
    }
}
