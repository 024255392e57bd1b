/*
 * Runs the panel for sending barrage messages and setting barrage options. PreInit calls InitUI,
 * which finds the child widgets, attaches click handlers, sets the localized labels and builds a
 * colour grid from QFightConfig.BarrageColorArray. The on/off flag and the chosen colour index
 * live on QYGlobalData.Instance, and each change is written through QYSerializeData and saved at
 * once. Sending needs a non-empty input and at least two seconds since the last successful send. A
 * successful send filters the text, requests the send through QFightData and then closes the panel
 * by its UI name.
 */
using UnityEngine;
namespace MELVERIX
{
    /// <summary>
    /// 弹幕发送界面
    /// </summary>
    public class QBarrageUIController : QBaseController
    {
        Transform BtnClose;

        UIInput Input;                          //弹幕输入框
        UILabel InputLabel;                     //弹幕输入文本

        //打开关闭弹幕
        Transform BtnOpenBarrage;
        Transform ImgOpenBarrage;

        UISprite ImgColor;                      //选择颜色显示
        Transform ColorSelect;                  //颜色选择

        Transform HighLight;                    //颜色选中框

        /// <summary>
        /// Unscaled time of the last successful send; at 0 the first send goes through once the
        /// game has been running for more than two seconds.
        /// </summary>
        float sendTime = 0;                     //防止发送过快
        protected override void PreInit()
        {
            InitUI();
        }
        void InitUI()
        {
            var root = transform.Find("Root/Panel");
            BtnClose = root.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;

            Input = root.Find("Input").GetComponent<UIInput>();
            InputLabel = Input.transform.Find("Label").GetComponent<UILabel>();
            InputLabel.text = QLanguage.GetLangCustom("Barrage_Default");

            var BtnSend = root.Find("BtnSend");
            UIEventListener.Get(BtnSend.gameObject).onClick = OnClick_BtnSend;

            BtnOpenBarrage = root.Find("BtnOpenBarrage");
            UIEventListener.Get(BtnOpenBarrage.gameObject).onClick = OnClick_BtnOpenBarrage;
            ImgOpenBarrage = BtnOpenBarrage.Find("Selected");
            // The tick mark mirrors the stored flag, so the panel opens showing the current state.
            ImgOpenBarrage.gameObject.SetActive(QYGlobalData.Instance.IsBarrageOn);

            var BtnSelectColor = root.Find("BtnSelectColor");
            ImgColor = BtnSelectColor.GetComponent<UISprite>();
            UIEventListener.Get(BtnSelectColor.gameObject).onClick = OnClick_BtnSelectColor;
            ImgColor.color = QFightConfig.GetBarrageColor(QYGlobalData.Instance.BarrageColorId);

            ColorSelect = root.Find("ColorSelect");
            HighLight = ColorSelect.Find("HighLight");

            var grid = ColorSelect.Find("Grid").GetComponent<UIGrid>();
            var gridT = grid.transform;
            var template = gridT.transform.Find("TemplateItem");
            var len = QFightConfig.BarrageColorArray.Length;
            for (int i = 0; i < len; i++)
            {
                // Every slot except the last is a clone of the template, and the last slot reuses
                // the template itself, so no spare template is left behind; with 5 colours,
                // Color_0 to Color_3 are clones and Color_4 is the template. Cloning happens
                // before the template is renamed on the final pass.
                Transform item = i == (len - 1) ? template : ((GameObject)Instantiate(template.gameObject)).transform;
                // OnClick_Color reads the colour index back from the end of this name, so the
                // "Color_" + index format must stay in step with that parser.
                item.name = "Color_" + i;
                item.GetComponent<UISprite>().color = QFightConfig.BarrageColorArray[i];
                item.parent = grid.transform;
                item.LocalNormalize();
                UIEventListener.Get(item.gameObject).onClick = OnClick_Color;

                // Only the item whose index equals the stored colour id gets the highlight frame;
                // if none matches, the frame stays where it is.
                if (i == QYGlobalData.Instance.BarrageColorId) SetHighLight(item);
            }

            // Asks the UIGrid to lay out the newly parented items.
            grid.repositionNow = true;

            // The colour picker stays hidden until BtnSelectColor is clicked.
            ColorSelect.gameObject.SetActive(false);

            var labelText = BtnSend.Find("Label").GetComponent<UILabel>();
            labelText.text = QLanguage.GetLangCustom("Barrage_Send");

            var BtnSelectColorText = root.Find("BtnSelectColorLabel").GetComponent<UILabel>();
            BtnSelectColorText.text = QLanguage.GetLangCustom("Barrage_SelectColor");
            var BtnOpenBarrageText = root.Find("BtnOpenBarrageLabel").GetComponent<UILabel>();
            BtnOpenBarrageText.text = QLanguage.GetLangCustom("Barrage_OpenBarrage");
        }
        /// <summary>
        /// One shared highlight frame is moved under whichever item is selected, so only one colour
        /// is ever marked.
        /// </summary>
        void SetHighLight(Transform item)
        {
            HighLight.parent = item;
            HighLight.LocalNormalize();
        }

