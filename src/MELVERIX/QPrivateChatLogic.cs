/*
 * Holds private chat messages and the private-chat version of the shared chat logic.
 * PrivateChatMessage wraps a PrivateChatDto with its kind, extra links and voice flags. It can
 * round-trip player id, speak time and text through one space-separated string. QPrivateChatLogic
 * sets its limits in Init, builds send requests and fills a ChatBlock from a message. It plays
 * voice clips from its caches or asks friend data to fetch them.
 */
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
	public class PrivateChatMessage
	{
		public QChatService.ChatMessageType type;
		public PrivateChatDto chat;
		public List<QChatLinkParam> links;
		/// <summary>
		/// True for messages from the other party. Voice playback uses it to pick which cache to
		/// search.
		/// </summary>
		public bool isOther;
		public bool hasLocalVoice;
		
		public string Serialize()
		{
			// Keeps only player id, speak time and text. For example, id 12, time 345 and text "hi
			// there" give "12 345 hi there".
			return string.Format("{0:D} {1:D} {2}", chat.player_id, chat.speak_time, chat.msg);
		}
		
		public static PrivateChatMessage Deserialize(string str)
		{
			// The first two spaces split the fields, and everything after them, spaces included,
			// is the message. "12 345 hi there" gives idx 2, idx2 6, id 12, time 345 and msg "hi
			// there". A missing space or a space at index 0 returns null, and non-numeric fields
			// make int.Parse throw.
			int idx = str.IndexOf(" ");
			if (idx <= 0)
			{
				return null;
			}
			int idx2 = str.IndexOf(" ", idx+1);
			if (idx2 <= 0)
			{
				return null;
			}

			PrivateChatMessage chat = new PrivateChatMessage();
			chat.chat = new PrivateChatDto();
			chat.chat.player_id = int.Parse(str.Substring(0, idx));
			chat.chat.speak_time = int.Parse(str.Substring(idx+1, idx2-idx-1));
			chat.chat.msg = str.Substring(idx2+1);
			return chat;
		}
	}

    public class QPrivateChatLogic : QChatLogic
    {
		public QPrivateChatLogic() : base()
		{
		}

		public void Init()
        {
            // The limits are set before the base Init call.
            ChatMsgMaxLength = 60;
            Max_CachedVoices_Self = 20;
            Max_CachedVoices_Other = 40;
			Init( QChatService.Instance );
        }

        #region Send & Recive

        /// <summary>
        /// 发送聊天信息
        /// </summary>
        public void RequestSendChat(int playerId, string msg, int time, List<ChatHyperlinkDto> hyperLinks, byte[] sound = null, float recordLength = 0)
        {
            SendPrivateChatRequest req = new SendPrivateChatRequest();
            req.player_id = playerId;
            req.msg = msg;
            req.speak_time = time;
            // Hyperlinks are appended to the request's list. The sound and its length are set only
            // when sound bytes are given.
            if (hyperLinks != null) 
                req.hyper_link.AddRange(hyperLinks);
            if (sound != null)
            {
                req.sound = sound;
                req.sound_time = recordLength;
            }
            QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_SEND_PRIVATE_CHAT, req);
        }
        
        #endregion

        #region Show Chat

        public static void ShowChatMessage(ChatBlock link, PrivateChatMessage data, ChatBlock.SELLERIXChatItemCallBack playVoiceAction, ChatBlock.SELLERIXChatItemCallBack linkAction)
		{
			if (link == null || data == null)
				return;
			
			// If the same message object is already bound, the block is left as it is and the
			// rebuild is skipped.
			if (link.msgData == data)
				return;
			
			link.CleanUp();
			
			// A speaker button is added for a locally held voice, or for a Chat message whose
			// sound_id is positive.
			if (data.hasLocalVoice || ((data.type == QChatService.ChatMessageType.Chat) && (data.chat.sound_id > 0)))
			{
				link.AddBtton("speaker", playVoiceAction, data, QChatLogic.OnCreateVoiceButton);
			}
			
			string formatInfo = "[251e18]%1[-]";
			// Chat messages render their own hyper_link list with the link callback. TeamLink
			// messages use the separate links list with no link callback. Other kinds add no text.
			if (data.type == QChatService.ChatMessageType.Chat)
			{
				_ShowChatMessage_Msg(link, data.chat.msg, data.chat.hyper_link, formatInfo, linkAction);
			}
			else if (data.type == QChatService.ChatMessageType.TeamLink)
			{
				_ShowChatMessage_Msg(link, data.chat.msg, data.links, formatInfo);
			}
			
			// msgData is set before ShowContents, so the next call with this same message returns
			// early.
			link.msgData = data;
			link.ShowContents(null, null, null);
		}
		
        #endregion

		public bool ValidateChatSend(ref string text)
		{
			// Returns false for empty or whitespace-only text. Otherwise the text is masked in
			// place and accepted.
			if( string.IsNullOrEmpty(text) || text.Trim().Length == 0 )
			{
				return false;
			}
			
			
			FilterSensitive( ref text );
			
			return true;
		}

        public override void HL_OnClickPlayVoice(ChatBlock.SplittedItem item, object value)
        {
            PrivateChatMessage data = (PrivateChatMessage)value;
            if (data != null && data.chat != null)
            {
                // The previously animated speaker is stopped, so only the clicked item's animation
                // runs.
                if (_lastSpeakerObj != null)
                {
                    _lastSpeakerObj.Stop();
                }
                Transform t = item.transItem.Find("Speaker");
                if (t != null)
                {
                    SELLERIX_UIAnimSp speaker = t.GetComponent<SELLERIX_UIAnimSp>();
                    // The animation plays only for a positive sound_time, but the speaker is still
                    // remembered as the last one.
                    if ((speaker != null) && (data.chat.sound_time > 0))
                    {
                        speaker.Play(data.chat.sound_time);
                    }
                    _lastSpeakerObj = speaker;
                }
                // Auto-play is interrupted before the manually chosen clip starts.
                if (IsAutoPlayVoiceEnabled)
                {
                    InterruptAutoPlayVoice();
                }
                PlayVoice(data);                
            }
        }
        
        private void PlayVoice(PrivateChatMessage data)
        {
            // Only Chat messages play. The player's own voices come from _cachedVoices, and a
            // cache miss shows an out-of-date tip.
            if (data.type == QChatService.ChatMessageType.Chat)
            {
                PrivateChatDto chat = data.chat;
                if (!data.isOther)
                {
                    if (_cachedVoices.ContainsKey(chat.sound_id))
                    {
                        PlayVoice(_cachedVoices[chat.sound_id], chat.sound_time);
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_Record_OutOfDate"), 3);
                    }
                }
                else 
                {
                    // The other party's voices need a positive sound_id. On a cache miss, friend
                    // data is asked to request the clip, if that data exists.
                    if (chat.sound_id > 0)
                    {
                        if (_cachedOtherVoices.ContainsKey(chat.sound_id))
                        {
                            PlayVoice(_cachedOtherVoices[chat.sound_id], chat.sound_time);
                        }
                        else
                        {
                            QFriendData.InternalData friend = QFriendData.Instance.internalData;
                            if (friend != null)
                            {
                                friend.RequestPrivateChatVoice(data);
                            }
                        }
                    }
                }
            }
        }
    }
}
