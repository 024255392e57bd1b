/*
 * Shows the drops of a ten-egg opening as a grid of icons cloned from a hidden template.
 * ShowOpenEggResultList needs PreInit to have found the grid and template and hooked both close
 * targets. Each call destroys the previous icons, reads the drop list from the parameter
 * dictionary and clones one icon per drop, naming it by its index. A click reads that index back
 * and opens fragment tips or pet tips from the same _drops list, so the names and the list must
 * stay in step.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The result of opening ten eggs at once (UI_ShopOpenEgg_Result_10): one icon per pet or
    /// pet fragment got, in a grid; a click on one shows its tips, and the close button or the
    /// background closes the window.
    /// </summary>
    public class QShopOpenEggComboResultUIController : QBaseController
    {
        private const string UI_NAME = "UI_ShopOpenEgg_Result_10";
        public const string KEY_PET_LIST = "pet_list";

        private UIGrid _grid;
        private Transform _template;
        private readonly List<GameObject> _items = new List<GameObject>();
        /// <summary>
        /// Kept between calls so OnClick_Item can map an item's index to its drop.
        /// </summary>
        private List<OpenEggDropItem> _drops = new List<OpenEggDropItem>();

        protected override void PreInit()
        {
            Transform panel = transform.Find("Root/Panel");
            _grid = panel.Find("Grid").GetComponent<UIGrid>();
            _template = _grid.transform.Find("Template");
            _template.gameObject.SetActive(false);
            UIEventListener.Get(panel.Find("BtnClose").gameObject).onClick = OnClick_Close;
            UIEventListener.Get(transform.Find("Root/MaskBg").gameObject).onClick = OnClick_Close;
        }

        public void ShowOpenEggResultList(Dictionary<string, object> param)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                // Clearing first makes a second call replace the grid rather than append to it.
                Destroy(_items[i]);
            }
            _items.Clear();

            object list;
            // A missing or null entry gives an empty grid; a value of another type under the key
            // fails the cast.
            _drops = param.TryGetValue(KEY_PET_LIST, out list) && list != null ? (List<OpenEggDropItem>)list : new List<OpenEggDropItem>();
            for (int i = 0; i < _drops.Count; i++)
            {
                OpenEggDropItem drop = _drops[i];
                Transform item = ((GameObject)Instantiate(_template.gameObject)).transform;
                item.parent = _grid.transform;
                item.LocalNormalize();
                // OnClick_Item reads the index back from the end of the name.
                item.name = "Item_" + i;
                item.gameObject.SetActive(true);
                // A fragment is identified by frag alone, a pet by its cfg_id, and only a pet
                // passes its own data for the icon.
                int cfgId = drop.isFrag ? drop.frag : drop.pet.cfg_id;
                QCommon.SetCommonItemSprite(item, QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfgId, drop.isFrag ? null : drop.pet), 1);
                UIEventListener.Get(item.gameObject).onClick = OnClick_Item;
                _items.Add(item.gameObject);
            }
            _grid.Reposition();
        }

        private void OnClick_Item(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            // Rejects any index outside the current list, such as a negative one.
            if (index < 0 || index >= _drops.Count)
            {
                return;
            }
            OpenEggDropItem drop = _drops[index];
            if (drop.isFrag)
            {
                QUIManager.Instance.CreateCommonGoodsTips(drop.frag);
            }
            else
            {
                QPetInfoTipsUIController.CreatePetTipsUi(drop.pet);
            }
        }

        private void OnClick_Close(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName(UI_NAME);
        }
    }
}
