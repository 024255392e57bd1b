/*
 * Drives the world-map screen: a horizontally scrolling background with one clickable label per
 * map node, arrows that jump to either scroll edge, and a world-boss entry with a countdown.
 * InitUI fits the scroll panel's clip width to the screen and derives symmetric scroll limits.
 * PostInit then clones a label template under each child of mapNameNode, whose name is the map id.
 * A label click closes the screen for the current map, opens the world-boss UI for map 200, or
 * checks gating and changes scene. OnDraging and the arrow handlers share mMaxleft, mMaxRight and
 * mAllowdistance to decide which arrow shows.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QWorldMapUIController : QBaseController
    {
        Transform mPanel;

        Transform marrowLeft;
        Transform marrowRight;

        Transform mMapNameNode;
        Transform mCutDownTemplate;
        Transform mTemplate;
        Transform Label_Name;
        Transform CutDownTime;

        UIScrollView mBgOneScrollView;
        Transform mBgOne;
        UIPanel mmBgOneUIPanel;
        UISprite BgLeft;

        /// <summary>
        /// Screen height divided by the background sprite's height; it converts the screen width
        /// into sprite units for the clip region.
        /// </summary>
        float mRatio;

        float distance;
        /// <summary>
        /// Initial limits; InitUI replaces both with plus and minus distance.
        /// </summary>
        float mMaxleft = 420;
        float mMaxRight = -420;

        /// <summary>
        /// Tolerance in local units: an arrow hides once the background is within 5 of that side's
        /// limit, and arrow clicks stop 5 short of the limit.
        /// </summary>
        float mAllowdistance = 5;

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            mPanel = transform.Find("Root/Panel");
            Transform exit = mPanel.Find("Ankor_TR/Button_Close");
            UIEventListener.Get(exit.gameObject).onClick = onClickClose;

            Transform Ankor_T = mPanel.Find("Ankor_T");
            mCutDownTemplate = mPanel.Find("Ankor_T/CutDownTemplate");
            mTemplate = mPanel.Find("Ankor_T/Template");

            // 左右箭头
            marrowLeft = Ankor_T.Find("arrowLeft");
            marrowRight = Ankor_T.Find("arrowRight");

            //背景
            mBgOneScrollView = mPanel.Find("BgOne").GetComponent<UIScrollView>();
            mBgOneScrollView.onDraging = OnDraging;

            mMapNameNode = mPanel.Find("BgOne/BgLeft/mapNameNode");
            mBgOne = mPanel.Find("BgOne");
            mmBgOneUIPanel = mBgOne.GetComponent<UIPanel>();
            BgLeft = mBgOne.Find("BgLeft").GetComponent<UISprite>();
            // Example: a 1080-high screen and a 720-high BgLeft give mRatio 1.5, and a 1920-wide
            // screen then gives a clip width of 1920 / 1.5 + 10 = 1290.
            mRatio = (float)Screen.height / (float)BgLeft.height;
            distance = BgLeft.width * mRatio - Screen.width / 2;
            var clipRegion = mmBgOneUIPanel.baseClipRegion;
            clipRegion.z = (float)Screen.width / mRatio + 10;
            mmBgOneUIPanel.baseClipRegion = clipRegion;

            //标题
            Transform Ankor_T1 = mPanel.Find("Ankor_T");
            UILabel title = Ankor_T1.Find("Map_Title/Label").GetComponent<UILabel>();
            title.text = QLanguage.GetLangCustom("World_Map_Text_Title");

            // Overwrites the earlier distance: scroll limits are symmetric, ±(BgLeft.width − half
            // clip width).
            distance = BgLeft.width - clipRegion.z / 2.0f;
            // Continuing the example, a 2000-wide BgLeft gives distance 2000 − 645 = 1355, so the
            // background may sit anywhere from x = −1355 to 1355.
            mMaxleft = distance;
            mMaxRight = -distance;

            UIEventListener.Get(marrowLeft.gameObject).onClick = OnClickLeftArrow;
            UIEventListener.Get(marrowRight.gameObject).onClick = OnClickRightArrow;

            UILabel labelExit = exit.Find("Label").GetComponent<UILabel>();
            labelExit.text = QLanguage.GetLangCustom("Common_Exit");
        }

        protected override void PostInit()
        {
            // Each child of mapNameNode is a placement marker whose name must parse as an integer
            // map id; int.Parse throws otherwise.
            for (int i = 0; i < mMapNameNode.childCount; ++i)
            {
                Transform node = mMapNameNode.GetChild(i);
                GameObject o = (GameObject)GameObject.Instantiate(mTemplate.gameObject);

                int id = int.Parse(node.name);
                // Map 1 is always shown; any other label starts hidden unless its map is unlocked.
                if (QYGlobalData.Instance.IsMapUnlocked(id) || id == 1)
                {
                    o.gameObject.SetActive(true);
                }
                else
                {
                    o.gameObject.SetActive(false);
                }

                MapCfg cfg = CfgManager.GetConfigById<MapCfg>(id);
                // Nodes with no MapCfg get no name, parent, click handler or drag forwarding on
                // their clone.
                if (cfg == null)
                {
                    continue;
                }
                if (QYGlobalData.Instance.CurrentMapId == id)
                {
                    o.transform.Find("CurrentMapFlag").gameObject.SetActive(true);
                }
                UILabel L = o.transform.Find("mapnamelevel").GetComponent<UILabel>();
                //检查地图名称，特殊地图替换为特殊提示语句
                if (id == GameConfig.BossMapId)
                {
                    L.text = QLanguage.GetLangCustom("WorldBoss_CityOut");
                }
                else
                {
                    L.text = QLanguage.GetLang(LangConfig.MAP_NAME, id);
                }

                // Naming the clone after its node lets OnClickMap parse the map id back from the
                // clicked object.
                o.name = node.name;
                UIEventListener.Get(o).onClick = OnClickMap;
                o.transform.parent = node;
                o.transform.LocalNormalize();

                //世界boss显示文本
                if (id == GameConfig.BossMapId)
                {
                    // B sets the boss label's visibility at the end of this block, overriding the
                    // unlock check above.
                    var B = QTaskDataNew.IsFunctionUnlock((int)FunctionId.WORLD_BOSS, 0, 0, QTaskDataNew.UnlockType.OnlyId);

                    Transform CutDownBtn = ((GameObject)GameObject.Instantiate(mCutDownTemplate.gameObject)).transform;
                    CutDownBtn.gameObject.SetActive(true);
                    CutDownBtn.parent = node;
                    CutDownBtn.LocalNormalize();
                    Label_Name = CutDownBtn.Find("Label_Name");
                    UILabel world_name = Label_Name.GetComponent<UILabel>();
                    if (Label_Name != null)
                    {
                        world_name.text = QLanguage.GetLangCustom("World_Titile");
                    }
                    CutDownTime = CutDownBtn.Find("CutDownTime");

                    //倒数部分
                    Vector3 pos = o.transform.localPosition;
                    pos.y -= 40;
                    CutDownBtn.localPosition = pos;
                    // In the not-open or countdown states the timer shows the boss's remaining
                    // seconds; in any other state the plain title shows instead.
                    if (IsCutDownState())
                    {
                        CutDownTime.gameObject.SetActive(true);
                        Label_Name.gameObject.SetActive(false);
                        CutDownTime.GetComponent<QCountDownLabelController>().SetCountDownTime(QWorldBossData.Instance.GetLeftSeconds());
                    }
                    else
                    {
                        CutDownTime.gameObject.SetActive(false);
                        Label_Name.gameObject.SetActive(true);
                    }
                    CutDownBtn.parent = o.transform;
                    o.gameObject.SetActive(B);
                }

                //拖动
                UIEventListener.Get(o.gameObject).onDrag = onDragMap;
            }
        }

        private void OnDraging(Vector3 offset)
        {
            // With limits of ±1355, x = 1352 hides the left arrow and x = −1351 hides the right
            // one, while x = 0 shows both.
            if (mBgOne.localPosition.x >= mMaxleft - mAllowdistance)
            {
                marrowLeft.gameObject.SetActive(false);
            }
            else if (mBgOne.localPosition.x <= mMaxRight + mAllowdistance)
            {
                marrowRight.gameObject.SetActive(false);
            }
            else
            {
                marrowRight.gameObject.SetActive(true);
                marrowLeft.gameObject.SetActive(true);
            }
        }

        private void onDragMap(GameObject go, Vector2 delta)
        {
            mBgOneScrollView.Drag();
        }

        bool IsCutDownState()
        {
            QWorldBossData.WorldBossState state = QWorldBossData.Instance.worldBossState;
            // Only these two world-boss states count as counting down.
            return state == QWorldBossData.WorldBossState.NotOpenWorldActive || state == QWorldBossData.WorldBossState.StartCountDown;

        }

        private void OnClickMap(GameObject obj)
        {
            // Clicking the current map just closes the screen.
            int MapId = int.Parse(obj.name);
            if (MapId == QYGlobalData.Instance.CurrentMapId)
            {
                QUIManager.Instance.RemoveUIByName("UI_WorldMap");
            }
            else
            {
                MapCfg cfg = CfgManager.GetConfigById<MapCfg>(MapId);

                if (null == cfg)
                {
                    return;
                }

                int actId = -1;
                // Maps 200, 300 and 400 are gated by a function id; every other map skips the
                // CanEnterMap check.
                switch (MapId)
                {
                    case 200:
                        {
                            actId = 210033;
                        }
                        break;
                    case 300:
                        {
                            actId = 210014;
                        }
                        break;
                    case 400:
                        {
                            actId = 210017;
                        }
                        break;
                }

                if (actId != -1 && !QGameModeManager.Instance.CanEnterMap((FunctionId)actId))
                {
                    QGameModeManager.Instance.ShowForbiddenTips();
                    return;
                }

                // Map 200 opens the world-boss UI instead of changing scene. For other maps,
                // CurrentMapId is set before ChangeScene loads cfg.MapRes.
                if (MapId != 200)
                {
                    QYGlobalData.Instance.CurrentMapId = MapId;
                    QSceneManager.Instance.ChangeScene((int)EScene.Map, cfg.MapRes);
                }
                else
                {
                    QGameModeManager.Instance.OpenUI(FunctionId.WORLD_BOSS, (int)QWorldBossUIController.Exit.Auto);
                }
            }
        }
        /// <summary>
        /// Jumps to the left limit less the tolerance; with limits ±1355 that is x = 1350.
        /// </summary>
        private void OnClickLeftArrow(GameObject obj)
        {
            Vector3 position = mBgOne.localPosition;
            position.x = mMaxleft - mAllowdistance;
            // clipOffset is set to the negated x so the clip window stays in place on screen while
            // the content shifts, the way NGUI moves a scrolled panel.
            mmBgOneUIPanel.clipOffset = new Vector2(-(mMaxleft - mAllowdistance), mBgOne.localPosition.y);
            mBgOne.localPosition = position;
            marrowLeft.gameObject.SetActive(false);
            marrowRight.gameObject.SetActive(true);
        }

        /// <summary>
        /// Mirrors OnClickLeftArrow for the right limit; with limits ±1355 it puts the background
        /// at x = −1350 and hides only the right arrow.
        /// </summary>
        private void OnClickRightArrow(GameObject obj)
        {
            Vector3 position = mBgOne.localPosition;
            position.x = mMaxRight + mAllowdistance;
            mmBgOneUIPanel.clipOffset = new Vector2(-(mMaxRight + mAllowdistance), mBgOne.localPosition.y);
            mBgOne.localPosition = position;
            marrowLeft.gameObject.SetActive(true);
            marrowRight.gameObject.SetActive(false);
        }

        private void onClickClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_WorldMap");
        }
    }
}
