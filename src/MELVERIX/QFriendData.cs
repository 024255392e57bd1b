/*
 * Keeps the client-side model of the player's friends, blacklist and private-chat contacts, and
 * keeps it in step with server messages. QFriendData is a lazily created singleton. It holds one
 * Contract per known player in _dicContracts, and the same objects in a display-ordered
 * _listContracts that four begin indices split into pinned, unread, recently talked, online and
 * offline sections. A contact whose sort state changes is first taken out with
 * RemoveContractFromList, then updated, then put back with InsertContractToList. Request methods
 * send through QMessageService, and registered handlers update the model and raise QEventCenter
 * events. InternalData is a reference-counted helper holding the chat-view handlers and voice
 * recorder.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	/// <summary>
	/// _dicContracts and _listContracts share the same Contract objects. The black, search and near
	/// lists hold their own Contract objects, except that UpdateNearList reuses dictionary entries
	/// when it finds them. Because each handler resolves players through the dictionary, a contact
	/// missing from it is invisible to lookups such as IsInFriendList even if some list holds it.
	/// </summary>
	[ExportToLua]
	public class QFriendData : QBaseData
	{

        /// <summary>
        /// Carries the handlers that are only needed while a chat view is open, plus the voice
        /// recorder. The constructor registers every handler at once, so an instance receives
        /// messages from creation until Destroy is called. QFriendData.CreateInternalData and
        /// DestroyInternalData manage its lifetime through ReferenceCount. The handlers write
        /// straight into QFriendData.Instance's private lists, which the nested class can reach.
        /// </summary>
        public class InternalData
        {
            /// <summary>
            /// Incremented by each CreateInternalData and decremented by each DestroyInternalData.
            /// When it drops to zero or below, a delayed Destroy is scheduled rather than run at
            /// once.
            /// </summary>
            public int ReferenceCount = 0;
            public QChatVoice voicePrivateChat = null;
            /// <summary>
            /// Server time of the last voice message sent by VoiceTransResult_Handler. It is
            /// compared with the current time to reject a second voice send within the same second.
            /// </summary>
            public int timeLastSend = 0;

            /// <summary>
            /// The message whose voice was most recently requested. A sound response is handled
            /// only when its sound_id matches this message, so a late reply to an older request is
            /// dropped.
            /// </summary>
            private PrivateChatMessage _lastChatMsg = null;
            /// <summary>
            /// The list that the latest RequestSignature was made for. The response handler reads
            /// it when the reply arrives, so with two requests in flight both replies are applied
            /// to the list of the later request.
            /// </summary>
            private ViewListType viewListType = ViewListType.None;

            /// <summary>
            /// Init must run before RegisterMsgHandler because VoiceTransResult_Handler reads
            /// voicePrivateChat as soon as it is registered.
            /// </summary>
            public InternalData()
            {
                Init();
                RegisterMsgHandler();
            }

            private void Init()
            {
                if (voicePrivateChat == null)
                {
                    voicePrivateChat = new QChatVoice();
                    voicePrivateChat.Init();
                }
            }

            private void RegisterMsgHandler()
            {
                // UnregisterMsgHandler passes the same method groups with the same ids. Any
                // handler added here needs a matching line there, or it stays registered after
                // Destroy.
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_INFO, GetPrivateChatInfo_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_SOUND, GetPrivateChatVoice_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_MOMENTS_AUTOGRAGH, GetSignatureResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_TOP_FRIEND, TopFriendResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_SEND_PRIVATE_CHAT, SendPrivateChatResponse_Handler);
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_FIND_FRIEND, SearchFriendResponse_Handler);

                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_CHAT_VOICE_ONTRANS_RESULT, VoiceTransResult_Handler);
            }

            private void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_INFO, GetPrivateChatInfo_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_SOUND, GetPrivateChatVoice_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_MOMENTS_AUTOGRAGH, GetSignatureResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_TOP_FRIEND, TopFriendResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_SEND_PRIVATE_CHAT, SendPrivateChatResponse_Handler);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_FIND_FRIEND, SearchFriendResponse_Handler);

                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_CHAT_VOICE_ONTRANS_RESULT, VoiceTransResult_Handler);
            }

            /// <summary>
            /// Runs from the delayed callback in QFriendData.DestroyInternalData. It unregisters
            /// every handler first so no message reaches an instance that is being discarded, then
            /// clears the voice recorder.
            /// </summary>
            public void Destroy()
            {
                this.UnregisterMsgHandler();
                if (this.voicePrivateChat != null)
                {
                    this.voicePrivateChat.Clear();
                }
            }

            /// <summary>
            /// The request carries no fields. The reply is applied by GetPrivateChatInfo_Handler.
            /// </summary>
            public void RequestGetPrivateChatInfo()
            {
                GetPrivateChatInfoRequest reqMsg = new GetPrivateChatInfoRequest();
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_INFO, reqMsg);
            }
            /// <summary>
            /// Rebuilds the unread total and merges each player in the reply into the contact list
            /// through InsertPrivateToContracts, which places each entry in its section.
            /// _listContracts is created here if the friend info reply has not yet made it, sized
            /// to the reply.
            /// </summary>
            private void GetPrivateChatInfo_Handler(QProtoMessage msg)
            {
                GetPrivateChatInfoResponse resMsg = (GetPrivateChatInfoResponse)msg.Msg;
                if (QFriendData.Instance._listContracts == null)
                {
                    QFriendData.Instance._listContracts = new List<Contract>(resMsg.chat_info.Count);
                }
                // The total is rebuilt from zero as the sum of no_read_num over the
                // non-blacklisted players. Example: players with 2, 0 and 5 unread give numNotRead
                // 7.
                QFriendData.Instance.numNotRead = 0;
                int time = QYGlobalData.Instance.GetCurrTime();
                for (int i = 0; i < resMsg.chat_info.Count; i++)
                {
                    PrivateChatPlayerInfoDto plyDto = resMsg.chat_info[i];
                    // Blacklisted players get no contact entry and add nothing to the unread
                    // total.
                    if (QFriendData.Instance.IsInBlackList(plyDto.player_id))
                        continue;
                    // A non-friend whose last talk time is more than 3600 behind the current time
                    // gets last_talk_time reset to 0. Example: time 10000 and last_talk_time 6000
                    // differ by 4000, so the field becomes 0. A new Contract copies this into
                    // timeLastReceive, so the player goes to the online or offline section rather
                    // than the recently talked one. Friends keep their time.
                    if (time - plyDto.last_talk_time > 3600
                        && !QFriendData.Instance.IsInFriendList(plyDto.player_id))
                    {
                        plyDto.last_talk_time = 0;
                    }

                    QFriendData.Instance.InsertPrivateToContracts(plyDto);
                    QFriendData.Instance.numNotRead += plyDto.no_read_num;
                }

                // Sends the new unread total first, then a full list refresh. The argument -1
                // means no particular row.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_COUNT, QFriendData.Instance.numNotRead);
                QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, -1);
            }

            /// <summary>
            /// The message is remembered before the request goes out, so
            /// GetPrivateChatVoice_Handler can match the reply by sound_id.
            /// </summary>
            public void RequestPrivateChatVoice(PrivateChatMessage chatMsg)
            {
                this._lastChatMsg = chatMsg;

                GetPrivateChatSoundRequest reqMsg = new GetPrivateChatSoundRequest();
                reqMsg.sound_id = chatMsg.chat.sound_id;
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_SOUND, reqMsg);
            }

            private void GetPrivateChatVoice_Handler(QProtoMessage msg)
            {
                GetPrivateChatSoundResponse resMsg = (GetPrivateChatSoundResponse)msg.Msg;
                // A null reply, no pending message, or a sound_id that is not the latest request's
                // leaves everything unchanged.
                if (resMsg == null || this._lastChatMsg == null || this._lastChatMsg.chat.sound_id != resMsg.sound_id)
                {
                    return;
                }

                if (resMsg.sound == null)
                {
                    // 语音消息失效
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_Record_OutOfDate_Test"), (int)AutoTipsType.ChatAuto, 1);
                }
                else
                {
                    // Marks the message as having local voice data and caches the bytes under the
                    // server's sound_id, so later playback can use the cache. It then plays the
                    // sound, passing the message's speak_time.
                    this._lastChatMsg.hasLocalVoice = true;
                    QFriendData.Instance.privateChatLogic.CacheOtherVoice(resMsg.sound_id, resMsg.sound);
                    QFriendData.Instance.privateChatLogic.PlayVoice(resMsg.sound, this._lastChatMsg.chat.speak_time);
                }
            }

            /// <summary>
            /// The player ids are copied into one batch request. typeList is stored so the reply
            /// knows which list's Contract objects to update.
            /// </summary>
            public void RequestSignature(List<int> playerId, ViewListType typeList)
            {
                this.viewListType = typeList;
                GetMomentsAutograghRequest reqMsg = new GetMomentsAutograghRequest();
                reqMsg.player_id.AddRange(playerId);
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_MOMENTS_AUTOGRAGH, reqMsg);
            }
            private void GetSignatureResponse_Handler(QProtoMessage msg)
            {
                GetMomentsAutograghResponse resMsg = (GetMomentsAutograghResponse)msg.Msg;
                List<AutoGraghDto> listSign = resMsg.autograph;
                // For the contact view, entries are found through the dictionary, so any known
                // contact gets the signature. A reply entry for an unknown player is skipped.
                if (this.viewListType == ViewListType.Contract)
                {
                    for (int i = 0; i < listSign.Count; i++)
                    {
                        AutoGraghDto sign = listSign[i];
                        Contract contract = null;
                        if (QFriendData.Instance._dicContracts != null)
                        {
                            QFriendData.Instance._dicContracts.TryGetValue(sign.player_id, out contract);
                        }
                        if (contract != null)
                        {
                            contract.Signature = sign.autogragh;
                        }
                    }
                }
                else
                {
                    // The other views are searched linearly. Only the first Contract with a
                    // matching uid gets each signature. ViewListType.None matches no case, so
                    // nothing is updated, but the event below is still sent.
                    List<Contract> contractList = null;
                    switch (this.viewListType)
                    {
                        case ViewListType.Black: contractList = QFriendData.Instance._listBlacks; break;
                        case ViewListType.Search: contractList = QFriendData.Instance._listSearch; break;
                        case ViewListType.Near: contractList = QFriendData.Instance._listNear; break;
                    }
                    if (contractList != null)
                    {
                        for (int i = 0; i < listSign.Count; i++)
                        {
                            AutoGraghDto sign = listSign[i];
                            for (int j = 0; j < contractList.Count; j++)
                            {
                                if (contractList[j].uid == sign.player_id)
                                {
                                    contractList[j].Signature = sign.autogragh;
                                    break;
                                }
                            }
                        }
                    }
                }
                // The event carries viewListType so listeners can tell which view changed, even
                // when no signature was applied.
                QEventCenter.Instance.SendEvent(QEventType.FriendList_ContractSingleUpdate, this.viewListType);
            }

            /// <summary>
            /// isTop is sent as given. The pinned state and its order come back as operate_time in
            /// TopFriendResponse_Handler.
            /// </summary>
            public void RequestTopFriend(int playerId, bool isTop)
            {
                TopFriendRequest reqMsg = new TopFriendRequest();
                reqMsg.player_id = playerId;
                reqMsg.is_top = isTop;
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_TOP_FRIEND, reqMsg);
            }
            /// <summary>
            /// Moves a friend into or out of the pinned section. The contact is removed while its
            /// old operate_time still describes where it sits. After that the new operate_time is
            /// stored and the contact is reinserted, so an operate_time above 0 puts it among the
            /// pinned entries, ordered newest first. Non-friends are ignored.
            /// </summary>
            private void TopFriendResponse_Handler(QProtoMessage msg)
            {
                TopFriendResponse resMsg = (TopFriendResponse)msg.Msg;

                if (resMsg != null)
                {
                    Contract contract = QFriendData.Instance.GetContractById(resMsg.top_player_id);
                    if (contract != null && contract.friendDto != null)
                    {
                        QFriendData.Instance.RemoveContractFromList(contract);
                        contract.friendDto.operate_time = resMsg.operate_time;
                        int pos = QFriendData.Instance.InsertContractToList(contract);
                        // pos is the new index from InsertContractToList, so the view can scroll
                        // to the moved row.
                        QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, pos);
                    }
                }
            }

            private void SendPrivateChatResponse_Handler(QProtoMessage msg)
            {
                SendPrivateChatResponse resMsg = (SendPrivateChatResponse)msg.Msg;
                if (resMsg != null)
                {
                    // Only OTHER_BLACK_YOU produces feedback, a warning tip. Every other result is
                    // ignored here.
                    switch (resMsg.result)
                    {
                        case SendPrivateChatResponse.Result.OTHER_BLACK_YOU:
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Send_Warning_Blacked"), (int)AutoTipsType.ChatAuto, 1);
                            break;
                    }
                }
            }

            public void RequestSearchFriend(string name)
            {
                // The search is by player name. The reply replaces the contents of _listSearch in
                // SearchFriendResponse_Handler.
                FindFriendRequest reqMsg = new FindFriendRequest();
                reqMsg.player_name = name;
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_FIND_FRIEND, reqMsg);
            }
            private void SearchFriendResponse_Handler(QProtoMessage msg)
            {
                FindFriendResponse resMsg = (FindFriendResponse)msg.Msg;

                // An existing list is cleared in place rather than replaced, so code that kept a
                // reference to it sees the new results. The Contract objects built below are not
                // added to _dicContracts.
                if (QFriendData.Instance._listSearch == null)
                {
                    QFriendData.Instance._listSearch = new List<Contract>();
                }
                else
                {
                    QFriendData.Instance._listSearch.Clear();
                }
                if (resMsg.find_players.Count <= 0)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Friend_Search_Nobody"), (int)AutoTipsType.ChatAuto, 1);
                }
                else
                {
                    for (int i = 0; i < resMsg.find_players.Count; i++)
                    {
                        QFriendData.Instance._listSearch.Add(new Contract(resMsg.find_players[i]));
                    }
                }
                // The update event is sent even when nobody was found, so the search view empties
                // rather than showing the old results.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_SEARCH_LIST);
            }

            /// <summary>
            /// Turns a finished voice recording into a private chat to the selected contact. A send
            /// needs all of the following: a selected contact, a non-null voice id, a successful
            /// translation with both text and audio data, more than 0.5 of recording time, text
            /// that passes ValidateChatSend, and no earlier send in the same server second.
            /// </summary>
            private void VoiceTransResult_Handler(object param)
            {
                // 若当前已无联系人且没有发送私聊也不做处理
                if (QFriendData.Instance.CurrentSelected == null)
                {
                    return;
                }

                if (param == null)
                {
                    UnityEngine.Debug.LogError("<PrivateChat> VoiceTransResult_Handler cant get null param!");
                    return;
                }

                string voiceId = (string)param;
                string validMsg = string.Empty;
                byte[] data = null;
                // TranslateResult fills validMsg and data for the given voice id. If it returns
                // false, or either output is empty, nothing is sent.
                if (voicePrivateChat != null && voicePrivateChat.TranslateResult(out validMsg, out data, voiceId))
                {
                    if (!string.IsNullOrEmpty(validMsg) && data != null)
                    {
                        // Recording length is Time.unscaledTime now minus the recorder's start
                        // time, so game time scaling does not change it. Example: started at 12.0
                        // and finished at 12.3 gives 0.3, which is too short, so the recording is
                        // dropped without a tip.
                        Single voiceTime = Time.unscaledTime - voicePrivateChat.recordingStartTime;
                        // ValidateChatSend receives the text by ref and may change it before it is
                        // sent and shown.
                        if (voiceTime > 0.5f && QFriendData.Instance.privateChatLogic.ValidateChatSend(ref validMsg))
                        {
                            int serverTime = QYGlobalData.Instance.GetCurrTime();
                            // Example: timeLastSend 5000 and serverTime 5000 differ by 0, which is
                            // below 1, so the send is refused with a tip. At serverTime 5001 it
                            // goes through.
                            if (serverTime - timeLastSend < 1)
                            {
                                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Reapeated_Warning"), (int)AutoTipsType.ChatAuto, 1);
                                return;
                            }
                            // The recorded bytes and their length go along with the text. The
                            // argument given as null is left unset.
                            QFriendData.Instance.privateChatLogic.RequestSendChat(
                                QFriendData.Instance.CurrentSelected.uid,
                                validMsg,
                                serverTime,
                                null,
                                data,
                                voiceTime);

                            // The post-increment hands out the counter's current value as a
                            // client-side sound id and advances the shared counter. The audio is
                            // cached under that id so the sender's own message can be replayed
                            // without asking the server.
                            int soundId = QChatService.Instance.globalMsgCounter++;
                            timeLastSend = serverTime;
                            QFriendData.Instance.privateChatLogic.CacheVoice(soundId, data);

                            // A local PrivateChatDto mirrors what was sent. SendAddMsg then adds
                            // it to the chat with hasVoice true and moves the contact in the list
                            // at once, before any server echo.
                            PrivateChatDto chatDto = new PrivateChatDto();
                            chatDto.player_id = QFriendData.Instance.CurrentSelected.uid;
                            chatDto.msg = validMsg;
                            chatDto.speak_time = serverTime;
                            chatDto.sound_time = voiceTime;
                            chatDto.sound_id = soundId;
                            QFriendData.Instance.SendAddMsg(QFriendData.Instance.CurrentSelected, chatDto, true);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// One known player as seen by the friend and chat views. friendDto is set when the player
		/// is a friend, and chatPlayerDto when private-chat info is known. Both may be set, or
		/// neither when the entry was built from an id alone. Most properties read friendDto first
		/// and fall back to chatPlayerDto.
		/// </summary>
		[ExportToLua]
		public class Contract
		{
            [ExportToLua]
			public int uid = 0;
			/// <summary>
			/// A non-null friendDto is what makes the entry count as a friend in IsFriend,
			/// GetFriendCount and the ordering in InsertContractToList.
			/// </summary>
			public FriendDto friendDto = null;
            public PrivateChatPlayerInfoDto chatPlayerDto = null;
            public string Signature = null;
			public Texture2D texHeadImage = null;
			/// <summary>
			/// Time of the newest message or interaction. A value above 0 puts an unpinned contact
			/// with no unread messages into the recently talked section.
			/// </summary>
			public int timeLastReceive = 0;
			/// <summary>
			/// Unread messages from this player. A value above 0 puts an unpinned contact into the
			/// unread section.
			/// </summary>
			public int numUnread = 0;
			/// <summary>
			/// Number of messages added through AddMsgToList since the last append to the cache
			/// file. WriteToCache appends that many messages from the end of chatMsg.
			/// </summary>
			public int numUnWrite = 0;
            [ExportToLua]
			public RelationScoreCfg relationCfg = null;
            /// <summary>
            /// Kept in ascending speak_time order by AddMsgToList and InitFromCache. Duplicates,
            /// meaning the same speak_time and sender, are skipped.
            /// </summary>
            public List<PrivateChatMessage> chatMsg = new List<PrivateChatMessage>();

			/// <summary>
			/// Builds a friend entry and picks its relation tier. The scan stops at the first
			/// config whose NeedScore is above the friend's relation, and otherwise uses the last
			/// config. Example: NeedScore values 100, 300 and 600 with relation 250 give the second
			/// config, and relation 700 gives the third. The loop bound Count-1 makes the last
			/// config the fallback.
			/// </summary>
			public Contract(FriendDto _friendDto)
			{
				uid = _friendDto.player_id;
				friendDto = _friendDto;
				timeLastReceive = 0;
				numUnread = 0;
				
				IList<CfgBase> listCfgs = CfgManager.GetConfig<RelationScoreCfg>();
				int pos = 0;
				for (; pos < listCfgs.Count-1; pos++)
				{
					RelationScoreCfg temp = (RelationScoreCfg)listCfgs[pos];
					if (_friendDto.relation < temp.NeedScore)
					{
						break;
					}
				}
				RelationScoreCfg cfg = (RelationScoreCfg)listCfgs[pos];
				relationCfg = cfg;
			}

			/// <summary>
			/// Builds a chat-only entry. last_talk_time becomes timeLastReceive, so a non-zero
			/// value puts the contact in the recently talked section. relationCfg stays null
			/// because there is no friend relation.
			/// </summary>
			public Contract(PrivateChatPlayerInfoDto privatePlayerDto)
			{
				uid = privatePlayerDto.player_id;
                chatPlayerDto = privatePlayerDto;
				timeLastReceive = privatePlayerDto.last_talk_time;
				relationCfg = null;
				numUnread = 0;
			}

			/// <summary>
			/// Placeholder for a player known only by id. Name is empty, Profession is 1 and
			/// isOnline is false until InsertPrivateToContracts attaches chat info from a later
			/// player info reply.
			/// </summary>
			public Contract(int playerId)
			{
				uid = playerId;
				timeLastReceive = 0;
				numUnread = 0;
				relationCfg = null;
			}

            /// <summary>
            /// True only when friend data is present. A contact built from chat info alone is not a
            /// friend even when it appears in the contact list.
            /// </summary>
            [ExportToLua]
			public bool IsFriend
			{
				get
				{
					return friendDto != null;
				}
			}

            /// <summary>
            /// False for non-friends. Otherwise the server's two_way_friends flag, which
            /// FriendPush_Handler may update.
            /// </summary>
            [ExportToLua]
            public bool IsTwoWayFriend
            {
                get
                {
                    if (friendDto != null)
                        return friendDto.two_way_friends;
                    else
                        return false;
                }
            }

            [ExportToLua]
			public bool IsPrivateChat
			{
				get
				{
					return null != chatPlayerDto;
				}
			}

            /// <summary>
            /// Reads is_focused from the chat info. Contacts without chat info report false.
            /// </summary>
            [ExportToLua]
            public bool IsPrivateChatFocus
            {
                get
                {
                    if (null != chatPlayerDto)
                    {
                        return chatPlayerDto.is_focused;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

			/// <summary>
			/// Merges the chat history file for this player pair into chatMsg. The file sits at
			/// TemporaryPath/Chat/selfId_uid.txt and holds one serialized message per line, and
			/// nothing happens when it is absent. Each message goes through the same ordered,
			/// de-duplicating insert that AddMsgToList uses, so messages already loaded from the
			/// server are not doubled.
			/// </summary>
			public void InitFromCache()
			{
				int pid = QYPlayerInfoData.Instance.PlayerId;
				string fileName = QResourceManager.TemporaryPath + "Chat/" + pid + "_" + uid + ".txt";

				if (File.Exists(fileName))
				{
					string[] lines = File.ReadAllLines(fileName);
					for (int i = 0; i < lines.Length; ++i)
					{
						PrivateChatMessage cacheMsg = PrivateChatMessage.Deserialize(lines[i]);

						// Scans back from the end for the insert point. Example: existing times
						// 10, 20 and 30, and a cached message at 20 from another sender. 30 is not
						// older. 20 is equal but the sender differs, so the scan goes on. 10 is
						// older, so the scan stops and the message is inserted at index 1, before
						// the existing 20.
						int j = chatMsg.Count;
						for (; j > 0; j--)
						{
							int tJTime = chatMsg[j - 1].chat.speak_time;
							int nBTime = cacheMsg.chat.speak_time;
							if (tJTime < nBTime)
							{
								break;
							}
							else if (tJTime == nBTime && chatMsg[j - 1].chat.player_id == cacheMsg.chat.player_id)
							{
								// The same time and the same sender count as the same message. j
								// becomes -1 so the insert below is skipped.
								j = -1;
								break;
							}
						}

						if (j >= 0)
						{
							// isOther is not stored in the file. It is recomputed by comparing the
							// sender with the current player id.
							cacheMsg.isOther = pid != cacheMsg.chat.player_id;
							chatMsg.Insert(j, cacheMsg);
						}
					}
				}
			}

			/// <summary>
			/// Saves chat history to the per-pair file. When more than 200 messages are held, the
			/// file is rewritten with only the newest 100. Otherwise the last numUnWrite messages
			/// are appended. The in-memory chatMsg list is not trimmed either way.
			/// </summary>
			public void WriteToCache()
			{
				int pid = QYPlayerInfoData.Instance.PlayerId;
				string fileName = QResourceManager.TemporaryPath + "Chat/" + pid + "_" + uid + ".txt";
			
				// Example: 250 messages held, so the file is truncated and indices 150 to 249 are
				// written. numUnWrite is not reset on this path.
				bool needClear = chatMsg.Count > 200;
				if (needClear)
				{
					StreamWriter fs = new StreamWriter(fileName, false);

					for (int i = chatMsg.Count - 100; i < chatMsg.Count; ++i)
					{
						fs.WriteLine(chatMsg[i].Serialize());
					}

					fs.Flush();
					fs.Close();
				}
				else
				{
					FileStream fs = new FileStream(fileName, FileMode.Append);
					fs.Seek(0, SeekOrigin.End);
					StreamWriter sw = new StreamWriter(fs);

					// Example: 40 messages and numUnWrite 3 write indices 37 to 39. Max keeps the
					// start at 0 when numUnWrite exceeds Count, which can happen because
					// AddMsgToList counts skipped duplicates too.
					for (int i = System.Math.Max(0, chatMsg.Count - numUnWrite); i < chatMsg.Count; ++i)
					{
						sw.WriteLine(chatMsg[i].Serialize());
					}

					sw.Flush();
					sw.Close();
					fs.Close();

					// Reset only after a successful append, so the next call writes only newer
					// messages.
					numUnWrite = 0;
				}
			}

			/// <summary>
			/// Empties the in-memory history, resets timeLastReceive, and deletes the local file.
			/// It then sends a delete request with no fields set. The contact is not repositioned
			/// here, so callers that care about list order must reinsert it themselves.
			/// </summary>
			public void ClearCache()
			{
				chatMsg.Clear();
				timeLastReceive = 0;
				int pid = QYPlayerInfoData.Instance.PlayerId;
				string fileName = QResourceManager.TemporaryPath + "Chat/" + pid + "_" + uid + ".txt";
				File.Delete(fileName);

				DeletePrivateChatRequest reqMsg = new DeletePrivateChatRequest();
				QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_DELETE_PRIVATE_CHAT, reqMsg);
			}

			/// <summary>
			/// operate_time for friends, 0 for everyone else. FixContractList sorts by it first, so
			/// larger values come earlier.
			/// </summary>
			public int TopTime 
			{
				get
				{
					if (friendDto != null)
						return friendDto.operate_time;
					return 0;
				}
			}

            /// <summary>
            /// Uses the same operate_time &gt; 0 test that InsertContractToList uses for the pinned
            /// section.
            /// </summary>
            [ExportToLua]
            public bool IsTop
            {
                get
                {
                    if (null != friendDto)
                        return friendDto.operate_time > 0;
                    else
                        return false;
                }
            }

            /// <summary>
            /// The friend name wins over the chat info name. An entry with neither gives an empty
            /// string.
            /// </summary>
            [ExportToLua]
			public string Name
			{
				get
				{
					if (friendDto != null)
						return friendDto.name;
					else if (chatPlayerDto != null)
						return chatPlayerDto.player_name;
					return string.Empty;
				}
			}
            [ExportToLua]
			public int level
			{
				get
				{
					if (friendDto != null)
						return friendDto.level;
					return 0;
				}
			}
            /// <summary>
            /// The fallback profession is 1, not 0, for entries without friend or chat data.
            /// </summary>
            [ExportToLua]
			public int Profession
			{
				get
				{
					if (friendDto != null)
						return friendDto.profession;
					else if (chatPlayerDto != null)
						return chatPlayerDto.profession_id;
					return 1;
				}
			}
            /// <summary>
            /// Prefers the friend's clothes id, then the chat info's, then 0. UpdateNearList may
            /// store -1 here when a player has no clothes config.
            /// </summary>
            [ExportToLua]
            public int ClothId
            {
                get
                {
                    if (friendDto != null)
                        return friendDto.clothes_cfg_id;
                    else if (chatPlayerDto != null)
                        return chatPlayerDto.cloth_cfg_id;
                    return 0;
                }
            }

			/// <summary>
			/// Returns the Level of the relation config, or 0 when none is set.
			/// InsertContractToList compares this value before the raw relation score when ordering
			/// friends.
			/// </summary>
			public int relationCfgId
			{
				get
				{
					if (relationCfg != null)
						return relationCfg.Level;
					return 0;
				}
			}

			/// <summary>
			/// 好友亲密度
			/// </summary>
            [ExportToLua]
			public int relation
			{
				// The getter gives 0 for non-friends. The setter does nothing for them, so the
				// relation update paths only affect friends.
				get
				{
                    if (friendDto != null)
                        return friendDto.relation;
					return 0;
				}
				set
				{
                    if (friendDto != null)
                        friendDto.relation = value;
				}
			}

            /// <summary>
            /// Friend online state wins over chat info online state. Placeholders report false and
            /// sort among the offline entries.
            /// </summary>
            [ExportToLua]
			public bool isOnline
			{
				get
				{
					if (friendDto != null)
						return friendDto.online;
					else if (chatPlayerDto != null)
						return chatPlayerDto.is_online;
					return false;
				}
			}

			/// <summary>
			/// Only drops the head texture reference. All data and chat history are kept.
			/// </summary>
			public void Cleanup()
			{
				texHeadImage = null;
			}
		}

        /// <summary>
        /// Selects which list a signature reply in GetSignatureResponse_Handler updates. Contract
        /// goes through the dictionary, and the rest scan their own list.
        /// </summary>
        public enum ViewListType : int
        {
            None = 0,
            Contract = 1,
            Black = 2,
            Search = 3,
            Near = 4,
        }

		/// <summary>
		/// Created on first access to Instance and set back to null by Destroy, so the next access
		/// builds a fresh object.
		/// </summary>
		private static QFriendData instance = null;

        public QYPlayerInfoData playerData = null;
		public QPrivateChatLogic privateChatLogic = null;
        /// <summary>
        /// Null when no chat view holds a reference. voicePrivateChat then gives null.
        /// </summary>
        public QFriendData.InternalData internalData = null;

		/// <summary>
		/// Player id to its single Contract. The add paths check for an existing entry before
		/// adding, because Dictionary.Add throws on a duplicate key.
		/// </summary>
		private Dictionary<int, Contract> _dicContracts = new Dictionary<int, Contract>();
		/// <summary>
		/// Null until the friend info or chat info reply creates it. GetFriendInfoFromNull relies
		/// on this null to request the first load.
		/// </summary>
		private List<Contract> _listContracts = null;
		/// <summary>
		/// Total unread private messages across contacts. Kept in step with the per-contact
		/// numUnread changes in the handlers below.
		/// </summary>
		public int numNotRead = 0;
        /// <summary>
        /// 99 until DoInit replaces it from config. RequestAddFriend compares GetFriendCount
        /// against it.
        /// </summary>
        public static int MAX_FRIENDS = 99;

		public List<Contract> ListContracts
		{
			get
			{
				return this._listContracts;
			}
		}
        /// <summary>
        /// Section starts in _listContracts: pinned occupies [0, beginUnread), unread [beginUnread,
        /// beginInteract), recently talked [beginInteract, beginOnline), online [beginOnline,
        /// beginOffline) and offline the rest. The invariant 0 &lt;= beginUnread &lt;=
        /// beginInteract &lt;= beginOnline &lt;= beginOffline is what FixContractList checks.
        /// </summary>
        private int beginUnread = 0;
        private int beginInteract = 0;
        private int beginOnline = 0;
        private int beginOffline = 0;

		/// <summary>
		/// The contact whose chat is open. A new message for it clears its unread count instead of
		/// raising it.
		/// </summary>
		public Contract CurrentSelected = null;

        /// <summary>
        /// Held in descending operate_time order by InsertToBlacks. MAX_BLACKS caps its size when a
        /// player is added.
        /// </summary>
        private List<Contract> _listBlacks = null;
        public static int MAX_BLACKS = 99;
        private List<Contract> _listSearch = null;
        /// <summary>
        /// Cached by UpdateNearList, which does nothing while this is non-null. Cleanup or the
        /// ListNear setter must null it to force a rebuild.
        /// </summary>
        private List<Contract> _listNear = null;
		
		[ExportToLua]
		public static QFriendData Instance
		{
			get
			{
				if (null == instance)
				{
					instance = new QFriendData();
				}
				return instance;
			}
		}

		public List<Contract> ListBlacks
		{
			get
			{
				return this._listBlacks;
			}
		}

		public List<Contract> ListSearch
		{
			get
			{
				return this._listSearch;
			}
			set
			{
				this._listSearch = value;
			}
		}

		public List<Contract> ListNear
		{
			get
			{
				return this._listNear;
			}
			set
			{
				this._listNear = value;
			}
		}

		/// <summary>
		/// Runs once per instance. The chat logic object is created only if absent. The friend
		/// limit is parsed from Para1 of the MiscCfg entry with id 100009, and the blacklist limit
		/// is set to the same value.
		/// </summary>
		protected override void DoInit()
		{
            this.playerData = QYPlayerInfoData.Instance;
			if (null == this.privateChatLogic)
			{
				this.privateChatLogic = new QPrivateChatLogic();
                this.privateChatLogic.Init();
			}

            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(100009);
            QFriendData.MAX_FRIENDS = int.Parse(miscCfg.Para1);
            QFriendData.MAX_BLACKS = QFriendData.MAX_FRIENDS;
		}

		/// <summary>
		/// Drops head textures for blacklist and contact entries and forgets the search and near
		/// lists and the selection. It also clears chat traces and input. The contact list and
		/// dictionary are kept.
		/// </summary>
		public override void Cleanup()
		{
            if (null != this._listBlacks)
            {
                for (int i = 0; i < this._listBlacks.Count; ++i)
                {
                    this._listBlacks[i].Cleanup();
                }
            }
			
			if (this._listContracts != null)
			{
                for (int i = 0; i < this._listContracts.Count; ++i)
                {
                    this._listContracts[i].Cleanup();
                }
			}

			this._listSearch = null;
			this._listNear = null;

			this.CurrentSelected = null;

			if (null != this.privateChatLogic)
			{
				this.privateChatLogic.ClearTraces();
                this.privateChatLogic.inputControl.Clear();
			}
		}

		/// <summary>
		/// Unregisters handlers before cleanup and then clears the static field, so a later
		/// Instance call builds a new object that registers again.
		/// </summary>
		public static void Destroy()
		{
			if (instance != null)
			{
				instance.UnregisterMsgHandler();
				instance.Cleanup();
                instance = null;
			}
		}

        /// <summary>
        /// A first call creates the helper with its handlers. A later call cancels any pending
        /// timed destroy scheduled by DestroyInternalData, so a view reopened within the delay
        /// keeps the same helper and its state.
        /// </summary>
        public void CreateInternalData()
        {
            if (this.internalData == null)
            {
                this.internalData = new InternalData();
            }
            else
            {
                QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_FRIEND_INTERNAL_DATA);
            }
            this.internalData.ReferenceCount++;
        }

        /// <summary>
        /// Example: two views call CreateInternalData, so the count is 2. The first
        /// DestroyInternalData leaves 1 and does nothing more. The second leaves 0 and schedules
        /// the destroy after a delay of 8, in the units SendTimerHandlerEvent uses. The callback
        /// destroys the helper and sets internalData to null.
        /// </summary>
        public void DestroyInternalData()
        {
            if (this.internalData != null)
            {
                this.internalData.ReferenceCount--;
                if (this.internalData.ReferenceCount <= 0)
                {
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_FRIEND_INTERNAL_DATA,
                        (o) => { this.internalData.Destroy(); this.internalData = null; },
                        null,
                        8);
                }
            }
        }

        /// <summary>
        /// Gives null when no InternalData exists, so callers must check before recording or
        /// playing.
        /// </summary>
        public QChatVoice voicePrivateChat
        {
            get
            {
                return this.internalData != null ? this.internalData.voicePrivateChat : null;
            }
        }

        /// <summary>
        /// Handlers that stay live for the singleton's whole life. UnregisterMsgHandler must list
        /// the same pairs.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_FRIEND_INFO, GetFriendInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_RECEIVE_PRIVATE_CHAT, PrivateChatPushResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_DETAIL, GetPrivateChatDetailResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_PLAYER_INFO, GetPrivateChatPlayerInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_ENTER_GAME, PushEnterGame_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ADD_FRIEND, AddFriendResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ADD_BLACKLIST, AddBlackResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_FRIEND, FriendPush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_REMOVE_FRIEND, RemoveFriendResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_REMOVE_BLACKLIST, RemoveBlacklistResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_RENAME, PushRename_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.FriendRelationModified, UpdateFriendRelation_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_FRIEND_INFO, GetFriendInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_RECEIVE_PRIVATE_CHAT, PrivateChatPushResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_DETAIL, GetPrivateChatDetailResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_PLAYER_INFO, GetPrivateChatPlayerInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_ENTER_GAME, PushEnterGame_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ADD_FRIEND, AddFriendResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ADD_BLACKLIST, AddBlackResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_FRIEND, FriendPush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_REMOVE_FRIEND, RemoveFriendResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_REMOVE_BLACKLIST, RemoveBlacklistResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_RENAME, PushRename_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.FriendRelationModified, UpdateFriendRelation_Handler);
        }

        /// <summary>
        /// Dictionary lookup that returns null for an unknown id.
        /// </summary>
        public Contract GetContractById(int playerId)
        {
            Contract contract = null;
            this._dicContracts.TryGetValue(playerId, out contract);
            return contract;
        }

        /// <summary>
        /// Puts a contact into its section of _listContracts, keeps the four boundaries consistent,
        /// and returns the index used. Sections are tried in order: pinned, unread, recently
        /// talked, online, offline friend. An offline non-friend is appended. The contact must not
        /// already be in the list, which is why every caller first calls RemoveContractFromList.
        /// </summary>
        private int InsertContractToList(Contract contract)
        {
            if (contract == null)
                return -1;

            int i = -1;
            // Pinned entries are ordered by operate_time, larger first. The scan stops before the
            // first older pinned entry, or before any entry without friend data.
            if (contract.friendDto != null && contract.friendDto.operate_time > 0)
            {
                for (i = 0; i < this.beginUnread; i++)
                {
                    FriendDto friendDto = this._listContracts[i].friendDto;
                    if (friendDto == null
                     || contract.friendDto.operate_time > friendDto.operate_time)
                    {
                        break;
                    }
                }
                this._listContracts.Insert(i, contract);

                // Each later boundary shifts by one. Example: an empty list with all boundaries at
                // 0 takes one pinned entry and ends with all four at 1. A chained boundary moves
                // only while it is below the next one, which keeps the boundaries in order.
                int length = this._listContracts.Count;
                if (this.beginOffline <= length - 1)
                {
                    this.beginOffline++;
                }
                if (this.beginOnline < this.beginOffline)
                {
                    this.beginOnline++;
                }
                if (this.beginInteract < this.beginOnline)
                {
                    this.beginInteract++;
                }
                if (this.beginUnread < this.beginInteract)
                {
                    this.beginUnread++;
                }
            }
            else if (contract.numUnread > 0)
            {
                // Unread entries are ordered by timeLastReceive, newest first, inside
                // [beginUnread, beginInteract). beginUnread does not move, because the pinned
                // section did not change.
                for (i = this.beginUnread; i < this.beginInteract; i++)
                {
                    Contract obj = this._listContracts[i];
                    if (contract.timeLastReceive > obj.timeLastReceive)
                    {
                        break;
                    }
                }
                this._listContracts.Insert(i, contract);

                int length = this._listContracts.Count;
                if (this.beginOffline <= length - 1)
                {
                    this.beginOffline++;
                }
                if (this.beginOnline < this.beginOffline)
                {
                    this.beginOnline++;
                }
                if (this.beginInteract < this.beginOnline)
                {
                    this.beginInteract++;
                }
            }
            else if (contract.timeLastReceive > 0)
            {
                // Recently talked entries are ordered newest first inside [beginInteract,
                // beginOnline). Only beginOnline and beginOffline shift.
                for (i = this.beginInteract; i < this.beginOnline; i++)
                {
                    Contract obj = this._listContracts[i];
                    if (contract.timeLastReceive > obj.timeLastReceive)
                    {
                        break;
                    }
                }
                this._listContracts.Insert(i, contract);

                int length = this._listContracts.Count;
                if (this.beginOffline <= length - 1)
                {
                    this.beginOffline++;
                }
                if (this.beginOnline < this.beginOffline)
                {
                    this.beginOnline++;
                }
            }
            else if (contract.isOnline)
            {
                // Online friends are placed before the first friend entry that has a lower
                // relation level, a lower relation score, or the same score with a level no higher
                // than this one's. Entries without friend data are passed over.
                if (contract.friendDto != null)
                {
                    for (i = this.beginOnline; i < this.beginOffline; i++)
                    {
                        FriendDto obj = this._listContracts[i].friendDto;
                        if (obj != null)
                        {
                            if (contract.relationCfgId > this._listContracts[i].relationCfgId)
                                break;

                            if (contract.friendDto.relation > obj.relation)
                                break;
                            else if (contract.friendDto.relation == obj.relation && contract.friendDto.level >= obj.level)
                                break;
                        }
                    }
                    this._listContracts.Insert(i, contract);
                }
                else
                {
                    // An online non-friend goes to the end of the online section. i is left at -1
                    // in this branch, so the method returns -1 for it.
                    this._listContracts.Insert(this.beginOffline, contract);
                }

                // Only beginOffline shifts, because the earlier sections did not change.
                int count = this._listContracts.Count;
                if( this.beginOffline <= count - 1 )
                {
                    this.beginOffline++;
                }
            }
            else if (contract.friendDto != null)
            {
                // Offline friends use the same relation-level, score and level ordering as online
                // friends, from beginOffline to the end. No boundary changes.
                for (i = this.beginOffline; i < this._listContracts.Count; i++)
                {
                    FriendDto obj = this._listContracts[i].friendDto;
                    if (obj != null)
                    {
                        if (contract.relationCfgId > this._listContracts[i].relationCfgId)
                            break;

                        if (contract.friendDto.relation > obj.relation)
                            break;
                        else if (contract.friendDto.relation == obj.relation && contract.friendDto.level >= obj.level)
                            break;
                    }
                }
                this._listContracts.Insert(i, contract);
            }
            else
            {
                // Offline non-friends are appended after everything else, and their index is the
                // new last index.
                this._listContracts.Add(contract);
                i = this._listContracts.Count - 1;
            }

            return i;
        }

        /// <summary>
        /// Removes the contact from both the display list and the dictionary. True only when the id
        /// was known. Chat history and cache files are left as they are.
        /// </summary>
        public bool RemoveFromContracts(int playerId)
        {
            Contract contract = null;
            this._dicContracts.TryGetValue(playerId, out contract);
            if (contract != null)
            {
                this.RemoveContractFromList(contract);
                this._dicContracts.Remove(playerId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes a contact out of _listContracts and pulls each boundary above its index down by
        /// one, returning whether it was found. A null contact counts as success. For a pinned
        /// contact the whole list is searched. For any other contact nothing in the first block
        /// runs and the full-list search below does the work.
        /// </summary>
        private bool RemoveContractFromList(Contract contract)
        {
            if (contract == null)
                return true;

            int index = -1;
            if (contract.friendDto != null && contract.friendDto.operate_time > 0)
            {
                index = this._listContracts.IndexOf(contract);
                if (index >= 0)
                {
                    // Example: boundaries 2, 5, 5 and 8 with index 1 removed become 1, 4, 4 and 7.
                    // Each decrement also needs the boundary to stay above the one before it, so
                    // the order 0 <= beginUnread <= ... is kept.
                    if (this.beginUnread > index)
                    {
                        this.beginUnread--;
                    }
                    if (this.beginInteract > index && this.beginInteract > this.beginUnread)
                    {
                        this.beginInteract--;
                    }
                    if (this.beginOnline > index && this.beginOnline > this.beginInteract)
                    {
                        this.beginOnline--;
                    }
                    if (this.beginOffline > index && this.beginOffline > this.beginOnline)
                    {
                        this.beginOffline--;
                    }
                }
                else if (contract.numUnread > 0)
                {
                    // Reached only when the pinned contact was not found by the whole-list search.
                    // These branches repeat the search from a section start and adjust the
                    // boundaries from there.
                    index = this._listContracts.IndexOf(contract, this.beginUnread);
                    if (index >= 0)
                    {
                        if (this.beginInteract > index && this.beginInteract > this.beginUnread)
                        {
                            this.beginInteract--;
                        }
                        if (this.beginOnline > index && this.beginOnline > this.beginInteract)
                        {
                            this.beginOnline--;
                        }
                        if (this.beginOffline > index && this.beginOffline > this.beginOnline)
                        {
                            this.beginOffline--;
                        }
                    }
                }
                else if (contract.timeLastReceive > 0)
                {
                    index = this._listContracts.IndexOf(contract, this.beginInteract);
                    if (index >= 0)
                    {
                        if (this.beginOnline > index && this.beginOnline > this.beginInteract)
                        {
                            this.beginOnline--;
                        }
                        if (this.beginOffline > index && this.beginOffline > this.beginOnline)
                        {
                            this.beginOffline--;
                        }
                    }
                }
                else if (contract.isOnline)
                {
                    index = this._listContracts.IndexOf(contract, this.beginOnline);
                    if (index >= 0 && this.beginOffline > index && this.beginOffline > this.beginOnline)
                    {
                        this.beginOffline--;
                    }
                }
                else
                {
                    index = this._listContracts.IndexOf(contract, this.beginOffline);
                }
            }

            // The main path for unpinned contacts, and the fallback for pinned ones. It searches
            // the whole list and adjusts every boundary in the same way as above.
            if (index < 0)
            {
                index = this._listContracts.IndexOf(contract);
                if (index >= 0)
                {
                    if (this.beginUnread > index)
                    {
                        this.beginUnread--;
                    }
                    if (this.beginInteract > index && this.beginInteract > this.beginUnread)
                    {
                        this.beginInteract--;
                    }
                    if (this.beginOnline > index && this.beginOnline > this.beginInteract)
                    {
                        this.beginOnline--;
                    }
                    if (this.beginOffline > index && this.beginOffline > this.beginOnline)
                    {
                        this.beginOffline--;
                    }
                }
            }

            // The entry is removed only after the boundaries have been adjusted. False means the
            // contact was not in the list, which callers mostly ignore.
            if (index >= 0)
            {
                this._listContracts.RemoveAt(index);
                return true;
            }

            return false;
        }

        //------------------------------联系人相关变化-----------------------------
        private void InsertFriendToContracts(FriendDto friendDto)
        {
            // Adds or refreshes a friend. An existing entry is taken out of the list before its
            // friend data is replaced, so reinsertion follows the new data. A new entry gets its
            // own Contract and a dictionary slot.
            Contract contract = this.GetContractById(friendDto.player_id);
            if (contract != null)
            {
                this.RemoveContractFromList(contract);
                contract.friendDto = friendDto;
            }
            else
            {
                contract = new Contract(friendDto);
                this._dicContracts.Add(contract.uid, contract);
            }
            // Set only for existing entries that had no relation tier, such as former chat-only
            // contacts. New friends already got one in the constructor. friendDto is assigned
            // first because GetFriendRelationCfgById reads the score through the dictionary.
            if (contract.relationCfg == null)
            {
                contract.relationCfg = this.GetFriendRelationCfgById(contract.uid);
            }
            this.InsertContractToList(contract);
        }

        /// <summary>
        /// Adds or refreshes chat info for a player and returns the list index. An existing entry
        /// keeps its timeLastReceive, and only a new one takes last_talk_time from the DTO.
        /// </summary>
        private int InsertPrivateToContracts(PrivateChatPlayerInfoDto privatePlayerDto)
        {
            Contract contract = this.GetContractById(privatePlayerDto.player_id);
            if (contract != null)
            {
                this.RemoveContractFromList(contract);
                contract.chatPlayerDto = privatePlayerDto;
            }
            else
            {
                contract = new Contract(privatePlayerDto);
                this._dicContracts.Add(contract.uid, contract);
            }
            // The unread count is overwritten with the server value, not added to, so repeated
            // replies do not pile up counts.
            contract.numUnread = privatePlayerDto.no_read_num;
            return this.InsertContractToList(contract);
        }

        //------------------------------------------------------------
        private void InsertToBlacks(FriendDto friendDto)
        {
            // Creates the blacklist on first use, then inserts the player's entry in descending
            // operate_time order.
            if (null == this._listBlacks)
            {
                this._listBlacks = new List<Contract>();
            }
            Contract contract = null;
            int index = -1;
            for (int i = this._listBlacks.Count - 1 ; i >= 0; --i)
            {
                if (friendDto.player_id == this._listBlacks[i].uid)
                {
                    break;
                }
            }
            if (index >= 0)
            {
                contract = this._listBlacks[index];
                contract.friendDto = friendDto;
                this._listBlacks.RemoveAt(index);
            }
            else
            {
                contract = new Contract(friendDto);
            }
            // Example: existing operate_time values 900 and 500 with a new value of 700 insert at
            // index 1. A tie goes after the existing entries with the same time.
            int pos = 0;
            for (; pos < this._listBlacks.Count; pos++)
            {
                Contract obj = this._listBlacks[pos];
                if (friendDto.operate_time > obj.friendDto.operate_time)
                {
                    break;
                }
            }
            this._listBlacks.Insert(pos, contract);
        }

        /// <summary>
        /// Requests friend info only when the contact list has never been loaded.
        /// </summary>
        public void GetFriendInfoFromNull()
        {
            if (this._listContracts == null)
            {
                this.RequestGetFriendInfo();
            }
        }
		
		// 获取好友信息
		public void RequestGetFriendInfo()
		{
			// The request has no fields. GetFriendInfoResponse_Handler rebuilds the friend and
			// black lists from the reply.
			GetFriendInfoRequest reqMsg = new GetFriendInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_FRIEND_INFO, reqMsg);
		}
        /// <summary>
        /// Replaces _listContracts with a new list and reinserts every friend. _dicContracts is
        /// kept, so known players reuse their Contract objects and are updated in place. The black
        /// list is then rebuilt from scratch.
        /// </summary>
        private void GetFriendInfoResponse_Handler(QProtoMessage msg)
        {
            GetFriendInfoResponse resMsg = (GetFriendInfoResponse)msg.Msg;

            this._listContracts = resMsg.friends.Count > 0 ? new List<Contract>(resMsg.friends.Count) : new List<Contract>();
            for (int i = 0; i < resMsg.friends.Count; i++)
            {
                this.InsertFriendToContracts(resMsg.friends[i]);
            }

            this._listBlacks = resMsg.blacklist.Count > 0 ? new List<Contract>(resMsg.blacklist.Count) : new List<Contract>();
            for (int i = 0; i < resMsg.blacklist.Count; i++)
            {
                this.InsertToBlacks(resMsg.blacklist[i]);
            }
        }

        //获取好友数量
        public int GetFriendCount()
        {
            // Counts only entries with friend data. Chat-only contacts in the same list are not
            // counted.
            int num = 0;
            if (this._listContracts != null)
            {
                for (int i = 0; i < this._listContracts.Count; i++)
                {
                    if (this._listContracts[i].friendDto != null)
                    {
                        num++;
                    }
                }
            }
            return num;
        }
        //获取陌生人数量
        public int GetStrangerCount()
        {
            // The complement of GetFriendCount over the same list. Both return 0 before the first
            // load.
            int num = 0;
            if (this._listContracts != null)
            {
                for (int i = 0; i < this._listContracts.Count; i++)
                {
                    if (this._listContracts[i].friendDto == null)
                    {
                        num++;
                    }
                }
            }
            return num;
        }

        [ExportToLua]
		public void RequestAddFriend(int playerId)
		{
            // The Lua-facing overload, with no list to refresh after the reply.
            this.RequestAddFriend(playerId, ViewListType.None);
		}
        //type:ViewListType
        public void RequestAddFriend(int playerId, ViewListType type)
        {
            // Both checks run on the client before sending, and each shows a tip on failure. The
            // limit check uses the current friend count against MAX_FRIENDS.
            if (this.IsInFriendList(playerId))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Friend_Already_In_Friend_List"), (int)AutoTipsType.ChatAuto, 1);
                return;
            }
            if( this.GetFriendCount() >= QFriendData.MAX_FRIENDS )
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Friend_Enough_Friend"), (int)AutoTipsType.ChatAuto, 1);
                return;
            }
			// Stored for AddFriendResponse_Handler, so the view the request came from can be
			// refreshed. A later request overwrites it.
			this.typeAddFriend = type;

            AddFriendRequest reqMsg = new AddFriendRequest();
            reqMsg.player_id = playerId;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ADD_FRIEND, reqMsg);
        }
		private ViewListType typeAddFriend = ViewListType.None;
        /// <summary>
        /// A reply without new_friend does nothing. Otherwise the friend is merged into the
        /// contacts and a tip is shown, with %1 replaced by the name. General refresh events
        /// follow, and the search or near list is refreshed only when the request came from that
        /// view and the list exists.
        /// </summary>
        private void AddFriendResponse_Handler(QProtoMessage msg)
        {
            AddFriendResponse resMsg = (AddFriendResponse)msg.Msg;

            FriendDto newFriend = resMsg.new_friend;
            if (newFriend != null)
            {
                this.InsertFriendToContracts(newFriend);

                string text = QLanguage.GetLangCustom("Friend_Add_Other_Friend");
                text = text.Replace("%1", newFriend.name);
                QCommon.CreateAutoTips(text, (int)AutoTipsType.ChatAuto, 1);

                QEventCenter.Instance.SendEvent(QEventType.EVENT_FRIEND_ADD_FRIEND);    // 加入好友，更新分页显示
                QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate); // 加入了好友，添加好友回复，需要更新显示

                if (this._listSearch != null && this.typeAddFriend == ViewListType.Search)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_SEARCH_LIST);
                }
                if (this._listNear != null && this.typeAddFriend == ViewListType.Near)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_NEAR_LIST);
                }
            }
        }

        /// <summary>
        /// Shows that another player added us and copies the two-way flag onto that player's entry
        /// when it is already a friend. No contact is created for an unknown player.
        /// </summary>
        private void FriendPush_Handler(QProtoMessage msg)
        {
            FriendPush push = (FriendPush)msg.Msg;

            string text = QLanguage.GetLangCustom("Friend_Add_Friend_By_Other");
            text = text.Replace("%1", push.name);
            QCommon.CreateAutoTips(text, (int)AutoTipsType.ChatAuto, 1);

            if (this._dicContracts != null)
            {
                Contract contract = null;
                this._dicContracts.TryGetValue(push.player_id, out contract);
                if (contract != null && contract.friendDto != null)
                {
                    contract.friendDto.two_way_friends = push.is_two_way;
                }
            }
        }

        [ExportToLua]
		public void RequestAddBlack(int player_id)
		{
            // The client-side checks mirror RequestAddFriend. The count check is skipped while the
            // blacklist has not been created.
            if (this.IsInBlackList(player_id))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Friend_Already_In_Black_List"), (int)AutoTipsType.ChatAuto, 1);
                return;
            }
            if (null != this._listBlacks && this._listBlacks.Count >= QFriendData.MAX_BLACKS)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Friend_Enough_Black"), (int)AutoTipsType.ChatAuto, 1);
                return;
            }

            AddBlacklistRequest reqMsg = new AddBlacklistRequest();
            reqMsg.player_id = player_id;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ADD_BLACKLIST, reqMsg);
        }
        /// <summary>
        /// Shows a tip, removes the player from the contacts (both list and dictionary), and
        /// inserts the player into the blacklist. find records whether a contact entry existed, and
        /// only then are the contact list refresh events sent.
        /// </summary>
        private void AddBlackResponse_Handler(QProtoMessage msg)
        {
            AddBlacklistResponse resMsg = (AddBlacklistResponse)msg.Msg;

            FriendDto newBlack = resMsg.friend;
            if (newBlack != null)
            {
                string text = QLanguage.GetLangCustom("Friend_Add_Black");
                text = text.Replace("%1", newBlack.name);
                QCommon.CreateAutoTips(text, (int)AutoTipsType.ChatAuto, 1);

                bool find = this.RemoveFromContracts(newBlack.player_id);

                this.InsertToBlacks(newBlack);

                QEventCenter.Instance.SendEvent(QEventType.EVENT_FRIEND_ADD_BLACK);
                QEventCenter.Instance.SendEvent(QEventType.FriendList_BlackSingleUpdate);

                if (find)
                {
                    QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate);
                    QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_ItemPosUpdate, -1);
                }
            }
        }

        /// <summary>
        /// The reply handler removes the whole contact, including chat-only data.
        /// </summary>
        public void RequestRemoveFriend(int player_id)
        {
            RemoveFriendRequest reqMsg = new RemoveFriendRequest();
            reqMsg.player_id = player_id;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_REMOVE_FRIEND, reqMsg);
        }
        /// <summary>
        /// Does nothing for a player missing from the dictionary, so it shows no tip. Otherwise it
        /// removes the entry from list and dictionary. The remove event always follows, and the
        /// list refresh events follow only when the removal succeeded.
        /// </summary>
        private void RemoveFriendResponse_Handler(QProtoMessage msg)
        {
            RemoveFriendResponse resMsg = (RemoveFriendResponse)msg.Msg;
            int playerId = resMsg.player_id;

            if (this._dicContracts != null)
            {
                Contract find = null;
                this._dicContracts.TryGetValue(playerId, out find);
                if (find != null)
                {
                    string text = QLanguage.GetLangCustom("Friend_Remove_Friend");
                    text = text.Replace("%1", find.Name);
                    QCommon.CreateAutoTips(text, (int)AutoTipsType.ChatAuto, 1);

                    bool update = this.RemoveFromContracts(find.uid);

                    QEventCenter.Instance.SendEvent(QEventType.EVENT_FRIEND_REMOVE_FRIEND);       // 解除好友关系，更新选中项 

                    if (update)
                    {
                        QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate);
                        QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_ItemPosUpdate, -1);
                    }
                }
            }
        }

        [ExportToLua]
		public void RequestRemoveBlack(int player_id)
		{
            RemoveBlacklistRequest reqMsg = new RemoveBlacklistRequest();
            reqMsg.player_id = player_id;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_REMOVE_BLACKLIST, reqMsg);
        }
        /// <summary>
        /// Removes the blacklist entry with the reply's player id, showing a tip and raising events
        /// for each match found.
        /// </summary>
        private void RemoveBlacklistResponse_Handler(QProtoMessage msg)
        {
            RemoveBlacklistResponse resMsg = (RemoveBlacklistResponse)msg.Msg;
            int playerId = resMsg.player_id;

            if (this._listBlacks != null)
            {
                for (int i = 0; i < this._listBlacks.Count; i++)
                {
                    if (this._listBlacks[i].uid == playerId)
                    {
                        string text = QLanguage.GetLangCustom("Friend_Remove_Black");
                        text = text.Replace("%1", this._listBlacks[i].Name);
                        QCommon.CreateAutoTips(text, (int)AutoTipsType.ChatAuto, 1);

                        this._listBlacks.RemoveAt(i);
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_FRIEND_REMOVE_BLACK);
                        QEventCenter.Instance.SendEvent(QEventType.FriendList_BlackSingleUpdate);
                    }
                }
            }
        }

        //附近玩家列表
		public void UpdateNearList()
		{
			// Builds the near-player list once from the current map's other players. While the
			// list is non-null, later calls return without sending the update event.
			if( this._listNear != null )
			{
				return;
			}

			QMapController mapCtrler = QYGlobalData.Instance.CurrentMap;
			if( mapCtrler != null )
			{
				SortedList<int, QActorController> other = mapCtrler.GetOtherPlayerList();

				this._listNear = new List<Contract>(other.Count);

				foreach( var ply in other.Values )
				{
					if( ply != null )
					{
						// A known contact reuses its existing Contract, so data such as friend
						// state is shared with the contact view.
						Contract contract = null;
                        if (this._dicContracts != null)
                        {
                            this._dicContracts.TryGetValue(ply.ID, out contract);
                        }
						if (contract == null)
						{
							// Unknown players get a chat-only Contract from map data and are
							// marked online. The cloth id is -1 when the actor has no clothes
							// config. These entries are not added to _dicContracts.
							PrivateChatPlayerInfoDto infoDto = new PrivateChatPlayerInfoDto();
							infoDto.player_id = ply.ID;
							infoDto.player_name = ply.Name;
							infoDto.profession_id = ply.ConfigId;
							infoDto.is_online = true;
                            infoDto.cloth_cfg_id = ply.clothesConfig != null ? ply.clothesConfig.Id : -1;
							contract = new Contract(infoDto);
						}
						this._listNear.Add(contract);
					}
				}
			}

			// Sent even when there is no current map, in which case _listNear stays null.
			QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_NEAR_LIST);
		}

        /// <summary>
        /// Applies a name change to the contact's friend and chat data and to the matching
        /// blacklist entry. The player's own rename is ignored. The blacklist is searched
        /// separately because its Contract objects are not in the dictionary.
        /// </summary>
        private void PushRename_Handler(QProtoMessage msg)
        {
            RenamePush push = (RenamePush)msg.Msg;

            if (this.playerData.IsSelf(push.player_id))
                return;

            if (this._dicContracts != null)
            {
                Contract contract = null;
                this._dicContracts.TryGetValue(push.player_id, out contract);
                if (contract != null)
                {
                    if (contract.friendDto != null)
                    {
                        contract.friendDto.name = push.player_name;
                    }
                    if (contract.chatPlayerDto != null)
                    {
                        contract.chatPlayerDto.player_name = push.player_name;
                    }
                }
            }

            if (this._listBlacks != null)
            {
                for (int i = 0; i < this._listBlacks.Count; i++)
                {
                    FriendDto friendDto = this._listBlacks[i].friendDto;
                    if (friendDto != null && friendDto.player_id == push.player_id)
                    {
                        friendDto.name = push.player_name;
                        break;
                    }
                }
            }
        }

        //--------------------------------------------------------------------------------------
        private void PushEnterGame_Handler(QProtoMessage msg)
		{
			// Applies online and offline notices in push order. A player in both lists ends
			// offline, since offline is applied last.
			EnterGamePush push = (EnterGamePush)msg.Msg;
			if (push != null)
			{
				for (int i = 0; i < push.new_online_player.Count; i++)
				{
					this.DoPlayerOnline(push.new_online_player[i], true);
				}
				for (int i = 0; i < push.new_offline_player.Count; i++)
				{
					this.DoPlayerOnline(push.new_offline_player[i], false);
				}
			}
		}

		/// <summary>
		/// Moves a contact between sections when its online state actually changes. The contact is
		/// removed first, both DTOs are updated, and it is reinserted. Unknown players, and players
		/// whose state already matches, trigger nothing.
		/// </summary>
		private void DoPlayerOnline(int player_id, bool online)
		{
            Contract contract = null;
            if (this._dicContracts != null)
            {
                this._dicContracts.TryGetValue(player_id, out contract);
            }
			if (contract != null && contract.isOnline != online)
			{
                this.RemoveContractFromList(contract);
                if (contract.friendDto != null)
                {
                    contract.friendDto.online = online;
                }
                if (contract.chatPlayerDto != null)
                {
                    contract.chatPlayerDto.is_online = online;
                }
                this.InsertContractToList(contract);

                QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, -1);
			}
		}

		//--------------------------------------------------------------------------------------
		private void RequestPrivateChatPlayerInfo(int playerId, bool select = false)
		{
            // select is stored in a single field, so if two requests overlap the later one decides
            // whether the reply scrolls to the row.
            this.isAfterSelect = select;
			GetPrivateChatPlayerInfoRequest reqMsg = new GetPrivateChatPlayerInfoRequest();
			reqMsg.player_id = playerId;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_PLAYER_INFO, reqMsg);
		}
		private bool isAfterSelect = false;
		/// <summary>
		/// Inserts the returned player as a chat contact, or sends pos -1 when the reply has no
		/// chat info. When the request asked for selection, an ItemPosUpdate for that row is queued
		/// after 0.2, after the list refresh.
		/// </summary>
		private void GetPrivateChatPlayerInfoResponse_Handler(QProtoMessage msg)
		{
			GetPrivateChatPlayerInfoResponse resMsg = (GetPrivateChatPlayerInfoResponse)msg.Msg;
            if (resMsg != null)
            {
                int pos = -1;
                PrivateChatPlayerInfoDto chatDto = resMsg.chat_info;
                if (chatDto != null)
                {
                    pos = this.InsertPrivateToContracts(chatDto);
                }
                QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, pos);

                if (this.isAfterSelect)
                {
                    QEventCenter.Instance.SendTimerEvent(QEventType.FriendListUpdate_ItemPosUpdate, pos, 0.2f);
                }
            }
		}

        /// <summary>
        /// Opens a chat with playerId. If there is no selected contact, or it is only a
        /// placeholder, a placeholder for playerId is made (added to the dictionary if absent) and
        /// player info is requested. The selected contact's unread count is cleared, and the detail
        /// request goes out with isFeedback as is_to_confirm.
        /// </summary>
        public void RequestPrivateChatDetail(int playerId, bool isFeedback)
        {
            Contract contract = this.CurrentSelected;
            if (contract == null || (!contract.IsFriend && !contract.IsPrivateChat))
            {
                contract = new Contract(playerId);
                if (!this._dicContracts.ContainsKey(playerId))
                {
                    this._dicContracts.Add(playerId, contract);
                }
                this.RequestPrivateChatPlayerInfo(playerId);
            }

            if( this.CurrentSelected != null && this.CurrentSelected.numUnread > 0 )
            {
                // The contact's unread count is subtracted from the total before being zeroed.
                // Example: total 7 with 3 on this contact leaves 4, which is broadcast.
                this.numNotRead -= this.CurrentSelected.numUnread;
                this.CurrentSelected.numUnread = 0;
                QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_COUNT, this.numNotRead);
            }

            GetPrivateChatDetailRequest reqMsg = new GetPrivateChatDetailRequest();
            reqMsg.other_id = playerId;
            reqMsg.is_to_confirm = isFeedback;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_PRIVATE_CHAT_DETAIL, reqMsg);
        }
		/// <summary>
		/// Merges fetched chats into the contact of the first chat's player_id. If that contact is
		/// open, detail is requested again with confirmation and the chat view refreshes. Otherwise
		/// the reply's chat count is added to the unread counts. The contact is then reinserted by
		/// its new state and its history written once.
		/// </summary>
		private void GetPrivateChatDetailResponse_Handler(QProtoMessage msg)
		{
			GetPrivateChatDetailResponse resMsg = (GetPrivateChatDetailResponse)msg.Msg;

            if (resMsg != null && resMsg.chats.Count > 0)
            {
                PrivateChatDto chatDto = resMsg.chats[0];
                Contract contract = this.GetContractById(chatDto.player_id);
                if (contract != null)
                {
                    for (int i = 0; i < resMsg.chats.Count; ++i)
                    {
                        chatDto = resMsg.chats[i];

                        // needWrite is false so no partial cache writes happen inside the loop.
                        // The single WriteToCache at the end appends all of them.
                        this.AddMsgToList(contract, chatDto, this.playerData.PlayerId != chatDto.player_id, false);
                    }

                    // Removed before its unread count changes below. The remove fallback searches
                    // the whole list, so the entry is found even though AddMsgToList already moved
                    // timeLastReceive.
                    this.RemoveContractFromList(contract);

                    if (this.CurrentSelected != null && this.CurrentSelected.uid == contract.uid)
                    {
                        this.RequestPrivateChatDetail(chatDto.player_id, true);
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_CHAT_VIEW);
                    }
                    else
                    {
                        contract.numUnread += resMsg.chats.Count;
                        this.numNotRead += resMsg.chats.Count;

                        QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_COUNT, this.numNotRead);
                    }

                    int pos = this.InsertContractToList(contract);
                    QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, pos);

                    contract.WriteToCache();
                }
            }
		}

        /// <summary>
        /// Shows a message the player just sent. The message is added as not from the other player,
        /// the chat view is refreshed, and the contact's time is set to the message time. The
        /// contact is then reinserted so it rises in the recently talked section. AddMsgToList
        /// returns null for a duplicate, and msg is used unchecked here.
        /// </summary>
        public void SendAddMsg(Contract contract, PrivateChatDto chatDto, bool hasVoice = false)
        {
            PrivateChatMessage msg = this.AddMsgToList(contract, chatDto, false, true);
            msg.isOther = false;
            msg.hasLocalVoice = hasVoice;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_CHAT_VIEW);

            this.RemoveContractFromList(contract);

            contract.timeLastReceive = chatDto.speak_time;
            int pos = this.InsertContractToList(contract);
            QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, pos);
        }
        /// <summary>
        /// Inserts chatDto into the contact's history with the same backward, time-ordered,
        /// de-duplicating scan as InitFromCache, and returns the new message (null for a
        /// duplicate). It also raises timeLastReceive to the message time and counts the message as
        /// unsaved.
        /// </summary>
        private PrivateChatMessage AddMsgToList(Contract contract, PrivateChatDto chatDto, bool isOther, bool needWrite)
        {
            PrivateChatMessage retMsg = null;
            int pos = contract.chatMsg.Count;
            for (; pos > 0; pos--)
            {
                PrivateChatDto temp = contract.chatMsg[pos - 1].chat;
                if (temp.speak_time < chatDto.speak_time)
                {
                    break;
                }
                else if( temp.speak_time == chatDto.speak_time && temp.player_id == chatDto.player_id )
                {
                    pos = -1;
                    break;
                }
            }
            if (pos >= 0)
            {
                PrivateChatMessage msg = new PrivateChatMessage();
                msg.chat = chatDto;
                msg.isOther = isOther;
                contract.chatMsg.Insert(pos, msg);
                retMsg = msg;
            }
            // timeLastReceive only moves forward. An older message fetched later does not lower
            // it.
            if (contract.timeLastReceive < chatDto.speak_time)
            {
                contract.timeLastReceive = chatDto.speak_time;
            }
            // Counted even for a skipped duplicate. Example: with needWrite true the sixth unsaved
            // message makes numUnWrite 6, which is above 5, so WriteToCache appends the last 6
            // messages and resets the count.
            contract.numUnWrite++;
            if (needWrite && contract.numUnWrite > 5)
            {
                contract.WriteToCache();
            }
            return retMsg;
        }
		
		/// <summary>
		/// Handles a chat pushed by the server. Blacklisted senders are dropped. An unknown sender
		/// gets a placeholder and a player info request. The message is stored and saved in
		/// batches. If the chat is open, its unread count is cleared and detail is re-requested
		/// with confirmation. Otherwise the unread counts rise by one. The contact is then
		/// reinserted and the count and list events sent.
		/// </summary>
		private void PrivateChatPushResponse_Handler(QProtoMessage msg)
		{
			ReceivePrivateChatPush resMsg = (ReceivePrivateChatPush)msg.Msg;
            if (resMsg != null)
            {
                PrivateChatDto chatDto = resMsg.chat;
                if (this.IsInBlackList(chatDto.player_id))
                {
                    // 黑名单中的人不接收私聊
                    return;
                }

                Contract contract = this.GetContractById(chatDto.player_id);
                // The placeholder has no chat info yet, so it sorts by its message time until
                // GetPrivateChatPlayerInfoResponse_Handler fills it in.
                if (contract == null)
                {
                    contract = new Contract(chatDto.player_id);
                    this._dicContracts.Add(chatDto.player_id, contract);
                    this.RequestPrivateChatPlayerInfo(chatDto.player_id);
                }

                this.AddMsgToList(contract, chatDto, this.playerData.PlayerId != chatDto.player_id, true);

                // Taken out before numUnread changes below, then put back by InsertContractToList
                // so it lands in the unread or recently talked section.
                this.RemoveContractFromList(contract);

                if (this.CurrentSelected != null && this.CurrentSelected.uid == contract.uid)
                {
                    if (this.CurrentSelected.numUnread > 0)
                    {
                        this.numNotRead -= this.CurrentSelected.numUnread;
                        this.CurrentSelected.numUnread = 0;
                    }

                    this.RequestPrivateChatDetail(chatDto.player_id, true);
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_CHAT_VIEW);
                }
                else
                {
                    contract.numUnread++;
                    this.numNotRead++;
                }

                // The index is not forwarded. The refresh below uses -1, so the view does not jump
                // to this row.
                int pos = this.InsertContractToList(contract);

                QEventCenter.Instance.SendEvent(QEventType.EVENT_PRIVATE_CHAT_UPDATE_COUNT, this.numNotRead);
                QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, -1);
            }
		}

        //---------------------------------------------------------------------------------
        [ExportToLua]
        public bool IsInFriendList(int playerId)
        {
            // True only for a known player with friend data. Chat-only contacts and unknown ids
            // give false.
            Contract contract = null;
            if (this._dicContracts != null)
            {
                this._dicContracts.TryGetValue(playerId, out contract);
            }
            if (contract != null)
            {
                return contract.friendDto != null;
            }
            return false;
        }

        [ExportToLua]
        public bool IsInBlackList(int playerId)
        {
            // Linear scan of the blacklist by uid, which gives false before the blacklist is
            // loaded.
            if (this._listBlacks != null)
            {
                for (int i = 0; i < this._listBlacks.Count; i++)
                {
                    if (playerId == this._listBlacks[i].uid)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [ExportToLua]
        public bool IsTwoWayFriend(int playerId)
        {
            // False for unknown players and non-friends. Otherwise the stored two-way flag.
            Contract contract = null;
            if (this._dicContracts != null)
            {
                this._dicContracts.TryGetValue(playerId, out contract);
            }
            if (contract != null && contract.friendDto != null)
            {
                return contract.friendDto.two_way_friends;
            }
            return false;
        }

        //---------------------------------------------------------------------------------
        private void UpdateFriendRelation_Handler(object param)
        {
            // Expects a "playerId&delta" string. Example: "1024&5" adds 5 to player 1024's
            // relation and reorders that friend. A part that fails to parse becomes 0, and
            // playerId 0 is ignored. The relation tier is not recomputed here, unlike
            // SetFriendRelationById.
            string[] sets = ((string)param).Split('&');
            if (sets.Length > 1)
            {
                int playerId = 0;
                int score = 0;

                int.TryParse(sets[0], out playerId);
                int.TryParse(sets[1], out score);
                if (playerId > 0)
                {
                    Contract friendContract = null;
                    if (this._dicContracts != null)
                    {
                        this._dicContracts.TryGetValue(playerId, out friendContract);
                    }
                    if (friendContract != null && friendContract.friendDto != null)
                    {
                        this.RemoveContractFromList(friendContract);
                        // The relation setter only affects friends, which the check above ensures.
                        // The contact is reinserted so its place among online or offline friends
                        // follows the new score.
                        friendContract.relation += score;
                        this.InsertContractToList(friendContract);
                        QEventCenter.Instance.SendEvent(QEventType.QRefreshSceneFrdPlayerHud);
                    }
                }
            }
        }

        [ExportToLua]
        public int GetFriendRelationById(int playerId)
        {
            // Relation score for a friend, and 0 for anyone else, which GetFriendRelationCfgById
            // then maps to a tier.
            Contract friendContract = null;
            if (this._dicContracts != null)
            {
                this._dicContracts.TryGetValue(playerId, out friendContract);
            }
            if (friendContract != null && friendContract.friendDto != null)
            {
                return friendContract.relation;
            }
            return 0;
        }

        [ExportToLua]
        public void SetFriendRelationById(int playerId, int score)
        {
            // Replaces a friend's relation score and reorders the friend. The tier is looked up
            // again only when the new score reaches the current tier's NeedScore. Example: tier
            // NeedScore 300 and new score 320 leads to a lookup that picks the next tier. Lowering
            // the score keeps the existing tier.
            Contract friendContract = null;
            if (this._dicContracts != null)
            {
                this._dicContracts.TryGetValue(playerId, out friendContract);
            }

            if (friendContract != null && friendContract.friendDto != null)
            {
                this.RemoveContractFromList(friendContract);
                friendContract.relation = score;
                if (friendContract.relation >= friendContract.relationCfg.NeedScore)
                {
                    friendContract.relationCfg = this.GetFriendRelationCfgById(playerId);
                }
                this.InsertContractToList(friendContract);

                QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate);
            }
        }

        [ExportToLua]
        public RelationScoreCfg GetFriendRelationCfgById(int playerId)
        {
            // Picks the same tier as the Contract constructor, namely the first config whose
            // NeedScore is above the score, falling back to the last config. Example: NeedScore
            // values 100, 300 and 600 with score 0 give the first config.
            int score = this.GetFriendRelationById(playerId);
            IList<CfgBase> listCfgs = CfgManager.GetConfig<RelationScoreCfg>();
            int pos = 0;
            for (; pos < listCfgs.Count - 1; pos++)
            {
                RelationScoreCfg temp = (RelationScoreCfg)listCfgs[pos];
                if (score < temp.NeedScore)
                {
                    break;
                }
            }
            return (RelationScoreCfg)listCfgs[pos];
        }

        [ExportToLua]
        public string GetFriendNameById(int playerId)
        {
            // Works for any known player, not only friends, and gives an empty string for unknown
            // ids.
            Contract friendContract = null;
            if (this._dicContracts != null)
            {
                this._dicContracts.TryGetValue(playerId, out friendContract);
            }
            if (friendContract != null)
            {
                return friendContract.Name;
            }
            return string.Empty;
        }

        public void AddPlayerToContract(QInteractiveUIController.PlayerInfoStruct playerInfo)
        {
            // Marks a player from interaction UI as recently talked. An existing entry only has
            // its time set to now and is not moved. pos is then its current index. Otherwise chat
            // info is built from playerInfo with last_talk_time now and inserted, and pos becomes
            // the new index. Both cases refresh the list and queue an ItemPosUpdate after 0.2.
            Contract contract = null;
            int pos = -1;
            if (this._dicContracts != null)
            {
                pos = 0;
                for (; pos < this._listContracts.Count; pos++)
                {
                    if (this._listContracts[pos].uid == playerInfo.id)
                    {
                        contract = this._listContracts[pos];
                        break;
                    }
                }
            }
            if (contract != null)
            {
                contract.timeLastReceive = QYGlobalData.Instance.GetCurrTime();
            }
            else
            {
                PrivateChatPlayerInfoDto playerDto = new PrivateChatPlayerInfoDto();
                playerDto.player_id = playerInfo.id;
                playerDto.cloth_cfg_id = playerInfo.clothId;
                playerDto.is_online = playerInfo.isOnline;
                playerDto.last_talk_time = QYGlobalData.Instance.GetCurrTime();
                playerDto.player_name = playerInfo.name;
                playerDto.profession_id = playerInfo.profession;

                // A last_talk_time of now puts the new entry in the recently talked section,
                // unless it has unread messages.
                pos = this.InsertPrivateToContracts(playerDto);
            }
            QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, pos);
            QEventCenter.Instance.SendTimerEvent(QEventType.FriendListUpdate_ItemPosUpdate, pos, 0.2f);
        }

        [ExportToLua]
        public void AddPlayerToContract(int playerId)
        {
            // Id-only version. A known contact gets its time updated and the view scrolls to it.
            // For an unknown id the player info is requested with select true, so
            // GetPrivateChatPlayerInfoResponse_Handler inserts the entry and does the scroll.
            Contract contract = null;
            int pos = -1;
            if (this._dicContracts != null)
            {
                pos = 0;
                for (; pos < this._listContracts.Count; pos++)
                {
                    if (this._listContracts[pos].uid == playerId)
                    {
                        contract = this._listContracts[pos];
                        break;
                    }
                }
            }
            if (contract != null)
            {
                contract.timeLastReceive = QYGlobalData.Instance.GetCurrTime();
                QEventCenter.Instance.SendEvent(QEventType.FriendListUpdate_TotalUpdate, pos);
                QEventCenter.Instance.SendTimerEvent(QEventType.FriendListUpdate_ItemPosUpdate, pos, 0.2f);
            }
            else
            {
                this.RequestPrivateChatPlayerInfo(playerId, true);
            }
        }

        /// <summary>
        /// Re-sorts the contact list and rebuilds the section boundaries when they break the
        /// expected order. Nothing happens when the list has not been loaded. The check also fires
        /// when beginOffline is not below Count, which includes any list whose offline section is
        /// empty.
        /// </summary>
        public void FixContractList()
        {
            if (this._listContracts == null)
                return;

            if (this.beginUnread < 0
             || this.beginOffline >= this._listContracts.Count
             || this.beginInteract < this.beginUnread
             || this.beginOnline < this.beginInteract
             || this.beginOffline < this.beginOnline)
            {
                // The comparator follows the section order: larger TopTime first. After that,
                // unread before read, with newer timeLastReceive first. Then talked-to before
                // never-talked, with newer first. Then online before offline. Then positive
                // relation before none, with higher relation first. Then friends before
                // non-friends. Finally higher level first.
                this._listContracts.Sort((c1, c2) =>
                {
                    if (c1.TopTime == c2.TopTime)
                    {
                        if (c1.numUnread > 0 && c2.numUnread > 0)
                        {
                            return c1.timeLastReceive > c2.timeLastReceive ? -1 : 1;
                        }
                        else if (c1.numUnread <= 0 && c2.numUnread <= 0)
                        {
                            if (c1.timeLastReceive > 0 && c2.timeLastReceive > 0)
                            {
                                return c1.timeLastReceive > c2.timeLastReceive ? -1 : 1;
                            }
                            else if (c1.timeLastReceive <= 0 && c2.timeLastReceive <= 0)
                            {
                                if (c1.isOnline == c2.isOnline)
                                {
                                    if (c1.relation > 0 && c2.relation > 0)
                                    {
                                        return c1.relation > c2.relation ? -1 : 1;
                                    }
                                    else if (c1.relation <= 0 && c2.relation <= 0)
                                    {
                                        if (c1.friendDto != null && c2.friendDto != null)
                                        {
                                            return c1.level >= c2.level ? -1 : 1;
                                        }
                                        else if (c1.friendDto == null && c2.friendDto == null)
                                        {
                                            return c1.level >= c2.level ? -1 : 1;
                                        }
                                        else
                                        {
                                            return c1.friendDto != null ? -1 : 1;
                                        }
                                    }
                                    else
                                    {
                                        return c1.relation > 0 ? -1 : 1;
                                    }
                                }
                                else
                                {
                                    return c1.isOnline ? -1 : 1;
                                }
                            }
                            else
                            {
                                return c1.timeLastReceive > 0 ? -1 : 1;
                            }
                        }
                        else
                        {
                            return c1.numUnread > 0 ? -1 : 1;
                        }
                    }
                    else
                    {
                        return c1.TopTime > c2.TopTime ? -1 : 1;
                    }
                });

                // Boundaries are recomputed from adjacent-pair changes, and each raises later
                // boundaries to at least itself. Example: pinned, pinned, unread, online, offline
                // gives beginUnread 2 at i=2, beginInteract 3 at i=3 (the else-if stops there, so
                // beginOnline becomes 3 as well), and beginOffline 4 at i=4.
                this.beginUnread = 0;
                this.beginInteract = 0;
                this.beginOnline = 0;
                this.beginOffline = 0;

                for (int i = 1; i < this._listContracts.Count; i++)
                {
                    Contract temp1 = this._listContracts[i - 1];
                    Contract temp2 = this._listContracts[i];

                    if (temp1.TopTime > 0 && temp2.TopTime <= 0)
                    {
                        this.beginUnread = i;
                        this.beginInteract = this.beginInteract > this.beginUnread ? this.beginInteract : this.beginUnread;
                        this.beginOnline = this.beginOnline > this.beginInteract ? this.beginOnline : this.beginInteract;
                        this.beginOffline = this.beginOffline > this.beginOnline ? this.beginOffline : this.beginOnline;
                    }
                    else if (temp1.numUnread > 0 && temp2.numUnread <= 0)
                    {
                        this.beginInteract = i;
                        this.beginOnline = this.beginOnline > this.beginInteract ? this.beginOnline : this.beginInteract;
                        this.beginOffline = this.beginOffline > this.beginOnline ? this.beginOffline : this.beginOnline;
                    }
                    else if (temp1.timeLastReceive > 0 && temp2.timeLastReceive <= 0)
                    {
                        this.beginOnline = i;
                        this.beginOffline = this.beginOffline > this.beginOnline ? this.beginOffline : this.beginOnline;
                    }
                    else if (temp1.isOnline && !temp2.isOnline)
                    {
                        this.beginOffline = i;
                    }
                }
            }
        }

        [ExportToLua]
        public static void RefreshPrivateChatCount(UILabel label)
        {
            // Shows the global unread total on the label.
            RefreshPrivateChatCount(label, Instance.numNotRead);
        }

        public static void RefreshPrivateChatCount(UILabel label, int count)
        {
            // A positive count shows the label with the number. Zero or a negative count hides it.
            if (count > 0)
            {
                label.gameObject.SetActive(true);
                label.text = count.ToString();
            }
            else
            {
                label.gameObject.SetActive(false);
            }
        }
	}
}
