/*
 * Shows a waiting indicator. Ten clones of the "TemplateItem" child sit in a UIGrid; one is fully
 * opaque and the rest are at half alpha. The bright item moves one place every 0.2 s and wraps
 * around.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    // Unity UI circle or other widgets with this script
    // It can be used anywhere
    public class QUIHorizontalWating : MonoBehaviour
    {
        private const int ITEM_NUM = 10;
        private float startTime = Time.time;
        private int index = 0;
        private UIGrid grid;
        private List<UISprite> circleList = new List<UISprite>();
        // init
        void Start()
        {
            grid = transform.GetComponent<UIGrid>();
            Transform template = transform.Find("TemplateItem");
            // The template stays hidden so only the ten clones appear; only item 0 starts fully
            // opaque.
            template.gameObject.SetActive(false);
            for (int i = 0; i < ITEM_NUM; i++)
            {
                Transform t = ((GameObject)(GameObject.Instantiate(template.gameObject))).transform;
                t.gameObject.SetActive(true);
                t.name = "item_" + i;
                t.parent = transform;
                t.LocalNormalize();
                UISprite sprite = t.GetComponent<UISprite>();
                if (i != 0)
                {
                    sprite.alpha = 0.5f;
                }
                circleList.Add(sprite);
            }
            // Asks the grid to lay out the new children.
            grid.repositionNow = true;
        }


        // switch alpha value
        void Update()
        {
            if (Time.time - startTime > 0.2f)
            {
                circleList[index].alpha = 0.5f;
                // The modulo wraps the highlight from item 9 back to item 0.
                index = ((index + 1) % ITEM_NUM);
                circleList[index].alpha = 1f;
                startTime = Time.time;   
            }           
        }
    }
}
