/*
 * Arranges copies of a template child in a ring around this object, evenly spaced clockwise from
 * the top. Init destroys any earlier copies and then builds MaxNum new ones at radius R. Start
 * builds the ring only if Init has not already run, for example through InitSetItem, which first
 * finds and hides the "Item" child to use as the template.
 */
using System;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 宠物技能圆环 
    /// </summary>
    public class QUIPetSkillBookCircle : MonoBehaviour
    {
        //        Pi/2 -    Pi/2 
        //
        //              |
        //              |
        //              |
        //              |
        //              -
        //             \|/
        //              -
        //              |
        //              |
        //              |
        //              |
        //                -Pi/2
        private const float AngleZeroPI = (float)(Math.PI / 2);
        public Transform Prefab;
        public Transform[] Icons;

        public int MaxNum = 8;
        public float R = 85f;

        /// <summary>
        /// Init clears this flag so that Start does not rebuild a ring that InitSetItem already
        /// made.
        /// </summary>
        private bool m_Start = true;

        public void Start()
        {
            if (!m_Start)
                return;
            Init(8);
        }

        public void InitSetItem()
        {
            Prefab = transform.Find("Item");
            // The template stays hidden, so only the copies are visible.
            Prefab.gameObject.SetActive(false);
            Init(8);
        }

        private void Init(int num)
        {
            //销毁以前的对象
            if (Icons != null)
            {
                // Removing the old copies lets Init run again without leaving duplicates behind.
                for (int i = 0, max = Icons.Length; i < max; ++i)
                {
                    if (Icons[i] != null)
                        Destroy(Icons[i].gameObject);
                }
            }
            //创建新的对象
            MaxNum = num;
            Icons = new Transform[MaxNum];
            for (int i = 0; i < MaxNum; i++)
            {
                // With MaxNum 8, i=0 gives π/2, the top, and i=2 gives 0, so x=85 and y=0, which
                // places the icon on the right.
                float angle = AngleZeroPI - 2 * (float)(Math.PI) * i / MaxNum;
                float x = R * Mathf.Cos(angle);
                float y = R * Mathf.Sin(angle);
                Transform icon = ((GameObject)Instantiate(Prefab.gameObject)).transform;
                icon.gameObject.SetActive(true);
                icon.name = "Icon_" + i;
                icon.parent = transform;
                icon.localScale = Vector3.one;
                icon.position = Vector3.zero;
                icon.localPosition = new Vector3(x, y, 0);
                // Each icon turns with its slot: i=2 of 8 gives -90 degrees, matching the angle
                // step above.
                icon.rotation = Quaternion.Euler(new Vector3(0, 0, -360 * i / MaxNum));
                Icons[i] = icon;
            }

            m_Start = false;
        }
    }
}
