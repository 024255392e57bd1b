/*
 * Drives the chat window. PreInit finds its widgets, wires the button, drag and input callbacks,
 * and hands the input to the logic's hyperlink recorder. The first Update switches to the logic's
 * current filter, and after that, every two seconds of unscaled time, new messages are drawn and
 * the connection status is refreshed. Messages go into a recycled pool of ChatBlock rows capped by
 * a configured count, stacked downward and scrolled to the end when the view was near the bottom.
 * Event center handlers react to guild changes, voice volume, link info and player info replies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	public class QChatUIController : QBaseController
	{
		/// <summary>
		/// Divides the drag delta in DragScrollChat before it is passed to Scroll.
		/// </summary>
		const float	_srcrollFactor				= 25f;
		/// <summary>
		/// Tag under which this window's filter is registered with the chat logic.
		/// </summary>
		const string _filterTag					= "ChatUI";

		/// <summary>
		/// DrawUIPatten acts only on Chat, which shows the input, and NoInput, which hides it.
		/// </summary>
		private enum ControlState
		{
			Chat,
			ShowPlayer,
			NoInput,
		};
		private QChatService	chatService;
		private QChatLogic		chatLogic;

		private QChatFilter _chatFilter;

		/// <summary>
		/// Static, so it is loaded from config only once, on the first PreInit; -1 means not yet
		/// loaded. It caps the pooled rows and is also passed as the filter size.
		/// </summary>
		private static int _maxLinesDisplayed = -1;
		/// <summary>
		/// How close, in scroll view units, the content bottom must be for the view to count as
		/// being at the end; config may overwrite it.
		/// </summary>
		private static int _autoScrollDistance = 40;

		/// <summary>
		/// Messages shown since the last clear; a value of 0 forces a full rebuild.
		/// </summary>
		private int shown_total_chat = 0;

		/// <summary>
		/// Row pool. When it is full, the top row is moved to the end and reused.
		/// </summary>
		private List<ChatBlock> m_chatLabels = new List<ChatBlock>();

		/// <summary>
		/// Channels in tab order: index i matches tabNames[i] and m_FilterButtonsHL[i], and each
		/// tab object is found by its channel value.
		/// </summary>
		private static int[] m_FilterTypeList = new int[] {(int)E_CHAT_CHANNEL.ECC_WORLD, 
															(int)E_CHAT_CHANNEL.ECC_MAP,
															(int)E_CHAT_CHANNEL.ECC_TEAM,
															(int)E_CHAT_CHANNEL.ECC_PROFESSION,
															(int)E_CHAT_CHANNEL.ECC_SYSTEM};
		private GameObject[] m_FilterButtonsHL;

		Transform				m_grpInput;
		UIInput					m_chatInput;
		Transform				m_hintRecording;
		UISprite				m_recVolume;

		private Transform		m_chatTableTrans;
		private GameObject		chatItem;
		private UIScrollView	m_chatView;

		private UITable			_statusBar;
		private Transform		_staConnection;
		private Transform		_staToEnd;

		/// <summary>
		/// Last state passed to ShowDownScrButton, so the status bar is laid out again only when
		/// the state changes.
		/// </summary>
		bool					_notAtEnd;
		private bool 			_chatServerNotLogin;

		ControlState			m_state;

		/// <summary>
		/// Seconds until the next board refresh. It starts at 0, so the first Update also
		/// refreshes.
		/// </summary>
		float 					_refreshCD;

		bool					_pressingRec;

		/// <summary>
		/// True when the content fits the view; drag scrolling is ignored in that case.
		/// </summary>
		bool					_chatListInBound = true;

		bool 					_firstUpdate = true;

		QChatService.ChatPlayerInfo selectedPlayerInfo;

		private void TranState(ControlState state)
		{
			m_state = state;
			DrawUIPatten ();
		}

		/// <summary>
		/// Every widget is looked up by a fixed child path under Root/Panel, so a missing child
		/// throws here.
		/// </summary>
		protected override void PreInit ()
		{
			this.chatService = QChatService.Instance;
			this.chatLogic = QChatService.Instance.localControl;
			if (_maxLinesDisplayed < 0)
			{
				InitMiscSettings();
			}
			_firstUpdate = true;

			Transform panel = this.transform.Find("Root/Panel");

			Transform closeBtn 		= panel.Find("Close");
			UIEventListener.Get(closeBtn.gameObject).onClick = OnClick_CloseUI;

			Transform gChatScroll = panel.Find("Right");
			m_chatView = (gChatScroll.Find("ChatScroll")).GetComponent<UIScrollView>();

			chatItem = gChatScroll.Find("ChatItemPerfab").gameObject;
			chatItem.SetActive(false);

			m_chatTableTrans = m_chatView.transform.Find("Txt_Chat");

			Transform dragScr		= gChatScroll.Find("ChatBG");
			UIEventListener.Get (dragScr.gameObject).onDrag = DragScrollChat;

			Transform stt = gChatScroll.Find ("StatusBar");
			_statusBar = stt.GetComponent<UITable>();
			_staConnection = stt.Find ("Connection");
			_staConnection.gameObject.SetActive (false);
			UILabel connectionLabel = _staConnection.Find ("Label").GetComponent<UILabel> ();
			connectionLabel.text = QLanguage.GetLangCustom ("Chat_UI_Btn_ConnectionError");

			_staToEnd = stt.Find ("ToEnd");
			_staToEnd.gameObject.SetActive (false);
			UIEventListener.Get (_staToEnd.gameObject).onClick = OnBtnToEndClicked;
			UILabel toEndLabel = _staToEnd.Find ("Label").GetComponent<UILabel> ();
			toEndLabel.text = QLanguage.GetLangCustom ("Chat_UI_Btn_ToEnd");

			Transform grpFilterButtons = panel.Find("Left");

			string[] tabNames = new string[]
			{
				"Common_World",
				"Common_Chat_Map",
				"Common_Chat_Team",
				"Common_Guild",
				"Common_System",
			};

			m_FilterButtonsHL = new GameObject[m_FilterTypeList.Length];
			for (int i = 0; i < m_FilterTypeList.Length; i++)
			{
				Transform t = grpFilterButtons.Find("Toggle_" + m_FilterTypeList[i]);
				// The rename to "F_<channel>" lets OnFilterButtonClicked read the channel back
				// from the end of the name.
				t.name = "F_" + m_FilterTypeList[i];
				m_FilterButtonsHL[i] = t.Find("Checkmark").gameObject;
				m_FilterButtonsHL[i].SetActive(false);

				UILabel l = t.Find("Label").GetComponent<UILabel>();
				l.text = QLanguage.GetLangWithSpace(tabNames[i], 4);

				UIEventListener.Get(t.gameObject).onClick = OnFilterButtonClicked;
			}

			Transform Bottom				= panel.Find("Bottom");
			Transform input					= Bottom.Find("Input");
			m_grpInput						= input;

			Transform btnSend				= Bottom.Find("Button_Send");
			UIEventListener.Get(btnSend.gameObject).onClick = OnBtnSubmitClicked;
			UILabel t1 = btnSend.Find("Label").GetComponent<UILabel>();
			t1.text = QLanguage.GetLangWithSpace("Chat_UI_Btn_Send", 1);

			Transform btnVoice				= Bottom.Find("Button_Voice");
			if (QChatService.Instance.isVoiceRecordAllowed)
			{
				btnVoice.gameObject.SetActive(true);
				UIEventListener.Get(btnVoice.gameObject).onPress = OnBtnVoicePressed;
			}
			else
			{
				btnVoice.gameObject.SetActive(false);
			}

			m_hintRecording					= Bottom.Find("Hint_Recording");
			m_recVolume						= m_hintRecording.Find("Sprite_Vol").GetComponent<UISprite>();
			m_hintRecording.gameObject.SetActive(false);

			Transform btnSetting			= Bottom.Find("Button_Setting");
			UIEventListener.Get(btnSetting.gameObject).onClick = OnBtnCHStnClicked;

			Transform btnEmo				= Bottom.Find("Button_Emotion");
			UIEventListener.Get(btnEmo.gameObject).onClick = OnBtnEmoClicked;

			m_chatInput						= Bottom.Find("Input").GetComponent<UIInput>();
			m_chatInput.defaultText 		= QLanguage.GetLangCustom("Chat_Input_Hint_Text");
			m_chatInput.defaultColor		= new Color(0.69f, 0.62f, 0.54f);

			m_chatInput.onValidate			= this.chatLogic.ValidateChatInput;
			// Cleared before adding, so reopening the window does not register the logic's handler
			// twice.
			m_chatInput.onChange.Clear();
			EventDelegate.Add(m_chatInput.onChange, this.chatLogic.OnChatInpuChanged);

			m_chatInput.characterLimit		= this.chatLogic.ChatMsgMaxLength;

			// The input stays hidden until the first filter switch picks the real state.
			TranState(ControlState.NoInput);

			chatLogic.inputControl.SetInput(m_chatInput);

			UILabel lblTitle = panel.Find("Title").GetComponent<UILabel>();
			lblTitle.text = QLanguage.GetLangWithSpace("Common_Chat", 1);


		}

		protected override void PostInit()
		{
			this.selectedPlayerInfo = this.chatLogic.selectedPlayer;

			// Marks the window open; Handler_GetHyperLinkInfo ignores results while this flag is
			// false.
			this.ShowChatServerLogin();

			QUIManager.isChatWindowOpen = true;
		}

		protected override void RegisterEvent()
		{
			QEventCenter.Instance.RegisterEvent(QEventType.EGE_FAMILY_HAVE_JOINED_GUILD, Handler_GuildChanged);
			QEventCenter.Instance.RegisterEvent(QEventType.EGE_CHAT_VOICE_VOLUME_CHANGED, Handler_OnVoiceVolumeChanged);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_CHAT_GET_HYPER_LINK_INFO, Handler_GetHyperLinkInfo);

			QEventCenter.Instance.RegisterEvent(QEventType.EGE_GOT_PLAYER_BASIC_INFO, Handler_GetOtherPlayerInfo);

		}
		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.EGE_FAMILY_HAVE_JOINED_GUILD, Handler_GuildChanged);
			QEventCenter.Instance.UnregisterEvent(QEventType.EGE_CHAT_VOICE_VOLUME_CHANGED, Handler_OnVoiceVolumeChanged);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_CHAT_GET_HYPER_LINK_INFO, Handler_GetHyperLinkInfo);
			QEventCenter.Instance.UnregisterEvent(QEventType.EGE_GOT_PLAYER_BASIC_INFO, Handler_GetOtherPlayerInfo);
		}

		/// <summary>
		/// Resets the voice controller and recording state, then re-checks that the guild tab is
		/// still valid.
		/// </summary>
		protected override void DoEnable()
		{
			base.DoEnable();

			this.chatService.voiceController.Clear();

			chatLogic.AfterVoiceRecEnded();
			Handler_GuildChanged(null);
			
			QFallenWelfareData.Instance.CanGetExpInSomeUI = true;
		}
		/// <summary>
		/// A recording still being held when the window is disabled is cancelled rather than sent.
		/// </summary>
		protected override void DoDisable()
		{
			if (_pressingRec)
			{
				this.chatService.voiceController.CancelRecordVoice();
				chatLogic.AfterVoiceRecEnded();
			}
		}

		protected override void DoAwakeUI()
		{
			QFallenWelfareData.Instance.CanGetExpInSomeUI = true;
		}

		protected override void DoSleepUI()
		{
			QFallenWelfareData.Instance.CanGetExpInSomeUI = false;
		}

		protected override void DoDestroy()
		{
			QFallenWelfareData.Instance.CanGetExpInSomeUI = false;
			
			base.DoDestroy();
			QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_LOGIC_CHAT_GET_MY_VOICE);
			this.chatLogic.inputControl.Clear();
			QUIManager.isChatWindowOpen = false;
		}
		
		private float refreshChatRate
		{
			get
			{
				return 2f;
			}
		}

		/// <summary>
		/// Self-driven timer: the first frame selects the filter, then the board is refreshed each
		/// time _refreshCD drops below zero.
		/// </summary>
		private void Update()
		{
			if (_firstUpdate)
			{
				this.OnFirstUpdate();
				_firstUpdate = false;
			}

			_refreshCD -= Time.unscaledDeltaTime;
			if (_refreshCD < 0f)
			{
				this.UpdateMessageBoard();

				_refreshCD = refreshChatRate;
			}
		}

		/// <summary>
		/// Reads two misc config entries. A missing entry leaves the field unchanged, while an
		/// unparsable Para1 writes 0, because TryParse sets its out value to 0 on failure.
		/// </summary>
		private static void InitMiscSettings()
		{
			MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(210604);
			int mx = 0;
			if (cfg != null)
			{
				int.TryParse(cfg.Para1, out mx);
				_maxLinesDisplayed = mx;
			}
			
			cfg = CfgManager.GetConfigById<MiscCfg>(210605);
			if (cfg != null)
			{
				int.TryParse(cfg.Para1, out mx);
				_autoScrollDistance = mx;
			}
		}
		
		/// <summary>
		/// If the guild channel is current but no longer valid, the window falls back to the world
		/// channel.
		/// </summary>
		private void Handler_GuildChanged(object param)
		{
			this.RefreshFilterButtons();
			if (this.chatService.localControl.currentChannel == E_CHAT_CHANNEL.ECC_GUILD && !chatLogic.ValidateChannel(E_CHAT_CHANNEL.ECC_GUILD))
			{
				this._SwitchFilter((int)E_CHAT_CHANNEL.ECC_WORLD);
			}
		}
		
		/// <summary>
		/// Replies for any player other than the selected one are ignored. Under the whisper or
		/// guild filter, a private channel is opened; otherwise the interactive window is recreated
		/// with the reply's data.
		/// </summary>
		private void Handler_GetOtherPlayerInfo(object p)
		{
			ProtoBuf.GetOtherPlayerBasicInfoResponse rsp = (ProtoBuf.GetOtherPlayerBasicInfoResponse)p;

			if (selectedPlayerInfo.id != rsp.player_id)
			{
				// only for the selected player
				return;
			}
			
			if (this.chatLogic.chatUIFilter == (int)E_CHAT_CHANNEL.ECC_WHISPER
			    || this.chatLogic.chatUIFilter == (int)E_CHAT_CHANNEL.ECC_GUILD)
			{
				chatLogic.OpenPPChannel(rsp.player_id, rsp.name, rsp.profession, 1);
				return;
			}
			
			QUIManager.Instance.RemoveUIByName("UI_Interactive");
			
			QUIManager.UI_Instance x = QUIManager.Instance.CreateUI("UI_Interactive");
			QInteractiveUIController c = x.objRoot.GetComponent<QInteractiveUIController>();
			c.SetParam(rsp.player_id, rsp.name, rsp.level, rsp.profession, rsp.clothes_id, rsp.guild_id, rsp.is_online, rsp.is_in_team);
		}

		private void UpdateMessageBoard()
		{
			if (this._chatFilter != null && this._chatFilter.newChatMsgCount > 0)
			{
				this.RefreshChatPanel_IT(false);
				this._chatFilter.ClearNewMsgFlag();
			}

			this.ShowChatServerLogin();
		}

		/// <summary>
		/// True when the content is taller than the clip region's height.
		/// </summary>
		private bool CheckContentOutOfArea(UIScrollView view)
		{
			Bounds b = view.bounds;
			if (view.panel.baseClipRegion.w < b.size.y)// shown area.
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Core redraw. With clear, or when nothing has been shown yet, all rows are hidden and
		/// cleaned and the whole history is replayed; otherwise only newChatMsgCount messages are
		/// drawn. Skipped while the window is inactive.
		/// </summary>
		private void RefreshChatPanel_IT(bool clear = false)
		{
			if (!this.gameObject.activeInHierarchy)
			{
				return;
			}

			if (shown_total_chat == 0)
			{
				clear = true;
			}

			if (clear)
			{
				if (m_chatLabels.Count > 0)
				{
					for (int j = 0; j < m_chatLabels.Count; ++j)
					{
						m_chatLabels[j].gameObject.SetActive(false);
						m_chatLabels[j].CleanUp();
					}
				}
				shown_total_chat = 0;
			}

			bool autoSrcBefore = this.TestAutoSrc(m_chatView, _autoScrollDistance);
			bool clearToTop = false;

			List<QChatService.ChatMessageData> recvHistory = this._chatFilter.recvHistory;
			int showCnt = clear ? recvHistory.Count : this._chatFilter.newChatMsgCount;
			showCnt = Mathf.Min(showCnt, recvHistory.Count);

			for (int i = 0; i < showCnt; i++)
			{
				ChatBlock cb;
				// Once the cap is reached, the top row rotates to the bottom and is overwritten,
				// keeping the row count fixed. Example: with a cap of 50 and 50 shown, one new
				// message moves row 0 to the end.
				if (i + shown_total_chat >= _maxLinesDisplayed)
				{
					cb = m_chatLabels[0];
					m_chatLabels.RemoveAt(0);
					m_chatLabels.Add(cb);
				}
				else if (m_chatLabels.Count > shown_total_chat + i)
				{
					cb = m_chatLabels[shown_total_chat + i];
				}
				else
				{
					
					GameObject t = GameObject.Instantiate(chatItem) as GameObject;
					cb = t.GetComponent<ChatBlock>();
					cb.defaultOnDrag = DragScrollChat;
					Transform info_Cur = t.transform;
					info_Cur.parent = m_chatTableTrans;
					info_Cur.localPosition = Vector3.zero;
					info_Cur.localRotation = Quaternion.identity;
					info_Cur.localScale = Vector3.one;
					
					m_chatLabels.Add(cb);
				}
				cb.gameObject.SetActive(true);

				// Rows are filled from the highest index down; three new messages take
				// recvHistory[2], [1] and then [0], so lower indexes end up further down the list.
				int j = showCnt - i - 1;
				QChatService.ChatMessageData chatMsg = recvHistory[j];

				QChatLogic.ShowChatMessage(cb, chatMsg,
				                           this.chatLogic.HL_OnClickPlayVoice,
				                           HLShowPlayerInfo,
				                           this.chatLogic.ChatLinkDefaultActions);
				
				this.chatLogic.SyncPPChannelInfo(chatMsg);
			}
			shown_total_chat += showCnt;

			this.RepositionLabels(m_chatLabels);

			this.m_chatView.UpdateScrollbars(true);


			// Measured after layout and scrollbar update, so the new rows are counted.
			_chatListInBound = !CheckContentOutOfArea(m_chatView);

			// After a clear, content that fits scrolls to the top, and content that overflows
			// jumps to the end. An incremental update scrolls to the end only if the view was
			// already near the bottom before the rows were added.
			if (_chatListInBound)
			{
				// clear all before list in bound
				if (clear)
				{
					clearToTop = true;

				}

				// No need to jump
				autoSrcBefore = false;
			}
			else
			{
				// clear and list is now out of view
				if (clear)
				{
					autoSrcBefore = true;
				}
			}


			if (clearToTop)
			{
				this.SetVerticalScrollOffset(m_chatView, 0f, clear);
			}
			else if (autoSrcBefore)
			{
				this.SetVerticalScrollOffset(m_chatView, 1f, clear);
			}

			// The to-end button shows only when the content overflows and the view is not near the
			// bottom.
			ShowDownScrButton(!_chatListInBound && !TestAutoSrc(m_chatView, _autoScrollDistance));
		}

		/// <summary>
		/// Stacks active rows downward from y = 0 by each row's totalHeight and skips inactive
		/// rows.
		/// </summary>
		private void RepositionLabels(List<ChatBlock> items)
		{
			float y = 0;
			for (int i = 0; i < items.Count; i++)
			{
				ChatBlock b = items[i];
				if (b.gameObject.activeSelf)
				{
					b.cachedTransform.localPosition = new Vector3(0, y, 0);
					y -= b.totalHeight;
				}
			}
			m_chatView.panel.SetDirty();
		}

		/// <summary>
		/// Only scrolls content that overflows, and updates the to-end button after each drag.
		/// </summary>
		void DragScrollChat(GameObject go, Vector2 delta)
		{
			if (!_chatListInBound)
			{
				m_chatView.Scroll (-delta.y / _srcrollFactor);
				ShowDownScrButton(!TestAutoSrc(m_chatView, _autoScrollDistance));
			}
		}

		/// <summary>
		/// Only chat-type messages qualify. It stores the sender as the selected player and
		/// requests their info; the reply is handled in Handler_GetOtherPlayerInfo.
		/// </summary>
		private void HLShowPlayerInfo(ChatBlock.SplittedItem item, object value)
		{
			QChatService.ChatMessageData m = (QChatService.ChatMessageData)item.pdata.block.msgData;

			if (m.type == QChatService.ChatMessageType.Chat )
			{	
				selectedPlayerInfo.Set(m.chat.player_id, m.chat.player_name, m.chat.pro_id, 1);

				QYPlayerInfoData.Instance.RequestGetOtherPlayerBasicInfo(m.chat.player_id, true);
			}
		}

		void OnClick_CloseUI(GameObject gb)
		{
			QUIManager.Instance.RemoveUIByName("UI_Chat");
		}

		void OnFilterButtonClicked(GameObject gb)
		{
			DoSwitchFilter(QCommon.GetIntFromStringEnding(gb.name));
		}

		void OnBtnSubmitClicked(GameObject gb)
		{
			DoSendChat();
		}

		/// <summary>
		/// The share window receives the logic and input, so picked items can be inserted into this
		/// input.
		/// </summary>
		void OnBtnEmoClicked(GameObject gb)
		{
			QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_ChatShareWin");
			if (ui != null && ui.objRoot != null)
			{
				QChatShareWindow win = ui.objRoot.GetComponent<QChatShareWindow>();
				win.chatLogic	= chatLogic;
				win.chatInput	= m_chatInput;
			}
		}

		private void OnBtnCHStnClicked(GameObject gb)
		{
			QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_ChatSettingWin");
			if (ui != null && ui.objRoot != null)
			{
				QChatCHSettingWindow win = ui.objRoot.GetComponent<QChatCHSettingWindow>();
				win.parentUI	= this;
			}
		}

		void OnBtnToEndClicked(GameObject go)
		{
			SetVerticalScrollOffset(m_chatView, 1f, false);
			ShowDownScrButton(false);
		}

		/// <summary>
		/// Pressing starts a recording on the current channel if that channel is valid;
		/// AfterVoiceRecStarted runs even when recording did not start. Releasing stops the
		/// recording, hides the hint and ends the recording state.
		/// </summary>
		void OnBtnVoicePressed(GameObject go, bool pressed)
		{
			if (!chatService.isVoiceRecordAllowed)
			{
				return;
			}
			_pressingRec = pressed;
			if (pressed)
			{
				if (chatLogic.ValidateChannel(chatLogic.currentChannel))
				{
					if (chatService.voiceController.StartRecordVoice())
					{
						chatService.voiceController.sendChannel = chatLogic.currentChannel;
						m_hintRecording.gameObject.SetActive(chatService.voiceController.isRecording);
						// Small initial fill until Handler_OnVoiceVolumeChanged reports a volume.
						m_recVolume.fillAmount = 0.05f;
					}
					else
					{
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Label_Record_Not_Ready"), (int)QToolTipsType.SystemNormal, 1);
					}
				}
				else
				{
					chatLogic.ShowInvalidateChannelHint(chatLogic.currentChannel);
				}

				chatLogic.AfterVoiceRecStarted();
			}

			else
			{
				chatService.voiceController.StopRecordVoice();
				m_hintRecording.gameObject.SetActive(false);
				chatLogic.AfterVoiceRecEnded();
			}
		}

		void Handler_OnVoiceVolumeChanged(object param)
		{
			// The event parameter must be a boxed float, because the unbox cast throws otherwise.
			m_recVolume.fillAmount = (float)param;
		}

		void Handler_GetHyperLinkInfo(object p)
		{
			if (!QUIManager.isChatWindowOpen)
			{
				return;
			}
			
			chatLogic.HandleChatLinkDefaultResults(p);
		}

		private void DoSwitchFilter(int filterType)
		{
			// Clicking the already selected tab does nothing.
			if (this.chatLogic.chatUIFilter != filterType)
			{
				this._SwitchFilter(filterType);
			}
		}

		/// <summary>
		/// Creates the filter on first use and retypes it afterwards. The new-message flag is
		/// cleared before the full rebuild, so the next timed refresh does not draw the same
		/// messages again. The system channel hides the input.
		/// </summary>
		private void _SwitchFilter(int filterType)
		{
			if (null == this._chatFilter)
			{
				this._chatFilter = this.chatLogic.AddFilter(_filterTag, filterType, _maxLinesDisplayed, 0L);
			}
			else
			{
				this.chatLogic.ChangeFilterType(ref _chatFilter, filterType, _maxLinesDisplayed, 0L);
			}
			this.chatLogic.SwitchChatFilter(filterType);

			RefreshFilterButtons();
			
			this._chatFilter.ClearNewMsgFlag();

			this.ResetChatViewPosition();
			this.RefreshChatPanel_IT(true);

			TranState(filterType == (int)E_CHAT_CHANNEL.ECC_SYSTEM ? ControlState.NoInput : ControlState.Chat);
		}

		private void ResetChatViewPosition()
		{
			this.m_chatView.ResetPosition();
		}

		/// <summary>
		/// Reads the text and links from the logic and validates them; validation may rewrite
		/// msgText through ref. It then submits and clears the input, but only on success.
		/// </summary>
		private void DoSendChat()
		{
			// input value
			List<ChatInputLinkInfo> inputLinks = null;
			string msgText = string.Empty;
			this.chatLogic.GetInputContent(ref msgText, ref inputLinks);

			if (this.chatLogic.ValidateChatSend(ref msgText, this.chatLogic.currentChannel))
			{
				this.chatLogic.SubmitTextChat(this.chatLogic.currentChannel, ref msgText, inputLinks);
				
				this.chatLogic.ClearInputContent();
			}
		}

		private void OnFirstUpdate()
		{
			this._SwitchFilter(this.chatLogic.chatUIFilter);
		}

		private void RefreshFilterButtons()
		{
			for (int i = 0; i < this.m_FilterButtonsHL.Length; i++)
			{
				// set checked tab
				this.m_FilterButtonsHL[i].SetActive(chatLogic.chatUIFilter == m_FilterTypeList[i]);
			}
		}

		private void DrawUIPatten(){
			if (m_state == ControlState.Chat) {
				m_grpInput.gameObject.SetActive(true);
			}
			if (m_state == ControlState.NoInput)
			{
				m_grpInput.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// True when the clip region's bottom edge (center y minus half the height) is below the
		/// content bottom plus dist. Example: center -100 and height 200 give -200; with content
		/// min -220 and dist 40, -200 &lt; -180, so it returns true.
		/// </summary>
		bool TestAutoSrc(UIScrollView view, float dist)
		{
			Bounds b = view.bounds;
			Vector4 c = view.panel.finalClipRegion;
			if (c.y - c.w / 2f < b.min.y + dist)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rebuilds the current filter only when the settings window changed common channel
		/// settings, then resets the flag.
		/// </summary>
		public void OnCHSettingClose()
		{
			if (this.chatLogic.isCommonChannelSettingChanged)
			{
				this._SwitchFilter(this.chatLogic.chatUIFilter);
				
				this.chatLogic.isCommonChannelSettingChanged = false;
			}
		}

		/// <summary>
		/// Sets the vertical drag amount, where 0 is the top and 1 the end, and keeps the
		/// horizontal amount at the content pivot's x.
		/// </summary>
		private void SetVerticalScrollOffset(UIScrollView srcView, float off, bool forced)
		{
			if (srcView == null)
			{
				return;
			}
			Vector2 piv = NGUIMath.GetPivotOffset(srcView.contentPivot);
			srcView.SetDragAmount(piv.x, off, false);
		}
		private void ShowDownScrButton(bool notEnd)
		{
			if (notEnd != this._notAtEnd)
			{
				this._notAtEnd = notEnd;

				this._staToEnd.gameObject.SetActive(notEnd);

				this._statusBar.repositionNow = true;
			}
		}

		/// <summary>
		/// Shows the connection error entry only while the chat server is not logged in, and lays
		/// the bar out again only on a change.
		/// </summary>
		private void ShowChatServerLogin()
		{
			bool notLogin = !chatService.isChatServerLogin;
			if (this._chatServerNotLogin != notLogin)
			{
				this._chatServerNotLogin = notLogin;
				
				this._staConnection.gameObject.SetActive(notLogin);
				
				this._statusBar.repositionNow = true;
			}
		}

	}
}
