/*
 * Runs the client side of chat. Outgoing text is checked against per-channel rules, send-rate
 * limits and a sensitive-word mask, then handed to QChatService together with channel-specific
 * targets. Incoming messages are screened against disabled channels and the friend blacklist, then
 * fanned out to every registered QChatFilter and, when they carry sound, to an auto-play voice
 * queue. Voice clips are cached by sound id and played one at a time: a timer re-enables game
 * audio and pulls the next queued clip. The static helpers render a message into a ChatBlock as a
 * channel tag, sender name, speaker button and body with coloured hyperlink segments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	/// <summary>
	/// 聊天逻辑部分，建议后续分离保存、通知逻辑等
	/// </summary>
	[ExportToLua]
	public class QChatLogic
	{
		/// <summary>
		/// Defaults for the plain and bold name brackets; InitStaticValues replaces all four with
		/// localized strings.
		/// </summary>
		private static string ChatNameTagStart = "[";
		private static string ChatNameTagEnd = "]";
		private static string ChatNameTagStart_B = "【";
		private static string ChatNameTagEnd_B = "】";
		/// <summary>
		/// Number of entries kept in the send history: AddChatSendHistory trims only when Count
		/// exceeds this, so the list grows to at most 4.
		/// </summary>
		private static float ChatRepeatLimit
		{
			get
			{
				return 3;
			}
		}
		/// <summary>
		/// Window in seconds for the duplicate check: a third identical message is refused while
		/// the second-newest entry is younger than this.
		/// </summary>
		private static float ChatRepeatTime
		{
			get
			{
				return 60;
			}
		}
		/// <summary>
		/// Minimum gap in seconds between two accepted sends, measured from the newest history
		/// entry.
		/// </summary>
		private static float ChatSendInterval
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// One sent request paired with the Time.time at which it was recorded.
		/// </summary>
		private struct ChatSentHistoryDataItem
		{
			public SendChatRequest request;
			public float time;

			public ChatSentHistoryDataItem(SendChatRequest rsq, float t)
			{
				request = rsq;
				time = t;
			}
		}
		public int ChatMsgMaxLength = 30;

		/* 聊天记录 */

		private int _curCH = (int)ChannelType.CHANNEL_MAP;
		public int currentChannel
		{
			get { return _curCH; }
		}
		/// <summary>
		/// Minimum player level for the world channel, parsed in Init. If the config text does not
		/// parse, it stays 0 and every level passes.
		/// </summary>
		private int _chatWorldLvLimit;

		private int _chatUIFilter = (int)ChatUIFilterType.PRIVATE_TEAM_GUILD;
		public int chatUIFilter
		{
			get { return _chatUIFilter; }
		}

		public QChatCHSetting CHSetting = new QChatCHSetting();

		public bool isCommonChannelSettingChanged = false;
		public bool isFlexChannelSettingChanged = false;

		/// <summary>
		/// Send history with the newest entry at index 0. ValidateChatSend reads indexes 0 and 1,
		/// and AddChatSendHistory maintains the order.
		/// </summary>
		private List<ChatSentHistoryDataItem> m_lastSendMsg = new List<ChatSentHistoryDataItem>();
		private List<QChatFilter> _filters = new List<QChatFilter>();

		public QChatHyperLinkInputRecorder inputControl = new QChatHyperLinkInputRecorder();

		public QChatService.ChatPlayerInfo selectedPlayer;

		// 服务器接口
		private QChatService chatService;

		private bool _inited = false;
		/// <summary>
		/// The service reference is replaced on every call, but config reads and resets run only
		/// once. defaultAutoPlayVoiceCH must be set before ChangeAutoPlayVoiceSetting, because that
		/// method falls back to it when nothing is stored.
		/// </summary>
		public void Init(QChatService _chatService)
		{
			chatService = _chatService;
			if (_inited)
			{
				return;
			}
			int.TryParse(CfgManager.GetConfigById<MiscCfg>((int)EMisc.WORLD_LIMIT_LV).Para1, out _chatWorldLvLimit);
			ClearTraces();
			CHSetting.Init(chatService.numberOfChannelCfgs);
			MiscCfg _cfg = CfgManager.GetConfigById<MiscCfg>((int)EMisc.AUTOVOICE_CH);
			if (_cfg != null)
			{
				defaultAutoPlayVoiceCH = _cfg.Para1;
			}
			ChangeAutoPlayVoiceSetting();
			_inited = true;
		}
		/// <summary>
		/// Returns the logic to a fresh state. It empties the send history, drops the private-chat
		/// target, and resets the channel to map and the filter to its default. It also empties the
		/// auto-play queue and the voice caches, and unmutes game sound.
		/// </summary>
		public void ClearTraces()
		{
			m_lastSendMsg.Clear();
			ClosePPChannel();
			_curCH = (int)ChannelType.CHANNEL_MAP;
			_chatUIFilter = (int)ChatUIFilterType.PRIVATE_TEAM_GUILD;
			ClearAutoPlayVoice();
			ClearVoiceCache();
		}






		/* 限制条件处理 */

		private bool IsInBlackList(int playerID)
		{
			if (QFriendData.Instance.IsInBlackList(playerID))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Level 50 with a limit of 40 passes, and an equal level also passes.
		/// </summary>
		private bool IsWorldSpeakingAllowed()
		{
			return _chatWorldLvLimit <= QYPlayerInfoData.Instance.Level;
		}
		private bool IsInTeam()
		{
			return QTeamData.Instance.IsInTeam();
		}
		/// <summary>
		/// Both conditions are required: a positive guild id alone is not enough while the member
		/// status is Visitor or lower.
		/// </summary>
		private bool IsInGuild()
		{
			return QYPlayerInfoData.Instance.GuildId > 0
				&& QYPlayerInfoData.Instance.GuildStatus > (int)GuildMemberStatus.Visitor;
		}

		/// <summary>
		/// Per-character input hook. Returning char 0 drops the typed character, and any other
		/// return value accepts it. Control characters and the listed punctuation are removed, so
		/// typed text cannot form the bracketed colour markup used by the display patterns.
		/// Accepted characters are reported to the hyperlink recorder so that it can keep its link
		/// positions in step.
		/// </summary>
		public char ValidateChatInput(string text, int pos, char ch)
		{
			if (char.IsControl(ch))
			{
				// 暂时屏蔽控制词符
				return (char)0;
			}
			if ('\\' == ch || '{' == ch || '}' == ch || '[' == ch || ']' == ch || '"' == ch)
			{
				// 屏蔽特定控制词符
				return (char)0;
			}
			inputControl.OnValidateInput(text, pos, ch);

			return ch;
		}

		public void OnChatInpuChanged()
		{
			inputControl.OnInputValueChange();
		}

		/// <summary>
		/// Checks run in order and the first failure returns false. The order is empty or
		/// whitespace text, the send interval, the repeat limit, and then the channel rules. Only
		/// on success is the text rewritten in place with sensitive words masked. This method does
		/// not record the send; AddChatSendHistory must be called for the rate checks to see it.
		/// </summary>
		public bool ValidateChatSend(ref string text, int ch)
		{
			if (string.IsNullOrEmpty(text) || 0 == text.Trim().Length)
			{
				// 空串
				return false;
			}
			if (m_lastSendMsg.Count > 0)
			{
				// Newest entry sent at 10.0 and a new attempt at 10.6: the gap 0.6 is below 1, so
				// the attempt is refused with a tip.
				var last = m_lastSendMsg[0].time;
				if (Time.time - last < ChatSendInterval)
				{
					// 发言过快
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Filtered_Too_Fast"), (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH, 0);
					return false;
				}
			}
			if (m_lastSendMsg.Count > 1)
			{
				// 重复警告
				if (Time.time - m_lastSendMsg[1].time < ChatRepeatTime)
				{
					if (text == m_lastSendMsg[0].request.msg)
					{
						if (text == m_lastSendMsg[1].request.msg)
						{
							QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Reapeated_Warning"), (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH, 0);
							return false;
						}
					}
				}
			}

			if (!ValidateChannel(ch))
			{
				ShowInvalidateChannelHint(ch);
				return false;
			}

			// 输入屏蔽字
			FilterSensitive(ref text);
			return true;
		}

		/// <summary>
		/// Only world, team and guild channels have conditions here; any other channel value is
		/// always accepted.
		/// </summary>
		public bool ValidateChannel(int channel)
		{
			switch ((ChannelType)channel)
			{
				case ChannelType.CHANNEL_WORLD:
					if (!IsWorldSpeakingAllowed())
					{
						return false;
					}
					break;
				case ChannelType.CHANNEL_TEAM:
					if (!IsInTeam())
					{
						return false;
					}
					break;
				case ChannelType.CHANNEL_GUILD:
					if (!IsInGuild())
					{
						return false;
					}
					break;
			}
			return true;
		}
		/// <summary>
		/// Shows the reason matching ValidateChannel's refusal. Channels without a localized key
		/// get the fixed English text.
		/// </summary>
		public void ShowInvalidateChannelHint(int channel)
		{
			switch ((ChannelType)channel)
			{
				case ChannelType.CHANNEL_WORLD:
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_WorldLvLimit_Warning"), (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH, 0);
					break;
				case ChannelType.CHANNEL_TEAM:
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Filtered_Warning_Team"), (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH, 0);
					break;
				case ChannelType.CHANNEL_GUILD:
					QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Filtered_Warning_Guild"), (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH, 0);
					break;
				default:
					QCommon.CreateAutoTips("Speaking in this channel is currently restricted.", (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH, 0);
					break;
			}
		}

		/// <summary>
		/// 聊天屏蔽字符处理
		/// </summary>
		/// <param name="text"></param>
		protected void FilterSensitive(ref string text)
		{
			// init a filter
			SensitiveFilter _filter = SensitiveFilter.Instance;
			// The shared filter is initialised again on each call before scanning.
			_filter.Init();

			int cur = 0;
			string find;
			char[] arr = text.ToCharArray();
			// arr is a copy of text, so the matched ranges are overwritten with '*' one-for-one
			// while the string length stays the same. The new string is written back through the
			// ref parameter. Example: with "bad" matched at index 4 of "you bad guy", the result
			// is "you *** guy".
			while (cur < text.Length)
			{
				if (_filter.FindSensitive(arr, ref cur, out find))
				{
					for (int i = 0; i < find.Length; i++)
					{
						arr[cur + i] = '*';
					}
					cur += find.Length;
				}
			}

			text = new string(arr);
		}


		/// <summary>
		/// Returns the message unchanged, or null when it should be dropped. A disabled channel is
		/// checked first, then a blacklisted sender.
		/// </summary>
		public ChatDto ValidateChatRecv(ProtoBuf.ChatDto inComing)
		{
			// 检查 1 是否屏蔽频道
			if (chatService.IsChannelDisabled((int)inComing.channel))
			{
				return null;
			}
			// 检查 2 是否屏蔽玩家
			if (IsInBlackList(inComing.player_id))
			{
				return null;
			}
			return inComing;
		}

		/// <summary>
		/// Inserting at the front keeps index 0 the newest. The oldest entry is dropped only when
		/// four are already held, so the list holds 1, 2, 3 and 4 entries and then stays at 4.
		/// </summary>
		public void AddChatSendHistory(SendChatRequest rsq)
		{
			if (m_lastSendMsg.Count > ChatRepeatLimit)
			{
				m_lastSendMsg.RemoveAt(m_lastSendMsg.Count - 1);
			}
			m_lastSendMsg.Insert(0, new ChatSentHistoryDataItem(rsq, Time.time));
		}




		/* 聊天辅助显示 */
		private void _SubmitChat(int channel, ref string msg, List<ChatInputLinkInfo> links, byte[] voice = null, float recordLength = 0)
		{
			List<int> playerIds = new List<int>();
			int mapId = 0;
			int guildId = 0;
			if (channel == -1)
			{
				channel = currentChannel;
			}
			switch ((ChannelType)channel)
			{
				case ChannelType.CHANNEL_TEAM:
					foreach (TeamPlayerDto iter in QTeamData.Instance.TeamMemberList)
					{
						if (iter != null)
						{
							playerIds.Add(iter.player_id);
						}
					}
					break;
				case ChannelType.CHANNEL_MAP:
					mapId = QYGlobalData.Instance.CurrentMapId;
					break;
				case ChannelType.CHANNEL_GUILD:
					if (IsInGuild())
					{
						guildId = QGuildData.Instance.guildDto.basic_info.id;
					}
					break;
			}
			chatService.RequestSendChat(channel, msg, playerIds, mapId, guildId, links, voice, recordLength);
		}

		public void SubmitTextChat(int channel, ref string msg, List<ChatInputLinkInfo> links)
		{
			_SubmitChat(channel, ref msg, links);
		}

		/// <summary>
		/// Voice messages are sent without hyperlinks; the clip bytes and duration go to the
		/// service instead.
		/// </summary>
		public void SubmitVoiceChat(int channel, ref string msg, byte[] voice = null, float recordLength = 0)
		{
			_SubmitChat(channel, ref msg, null, voice, recordLength);
		}

		/// <summary>
		/// Keeps the private-chat target's profession current from that player's incoming chat
		/// messages. An id of -1 is treated as no target.
		/// </summary>
		public void SyncPPChannelInfo(QChatService.ChatMessageData data)
		{
			if (selectedPlayer.id == -1)
			{
				return;
			}
			switch (data.type)
			{
				case QChatService.ChatMessageType.Chat:
					if (null != data.chat && selectedPlayer.id == data.chat.player_id)
					{
						selectedPlayer.pro = data.chat.pro_id;
					}
					break;
			}
		}

		// QChatService接收推送通知
		public void OnRecvNewMsg(QChatService.ChatMessageData chat)
		{
			// filters
			foreach (var iter in _filters)
			{
				iter.AddRecvMsg(chat);
			}

			// speak sound
			if (null != chat.chat && chat.chat.sound_id > 0)
			{
				InformAutoPlayVoice(chat);
			}
		}

		private QChatFilter GetFilter(string tag)
		{
			QChatFilter _filter = null;
			for (int i = 0; i < _filters.Count; i++)
			{
				if (_filters[i].tag == tag)
				{
					_filter = _filters[i];
					break;
				}
			}
			return _filter;
		}

		/// <summary>
		/// Filters are unique by tag. A repeat call reuses the existing filter and swaps in the new
		/// mask and line limit instead of adding a second one. startChatID is set before Init on a
		/// new filter and before ChangeMask on an existing one.
		/// </summary>
		public QChatFilter AddFilter(string tag, int filterType, int maxLines, long startChatID = 0)
		{
			QChatFilter _filter = GetFilter(tag);
			bool[] mask = CHSetting.GetFilterMask(filterType);
			if (_filter == null)
			{
				_filter = new QChatFilter();
				_filters.Add(_filter);
				_filter.startChatID = startChatID;
				_filter.Init(tag, mask, maxLines);
			}
			else
			{
				_filter.startChatID = startChatID;
				_filter.ChangeMask(mask, maxLines);
			}
			return _filter;
		}

		public void RemoveFilter(string tag)
		{
			for (int i = 0; i < _filters.Count; i++)
			{
				if (_filters[i].tag == tag)
				{
					_filters.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// The filter id decides both the UI filter and, through CHSetting, the channel used for
		/// the next send.
		/// </summary>
		public void SwitchChatFilter(int ft)
		{
			_curCH = CHSetting.GetFilterSendChannel(ft);
			_chatUIFilter = ft;
		}

		[ExportToLua]
		public void SetDefaultChannelChatWindow(int ft)
		{
			SwitchChatFilter(ft);
		}

		public void ChangeFilterType(ref QChatFilter filter, int ft, int max, long startChatID = 0)
		{
			filter.startChatID = startChatID;
			filter.ChangeMask(CHSetting.GetFilterMask(ft), max);
		}

		#region PPChannel
		[ExportToLua]
		public void OpenPPChannel(int playerID, string name, int proID, int vip)
		{
			selectedPlayer.Set(playerID, name, proID, vip);
		}
		private void ClosePPChannel()
		{
			selectedPlayer.Clear();
		}
		#endregion

		#region Hyperlink
		/// <summary>
		/// Maps wire link types to local link info. Team links translate quick_function_id 2 to
		/// JoinTeam and 1 to AskForJoin, and other ids leave param unset. The other types carry the
		/// referenced object id. An unrecognised type returns an info with default fields. The
		/// numeric mapping must stay the inverse of ChatInputLinkInfo2ChatHyperLinkDto.
		/// </summary>
		private static QChatService.ChatHyperLinkInfo ChatHyperLinkDto2ChatHyperLinkInfo(ProtoBuf.ChatHyperlinkDto dto)
		{
			QChatService.ChatHyperLinkInfo link;
			link = new QChatService.ChatHyperLinkInfo();
			if (dto.hyperlink_type == ChatHyperlinkType.CHAT_HYPERLINK_TEAM)
			{
				link.opType = (int)ChatLinkOperationType.Team;
				if (dto.quick_function_id == 2)
				{
					link.param = (int)ChatLinkTeamOperationType.JoinTeam;
				}
				else if (dto.quick_function_id == 1)
				{
					link.param = (int)ChatLinkTeamOperationType.AskForJoin;
				}
			}
			else if (dto.hyperlink_type == ChatHyperlinkType.CHAT_HYPERLINK_PET)
			{
				link.opType = (int)ChatLinkOperationType.Pet;
				link.param = dto.pet_id;
			}
			else if (dto.hyperlink_type == ChatHyperlinkType.CHAT_HYPERLINK_PET_SPIRIT)
			{
				link.opType = (int)ChatLinkOperationType.PetSpirit;
				link.param = dto.pet_spirit_id;
			}
			else if (dto.hyperlink_type == ChatHyperlinkType.CHAT_HYPERLINK_SIGNET)
			{
				link.opType = (int)ChatLinkOperationType.Signet;
				link.param = dto.signet_id;
			}
			else if (dto.hyperlink_type == ChatHyperlinkType.CHAT_HYPERLINK_TRADE)
			{
				link.opType = (int)ChatLinkOperationType.Trade;
				link.param = dto.trade_item_id;
			}
			return link;
		}
		/// <summary>
		/// link.param holds an int for team links and the full DTO for the other types, which is
		/// why it is cast per opType. Quality is read from the config of the linked item. Start
		/// index and length are copied for every type, and they locate the link text inside the
		/// message.
		/// </summary>
		public static ProtoBuf.ChatHyperlinkDto ChatInputLinkInfo2ChatHyperLinkDto(ChatInputLinkInfo link)
		{
			ProtoBuf.ChatHyperlinkDto dto = new ChatHyperlinkDto();
			if (link.opType == (int)ChatLinkOperationType.Team)
			{
				dto.hyperlink_type = ChatHyperlinkType.CHAT_HYPERLINK_TEAM;
				if ((int)link.param == (int)ChatLinkTeamOperationType.JoinTeam)
				{
					dto.quick_function_id = 2;
				}
				else if ((int)link.param == (int)ChatLinkTeamOperationType.AskForJoin)
				{
					dto.quick_function_id = 1;
				}
			}
			else if (link.opType == (int)ChatLinkOperationType.Pet)
			{
				dto.hyperlink_type = ChatHyperlinkType.CHAT_HYPERLINK_PET;
				PetDto t = (PetDto)link.param;
				dto.pet_id = t.pet_id;
				PetCfg c = CfgManager.GetConfigById<PetCfg>(t.cfg_id);
				dto.quality = c.Quality;
			}
			else if (link.opType == (int)ChatLinkOperationType.PetSpirit)
			{
				dto.hyperlink_type = ChatHyperlinkType.CHAT_HYPERLINK_PET_SPIRIT;
				PetSpiritDto t = (PetSpiritDto)link.param;
				dto.pet_spirit_id = t.id;
				PetSpiritCfg c = CfgManager.GetConfigById<PetSpiritCfg>(t.cfg_id);
				dto.quality = c.Quality;
			}
			else if (link.opType == (int)ChatLinkOperationType.Signet)
			{
				dto.hyperlink_type = ChatHyperlinkType.CHAT_HYPERLINK_SIGNET;
				SignetDto t = (SignetDto)link.param;
				dto.signet_id = t.id;
				SignetMainCfg c = CfgManager.GetConfigById<SignetMainCfg>(t.cfgId);
				dto.quality = c.Quality;
			}

			else if (link.opType == (int)ChatLinkOperationType.Trade)
			{
				dto.hyperlink_type = ChatHyperlinkType.CHAT_HYPERLINK_TRADE;
				TradeItemDto t = (TradeItemDto)link.param;
				dto.trade_item_id = t.id;

				// A trade item takes its quality from whichever goods it wraps, checked in the
				// order pet, pet spirit, signet. Signets get no quality, and plain goods use their
				// icon config.
				if (t.pet != null)
				{
					PetCfg c = CfgManager.GetConfigById<PetCfg>(t.pet.cfg_id);
					dto.quality = c.Quality;
				}
				else if (t.pet_spirit != null)
				{
					PetSpiritCfg c = CfgManager.GetConfigById<PetSpiritCfg>(t.pet_spirit.cfg_id);
					dto.quality = c.Quality;
				}
				else if (t.signet != null)
				{
					dto.quality = (int)EGoodsQuality.GoodsQuality_None;
				}
				else
				{
					QGoodsIconParamStruct stru = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(t.cfg_id);
					dto.quality = stru.Quality;
				}
			}

			dto.start_index = link.startIdx;
			dto.length = link.length;

			return dto;
		}
		/// <summary>
		/// Returns the first non-null of pet, pet spirit and signet, or the trade item itself. This
		/// is the object that the goods-icon lookup and the tips expect.
		/// </summary>
		public static object GetDtoFromTradeDto(ProtoBuf.TradeItemDto tradeItemDto)
		{
			object dto = null;
			if (tradeItemDto.pet != null)
			{
				dto = tradeItemDto.pet;
			}
			else if (tradeItemDto.pet_spirit != null)
			{
				dto = tradeItemDto.pet_spirit;
			}
			else if (tradeItemDto.signet != null)
			{
				dto = tradeItemDto.signet;
			}
			else
			{
				dto = tradeItemDto;
			}
			return dto;
		}

		/// <summary>
		/// The sender id is read from the block's message data, whose type depends on the window:
		/// private chat or channel chat. Links from other players trigger a team invite or
		/// application against that sender, or else a server lookup of the linked object. Links
		/// from oneself are resolved from local pet, bag or trade data.
		/// </summary>
		public void ChatLinkDefaultActions(ChatBlock.SplittedItem item, object obj)
		{
			var link = (QChatService.ChatHyperLinkInfo)obj;
			ChatBlock blk = item.pdata.block;
			int pid;
			if (blk.winType == ChatBlock.WindowType.PrivateChat)
			{
				PrivateChatMessage msg = (PrivateChatMessage)blk.msgData;
				pid = msg.chat.player_id;
			}
			else
			{
				QChatService.ChatMessageData msg = (QChatService.ChatMessageData)blk.msgData;
				pid = msg.chat.player_id;
			}
			if (!QYPlayerInfoData.Instance.IsSelf(pid))
			{
				if (link.opType == (int)ChatLinkOperationType.Team)
				{
					switch ((int)link.param)
					{
						case (int)ChatLinkTeamOperationType.JoinTeam:
							QTeamData.Instance.InviteJoinTeam(pid);
							break;
						case (int)ChatLinkTeamOperationType.AskForJoin:
							QTeamData.Instance.ApplyJoinTeam(pid);
							break;
					}
				}
				else
				{
					chatService.RequestGetChatHyperLinkInfo(pid, link.opType, link.param);
				}
			}
			else
			{
				switch ((ChatLinkOperationType)link.opType)
				{
					case ChatLinkOperationType.Pet:
						PetDto pet = QPetData.Instance.GetPetDtoByPetId((int)link.param);
						if (pet != null)
						{
							QPetInfoTipsUIController.CreatePetTipsUi(pet, OwnerType.Chat, true);
						}
						break;
					case ChatLinkOperationType.PetSpirit:
						PetSpiritDto spirit = QYBagData.Instance.GetPetSpiritInBag((int)link.param);
						if (spirit != null)
						{
							QUIManager.Instance.CreateCommonGoodsTips(spirit.cfg_id, false, spirit, 0);
						}
						break;
					case ChatLinkOperationType.Signet:
						SignetDto sig = QYBagData.Instance.GetSignetInBag((int)link.param);
						if (sig != null)
						{
							QUIManager.Instance.CreateCommonGoodsTips(sig.cfgId, false, sig, 0);
						}
						break;
					case ChatLinkOperationType.Trade:
						var trade = QTradeData.Instance.GetTradeItemDtoByID((int)link.param);
						if (trade != null)
						{
							object tradeGoodsDto = GetDtoFromTradeDto(trade);
							QGoodsIconParamStruct stru = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(trade.cfg_id, tradeGoodsDto);
							// Ordinary trade items open the buy tip directly; precious ones are
							// fetched from the server like another player's link.
							if (!QTradeData.IsPresiousTradeItem(trade))
							{
								QTradeData.Instance.CreateBuyTradeItemTip(trade, stru, true);
							}
							else
							{
								chatService.RequestGetChatHyperLinkInfo(pid, link.opType, link.param);
							}
						}
						break;
					case ChatLinkOperationType.Team:
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("CHATSHAREWINDOW_GET_HYPERLINK_ITEM_MY_CMD"), (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH, 0);
						break;
					default:
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("CHATSHAREWINDOW_GET_HYPERLINK_ITEM_FAILED"), (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH, 0);
						break;
				}
			}
		}

		/// <summary>
		/// Unpacks a GetChatHyperLinkInfoResponse. Each non-null part opens its own tip, so a
		/// response carrying several parts opens several tips. Precious trade items get the auction
		/// tip instead of the buy tip.
		/// </summary>
		public void HandleChatLinkDefaultResults(object p)
		{
			var args = (ProtoBuf.GetChatHyperLinkInfoResponse)p;
			if (args.result == ProtoBuf.GetChatHyperLinkInfoResponse.Result.OK)
			{
				if (args.pet != null)
				{
					QPetInfoTipsUIController.CreatePetTipsUi(args.pet, OwnerType.Chat, true);
				}
				if (args.pet_spirit != null)
				{
					QUIManager.Instance.CreateCommonGoodsTips(args.pet_spirit.cfg_id, false, args.pet_spirit, 0);
				}
				if (args.signet != null)
				{
					QUIManager.Instance.CreateCommonGoodsTips(args.signet.cfgId, false, args.signet, 0);
				}
				if (args.trade_item != null)
				{
					var trade = args.trade_item;
					object tradeGoodsDto = GetDtoFromTradeDto(trade);
					QGoodsIconParamStruct stru = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(trade.cfg_id, tradeGoodsDto);
					if (!QTradeData.IsPresiousTradeItem(trade))
					{
						QTradeData.Instance.CreateBuyTradeItemTip(trade, stru, false);
					}
					else
					{
						QTradeData.Instance.CreateAuctionTradeItemTip(trade, stru, false);
					}
				}
			}
			else
			{
				QCommon.CreateAutoTips(QLanguage.GetLangCustom("CHATSHAREWINDOW_GET_HYPERLINK_ITEM_FAILED"), (int)EAutoTipsType.AutoTipsNormal, (int)AutoTipsDefine.DEFAULT_CENTER_TIME_LENGTH,0);
			}
		}
		#endregion

		#region ChatInputBlock
		public void GetInputContent(ref string txt, ref List<ChatInputLinkInfo> links)
		{
			txt = inputControl.value;
			links = inputControl.links;
		}

		public void ClearInputContent()
		{
			inputControl.Clear();
		}
		#endregion

		#region Voice
		/// <summary>
		/// Stops the previous speaker animation, then animates this item's speaker for the clip's
		/// length and remembers it so a later click can stop it. Any auto-play is interrupted
		/// before the clicked clip starts, so the queued clips do not overlap it.
		/// </summary>
		public virtual void HL_OnClickPlayVoice(ChatBlock.SplittedItem item, object value)
		{
			var data = (QChatService.ChatMessageData)value;
			if (null != data && null != data.chat)
			{
				if (null != _lastSpeakerObj)
				{
					_lastSpeakerObj.Stop();
				}
				Transform find = item.transItem.Find("Speaker");
				if (find != null)
				{
					SELLERIX_UIAnimSp anim = find.GetComponent<SELLERIX_UIAnimSp>();
					if (anim && data.chat.sound_time > 0)
					{
						anim.Play(data.chat.sound_time, true);
					}
					_lastSpeakerObj = anim;
				}
				if (IsAutoPlayVoiceEnabled)
				{
					InterruptAutoPlayVoice();
				}
				PlayVoice(data);
			}
		}

		/// <summary>
		/// Cancels the pending play-over timer and keeps game sound muted for the recording. It
		/// also flushes the auto-play queue and stops any clip in progress.
		/// </summary>
		public void AfterVoiceRecStarted()
		{
			QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_Voice_Action_Timeout);
			QSoundManager.Instance.SetMute(true);
			if (IsAutoPlayVoiceEnabled)
			{
				InterruptAutoPlayVoice();
			}
			StopVoice();
		}

		/// <summary>
		/// Leaving the interrupted state here lets the next incoming voice message start auto-play
		/// again.
		/// </summary>
		public void AfterVoiceRecEnded()
		{
			QSoundManager.Instance.SetMute(false);
			if (IsAutoPlayVoiceEnabled)
			{
				BreakInterruptAutoPlayVoice();
			}
			StopVoice();
		}

		/// <summary>
		/// Own clips are played only from the local cache; if they have been evicted, an
		/// out-of-date tip is shown. Other players' clips come from their cache or are requested
		/// from the server with the channel's map and guild ids.
		/// </summary>
		private void PlayVoice(QChatService.ChatMessageData data)
		{
			if (data.type == QChatService.ChatMessageType.Chat)
			{
				var dto = data.chat;
				if (data.hasLocalVoice)
				{
					if (_cachedVoices.ContainsKey(dto.sound_id))
					{
						PlayVoice(_cachedVoices[dto.sound_id], dto.sound_time);
					}
					else
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_Record_OutOfDate"), 3, 1, 0);
					}
				}
				else
				{
					if (dto.sound_id > 0)
					{
						if (_cachedOtherVoices.ContainsKey(dto.sound_id))
						{
							PlayVoice(_cachedOtherVoices[dto.sound_id], dto.sound_time);
						}
						else
						{
							int gid = dto.channel == ChannelType.CHANNEL_GUILD && IsInGuild() ? QGuildData.Instance.guildDto.basic_info.id : 0;
							chatService.RequestChatVoice(dto.channel, dto.sound_id, dto.map_id, gid, dto.sound_time);
						}
					}
				}
			}
		}
		/* 播放声音 */
		public void PlayVoice(byte[] snd, float lengthOfTime)
		{
			QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_Voice_Action_Timeout);
			chatService.voiceController.PlayVoice(snd);
			QSoundManager.Instance.SetMute(true);
			QEventCenter.Instance.SendTimerActionEvent(QEventType.ID_Voice_Action_Timeout, Handler_OnPlayVoiceOver, null, lengthOfTime + 0.5f, false, 1);
		}

		/* 停止声音播放 */
		private void StopVoice()
		{
			chatService.voiceController.StopPlayingVoice();
		}

		/// <summary>
		/// Ends one playback. After a manual play during interruption, auto-play only returns to
		/// Stopped. After an auto-played clip, it moves to Stopped and then starts the next queued
		/// clip, which chains the queue.
		/// </summary>
		private void Handler_OnPlayVoiceOver(object p)
		{
			QSoundManager.Instance.SetMute(false);
			if (IsAutoPlayVoiceEnabled)
			{
				if (IsAutoPlayVoiceInterrupted)
				{
					BeAutoPlayVoiceStopped();
				}
				else
				{
					BeAutoPlayVoiceStopped();
					PlayAutoVoice();
				}
			}
		}

		/* 缓存声音 */
		public void CacheVoice(int sound_id, byte[] snd)
		{
			if (_cachedVoices.Count > Max_CachedVoices_Self)
			{
				_cachedVoices.RemoveAt(0);
			}
			_cachedVoices[sound_id] = snd;
		}
		/// <summary>
		/// Same scheme as CacheVoice with a larger bound, so up to 21 clips from other players can
		/// be held.
		/// </summary>
		public void CacheOtherVoice(int sound_id, byte[] snd)
		{
			if (_cachedOtherVoices.Count > Max_CachedVoices_Other)
			{
				_cachedOtherVoices.RemoveAt(0);
			}
			_cachedOtherVoices[sound_id] = snd;
		}

		private void ClearVoiceCache()
		{
			QEventCenter.Instance.RemoveTimerEvent(QEventType.ID_Voice_Action_Timeout);
			QSoundManager.Instance.SetMute(false);
			_cachedVoices.Clear();
			_cachedOtherVoices.Clear();
			_lastSpeakerObj = null;
		}

		/* 缓存的声音 */
		protected SortedList<int, byte[]> _cachedVoices = new SortedList<int, byte[]>();
		/* 缓存的声音 */
		protected SortedList<int, byte[]> _cachedOtherVoices = new SortedList<int, byte[]>();
		/* 缓存的声音数目 */
		protected int Max_CachedVoices_Self = 10;
		protected int Max_CachedVoices_Other = 20;

		/* 当前播放自己声音的icon实例 */
		protected SELLERIX_UIAnimSp _lastSpeakerObj;
		#endregion Voice

		#region Auto
		/// <summary>
		/// Auto-play state machine. PlayAutoVoice moves from Stopped to Playing, and the play-over
		/// timer moves back to Stopped. InterruptAutoPlayVoice moves to Interrupted, and the timer
		/// or BreakInterruptAutoPlayVoice returns to Stopped.
		/// </summary>
		enum AutoPlayVoiceStatus
		{
			Playing,
			Stopped,
			Interrupted
		}
		/// <summary>
		/// Channel ids listed in the stored auto-voice setting; an empty list disables auto-play.
		/// </summary>
		private List<int> _autoPlayChannel = new List<int>();

		private AutoPlayVoiceStatus _autoPlayVoiceStatus = AutoPlayVoiceStatus.Stopped;

		/// <summary>
		/// Pending voice messages, played in arrival order.
		/// </summary>
		private Queue<QChatService.ChatMessageData> _autoPlayBox = new Queue<QChatService.ChatMessageData>();
		private bool _enableAutoPlayVoice = false;
		protected bool IsAutoPlayVoiceEnabled
		{
			get
			{
				return _enableAutoPlayVoice;
			}
		}
		private bool IsAutoPlayVoicePlaying
		{
			get
			{
				return _autoPlayVoiceStatus == AutoPlayVoiceStatus.Playing;
			}
		}
		private bool IsAutoPlayVoiceStopped
		{
			get
			{
				return _autoPlayVoiceStatus == AutoPlayVoiceStatus.Stopped;
			}
		}
		private bool IsAutoPlayVoiceInterrupted
		{
			get
			{
				return _autoPlayVoiceStatus == AutoPlayVoiceStatus.Interrupted;
			}
		}
		private void BeAutoPlayVoicePlaying()
		{
			_autoPlayVoiceStatus = AutoPlayVoiceStatus.Playing;
		}
		private void BeAutoPlayVoiceStopped()
		{
			_autoPlayVoiceStatus = AutoPlayVoiceStatus.Stopped;
		}
		private void BeAutoPlayVoiceInterrupted()
		{
			_autoPlayVoiceStatus = AutoPlayVoiceStatus.Interrupted;
		}

		private bool IsAutoPlayChannel(int chid)
		{
			return _autoPlayChannel.Contains(chid);
		}
		#region private
		private void ClearAutoPlayVoice()
		{
			_autoPlayBox.Clear();
			BeAutoPlayVoiceStopped();
		}
		private string defaultAutoPlayVoiceCH = string.Empty;

		/// <summary>
		/// Reads the stored ';'-separated channel list, falling back to the config default. Empty
		/// and non-numeric parts are skipped, so "1;3;;x" yields channels 1 and 3. Any change also
		/// discards queued clips and resets the state.
		/// </summary>
		public void ChangeAutoPlayVoiceSetting()
		{
			string _cfg = QYSerializeData.GetString("AutoVoiceCH", defaultAutoPlayVoiceCH);
			string[] chs = _cfg.Split(';');
			_autoPlayChannel.Clear();
			for (int i = 0; i < chs.Length; i++)
			{
				_cfg = chs[i];
				int ch = 0;
				if (!string.IsNullOrEmpty(_cfg) && int.TryParse(_cfg, out ch))
				{
					_autoPlayChannel.Add(ch);
				}
			}
			_enableAutoPlayVoice = _autoPlayChannel.Count > 0;
			ClearAutoPlayVoice();
		}
		/// <summary>
		/// Messages are matched on their cid. Enqueuing happens even while playing, and
		/// PlayAutoVoice starts a clip only from Stopped.
		/// </summary>
		private void InformAutoPlayVoice(QChatService.ChatMessageData data)
		{
			if (IsAutoPlayVoiceEnabled && IsAutoPlayChannel(data.cid))
			{
				_autoPlayBox.Enqueue(data);
				if (IsAutoPlayVoiceEnabled && !IsAutoPlayVoiceInterrupted)
				{
					PlayAutoVoice();
				}
			}
		}
		private void BreakInterruptAutoPlayVoice()
		{
			BeAutoPlayVoiceStopped();
		}
		/// <summary>
		/// Discards the whole queue, not just the current clip, then blocks new auto-play until
		/// playback ends or recording stops.
		/// </summary>
		protected void InterruptAutoPlayVoice()
		{
			if (IsAutoPlayVoiceEnabled)
			{
				ClearAutoPlayVoice();
				if (IsAutoPlayVoicePlaying)
				{
					StopVoice();
				}
				BeAutoPlayVoiceInterrupted();
			}
		}
		private void PlayAutoVoice()
		{
			if (IsAutoPlayVoiceEnabled && !IsAutoPlayVoiceInterrupted && IsAutoPlayVoiceStopped && _autoPlayBox.Count > 0)
			{
				BeAutoPlayVoicePlaying();
				QChatService.ChatMessageData data = _autoPlayBox.Dequeue();
				PlayVoice(data);
			}
		}
		#endregion private
		#endregion Auto

		/// <summary>
		/// Replaces the bracket defaults and loads the speak suffix and trade link texts. It must
		/// run before GetUIHyperLink builds trade links, because those texts are null until set
		/// here and Replace is called on them.
		/// </summary>
		public static void InitStaticValues()
		{
			ChatNameTagStart = QLanguage.GetLangCustom("Chat_Name_Tag_Start");
			ChatNameTagEnd = QLanguage.GetLangCustom("Chat_Name_Tag_End");
			ChatNameTagStart_B = QLanguage.GetLangCustom("Chat_Name_Tag_Start_Bold");
			ChatNameTagEnd_B = QLanguage.GetLangCustom("Chat_Name_Tag_End_Bold");
			sTagNameSpeak = QLanguage.GetLangCustom("Chat_Tag_Name_Speak");
			sHyperLinkTrade = QLanguage.GetLangCustom("CHATSHAREWINDOW_GET_HYPERLINK_TRADE_TEXT");
			sHyperLinkTradeAuction = QLanguage.GetLangCustom("Chat_Trade_Auction_Link");
		}
		#region static display
		/// <summary>
		/// Compact popup view: only the message text, with no channel tag, name or links, and only
		/// for plain chat messages. Data already shown in the block is skipped. Nothing is drawn
		/// when the channel config is missing.
		/// </summary>
		public static void ShowChatPopMessage(ChatBlock link, QChatService.ChatMessageData data, ChatBlock.SELLERIXChatCallBack onFinished)
		{
			if (link == null || data == null)
			{
				return;
			}
			// 去除颤动
			if (link.msgData == data)
			{
				return;
			}
			link.CleanUp();
			ChatChannelCfg cfg = QChatService.Instance.GetChannelCfgByID(data.cid);
			if (cfg != null)
			{
				_ShowChatMessage_MsgWithoutLink(link, data, cfg); // 这是必须的，否则内容哪里来了啊
				link.msgData = data;
				link.ShowContents(onFinished);
			}
		}
		/// <summary>
		/// Full row: a channel tag in Color1, then the sender, then a speaker button if the message
		/// has voice, then the body in Color2. Chat bodies use the message's hyperlink DTOs.
		/// TeamLink bodies place data.links at "%L%" markers in the same message text.
		/// </summary>
		public static void ShowChatMessage(ChatBlock link, QChatService.ChatMessageData data, ChatBlock.SELLERIXChatItemCallBack PlayVoice, ChatBlock.SELLERIXChatItemCallBack ShowPlayerInfo, ChatBlock.SELLERIXChatItemCallBack linkAction)
		{
			if (link == null || data == null)
			{
				return;
			}
			// 去除颤动
			if (link.msgData == data)
			{
				return;
			}
			link.CleanUp();
			ChatChannelCfg cfg = QChatService.Instance.GetChannelCfgByID(data.cid);
			if (cfg != null)
			{
				string tag = ChatNameTagStart + QLanguage.GetLang(LangConfig.CHATCHANNEL_NAME, cfg.Id) + ChatNameTagEnd;
				link.AddPlainText(tag, "[" + cfg.Color1 + "]%1[-]");

				_ShowChatMessage_PlayerName(link, data, cfg, ShowPlayerInfo);
				if (data.hasLocalVoice || (data.type == QChatService.ChatMessageType.Chat && data.chat.sound_id > 0))
				{
					link.AddBtton("speaker", PlayVoice, data, OnCreateVoiceButton);
				}

				string defPat = "[" + cfg.Color2 + "]%1[-]";
				if (data.type == QChatService.ChatMessageType.Chat)
				{
					_ShowChatMessage_Msg(link, data.chat.msg, data.chat.hyper_link, defPat, linkAction);
				}
				else if (data.type == QChatService.ChatMessageType.TeamLink)
				{
					_ShowChatMessage_Msg(link, data.chat.msg, data.links, defPat);
				}

				link.msgData = data;
				link.ShowContents();
			}
		}
		/// <summary>
		/// System-channel and notice messages get no name. Other players' names, in bold brackets,
		/// are hyperlinks carrying the player id; the player's own name is plain text followed by
		/// the speak suffix. The icon uses pro / 10, so pro 12 shows "girl" and pro 3 shows "boy".
		/// </summary>
		private static void _ShowChatMessage_PlayerName(ChatBlock link, QChatService.ChatMessageData data, ChatChannelCfg cfg, ChatBlock.SELLERIXChatItemCallBack ShowPlayerInfo)
		{
			string defPat = "[" + cfg.Color2 + "]%1[-]";
			QChatService.ChatPlayerInfo player;
			player = new QChatService.ChatPlayerInfo();
			if (data.chat != null)
			{
				player.Set(data.chat.player_id, data.chat.player_name, data.chat.pro_id);
			}
			if (cfg.ChannelTag == (int)ChannelType.CHANNEL_SYSTEM
				|| data.isNotice)
			{
				return;
			}

			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			bool isSelf = QYPlayerInfoData.Instance.IsSelf(player.id);

			if (!isSelf)
			{
				link.AddPlainText(buffer.ToString(), defPat);
				buffer.Remove(0, buffer.Length);
				buffer.AppendFormat("{0}{1}{2}", ChatNameTagStart_B, player.name, ChatNameTagEnd_B);
			}

			link.AddImg("atlas_role_icon" + ((player.pro / 10 > 0) ? "/girl" : "/boy"), 0.6f, 18, OnCreateEmoticon);

			if (!isSelf)
			{
				link.AddHyperLink(buffer.ToString(), defPat, ShowPlayerInfo, player.id);
				buffer.Remove(0, buffer.Length);
			}
			else
			{
				buffer.AppendFormat("{0}{1}{2}", ChatNameTagStart_B, player.name, ChatNameTagEnd_B);
			}

			buffer.Append(sTagNameSpeak);

			if (buffer.Length > 0)
			{
				link.AddPlainText(buffer.ToString(), defPat);
			}
		}
		private static void _ShowChatMessage_MsgWithoutLink(ChatBlock link, QChatService.ChatMessageData data, ChatChannelCfg cfg)
		{
			string defPat = "[" + cfg.Color2 + "]%1[-]";
			if (data.type == QChatService.ChatMessageType.Chat)
			{
				string msg = data.chat.msg;
				link.AddPlainText(msg, defPat, OnCreateEmoticon);
			}
		}

		/// <summary>
		/// Sizes the button from its background sprite. Texts longer than two characters switch the
		/// speaker to a 5 fps frame set. The label shows whole seconds, so 4.7 seconds reads 4''.
		/// </summary>
		protected static void OnCreateVoiceButton(ChatBlock.ParsedBase pit, Transform t, ref Vector3 size)
		{
			UISprite sprite = t.Find("BG").GetComponent<UISprite>();
			size.x = sprite.width;
			size.y = sprite.height;
			size.z = 0;
			SELLERIX_UIAnimSp SELLERIX_UIAnimSp = t.Find("Speaker").GetComponent<SELLERIX_UIAnimSp>();
			if (pit.text.Length > 2 && null != SELLERIX_UIAnimSp)
			{
				SELLERIX_UIAnimSp.framesPerSecond = 5;
				SELLERIX_UIAnimSp.namePrefix = "Chat_012_";
			}
			UILabel label = t.Find("Label").GetComponent<UILabel>();
			ChatBlock blk = pit.block;
			if (blk.winType == ChatBlock.WindowType.PrivateChat)
			{
				PrivateChatMessage msg = (PrivateChatMessage)blk.msgData;
				if (null != msg && null != msg.chat)
				{
					label.text = (int)msg.chat.sound_time + "''";
				}
				else
				{
					label.text = string.Empty;
				}
			}
			else
			{
				QChatService.ChatMessageData msg = (QChatService.ChatMessageData)blk.msgData;
				if (null != msg && null != msg.chat)
				{
					label.text = (int)msg.chat.sound_time + "''";
				}
				else
				{
					label.text = string.Empty;
				}
			}
		}

		/// <summary>
		/// 表情图片及商店图片绘制委托
		/// </summary>
		/// <param name="pit">Pit.</param>
		/// <param name="t">T.</param>
		/// <param name="size">Size.</param>
		public static void OnCreateEmoticon(ChatBlock.ParsedBase pit, Transform t, ref Vector3 size)
		{
			if (pit.type == ChatBlock.SymbolType.Emo
				|| pit.type == ChatBlock.SymbolType.Img)
			{
				ChatBlock.ParsedImg emo = (ChatBlock.ParsedImg)pit;
				UISprite sp = t.GetComponent<UISprite>();
				SELLERIX_UIAnimSp spAnim = t.GetComponent<SELLERIX_UIAnimSp>();
				if (sp != null)
				{
					// "atlas/sprite" text selects both the atlas and the sprite, as with the role
					// icons; any other text is a sprite name in the emoticon atlas.
					string[] ss = emo.text.Split('/');
					if (ss.Length == 2)
					{
						sp.atlas = QUIManager.Instance.GetUIAtlas(ss[0]);
						sp.spriteName = ss[1];
						sp.MakePixelPerfect();
					}
					else
					{
						sp.atlas = QUIManager.Instance.GetUIAtlas("atlas_Look");
						sp.spriteName = emo.text;
						sp.MakePixelPerfect();
					}

					// A positive width on the parsed item overrides the sprite's pixel-perfect
					// width, while the height is always the sprite's.
					size.x = emo.width > 0 ? emo.width : sp.width;
					size.y = sp.height;
				}
				if (spAnim != null)
				{
					// Emoticons animate at 10 fps through frames named text plus "_"; static
					// images turn the animator off.
					if (emo.type == ChatBlock.SymbolType.Emo)
					{
						spAnim.framesPerSecond = 10;
						spAnim.namePrefix = emo.text + "_";
						spAnim.Play(-1, true);
					}
					else
					{
						spAnim.enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// 内容绘制
		/// </summary>
		/// <param name="link">Link.</param>
		/// <param name="msg">Message.</param>
		/// <param name="hyper_link">Hyper link.</param>
		/// <param name="defPat">Def pat.</param>
		protected static void _ShowChatMessage_Msg(ChatBlock link, string msg, List<ProtoBuf.ChatHyperlinkDto> hyper_link, string defPat, ChatBlock.SELLERIXChatItemCallBack linkAction = null)
		{
			string content = msg;
			int cur = 0;
			if (null != hyper_link && hyper_link.Count > 0)
			{
				for (int i = 0; i < hyper_link.Count; i++)
				{
					ChatHyperlinkDto lk = hyper_link[i];
					if (lk.start_index + lk.length > content.Length)
					{
						Debug.LogWarning("Chat : lk.start_index + lk.length > content.Length lk_info: " + lk.start_index + ", " + lk.length + " content: " + content);
						continue;
					}
					string tmp = string.Empty;
					if (lk.start_index > cur)
					{
						// 输出之间的内容
						int l = lk.start_index - cur;
						if (l > content.Length - cur)
						{
							l = content.Length - cur;
						}
						tmp = content.Substring(cur, l);
						link.AddPlainText(tmp, defPat, OnCreateEmoticon);
					}
					tmp = string.Empty;
					if (lk.start_index >= 0 && lk.start_index < content.Length)
					{
						int l = lk.length;
						if (l > content.Length - lk.start_index)
						{
							l = content.Length - lk.start_index;
						}
						tmp = content.Substring(lk.start_index, l);
					}
					// 输出带连接的内容
					QChatService.ChatHyperLinkInfo info = ChatHyperLinkDto2ChatHyperLinkInfo(lk);
					// Team links are coloured by their operation; other links are coloured by item
					// quality.
					string hylkDefPat = GetChatHyperLinkColorPaternString(info.opType, info.opType == (int)ChatLinkOperationType.Team ? (int)info.param : lk.quality);
					link.AddHyperLink(tmp, hylkDefPat, linkAction, info);
					// Links are assumed to be in increasing start order. A link starting before
					// cur emits no gap text.
					cur = lk.start_index + lk.length;
				}
			}
			if (content.Length > cur)
			{
				link.AddPlainText(content.Substring(cur), defPat, OnCreateEmoticon);
			}
		}
		/// <summary>
		/// 队伍内容绘制
		/// </summary>
		/// <param name="link">Link.</param>
		/// <param name="msg">Message.</param>
		/// <param name="links">Links.</param>
		/// <param name="defPat">Def pat.</param>
		protected static void _ShowChatMessage_Msg(ChatBlock link, string msg, List<QChatLinkParam> links, string defPat)
		{
			int cur = 0;
			string content = msg;
			string match = "%L%";
			if (null != links)
			{
				for (int i = 0; i < links.Count; i++)
				{
					int end = cur > content.Length - 1 ? -1 : content.IndexOf(match, cur);
					int _end = Mathf.Max(cur, content.Length);
					if (end < 0)
					{
						end = _end;
					}
					string tmp;
					if (end > cur)
					{
						if (end > content.Length)
						{
							Debug.LogError("TeamLink : id > content.Length link_info: " + end + " content: " + content);
							end = content.Length;
						}
						tmp = content.Substring(cur, end - cur);
						link.AddPlainText(tmp, defPat, OnCreateEmoticon);
					}
					QChatLinkParam _link = links[i];
					link.AddHyperLink(_link.txt, _link.patternString, _link.call, _link.param);
					cur = end + match.Length;
				}
			}
			if (content.Length > cur)
			{
				link.AddPlainText(content.Substring(cur), defPat, OnCreateEmoticon);
			}
		}

		/// <summary>
		/// Team links are red. Other links use the quality colour when quality is positive and
		/// yellow otherwise. The colour is closed with "%1[-]".
		/// </summary>
		static private string GetChatHyperLinkColorPaternString(int opType, int param)
		{
			string hylkDefPat = string.Empty;
			if (opType == (int)ChatLinkOperationType.Team)
			{
				hylkDefPat = "[ff0000]";
			}
			else if (param > 0)
			{
				hylkDefPat = QCommon.GetQualitySixTeenColor(param);
			}
			else
			{
				hylkDefPat = "[ffff00]";
			}
			if (hylkDefPat.Length > 0)
			{
				hylkDefPat += "%1[-]";
			}
			return hylkDefPat;
		}

		static private string sHyperLinkTrade;
		static private string sHyperLinkTradeAuction;
		static private string sTagNameSpeak;
		/// <summary>
		/// 获取ui的连接
		/// </summary>
		/// <returns>The UI hyperlink text.</returns>
		/// <param name="op">Op.</param>
		/// <param name="name">Name.</param>
		public static string GetUIHyperLink(ChatLinkOperationType op, string name)
		{
			string ret = string.Empty;
			switch (op)
			{
				case ChatLinkOperationType.Trade:
					ret = sHyperLinkTrade;
					ret = ChatNameTagStart_B + ret.Replace("%1", name) + ChatNameTagEnd_B;
					break;
				case ChatLinkOperationType.TradeAuction:
					ret = sHyperLinkTradeAuction;
					ret = ChatNameTagStart_B + ret.Replace("%1", name) + ChatNameTagEnd_B;
					break;
				default:
					ret = ChatNameTagStart_B + name + ChatNameTagEnd_B;
					break;
			}
			return ret;
		}
		#endregion
	}
}
