using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The common message box (UI_CommonPopup, and windows built on it such as
    /// UI_AdvancedPvpTips): a text, up to MAX_COUNT buttons each with its callback, an optional
    /// "don't remind me again" toggle and an optional time-out that closes it by itself. The
    /// parameters come as a dictionary (QCommon.CreateCommonPopup); from Lua the callbacks are
    /// Lua functions, each called on its Lua table when one is given.
    /// </summary>
    public class QCommonPopupUIController : QBaseController
    {
        public delegate void Callback();

        /// <summary>
        /// Passed where the time-out goes: no time-out.
        /// </summary>
        public enum PopupType
        {
            NO_LINK_NO_NCR = 0,
        }

        private const int MAX_COUNT = 2;

        public const string KEY_CONTENT = "content";
        public const string KEY_BTN_LABEL = "btn_label";
        public const string KEY_BTN_CALLBACK = "btn_callback";
        public const string KEY_BTN_LUA_TABLE = "btn_luaTable";
        public const string KEY_OVERTIME = "overtime";
        public const string KEY_OVERTIME_CALLBACK = "overtime_callback";
        public const string KEY_SHOW_TOGGLE = "show_toggle";

        private UILabel Content;
        private Transform[] Buttons = new Transform[MAX_COUNT];
        private UIToggle Toggle;

        private Callback[] callbacks = new Callback[MAX_COUNT];
        private object[] luaCallbacks = new object[MAX_COUNT];
        private object[] luaTables = new object[MAX_COUNT];
        private object overtimeCallback;

        protected override void PreInit()
        {
            Transform panel = transform.Find("Root/Panel");
            Content = panel.Find("Content").GetComponent<UILabel>();
            for (int i = 0; i < Buttons.Length; ++i)
            {
                Buttons[i] = panel.Find("Btns/Btn" + (i + 1));
                // OnClick_Btn reads the one-based index back from the end of the name.
                Buttons[i].name = "Btn_" + (i + 1);
                UIEventListener.Get(Buttons[i].gameObject).onClick = OnClick_Btn;
            }
            Transform toggle = panel.Find("Toggle");
            if (toggle != null)
            {
                Toggle = toggle.GetComponent<UIToggle>();
                toggle.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Buttons with C# callbacks (a null callback only closes the box).
        /// </summary>
        public void SetParam(Dictionary<string, object> dic)
        {
            ClearParam();
            int count = SetContentAndLabels(dic);
            if (dic.ContainsKey(KEY_BTN_CALLBACK) && dic[KEY_BTN_CALLBACK] != null)
            {
                List<Callback> list = (List<Callback>)dic[KEY_BTN_CALLBACK];
                for (int i = 0; i < list.Count && i < MAX_COUNT; ++i)
                {
                    callbacks[i] = list[i];
                }
            }
            SetOther(dic, count);
        }

        /// <summary>
        /// Buttons with Lua callbacks.
        /// </summary>
        public void SetLuaParam(Dictionary<string, object> dic)
        {
            ClearParam();
            int count = SetContentAndLabels(dic);
            List<object> list = dic.ContainsKey(KEY_BTN_CALLBACK) ? (List<object>)dic[KEY_BTN_CALLBACK] : null;
            List<object> tables = dic.ContainsKey(KEY_BTN_LUA_TABLE) ? (List<object>)dic[KEY_BTN_LUA_TABLE] : null;
            for (int i = 0; i < MAX_COUNT; ++i)
            {
                luaCallbacks[i] = list != null && i < list.Count ? list[i] : null;
                luaTables[i] = tables != null && i < tables.Count ? tables[i] : null;
            }
            SetOther(dic, count);
        }

        private void ClearParam()
        {
            CancelInvoke("OnOvertime");
            for (int i = 0; i < MAX_COUNT; ++i)
            {
                callbacks[i] = null;
                luaCallbacks[i] = null;
                luaTables[i] = null;
            }
            overtimeCallback = null;
        }

        /// <summary>
        /// Without labels there is one OK button that only closes the box. Returns the number of
        /// buttons shown.
        /// </summary>
        private int SetContentAndLabels(Dictionary<string, object> dic)
        {
            Content.text = dic.ContainsKey(KEY_CONTENT) ? (string)dic[KEY_CONTENT] : string.Empty;
            List<string> labels = dic.ContainsKey(KEY_BTN_LABEL) ? (List<string>)dic[KEY_BTN_LABEL] : null;
            int count = 0;
            if (labels == null || labels.Count == 0)
            {
                Buttons[0].Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_OK");
                count = 1;
            }
            else
            {
                for (int i = 0; i < labels.Count && i < MAX_COUNT; ++i)
                {
                    Buttons[i].Find("Label").GetComponent<UILabel>().text = labels[i];
                    count++;
                }
            }
            SetBtnPos(count);
            return count;
        }

        private void SetOther(Dictionary<string, object> dic, int count)
        {
            if (Toggle != null)
            {
                bool showToggle = dic.ContainsKey(KEY_SHOW_TOGGLE) && (bool)dic[KEY_SHOW_TOGGLE];
                Toggle.gameObject.SetActive(showToggle);
                Toggle.value = false;
            }

            int overtime = dic.ContainsKey(KEY_OVERTIME) && dic[KEY_OVERTIME] != null ? (int)dic[KEY_OVERTIME] : 0;
            if (overtime > 0)
            {
                overtimeCallback = dic.ContainsKey(KEY_OVERTIME_CALLBACK) ? dic[KEY_OVERTIME_CALLBACK] : null;
                Invoke("OnOvertime", overtime);
            }
        }

        private void SetBtnPos(int num)
        {
            if (num == 1)
            {
                Buttons[0].localPosition = Vector3.zero;
            }
            else if (num == 2)
            {
                // Each button's centre sits half a width plus 40 from the middle.
                int width = Buttons[0].GetComponent<UISprite>().width;
                Buttons[0].localPosition = new Vector3(-width / 2 - 40, 0, 0);
                Buttons[1].localPosition = new Vector3(width / 2 + 40, 0, 0);
            }
            for (int i = 0; i < MAX_COUNT; ++i)
            {
                Buttons[i].gameObject.SetActive(i < num);
            }
        }

        private void OnClick_Btn(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name) - 1;
            if (Toggle != null && Toggle.gameObject.activeSelf && Toggle.value)
            {
                // The player's "don't remind me again" is kept per player (QCommon.ShowToggleInCommonPopupUI).
                QYSerializeData.SetInt(QYPlayerInfoData.Instance.PlayerId + QYSerializeData.KEY_COMMON_POPUPUI_TOGGLE, 1);
                QYSerializeData.SaveData();
            }

            Callback callback = index >= 0 && index < MAX_COUNT ? callbacks[index] : null;
            object luaCallback = index >= 0 && index < MAX_COUNT ? luaCallbacks[index] : null;
            object luaTable = index >= 0 && index < MAX_COUNT ? luaTables[index] : null;

            // Closed first, so a callback that opens another box is not closed with this one.
            CloseUI();
            if (callback != null)
            {
                callback();
            }
            CallLua(luaCallback, luaTable);
        }

        private void OnOvertime()
        {
            object cb = overtimeCallback;
            CloseUI();
            if (cb is Callback)
            {
                ((Callback)cb)();
            }
            else
            {
                CallLua(cb, null);
            }
        }

        private static void CallLua(object luaCallback, object luaTable)
        {
            LuaInterface.LuaFunction func = luaCallback as LuaInterface.LuaFunction;
            if (func == null)
            {
                return;
            }
            if (luaTable != null)
            {
                func.Call(luaTable);
            }
            else
            {
                func.Call();
            }
        }

        private void CloseUI()
        {
            CancelInvoke("OnOvertime");
            QUIManager.Instance.RemoveUIByName(gameObject.name);
        }
    }
}
