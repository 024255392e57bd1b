namespace MELVERIX
{
    /// <summary>
    /// The "get more" button of the pet and gem screens (put on the button by
    /// QUIManager.CreateCommonGetItemUI): DisplayUI opens where that kind of item is got, the egg
    /// shop for pets and the shop for gems
    /// (QTaskFunctionData says so instead when that function is not open yet).
    /// </summary>
    public class QCommonGetItemUIController : QBaseController
    {
        public enum ItemType
        {
            Pet,
            Gem,
        }

        public ItemType itemType;

        public void DisplayUI()
        {
            int functionId = itemType == ItemType.Pet ? (int)FunctionId.EGG : (int)FunctionId.SHOP;
            QTaskFunctionData.Instance.FunctionMethodById(functionId);
        }
    }
}
