/*
 * Shows a tips panel with a title and content text, then closes itself about 1.5 seconds after it
 * starts updating and asks the bag data to trigger the treasure map. SetParam fills the labels
 * after PreInit has found them and cleared them.
 */
using UnityEngine;
using MELVERIX;

namespace MELVERIX
{
    public class QCommonTreasureMapTipsUIController : QBaseController
    {
        private UILabel labelTitle;

        private UILabel labelContent;

        /// <summary>
        /// Seconds accumulated by Update since the panel started updating; it is never reset here.
        /// </summary>
        private float duration = 0;

        protected override void PreInit()
        {
            InitUI();
        }

        void InitUI()
        {
            Transform tf = transform.Find("Root/Panel");
            labelTitle = tf.Find("Title").GetComponent<UILabel>();
            labelContent = tf.Find("Content").GetComponent<UILabel>();
            labelTitle.text = string.Empty;
            labelContent.text = string.Empty;
        }

        public void SetParam(string title, string content)
        {
            labelTitle.text = title;
            labelContent.text = content;
        }

        public void Update()
        {
            duration += Time.deltaTime;
            // Once more than 1.5 seconds have passed, the panel is removed by its UI name and the
            // treasure map request is sent.
            if (duration > 1.5f)
            {
                MELVERIX.QUIManager.Instance.RemoveUIByName("UI_CommonTreasureTips");
                QBagData.Instance.RequestTriggerTreasureMap();
            }
        }
    }
}
