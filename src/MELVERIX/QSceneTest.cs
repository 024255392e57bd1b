/*
 * Builds a scrollable list of map buttons, one per map config entry, each named after that map's
 * localized name. A click switches to that map's scene when world-map opening is allowed and the
 * player is not already there. The static name list and the config list share indices, so a
 * clicked button's name leads back to its config.
 */
using MELVERIX;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QSceneTest : QBaseController
    {
        QYGlobalData globalData;
        /// <summary>
        /// Static, so it is shared by every instance and cleared on each UI build; entry i always
        /// pairs with mapCfgs[i].
        /// </summary>
        static List<string> mapNames = new List<string>();
        IList<CfgBase> mapCfgs;
        protected override void PreInit()
        {
            this.globalData = QYGlobalData.Instance;
            this.InitUI();
        }
        void InitUI()
        {
            var panel = this.transform.Find("Root/Panel");
            var list = panel.Find("List");
            var grid = list.Find("Grid");
            var template = panel.Find("Template").gameObject;

            var btnExit = panel.Find("BtnExit").gameObject;
            UIEventListener.Get(btnExit).onClick = OnClick_Close;

            this.mapCfgs = CfgManager.GetConfig<MapCfg>();
            mapNames.Clear();
            for (int i = 0; i < this.mapCfgs.Count; i++)
            {
                mapNames.Add(QLanguage.GetLang(LangConfig.MAP_NAME, this.mapCfgs[i].Id));
            }

            for (int i = 0; i < mapNames.Count; i++)
            {
                var item = Instantiate(template.gameObject).transform;
                item.parent = grid;
                item.gameObject.SetActive(true);
                item.localPosition = Vector3.zero;
                item.localScale = Vector3.one;
                // The click handler finds the config through this name, so two maps with the same
                // localized name both resolve to the first one.
                item.name = mapNames[i];

                var label = item.Find("Label").GetComponent<UILabel>();
                // Shows only the text before the first '(', so "Forest(Test)" displays as
                // "Forest"; a name with no '(' is shown whole.
                label.text = mapNames[i].Split('(')[0];

                UIEventListener.Get(item.gameObject).onClick = OnClick_GoScene;
            }

        }
        void OnClick_GoScene(GameObject go)
        {
            if (!QGameModeManager.Instance.CanOpenWorldMap)
            {
                return;
            }
            var index = mapNames.IndexOf(go.name);
            if (index < 0)
            {
                return;
            }
            // Choosing the map already loaded does nothing, so no reload happens.
            if (this.globalData.CurrentMapId != this.mapCfgs[index].Id)
            {
                QSceneManager.Instance.ChangeScene(2048, -1, this.mapCfgs[index].Id);
            }
        }
        void OnClick_Close(GameObject go)
        {
            QUIManager.Instance.RemoveUIByName("UI_SceneTest");
        }
    }
}
