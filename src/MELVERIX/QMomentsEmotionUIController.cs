/*
 * Pops up a grid of 36 animated emoticons and inserts the clicked one as a #NNN# tag into a chat
 * input owned by another controller. The opening controller sets chatInput and maxLen after
 * creating the window. The grid is built once in PreInit from a hidden template, and the created
 * items are destroyed on teardown. Clicking the mask behind the panel closes the window.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
	internal class QMomentsEmotionUIController : QBaseController 
	{
		#region Properties
		private QChatLogic chatLogic { get { return QChatService.Instance.localControl; } }
		#endregion

		private const int EMOTION_COUNT = 36;

        private GameObject emoTemplate;
	
		private UIScrollView emoListView;
					private Transform emoGridTrans;
                    private UIGrid emoGrid;

        /// <summary>
        /// Keeps every instantiated item so that ClearEmoList destroys exactly those items on
        /// teardown.
        /// </summary>
        private List<Transform> emoListItems = new List<Transform>();

        /// <summary>
        /// Set by the opening controller. If chatInput is left unset, icon clicks do nothing.
        /// </summary>
        public int maxLen;
        public UIInput chatInput;

		public QMomentsEmotionUIController()
		{

		}

        private void InitWindow()
        {
			Transform panel = transform.Find("Root/Panel");

			Transform maskBtn = transform.Find("Root/MaskBG"); //关闭按钮
			UIEventListener.Get(maskBtn.gameObject).onClick = this.OnClick_Mask;


			emoTemplate      = panel.Find("EmoTemplate" ).gameObject;
			Transform emoContent = panel.Find("EmoContent");
			emoListView      = emoContent.GetComponent<UIScrollView>();
			emoGridTrans     = emoContent.Find("EmoGrid");
            emoGrid = emoGridTrans.GetComponent<UIGrid>();

            ShowEmoList();
            
        }

        private void Clear()
        {
            ClearEmoList();
        }

		private void ClearEmoList()
		{
			foreach( Transform item in emoListItems )
			{
				UnityEngine.Object.Destroy( item.gameObject );
			}
			emoListItems.Clear();
		}

        private void ShowEmoList()
        {
            // If the grid already has children the list is not rebuilt, so repeated calls do not
            // duplicate icons.
            if (emoGridTrans.childCount > 0) return;
            
			for( int i = 1; i <= EMOTION_COUNT; i++ )
            {
                GameObject go = (GameObject)UnityEngine.Object.Instantiate(emoTemplate);
             	go.SetActive( true );


				SELLERIX_UIAnimSp emoAnimSp = go.GetComponent<SELLERIX_UIAnimSp>();
				// Index 7 becomes "007". That string is used as the object name and, as "007_", as
				// the sprite animation prefix.
				string name = i.ToString( "000" );
				go.name = name;
				emoAnimSp.namePrefix = name + "_";
				emoAnimSp.framesPerSecond = 10;
				emoAnimSp.Play(-1,true);
				
				UIEventListener.Get(go).onClick = this.OnClick_BtnEmoIcon;

				Transform t = go.transform;
				t.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLang( LangConfig.EXPRESSION_DESC, i );


                // Each item is reparented under the grid and normalized before repositionNow lays
                // the items out.
                t.parent = emoGridTrans;
                t.LocalNormalize();
                emoListItems.Add(t);
			}

            emoGrid.repositionNow = true;
			emoListView.ResetPosition();//自动裁剪长度
        }


        private void OnClick_BtnEmoIcon(GameObject g)
        {
            // An icon named "012" inserts the five-character tag "#012#".
            string txt = "#" + g.name + "#";

            if( chatInput != null )
			{
				// The validator is detached while the tag is inserted and put back afterwards,
				// whichever branch runs.
				var inputValidator = chatInput.onValidate;
                chatInput.onValidate = null;

				int lengthAlreadyHave = QCommon.CalculateMixedTextLength( chatInput.value );
				// The tag is rejected whole if it would overflow. With maxLen 20 and a current
				// mixed length of 16, 16 + 5 = 21 > 20, so the overlength tip is shown.
				if( lengthAlreadyHave + txt.Length > this.maxLen )
				{
					QCommon.CreateAutoTips( QLanguage.GetLangCustom("Chat_Input_MSG_OverLength"), 3 );
				}
				else
				{
                    this.chatLogic.inputControl.InsertTextFromInput(txt);
				}
                chatInput.onValidate = inputValidator;
			}
				
		}

        #region UI

        protected override void PreInit()
        {
			InitWindow();
        }

        protected override void DoDestroy()
        {
			Clear();
        }

        #endregion

		void OnClick_Mask(GameObject go)
		{
			CloseWindow();
		}

		private void CloseWindow()
		{
			QUIManager.Instance.RemoveUIByName( "UI_MomentsEmotion" );
		}
	}
}
