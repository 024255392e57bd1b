/*
 * Builds a popup that lists one entry per config record in a run of ids starting at a fixed id,
 * with a close button and a per-entry action button. PreInit locates the close button and the
 * hidden item template that PostInit then clones, so the two must run in that order. Each clone is
 * stacked vertically around the origin and given a description and, depending on its record, a
 * jump button or a buy button. Every handler ends by removing the popup through the UI manager.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QGuardianGetKeyUIController : QBaseController
    {
        private Transform BtnClose;
        private Transform ItemPrefab;

        private Vector3 InitLocalPosition = Vector3.zero;

        protected override void PreInit()
        {
            InitUI();
        }

        protected override void PostInit()
        {
            UpdateItem();
        }

        // 初始化UI
        private void InitUI()
        {
            var panel = transform.Find("Root/Panel");
            BtnClose = panel.Find("BtnClose");
            // The same handler that closes the popup is also reused by every item button path, so
            // all exits go through CloseCurrentUi.
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;
            ItemPrefab = panel.Find("ItemPrefab");
            // The template stays hidden and only serves as the source for clones, which are
            // switched on individually.
            ItemPrefab.gameObject.SetActive(false);
            UILabel btnOk = BtnClose.Find("Label").GetComponent<UILabel>();
            btnOk.text = QLanguage.GetLangWithSpace("Common_OK", 1);
        }

        private void UpdateItem()
        {
            // The fixed starting id is passed to GetContinuedIdList, whose count decides how many
            // rows are built; an empty list builds none.
            int id = 300001;
            var id_list = CfgManager.GetContinuedIdList<MiscCfg>(id);
            var item_num = id_list.Count;
            var item_height = ItemPrefab.GetComponent<UISprite>().height;
            var padding = 10;
            // pos_array is indexed once per item below, so it must hold at least item_num
            // positions.
            var pos_array = QCommon.GetAlignCenterPos_Vertical(InitLocalPosition, item_num, item_height, padding);
            for (int i = 0; i < item_num; i++)
            {
                Transform item = ((GameObject)Instantiate(ItemPrefab.gameObject)).transform;
                item.parent = ItemPrefab.parent;
                // The clone is parented first and then normalized so its local transform is reset
                // relative to the panel.
                item.LocalNormalize();
                item.name = "item_" + i;
                item.localPosition = pos_array[i];
                item.gameObject.SetActive(true);
                var misc_id = id_list[i];
                var misc_cfg = CfgManager.GetConfigById<MiscCfg>(misc_id, false);
                //描述
                UILabel desc = item.Find("Desc").GetComponent<UILabel>();
                desc.text = QLanguage.GetLang(LangConfig.MISC_DESC1, misc_id);
                //按钮
                Transform btnGo = item.Find("BtnGo");
                //标签
                UILabel btn = btnGo.Find("Label").GetComponent<UILabel>();
                btn.text = QLanguage.GetLangCustom("Quick_Buy_Btn_Goto");
                int goto_id = 0;
                // If Para1 is not an integer, TryParse leaves goto_id at 0 and the button is
                // hidden.
                int.TryParse(misc_cfg.Para1, out goto_id);
                if (goto_id > 0)
                {
                    btnGo.gameObject.SetActive(true);
                    // The target id is stored in the button name, e.g. goto_id 12 gives
                    // "BtnGo_12", which OnClick_BtnGo reads back as 12.
                    btnGo.name = "BtnGo_" + goto_id;
                    UIEventListener.Get(btnGo.gameObject).onClick = OnClick_BtnGo;
                }
                else
                {
                    btnGo.gameObject.SetActive(false);
                }

                // This record overrides the result above: its button is shown whatever Para1
                // holds, relabelled, and its click handler replaced.
                if (misc_id == 300002)
                {
                    btnGo.gameObject.SetActive(true);
                    btnGo.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Buy");
                    UIEventListener.Get(btnGo.gameObject).onClick = OnClickBuyKey;
                }
            }
        }

        void OnClickBuyKey(GameObject obj)
        {
            if (QYBagData.Instance.IsBagFull(2)) 
            {
                QCommon.CreateBagFullTipsUI();
            }
            else
            {
                QCommon.CheckBuyType(9);
            }
            // The popup closes whether or not the purchase path was taken.
            CloseCurrentUi();
        }

        void OnClick_BtnClose(GameObject obj)
        {
            CloseCurrentUi();
        }

        void OnClick_BtnGo(GameObject obj)
        {
            CloseCurrentUi();
            // Reads the trailing number put into the name by UpdateItem; obj is the clicked
            // button, so closing first does not affect it.
            int func_id = QCommon.GetIntFromStringEnding(obj.name);
            QCommon.QuickJump(func_id, true);
        }

        private void CloseCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName("UI_GuardianKey");
        }
    }
}
