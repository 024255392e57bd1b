namespace MELVERIX
{
    /// <summary>
    /// What the quick-buy window (QCommonQuickBuyUIController) shows: its text, an optional tip
    /// that switches it to the tip layout, and what its button does.
    /// </summary>
    public class QQuickBuyParam
    {
        public string Content;
        public string Tips;
        public QQuickBuyType BuyType;
    }
}
