/*
 * Lists the maps the player may explore as cards in a scroll view and starts an exploration on the
 * chosen one. PreInit finds the card template and enters the only mode, map selection, which
 * rebuilds the cards from the unlocked maps sorted by their exploration serial. Clicking a card's
 * button reads the map id back from the button name; the current map starts at once through the
 * shared exploration data, while any other map is made current and the scene changes. The window
 * closes itself when the exploration start event arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QMapExplorationUIController : QBaseController
    {

        const string HL_BG_SpriteName = "bg_71";
        const string HL_Btn_SpriteName = "btn_42";

        //模式1
        Transform _transMaps;
        /// <summary>
        /// Hidden card template that ShowMapCards clones for each map.
        /// </summary>
        Transform m_mapCardTpl;
        UIScrollView _mapListView;
        Transform _mapGrid;

        QMapExploringData _data;
        List<Transform> m_mapCards = new List<Transform>();
        int _selectedMapId = -1;    //选择的map


        /// <summary>
        /// -1 at start, so the first ChangeState(0) is seen as a change and builds the cards.
        /// </summary>
        int _controlState = -1;     //模式

        protected override void PreInit()
        {
            _data = QMapExploringData.Instance;
            Transform panel = base.transform.Find("Root/Panel");

            _transMaps = panel.Find("MapTab");
            m_mapCardTpl = _transMaps.Find("MapCard");
            UILabel enterLabel = m_mapCardTpl.Find("Btn/Label").GetComponent<UILabel>();
            enterLabel.text = QLanguage.GetLangCustom("MapExploration_UI_Label_EnterMap");
            m_mapCardTpl.gameObject.SetActive(false);
            _mapListView = _transMaps.Find("ScrollView").GetComponent<UIScrollView>();
            _mapGrid = _transMaps.Find("ScrollView/Grid");

            GameObject btn_close = panel.Find("Button_Close").gameObject;
            UIEventListener.Get(btn_close).onClick = OnBtnCloseClicked;

            ChangeState(0);

            UILabel labelTitle = panel.Find("TitleLabel").GetComponent<UILabel>();
            labelTitle.text = QLanguage.GetLangWithSpace("MapExploration_UI_Label_EnterMap", 3);
            UILabel labelHint = panel.Find("HintLabel").GetComponent<UILabel>();
            labelHint.text = QLanguage.GetLangCustom("MapExploration_Tips");
        }

        protected override void DoAwakeUI()
        {
            DoEnable();
        }

        void ChangeState(int mod)
        {
            // Asking for the mode already shown does nothing; only mode 0 is handled.
            if (_controlState != mod)
            {
                _controlState = mod;
                switch (_controlState)
                {
                    case 0://地图选择界面
                        _transMaps.gameObject.SetActive(true);
                        ShowMapCards();
                        break;
                }
            }
        }

        void ShowMapCards()
        {
            // Old cards are destroyed before the rebuild so calling this again does not duplicate
            // them.
            foreach (var v in m_mapCards)
            {
                if (v != null)
                {
                    v.gameObject.SetActive(false);
                    Destroy(v.gameObject);
                }
            }
            m_mapCards.Clear();


            //常规数据

            Dictionary<int, MapCfg> mapDic = new Dictionary<int, MapCfg>();
            if (mapDic.Count == 0)
            {
                IList<CfgBase> mapList = CfgManager.GetConfig<MapCfg>();
                foreach (CfgBase data in mapList)
                {
                    MapCfg mapCfg = data as MapCfg;
                    // Keeps the first config entry for each Id and skips ones that are not MapCfg.
                    if (mapCfg != null && !mapDic.ContainsKey(mapCfg.Id))
                        mapDic.Add(mapCfg.Id, mapCfg);
                }
            }
            List<int> maps = new List<int>(QYGlobalData.Instance.UnlockedMaps);
            // Sorts ascending by ExplorationSerial; every unlocked id must have a MapCfg or the
            // lookup throws.
            maps.Sort((int a, int b) =>
            {
                int c = mapDic[a].ExplorationSerial;
                int d = mapDic[b].ExplorationSerial;
                return c - d;
            });

            // Walks the sorted list from the end, so cards are made from highest serial to lowest;
            // maps that cannot be explored get no card.
            for (int i = maps.Count - 1; i >= 0; i--)
            {
                int mapId = maps[i];
                MapCfg cfg = CfgManager.GetConfigById<MapCfg>(mapId, false);
                if (QYGlobalData.Instance.CanExploreMap(mapId))
                {
                    GameObject go = (GameObject)Instantiate(m_mapCardTpl.gameObject);
                    Transform trans = go.transform;
                    trans.parent = _mapGrid;
                    trans.LocalNormalize();

                    _ShowMapCard(trans, cfg);
                    m_mapCards.Add(trans);
                }
            }

            //排序
            UIGrid grid = _mapGrid.GetComponent<UIGrid>();
            grid.repositionNow = true;
            _mapListView.ResetPosition();
        }

        void _ShowMapCard(Transform t, MapCfg cfg)
        {
            string mapName = QLanguage.GetLang(LangConfig.MAP_NAME, cfg.Id);
            // Takes the bracketed part including both brackets, e.g. "Name(10-20)" gives positions
            // 4 and 10 and Substring(4, 7) is "(10-20)"; with no brackets both are -1 and the
            // level stays empty.
            int pos_1 = mapName.IndexOf('(');
            int pos_2 = mapName.IndexOf(')');
            string mapLevelName = string.Empty;
            if (pos_2 - pos_1 > 0)
            {
                mapLevelName = mapName.Substring(pos_1, pos_2 - pos_1 + 1);
            }
            t.Find("Label_Name").GetComponent<UILabel>().text = QLanguage.GetLang(LangConfig.MAP_NAMEWITHOUTLVL, cfg.Id);
            Transform btn = t.Find("Btn");
            // Puts the map id at the end of the button name; OnClickEnterMap reads it back.
            btn.name = "Btn_" + cfg.Id;
            t.Find("Label_Level").GetComponent<UILabel>().text = mapLevelName;

            UIEventListener.Get(btn.gameObject).onClick = OnClickEnterMap;

            UISprite sprite = t.Find("SceneBG").GetComponent<UISprite>();
            sprite.spriteName = cfg.Background;

            // Only the card for the current map gets the highlight background and button sprites.
            if (cfg.Id == QYGlobalData.Instance.CurrentMapId)
            {
                t.GetComponent<UISprite>().spriteName = HL_BG_SpriteName;
                btn.Find("BG").GetComponent<UISprite>().spriteName = HL_Btn_SpriteName;
            }

            t.gameObject.SetActive(true);
        }

        protected override void RegisterEvent()
        {

            QEventCenter.Instance.RegisterEvent(QEventType.eEvent_MapExploreStart, HandleMapExpStart);
        }

        protected override void UnregisterEvent()
        {

            QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_MapExploreStart, HandleMapExpStart);
        }

        void HandleMapExpStart(object param)
        {
            OnBtnCloseClicked(null);
        }


        void OnClickEnterMap(GameObject g)
        {
            // A full bag stops the entry before a map is selected.
            if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
                return;
            }

            int mapId = QCommon.GetIntFromStringEnding(g.name);
            _selectedMapId = mapId;

            StartConfirm();
        }

        //如果在地图上，直接进入地图
        void StartConfirm()
        {
            // The current map needs no scene change, so the start is requested directly.
            if (_selectedMapId == QYGlobalData.Instance.CurrentMapId)
            {
                _data.RequestStartMapExploration();
            }
            else
            {
                MapCfg cfg = CfgManager.GetConfigById<MapCfg>(_selectedMapId, false);
                if (cfg != null)
                {
                    // Marks on the shared data that an exploration start is arranged before the
                    // scene switch; an unknown map id changes nothing.
                    _data.arrangedStartExp = true;
                    //切换场景                
                    QYGlobalData.Instance.CurrentMapId = _selectedMapId;

                    QSceneManager.Instance.ChangeScene((int)EScene.Map, cfg.MapRes, -1, false);
                }
            }
        }

        void OnBtnCloseClicked(GameObject go)
        {
            QUIManager.Instance.RemoveUIByName("UI_MapExplore");
        }
    }
}