        void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_Barrage");
        }

        /// <summary>
        /// 发送弹幕
        /// </summary>
        /// <param name="obj"></param>
        void OnClick_BtnSend(GameObject obj)
        {
            // The emptiness check reads Input.value, while the text actually sent is read from
            // InputLabel.
            if (string.IsNullOrEmpty(Input.value))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Barrage_NeedInput"), QTipsColor.Normal);
                return;
            }
            // Throttles sending: after a send at 10.0 s, a click at 11.5 s gives a gap of 1.5 and
            // shows the too-fast tip, while a click at 12.1 s goes through. sendTime only moves
            // forward on a successful send.
            if (Time.unscaledTime - sendTime > 2f)
            {
                var arkdas = InputLabel.text;
                // Passed by ref, so the filter can replace the text before it is sent.
                QCommon.FilterSensitive(ref arkdas);
                sendTime = Time.unscaledTime;
                QFightData.Instance.RequestSendBarrage(arkdas, QYGlobalData.Instance.BarrageColorId);
                 QUIManager.Instance.RemoveUIByName("UI_Barrage");
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Barrage_TooFast"), QTipsColor.Normal);
            }
        }

        //是否开启弹幕
        void OnClick_BtnOpenBarrage(GameObject obj)
        {
            QYGlobalData.Instance.IsBarrageOn = !QYGlobalData.Instance.IsBarrageOn;
            ImgOpenBarrage.gameObject.SetActive(QYGlobalData.Instance.IsBarrageOn);

            // Stored as 1 or 0 under "barrage_on" and saved straight away.
            QYSerializeData.SetInt("barrage_on", QYGlobalData.Instance.IsBarrageOn ? 1 : 0);
            QYSerializeData.SaveData();
        }
        //显示弹幕选择框
        void OnClick_BtnSelectColor(GameObject obj)
        {
            ColorSelect.gameObject.SetActive(true);
        }
        //选择颜色
        void OnClick_Color(GameObject obj)
        {
            // The index comes from the clicked item's name, for example "Color_3" gives 3, and
            // then indexes the colour array directly.
            QYGlobalData.Instance.BarrageColorId = QCommon.GetIntFromStringEnding(obj.name);
            ImgColor.color = QFightConfig.BarrageColorArray[QYGlobalData.Instance.BarrageColorId];
            ColorSelect.gameObject.SetActive(false);

            QYSerializeData.SetInt("barrage_color_id", QYGlobalData.Instance.BarrageColorId);
            QYSerializeData.SaveData();

            // Moving the highlight last leaves the frame on the clicked item even though the
            // picker is already hidden.
            SetHighLight(obj.transform);
        }
    }
}
