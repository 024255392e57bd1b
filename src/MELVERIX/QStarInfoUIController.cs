/*
 * Shows the equipment total-star reward tiers. InitUI clones one row per EquipmentTotalStarCfg
 * into a grid and keeps each row and its config at the same index in two parallel lists, then
 * hides the panel. ShowStarInfo(true) reads the player's total star count and greys every row
 * whose threshold Id is above it; ShowStarInfo(false), also called from the close button, only
 * hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf.Meta;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// 评价提示星级信息
    /// </summary>
    public class QStarInfoUIController : QBaseController
    {
        /// <summary>
        /// ItemList[i] and EquipmentTotalStarCfgList[i] always refer to the same tier, because both
        /// are filled in the same loop.
        /// </summary>
        List<Transform> ItemList = new List<Transform>();
        List<EquipmentTotalStarCfg> EquipmentTotalStarCfgList = new List<EquipmentTotalStarCfg>();

        protected override void PreInit()
        {
            InitUI();
        }

        void InitUI()
        {
            var root = transform;
            {
                var btn = root.Find("BtnClose/Sprite");
                UIEventListener.Get(btn.gameObject).onClick = OnClick_BtnCloseStarInfo;
            }

            var itemTempObj = root.Find("TemplateItem");
            // The template is kept hidden; each clone is activated on its own.
            itemTempObj.gameObject.SetActive(false);
            var grid = root.Find("List/Grid").GetComponent<UIGrid>();
            var configs = CfgManager.GetConfig<EquipmentTotalStarCfg>();
            for (var i = 0; i < configs.Count; i++)
            {
                var config = (EquipmentTotalStarCfg)configs[i];
                var item = ((GameObject)Instantiate(itemTempObj.gameObject)).transform;
                item.gameObject.SetActive(true);
                item.name = "Item_" + i;
                item.parent = grid.transform;
                item.LocalNormalize();
                var label1 = item.Find("Star/Count").GetComponent<UILabel>();
                var label2 = item.Find("Desc").GetComponent<UILabel>();
                // The config Id serves as both the star count shown and the threshold compared in
                // ShowStarInfo.
                label1.text = config.Id.ToString();
                label2.text = QLanguage.GetLang(LangConfig.EQUIPMENTTOTALSTAR_DESC, config.Id);
                ItemList.Add(item);
                EquipmentTotalStarCfgList.Add(config);
            }

            grid.repositionNow = true;
            // Starts hidden until ShowStarInfo(true) is called.
            root.gameObject.SetActive(false);
        }


        void OnClick_BtnCloseStarInfo(GameObject obj)
        {
            ShowStarInfo(false);
        }

        public void ShowStarInfo(bool isShow)
        {
            gameObject.SetActive(isShow);
            if (isShow)
            {
                var starCount = QYPlayerInfoData.Instance.GetEquipmentTotalStar();
                for (int i = 0; i < ItemList.Count; i++)
                {
                    var item = ItemList[i];
                    var label1 = item.Find("Star/Count").GetComponent<UILabel>();
                    var label2 = item.Find("Desc").GetComponent<UILabel>();
                    var img1 = item.Find("Star/Icon").GetComponent<UISprite>();
                    var img2 = item.Find("bg").GetComponent<UISprite>();

                    // A row is greyed while the player has fewer stars than its Id; with 12 stars,
                    // a tier of 10 stays normal and a tier of 20 turns grey.
                    bool gray = starCount < EquipmentTotalStarCfgList[i].Id;
                    label1.SetGrey(gray);
                    label2.SetGrey(gray);
                    img2.SetGrey(gray);
                    if (gray)
                    {
                        // Removes NGUI colour markup so the grey tint is not overridden; the
                        // stripped text stays on the label afterwards.
                        label2.text = NGUIText.StripSymbols(label2.text);
                    }
                    // The star icon is tinted black instead of greyed.
                    img1.color = gray ? Color.black : Color.white;
                }

            }
        }
    }
}
