using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The small chat box on the map screen ("ChatFlex"): the latest lines of the common chat,
    /// "name: text", oldest at the top. It follows the chat while the map screen is awake and
    /// stops while another window covers it (OnUISleep), catching up when woken.
    /// </summary>
    public class QChatFlex : MonoBehaviour
    {
        private const string FILTER_TAG = "MapFlex";
        private const int MAX_LINES = 3;

        private UILabel _label;
        private QChatFilter _filter;
        private bool _awake = true;

        void Awake()
        {
            Transform label = transform.Find("Label");
            if (label != null)
            {
                _label = label.GetComponent<UILabel>();
            }
        }

        void Update()
        {
            if (!_awake)
            {
                return;
            }
            if (_filter == null)
            {
                QChatLogic logic = QChatService.Instance.localControl;
                _filter = logic.AddFilter(FILTER_TAG, logic.chatUIFilter, MAX_LINES, 0L);
                Refresh();
            }
            else if (_filter.newChatMsgCount > 0)
            {
                Refresh();
            }
        }

        /// <summary>
        /// A touch on the box opens the chat window.
        /// </summary>
        void OnClick()
        {
            QUIManager.Instance.CreateUI("UI_Chat");
        }

        public void OnUIAwake()
        {
            _awake = true;
            if (_filter != null)
            {
                Refresh();
            }
        }

        public void OnUISleep()
        {
            _awake = false;
        }

        void OnDestroy()
        {
            if (_filter != null)
            {
                QChatService.Instance.localControl.RemoveFilter(FILTER_TAG);
                _filter = null;
            }
        }

        private void Refresh()
        {
            _filter.ClearNewMsgFlag();
            if (_label == null)
            {
                return;
            }
            List<QChatService.ChatMessageData> history = _filter.recvHistory;
            StringBuilder sb = new StringBuilder();
            for (int i = Mathf.Min(history.Count, MAX_LINES) - 1; i >= 0; i--)
            {
                QChatService.ChatMessageData data = history[i];
                if (data.chat == null)
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.Append('\n');
                }
                if (!string.IsNullOrEmpty(data.chat.player_name))
                {
                    sb.Append(data.chat.player_name).Append(": ");
                }
                sb.Append(data.chat.msg);
            }
            _label.text = sb.ToString();
        }
    }
}
