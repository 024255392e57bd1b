namespace MELVERIX
{
    /// <summary>
    /// One link put into a chat line in place of a link marker: its text, the pattern it is shown
    /// with ("%1" is the text, e.g. "[ff0000][u]%1[-][-]"), and what a click calls with param.
    /// </summary>
    public class QChatLinkParam
    {
        public string txt;
        public string patternString;
        public object param;
        public ChatBlock.SELLERIXChatItemCallBack call;
    }
}
