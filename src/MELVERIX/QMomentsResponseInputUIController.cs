/*
 * Drives a small reply box for a personal-zone entry. PreInit finds the panel first; the caller
 * then calls SetParams with the zone type and target player, which picks the sub-panel, binds the
 * shared chat input and installs the length and character checks. Submitting masks sensitive words
 * and sends the text as a "type&playerId&text" event, whose event type depends on the zone type. A
 * matching EVENT_MOMENTS_UPDATE_RESPONSE_MOMENTS event clears the box and shows its text as the
 * placeholder. The emotion button opens the emoticon picker bound to the same input and limit.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	[ExportToLua]
	public class QMomentsResponseInputUIController : QBaseController 
	{
		UIInput chatInput;

		public int playerId;
		public int personalZoneType;

		private Transform panel;
		/// <summary>
		/// Starting limit, used until Init3 replaces it with the config value.
		/// </summary>
		private int maxInput = 20;


		#region Properties
		private QChatLogic chatLogic { get { return QChatService.Instance.localControl; } }
		#endregion

		public QMomentsResponseInputUIController()
		{
			
		}


		#region UI

		protected override void PreInit()
		{
			Init1();
		}

		protected override void PostInit()
		{
			
		
			
		}

		void Init1()
		{
			panel = transform.Find("Root/Panel");
		}

		/// <summary>
		/// Must run after PreInit, because Init2 uses the panel found there. Init2 must also run
		/// before Init3, which needs chatInput.
		/// </summary>
		[ExportToLua]
		public void SetParams( int _personalZoneType, int _playerId )
		{
			this.personalZoneType = _personalZoneType;
			this.playerId = _playerId;

			Init2();
			Init3();
		}

		void Init2()
		{
			Transform panelChild;
			// Zone type 5 uses the "2" child layout. Every other type, including unexpected ones,
			// uses "1".
			if( personalZoneType == 5 )
			{
				panelChild = panel.Find("2");
			}
			else
			{
				panelChild = panel.Find("1");
			}


			panelChild.gameObject.SetActive( true );

			chatInput = panelChild.Find("ChatInput").GetComponent<UIInput>();
			// Routes the shared chat logic's input handling to this box. DoDestroy clears it
			// again.
			chatLogic.inputControl.SetInput( chatInput );


            Transform BtnSubmit = panelChild.Find("BtnSubmit");
            UILabel label = BtnSubmit.Find("label").GetComponent<UILabel>();
            label.text = QLanguage.GetLangCustom("BtnResponse");
			UIEventListener.Get(BtnSubmit.gameObject).onClick = this.OnClickBtnSubmit;


			Transform BtnEmotion  = panelChild.Find("BtnEmotion");
			UIEventListener.Get(BtnEmotion.gameObject).onClick = this.OnClickBtnEmotion;
		}

		void Init3()
		{
			MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>( 950014 );
			// int.Parse throws if Para1 is not an integer, and then the limit and the handlers
			// below are never set.
			maxInput = int.Parse( cfg.Para1 );
			chatInput.characterLimit = maxInput;

			chatInput.onValidate = this.OnChatInputValidate;
			// Clearing onChange first drops any earlier handlers, so the chat logic's handler and
			// this length trim are the only ones, in that order.
			chatInput.onChange.Clear();
			EventDelegate.Add( chatInput.onChange , this.chatLogic.OnChatInpuChanged );
			EventDelegate.Add( chatInput.onChange , this.OnChatInpuChanged ); //这个是必要的，否则不会有长度限制
		}

		protected override void RegisterEvent()
        {
			QEventCenter.Instance.RegisterEvent( QEventType.EVENT_MOMENTS_UPDATE_RESPONSE_MOMENTS, this.UpdateResponseMoments_Handler);
		}

		protected override void UnregisterEvent()
        {
			QEventCenter.Instance.UnregisterEvent( QEventType.EVENT_MOMENTS_UPDATE_RESPONSE_MOMENTS, this.UpdateResponseMoments_Handler );
        }


		protected override void DoDestroy()
        {
			base.DoDestroy();

			chatLogic.inputControl.Clear();
        }



		void UpdateResponseMoments_Handler( object param )
		{
			// The payload is "type&playerId&text". For example, "5&1001&hello" affects only a box
			// opened with type 5 for player 1001.
			string[] parray = ((string)param).Split( new char[]{ '&' } );
			if( int.Parse( parray[ 0] ) != this.personalZoneType || int.Parse( parray[1] ) != this.playerId )
			{
				return;
			}

			chatInput.value = string.Empty;
			// The value is emptied, and the reply text is shown as the placeholder instead.
			chatInput.defaultText = parray[2];


		}

		
		private void OnClickBtnClose(GameObject go)
		{
		}



		/// <summary>
		/// Returning '\0' makes the input drop the typed character. Control characters, backslash,
		/// braces, square brackets and double quote are refused, and any other character passes
		/// unchanged.
		/// </summary>
		char OnChatInputValidate( string text, int pos, char ch )
		{
			// 屏蔽控制字符
			if ( char.IsControl( ch ) )
			{
				return '\0';
			}

			// 过滤聊天内容非法字符
			if ( ch == '\\' || ch == '{' || ch == '}' || ch == '[' || ch == ']' || ch == '"' )
			{
				return '\0';
			}
			
			return ch;
		}


		/// <summary>
		/// Removes trailing characters one at a time until the mixed length fits maxInput. For
		/// example, with maxInput 20 and text measuring 22, characters are dropped from the end
		/// until the measure is 20 or less.
		/// </summary>
		void OnChatInpuChanged()
		{
			string tempText = chatInput.value;

            int length = 0;
			while ( true )
			{
                length = QCommon.CalculateMixedTextLength( tempText );
                if( length <= maxInput )
					break;
				tempText = tempText.Substring( 0, tempText.Length - 1 );
			}
			 
			chatInput.value = tempText;
		}

		void OnClickBtnSubmit( GameObject go )
		{
			DoSubmitMood();
		}

		void DoSubmitMood()
		{
			string text = chatInput.value;

			// Empty or whitespace-only text is ignored without a tip.
			if( string.IsNullOrEmpty(text) || text.Trim().Length == 0 )
			{
				return;
			}

			FilterSensitive( ref text );

			// The type comes first, then the player id, which is the order
			// UpdateResponseMoments_Handler parses.
			string str = personalZoneType + "&" + playerId + "&" + text;

			// Types 1 and 3 go out as mood replies, 2 and 4 as message replies, and 5 as a moments
			// reply. Any other type sends nothing.
			if( personalZoneType == 1 || personalZoneType == 3 )
			{
				QEventCenter.Instance.SendEvent( QEventType.EVENT_MOMENTS_SUBMIT_RESPONSE_MOOD, str );
			}
			else if( personalZoneType == 2 || personalZoneType == 4 )
			{
				QEventCenter.Instance.SendEvent( QEventType.EVENT_MOMENTS_SUBMIT_RESPONSE_MSG, str );
			}
			else if( personalZoneType == 5 )
			{
				QEventCenter.Instance.SendEvent( QEventType.EVENT_MOMENTS_SUBMIT_RESPONSE_MOMENTS, str );
			}


		}


        /// <summary>
        /// Masks each sensitive word found with one '*' per character, so the text keeps its
        /// length. The mask is written starting at pos, and pos then skips past the match.
        /// </summary>
        void FilterSensitive(ref string text)
        {
            //敏感词汇过滤
            SensitiveFilter instance = SensitiveFilter.Instance;
            instance.Init();
            string sub;
            int pos = 0;
			char[] textChar = text.ToCharArray();
            while (pos < text.Length)
            {
                if (instance.FindSensitive(textChar, ref pos, out sub))
                {
					for(int i = 0 ; i < sub.Length; ++i )
					{
						textChar[ pos + i ] = '*';
					}
                    pos += sub.Length;
                }
            }
			text = new string( textChar );
        }


		void OnClickBtnEmotion( GameObject go )
		{
			// CreateUI may return null or an instance with no root, and in that case no picker is
			// wired.
			QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI( "UI_MomentsEmotion" );
			if( ui != null && ui.objRoot != null )
			{
				QMomentsEmotionUIController uicontroller = ui.objRoot.GetComponent<QMomentsEmotionUIController>();

				uicontroller.maxLen = maxInput;
				uicontroller.chatInput = this.chatInput;


			}

		}
		#endregion

	}
}
