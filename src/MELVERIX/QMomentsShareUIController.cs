/*
 * Lets the player write a mood (zone type 1) or a message (zone type 2) and share it. PreInit
 * binds the widgets and hands the input to the shared chat logic. SetParams stores the player and
 * zone type and sets the submit label. PostInit reads the character limit for that zone type and
 * installs the validator, the length trim and the remaining-count tip. Submitting masks sensitive
 * words, sends "playerId&type&text" as a share event and closes the window.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	[ExportToLua]
	public class QMomentsShareUIController : QBaseController 
	{
		private int playerId;
		private int personalZoneType;
		/// <summary>
		/// Stays 0 unless PostInit sees zone type 1 or 2.
		/// </summary>
		private int maxInput;
		private UIInput chatInput;
		private UILabel inputTip;
		private UILabel lbl;

		#region Properties
		private QChatLogic chatLogic { get { return QChatService.Instance.localControl; } }
		#endregion

		public QMomentsShareUIController()
		{

		}

        protected override void PreInit()
        {
            Transform panel = transform.Find("Root/Panel");
            Transform BtnBack = panel.Find("BtnClose");
            UILabel label = BtnBack.Find("label").GetComponent<UILabel>();
            label.text = QLanguage.GetLangCustom("Common_Return");
            UIEventListener.Get(BtnBack.gameObject).onClick = this.OnClickBtnClose;


            chatInput = panel.Find("ChatInput").GetComponent<UIInput>();
            chatLogic.inputControl.SetInput(chatInput);


            inputTip = panel.Find("InputTip").GetComponent<UILabel>();


            Transform BtnSubmit = panel.Find("BtnSubmit");
            UIEventListener.Get(BtnSubmit.gameObject).onClick = this.OnClickBtnSubmit;
            lbl = BtnSubmit.Find("Label").GetComponent<UILabel>();


            Transform BtnEmotion = panel.Find("BtnEmotion");
            UIEventListener.Get(BtnEmotion.gameObject).onClick = this.OnClickBtnEmotion;

        }

        protected override void PostInit()
        {
            // The limit is picked by zone type, so personalZoneType must already be set when this
            // runs. For any other type, maxInput keeps its current value.
            if (personalZoneType == 1)
            {
                maxInput = int.Parse(CfgManager.GetConfigById<MiscCfg>(950013).Para1);
            }
            else if (personalZoneType == 2)
            {
                maxInput = int.Parse(CfgManager.GetConfigById<MiscCfg>(950015).Para1);
            }
            // The placeholder and the tip show half the limit, so a limit of 100 displays 50.
            chatInput.defaultText = QLanguage.GetLangCustom("Moments_Max_Input").Replace("%1", (maxInput / 2).ToString());
            chatInput.characterLimit = maxInput;

            chatInput.onValidate = this.OnChatInputValidate;
            chatInput.onChange.Clear();
            EventDelegate.Add(chatInput.onChange, this.chatLogic.OnChatInpuChanged);
            EventDelegate.Add(chatInput.onChange, this.OnChatInpuChanged); //这个是必要的，否则不会有长度限制

            inputTip.text = QLanguage.GetLangCustom("Moments_Input_Tip").Replace("%1", (maxInput / 2).ToString());
        }

        [ExportToLua]
		public void SetParams( int _playerId, int _personalZoneType )
		{
			playerId = _playerId;
			personalZoneType = _personalZoneType;

			// Only types 1 and 2 change the submit label. Other types keep the prefab text.
			if (personalZoneType == 1)
			{
				lbl.text = QLanguage.GetLangCustom("Moments_Mood");
			}
			else if (personalZoneType == 2)
			{
				lbl.text = QLanguage.GetLangCustom("Moments_Message");
			}
		}

        protected override void DoDestroy()
        {
            base.DoDestroy();

            chatLogic.inputControl.Clear();
        }

		private void OnClickBtnClose(GameObject go)
        {
			QUIManager.Instance.RemoveUIByName( "UI_MomentsShare" );
        }

		/// <summary>
		/// Same rule as the reply box: control characters, backslash, square brackets, braces and
		/// double quote return '\0' and are refused.
		/// </summary>
		char OnChatInputValidate( string text, int pos, char ch )
		{
			// 屏蔽控制字符
			if ( char.IsControl( ch ) )
			{
				return '\0';
			}
			
			// 过滤聊天内容非法字符'\'
			if ( ch == '\\' )
			{
				return '\0';
			}
			
			// 过滤'[' 和 ']' 字符，防止和富文本标签冲突
			if ( ch == '[' || ch == ']' )
			{
				return '\0';
			}
			
			// 过滤聊天内容非法字符'{' and '}'
			if ( ch == '{' || ch == '}' )
			{
				return '\0';
			}
			
			// 过滤聊天内容非法字符'"'
			if ( ch == '"' )
			{
				return '\0';
			}
			
			return ch;
		}
		
		void OnChatInpuChanged()
		{
			// Trims the text from the end until it fits, then refreshes the tip from the final
			// measured length.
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

			// The remaining count is shown halved with integer division: a limit of 100 and a
			// length of 57 gives 43 / 2 = 21. At exactly the limit, a separate full tip is shown
			// instead.
			if ( maxInput > length )
			{
				inputTip.text = QLanguage.GetLangCustom("Moments_Input_Tip").Replace("%1", Mathf.Floor( ( maxInput - length) / 2 ).ToString() );
			}
			else if ( maxInput == length )
			{
				inputTip.text = QLanguage.GetLangCustom("Moments_Input_Max_Tip");
			}
		}
		
		void OnClickBtnSubmit( GameObject go )
		{
			DoSubmitMood();
		}
		
		
		void DoSubmitMood()
		{

			string text = chatInput.value;
			
			// Empty or whitespace-only input shows a tip and keeps the window open.
			if ( string.IsNullOrEmpty(text) || text.Trim().Length == 0 )
			{
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("NoInputWord"), 3);
				return;
			}

			// A match only adds a tip. The masked text is still sent.
			if( FilterSensitive(ref text) )
			{
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("SensitiveWord"), 3);
			}

			// Here the player id comes first, then the type, which is the reverse of the reply
			// box.
			string str = playerId + "&" + personalZoneType + "&" + text;

			// Types other than 1 and 2 send no event, but the window still closes.
			if( personalZoneType == 1 )
			{
				QEventCenter.Instance.SendEvent( QEventType.EVENT_MOMENTS_SHARE_MOOD, str );
			}
			else if( personalZoneType == 2 )
			{
				QEventCenter.Instance.SendEvent( QEventType.EVENT_MOMENTS_SHARE_MESSAGE, str );
			}

			OnClickBtnClose(null);
		}

			
		/// <summary>
		/// Returns true when at least one word was masked. The text is rebuilt from the masked
		/// character array and keeps its length.
		/// </summary>
		bool FilterSensitive(ref string text)
		{
			
			bool ApperSensitive = false;
			//敏感词汇过滤
			SensitiveFilter instance = SensitiveFilter.Instance;
			instance.Init();
			string sub;
			int pos = 0;
			char[] textChar = text.ToCharArray();
			while ( pos < text.Length )
			{
				if ( instance.FindSensitive( textChar, ref pos, out sub ))
				{
					ApperSensitive = true;
					for(int i = 0 ; i < sub.Length; ++i )
					{
						textChar[ pos + i ] = '*';
					}
					pos += sub.Length;
				}
			}
			text = new string( textChar );

			return ApperSensitive;
		}
		
		
		/// <summary>
		/// Passes this window's input and limit, so inserted emoticons obey the same length check.
		/// </summary>
		void OnClickBtnEmotion( GameObject go )
		{
			QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI( "UI_MomentsEmotion" );
			if( ui != null && ui.objRoot != null )
			{
				QMomentsEmotionUIController uicontroller = ui.objRoot.GetComponent<QMomentsEmotionUIController>();

				uicontroller.maxLen = maxInput;
				uicontroller.chatInput = this.chatInput;


			}
			
		}
		
	}
}
