using System.Collections.Generic;

namespace MELVERIX
{
    /// <summary>
    /// Which chat channels each chat filter shows, and which channel it sends on, from the chat
    /// channel mask table (one row per filter type). A mask holds one flag per channel config,
    /// entry i for channel config id i + 1; the table writes it as "1;0;1..." (or "101...").
    /// GetFilterMask hands out the live array, so the chat settings window changes it in place.
    /// </summary>
    public class QChatCHSetting
    {
        private int channelCount;
        private readonly Dictionary<int, bool[]> masks = new Dictionary<int, bool[]>();
        private readonly Dictionary<int, int> sendChannels = new Dictionary<int, int>();

        public void Init(int numberOfChannels)
        {
            channelCount = numberOfChannels;
            masks.Clear();
            sendChannels.Clear();
            IList<CfgBase> rows = CfgManager.GetConfig<ChatChannelMaskCfg>();
            if (rows == null)
            {
                return;
            }
            for (int i = 0; i < rows.Count; i++)
            {
                ChatChannelMaskCfg cfg = (ChatChannelMaskCfg)rows[i];
                masks[cfg.Id] = ParseMask(cfg.Mask);
                sendChannels[cfg.Id] = cfg.SendChannelTag;
            }
        }

        /// <summary>
        /// A filter type with no row shows every channel.
        /// </summary>
        public bool[] GetFilterMask(int filterType)
        {
            bool[] mask;
            if (!masks.TryGetValue(filterType, out mask))
            {
                mask = new bool[channelCount];
                for (int i = 0; i < mask.Length; i++)
                {
                    mask[i] = true;
                }
                masks[filterType] = mask;
            }
            return mask;
        }

        /// <summary>
        /// A filter type with no row sends on the map channel.
        /// </summary>
        public int GetFilterSendChannel(int filterType)
        {
            int channel;
            if (sendChannels.TryGetValue(filterType, out channel))
            {
                return channel;
            }
            return (int)ProtoBuf.ChannelType.CHANNEL_MAP;
        }

        private bool[] ParseMask(string text)
        {
            bool[] mask = new bool[channelCount];
            if (string.IsNullOrEmpty(text))
            {
                return mask;
            }
            string[] parts = text.IndexOfAny(new char[] { ';', ',' }) >= 0 ? text.Split(';', ',') : null;
            for (int i = 0; i < mask.Length; i++)
            {
                if (parts != null)
                {
                    mask[i] = i < parts.Length && parts[i].Trim() == "1";
                }
                else
                {
                    mask[i] = i < text.Length && text[i] == '1';
                }
            }
            return mask;
        }
    }
}
