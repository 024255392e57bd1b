/*
 * Lays out count copies of a hidden child named TemplateItem in one centred row, 5 units apart,
 * reusing copies kept in ItemList and hiding any extras. With a width of 40 and 3 items, the row
 * is 130 wide and the items sit at -45, 0 and 45.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QMultiItemAlignCenter : MonoBehaviour
    {
        private Transform template;
        [System.NonSerialized]
        public List<Transform> ItemList = new List<Transform>();

        public void DoAlignCenter(int count)
        {
            if (template == null)
            {
                template = transform.Find("TemplateItem");
                template.gameObject.SetActive(false);
            }

            int itemWidth = template.GetComponent<UISprite>().width;
            int spacingX = 5;
            // The whole expression uses integer arithmetic, so odd totals or widths are truncated
            // before conversion to float.
            float startPosX = -((count * (itemWidth + spacingX) - spacingX) / 2 - itemWidth/2);
            float posY = template.localPosition.y;

            for (int i = 0; i < count; ++i)
            {
                Transform item = null;
                if (i < ItemList.Count)
                {
                    item = ItemList[i];
                }
                else
                {
                    item = ((GameObject)GameObject.Instantiate(template.gameObject)).transform;
                    ItemList.Add(item);
                }
                item.gameObject.SetActive(true);
                item.name = "Item_"+i;
                item.parent = template.parent;
                item.LocalNormalize();
                item.localPosition = new Vector3(startPosX + (spacingX + itemWidth) * i, posY, 0);
            }

            for (int i = count; i < ItemList.Count; ++i)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
    }
}
