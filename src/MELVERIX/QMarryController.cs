/*
 * Sets up the wedding map. PreInit runs the base setup first and then attaches the wedding Lua
 * script. LoadUI builds the UI_Map screen with a QMarryUIController on it and caches that screen's
 * head-info root.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QMarryController : QMapController
    {
        protected override void PreInit()
        {
            base.PreInit();

            string luaClassName = "marry/wedding:wedding_ctrl";
            QCommon.AddBaseLua(gameObject, luaClassName);
        }

        /// <summary>
        /// 加载UI
        /// </summary>
        protected override void LoadUI()
        {
            QUIManager.UI_Instance uiInfo = QUIManager.Instance.CreateUI("UI_Map");
            // If the component fails to attach, the UI roots stay unassigned.
            uiController = uiInfo.objRoot.AddComponent<QMarryUIController>();
            if (uiController != null)
            {
                uiRoot = uiController.transform;
                transHeadInfoRoot = uiRoot.Find("Root/HeadInfo");
                transComponent = uiRoot.Find("Root/Panel/Component");
                // The component panel is found and then hidden straight away.
                transComponent.gameObject.SetActive(false);
            }
        }
    }
}
