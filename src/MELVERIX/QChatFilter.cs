using System.Collections.Generic;

namespace MELVERIX
{
    /// <summary>
    /// One view's share of the chat (the chat window, the map's chat box, the battle pops):
    /// the messages of the channels its mask accepts that came after startChatID, newest first,
    /// at most maxLines of them, and how many of them are new since the view last looked.
    /// </summary>
    public class QChatFilter
    {
        public string tag;
        public long startChatID;
        public int newChatMsgCount;
        public List<QChatService.ChatMessageData> recvHistory = new List<QChatService.ChatMessageData>();

        private bool[] mask;
        private int maxLines;

        public void Init(string filterTag, bool[] channelMask, int maxLineCount)
        {
            tag = filterTag;
            ChangeMask(channelMask, maxLineCount);
        }

        /// <summary>
        /// Another set of channels: the history is what the chat service holds of them after startChatID,
        /// all of it new to the view.
        /// </summary>
        public void ChangeMask(bool[] channelMask, int maxLineCount)
        {
            mask = channelMask;
            maxLines = maxLineCount;
            recvHistory = QChatService.Instance.GetChatMsg(startChatID, this);
            if (maxLines > 0 && recvHistory.Count > maxLines)
            {
                recvHistory.RemoveRange(maxLines, recvHistory.Count - maxLines);
            }
            newChatMsgCount = recvHistory.Count;
        }

        /// <summary>
        /// cid is the channel config id; entry cid - 1 of the mask.
        /// </summary>
        public bool IsChannelAccepted(int cid)
        {
            return mask != null && cid >= 1 && cid <= mask.Length && mask[cid - 1];
        }

        public void AddRecvMsg(QChatService.ChatMessageData chat)
        {
            if (chat == null || chat.id <= startChatID || !IsChannelAccepted(chat.cid))
            {
                return;
            }
            recvHistory.Insert(0, chat);
            if (maxLines > 0 && recvHistory.Count > maxLines)
            {
                recvHistory.RemoveRange(maxLines, recvHistory.Count - maxLines);
            }
            newChatMsgCount = System.Math.Min(newChatMsgCount + 1, recvHistory.Count);
        }

        public void ClearNewMsgFlag()
        {
            newChatMsgCount = 0;
        }
    }
}
