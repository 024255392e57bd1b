/*
 * Shows a generic tips popup with a title, an optional scrolling row of item icons and one or two
 * buttons whose clicks may run Lua functions. SetLuaParam reads its settings from a string-keyed
 * dictionary. Button labels come paired with callbacks; when no labels are given, a single OK
 * button is used. Optional parallel lists of item config ids and counts are cloned from a hidden
 * template into the grid. SetBtnPos then places and shows as many buttons as were filled. A button
 * click closes the popup first, then maps the number at the end of the button's name back to its
 * stored callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QCommSignTipsUIController : QBaseController
    {
        #region UI components

        private UILabel TitleContent;
        /// <summary>
        /// Filled in InitUI from Btns/Btn1 and Btns/Btn2. Each is renamed Btn_1 or Btn_2 so
        /// OnClick_Btn can turn the name ending back into a 1-based index.
        /// </summary>
        private Transform[] Buttons = new Transform[MAX_COUNT];
        #endregion

        #region data

        private const int MAX_COUNT = 2;

        public const string KEY_CONTENT = "contentTitle";
        public const string KEY_BTN_LABEL = "btn_label";
        public const string KEY_BTN_CALLBACK = "btn_callback";

        public const string KEY_ITEM_CFG_ID = "itemcfgid";
        public const string KEY_ITEM_NUM = "itemnum";

        /// <summary>
        /// One slot per button, indexed like Buttons. A null slot makes that button only close the
        /// popup.
        /// </summary>
        private object[] luaCallbacks;

        private Transform mTemplate;
        private UIScrollView mUIScrollView;
        private UIGrid mUIGrid;

        #endregion


        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");
            TitleContent = panel.Find("TitleContent").GetComponent<UILabel>();

            mUIScrollView = panel.Find("List/ScrollView").GetComponent<UIScrollView>();

            mUIGrid = panel.Find("List/ScrollView/UIGrid").GetComponent<UIGrid>();

            mTemplate = panel.Find("Template");
            mTemplate.gameObject.SetActive(false);

            for (int i = 0; i < Buttons.Length; ++i)
            {
                Buttons[i] = panel.Find("Btns/Btn" + (i + 1));
                Buttons[i].name = "Btn_" + (i + 1);
                UIEventListener.Get(Buttons[i].gameObject).onClick = OnClick_Btn;
            }

            var bg = transform.Find("Root/MaskBg");
            UIEventListener.Get(bg.gameObject).onClick = OnClick_MaskBg;
        }

        #region UI Callback 

        void OnClick_MaskBg(GameObject obj)
        {
            CloseUI();
        }

        #endregion

        public void SetLuaParam(Dictionary<string, object> dic)
        {
            // Recreated on each call, so callbacks from an earlier setup do not carry over.
            luaCallbacks = new object[MAX_COUNT];
            if (dic.ContainsKey(KEY_CONTENT))
            {
                TitleContent.text = (string)dic[KEY_CONTENT];
            }

            int spos = 0;
            if (dic.ContainsKey(KEY_BTN_LABEL))
            {
                // The callback list is read whenever labels exist and is indexed in step with the
                // labels, so label i and callback i belong to the same button.
                List<string> label = (List<string>)dic[KEY_BTN_LABEL];
                List<object> callback = (List<object>)dic[KEY_BTN_CALLBACK];

				for (int i = 0; i < label.Count; ++i)
				{
                    Buttons[spos].transform.Find("Label").GetComponent<UILabel>().text = label[i];
					luaCallbacks[spos] = callback[i];
					spos++;
				}
            }
			else
			{
				// Without labels, a single button shows the localized Common_OK text and has no
				// callback.
				Buttons[spos].transform.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_OK");
				luaCallbacks[spos] = null;
				spos++;
			}

            if (dic.ContainsKey(KEY_ITEM_CFG_ID))
            {
                // The id and count lists are parallel: entry i of each describes one item.
                List<int> cfgid = (List<int>)dic[KEY_ITEM_CFG_ID];
                List<int> num = (List<int>)dic[KEY_ITEM_NUM];
                SetItemInfo(cfgid, num);
            }

			// spos now holds how many buttons were filled, 1 or 2 for the shown inputs.
			SetBtnPos(spos);
        }

        void SetItemInfo(List<int> ItemCfgid, List<int> ItemNum)
        {
            if (ItemCfgid != null)
            {
                for (int i = 0; i < ItemCfgid.Count; i++)
                {
                    // Each item is a clone of the hidden template, parented to the grid and
                    // activated. Its name holds the config id so OnClick_Item can parse it back.
                    Transform t = GameObject.Instantiate(mTemplate.gameObject).transform;
                    t.parent = mUIGrid.transform;
                    t.gameObject.SetActive(true);
                    t.LocalNormalize();
                    t.name = ItemCfgid[i] + "";
                    QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(ItemCfgid[i]);
                    QCommon.SetCommonItemSprite(t, param, ItemNum[i]);
                    UIEventListener.Get(t.gameObject).onClick = OnClick_Item;
                }
                
                // With fewer than 5 items the content is centred; with 5 or more it starts at the
                // top left. For example, 3 items gives Center and 6 gives TopLeft.
                mUIScrollView.contentPivot = ItemCfgid.Count < 5 ? UIWidget.Pivot.Center : UIWidget.Pivot.TopLeft;
                // Unity cannot start a coroutine on an inactive object, so the scroll reset runs
                // only while the popup is active.
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(ResetScrollView(mUIScrollView));
                }
            }
        }

		void SetBtnPos(int num)
		{
            // The first button's width is used to place both buttons.
            int width = Buttons[0].GetComponent<UISprite>().width;
			switch (num)
			{
				case 1:
                    Buttons[0].transform.localPosition = Vector3.zero;
					break;
				case 2:
                    // Each button sits 40 units beyond half a button width from the centre. For a
                    // width of 200 they land at -140 and 140, leaving an 80-unit gap.
                    int x = 40;
                    Buttons[0].transform.localPosition = new Vector3(-width/2 - x, 0, 0);
                    Buttons[1].transform.localPosition = new Vector3(width/2 + x, 0, 0);
					break;
			}

			// Shows the first num buttons and hides the rest, so num 1 hides Btn_2.
			for (int i = 0; i < MAX_COUNT; ++i)
			{
                Buttons[i].gameObject.SetActive(i < num);
			}
		}

        #region UI Events

        void OnClick_Item(GameObject obj)
        {
            int itemCfgId = int.Parse(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(itemCfgId);
        }

        void OnClick_Btn(GameObject obj)
        {
            CloseUI();
            // For example, Btn_2 yields 2, which selects luaCallbacks[1].
            int index = QCommon.GetIntFromStringEnding(obj.name);
            // The bounds and null checks turn a click on a button without a callback into a plain
            // close.
            if (luaCallbacks != null && index > 0 && index <= luaCallbacks.Length && luaCallbacks[index - 1] != null)
            {
                ((LuaInterface.LuaFunction)luaCallbacks[index - 1]).Call();
            }
        }

        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_CommonSign");
        }

        #endregion
    }
}
