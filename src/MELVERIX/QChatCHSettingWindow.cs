using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The chat settings window (UI_ChatSettingWin): one check box per chat channel for the
    /// chat window's current filter. A click flips that channel in the filter's mask at once;
    /// closing tells the chat window (parentUI) to show the chat again with the new channels.
    /// </summary>
    public class QChatCHSettingWindow : QBaseController
    {
        public QChatUIController parentUI;

        private Transform _template;
        private Transform _grid;
        private bool[] _mask;
        private bool _changed;
        private readonly List<UIToggle> _toggles = new List<UIToggle>();

        protected override void PreInit()
        {
            Transform root = transform.Find("Root/Panel");
            UIEventListener.Get(transform.Find("Root/MaskBG").gameObject).onClick = OnClick_Close;
            _grid = root.Find("Channels");
            _template = _grid.Find("Template");
            _template.gameObject.SetActive(false);
        }

        protected override void PostInit()
        {
            QChatLogic logic = QChatService.Instance.localControl;
            _mask = logic.CHSetting.GetFilterMask(logic.chatUIFilter);
            for (int i = 0; i < _mask.Length; i++)
            {
                ChatChannelCfg cfg = QChatService.Instance.GetChannelCfgByID(i + 1);
                if (cfg == null)
                {
                    continue;
                }
                Transform item = ((GameObject)Instantiate(_template.gameObject)).transform;
                item.parent = _grid;
                item.LocalNormalize();
                // OnClick_Channel reads the mask index back from the end of the name.
                item.name = "Channel_" + i;
                item.gameObject.SetActive(true);
                item.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Chat_Channel_" + cfg.ChannelTag);
                UIToggle toggle = item.GetComponent<UIToggle>();
                toggle.value = _mask[i];
                _toggles.Add(toggle);
                UIEventListener.Get(item.gameObject).onClick = OnClick_Channel;
            }
            UIGrid grid = _grid.GetComponent<UIGrid>();
            if (grid != null)
            {
                grid.Reposition();
            }
        }

        private void OnClick_Channel(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            if (index < 0 || index >= _mask.Length)
            {
                return;
            }
            _mask[index] = !_mask[index];
            obj.GetComponent<UIToggle>().value = _mask[index];
            _changed = true;
        }

        private void OnClick_Close(GameObject obj)
        {
            if (_changed)
            {
                QChatService.Instance.localControl.isCommonChannelSettingChanged = true;
            }
            QUIManager.Instance.RemoveUIByName("UI_ChatSettingWin");
            if (parentUI != null)
            {
                parentUI.OnCHSettingClose();
            }
        }
    }
}
