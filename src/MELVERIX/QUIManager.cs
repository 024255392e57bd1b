using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Opens, finds and closes the UI windows by their prefab name. Windows are kept in a stack,
    /// the last opened on top: opening one sleeps the window it covers (QBaseController.SleepUI)
    /// and closing the top one wakes the window below (AwakeUI and the UiAwake event, which the
    /// newbie guide follows). Prefabs come from Resources/NGUI/&lt;name&gt;, or from the UI asset
    /// bundles when GameConfig.UseABUi is set, and are put under Global/UI. QGameManager calls
    /// Init once resources are ready (event 1009).
    /// </summary>
    [ExportToLua]
    public class QUIManager
    {
        public const string UI_RESOURCE_DIR = "NGUI/";

        public enum FadeType
        {
            FadeOut,
            FadeIn,
        }

        /// <summary>
        /// One open window: its prefab name, its root object and the camera that draws it.
        /// </summary>
        [ExportToLua]
        public class UI_Instance
        {
            public string uiName;
            public GameObject objRoot;
            public Camera camera;
        }

        /// <summary>
        /// Overlays that open above a window without covering it: they neither sleep the window
        /// below nor count as the top of the stack.
        /// </summary>
        private static readonly HashSet<string> overlayUI = new HashSet<string>()
        {
            "UI_NewbieGuide", "UI_Connecting", "UI_CommonTipsAuto", "UI_CommonTipsAutoFly", "UI_CommonAddItemTips", "UI_FadeScreen",
        };

        /// <summary>
        /// Windows that stay open across a scene change.
        /// </summary>
        private static readonly HashSet<string> keepOnChangeScene = new HashSet<string>()
        {
            "UI_Connecting", "UI_FadeScreen",
        };

        private const string UI_WAITING = "UI_Connecting";
        private const string UI_FADE = "UI_FadeScreen";

        public static bool isChatWindowOpen = false;

        private static QUIManager instance;
        public static QUIManager Instance
        {
            get { return instance ?? (instance = new QUIManager()); }
        }

        /// <summary>
        /// Bottom first, top last.
        /// </summary>
        private readonly List<UI_Instance> uiStack = new List<UI_Instance>();
        private readonly Dictionary<string, UIAtlas> atlasCache = new Dictionary<string, UIAtlas>();
        private Transform uiRoot;
        private GameObject popupUI;

        public void Init()
        {
            uiRoot = QSceneManager.transUIGlobal;
        }

        public void Cleanup()
        {
            RemoveAllUI();
            RemovePopupUI();
            atlasCache.Clear();
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                instance.Cleanup();
                instance = null;
            }
        }

        #region load and create
        /// <summary>
        /// A new, inactive copy of the prefab named uiName, outside the stack; the caller parents
        /// and shows it. Null when the prefab does not exist.
        /// </summary>
        public GameObject LoadUI(string uiName)
        {
            GameObject go = null;
            if (GameConfig.UseABUi)
            {
                go = QResourceManager.Instance.LoadMainAssetBundleWithDeps(uiName, QAssetBundleType.UI);
            }
            else
            {
                GameObject prefab = Resources.Load(UI_RESOURCE_DIR + uiName, typeof(GameObject)) as GameObject;
                if (prefab != null)
                {
                    // Instantiated inactive, so the controllers' Awake runs once the copy is in
                    // place and shown, as with the asset bundle path.
                    bool isActive = prefab.activeSelf;
                    prefab.SetActive(false);
                    go = (GameObject)Object.Instantiate(prefab);
                    prefab.SetActive(isActive);
                }
            }

            if (go == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "UI " + uiName + " not exist!", DEBUG_CATEGORY.UI);
                return null;
            }
            go.name = uiName;
            return go;
        }

        /// <summary>
        /// Opens the window, or brings it to the top when it is already open.
        /// </summary>
        public UI_Instance CreateUI(string uiName)
        {
            UI_Instance exist = GetUIByName(uiName);
            if (exist != null && exist.objRoot != null)
            {
                AddUIToStackTop(exist);
                return exist;
            }
            return CreateRepeatedUI(uiName);
        }

        /// <summary>
        /// Opens one more copy of the window even when one is open already.
        /// </summary>
        public UI_Instance CreateRepeatedUI(string uiName)
        {
            GameObject go = LoadUI(uiName);
            if (go == null)
            {
                return null;
            }

            Transform trans = go.transform;
            trans.parent = uiRoot;
            trans.LocalNormalize();

            UI_Instance ui = new UI_Instance();
            ui.uiName = uiName;
            ui.objRoot = go;
            ui.camera = go.GetComponentInChildren<Camera>(true);

            SleepTop(uiName);
            uiStack.Add(ui);
            go.SetActive(true);

            QEventCenter.Instance.SendEvent(QEventType.UiOpenFinish, uiName);
            return ui;
        }

        /// <summary>
        /// Moves an open window to the top of the stack and shows it.
        /// </summary>
        public void AddUIToStackTop(UI_Instance ui)
        {
            if (ui == null || ui.objRoot == null)
            {
                return;
            }
            UI_Instance top = GetTopUI();
            if (top == ui)
            {
                ui.objRoot.SetActive(true);
                return;
            }
            uiStack.Remove(ui);
            SleepTop(ui.uiName);
            uiStack.Add(ui);
            ui.objRoot.SetActive(true);
            WakeUI(ui);
        }
        #endregion

        #region find
        /// <summary>
        /// The top-most open window of that name, or null.
        /// </summary>
        public UI_Instance GetUIByName(string uiName)
        {
            RemoveDestroyed();
            for (int i = uiStack.Count - 1; i >= 0; i--)
            {
                if (uiStack[i].uiName == uiName)
                {
                    return uiStack[i];
                }
            }
            return null;
        }

        public List<UI_Instance> GetAllUIByName(string uiName)
        {
            RemoveDestroyed();
            List<UI_Instance> result = new List<UI_Instance>();
            for (int i = 0; i < uiStack.Count; i++)
            {
                if (uiStack[i].uiName == uiName)
                {
                    result.Add(uiStack[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// True when the window is open and shown.
        /// </summary>
        public bool CurrentIsShowByName(string uiName)
        {
            UI_Instance ui = GetUIByName(uiName);
            return ui != null && ui.objRoot != null && ui.objRoot.activeInHierarchy;
        }

        /// <summary>
        /// True when the window is the top one, overlays aside.
        /// </summary>
        public bool IsUIStackTop(string uiName)
        {
            UI_Instance top = GetTopUI();
            return top != null && top.uiName == uiName;
        }

        private UI_Instance GetTopUI()
        {
            RemoveDestroyed();
            for (int i = uiStack.Count - 1; i >= 0; i--)
            {
                if (!overlayUI.Contains(uiStack[i].uiName))
                {
                    return uiStack[i];
                }
            }
            return null;
        }
        /// <summary>
        /// A window may destroy its own object; its entry goes with it.
        /// </summary>
        private void RemoveDestroyed()
        {
            uiStack.RemoveAll(ui => ui.objRoot == null);
        }
        #endregion

        #region remove
        public void RemoveUIByName(string uiName)
        {
            UI_Instance ui = GetUIByName(uiName);
            if (ui == null)
            {
                return;
            }
            bool wasTop = GetTopUI() == ui;
            uiStack.Remove(ui);
            DestroyUI(ui);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GUIDE_UI_CLOSE, uiName);
            if (wasTop)
            {
                WakeUI(GetTopUI());
            }
        }

        public void RemoveAllUI()
        {
            RemoveAllUIExcept(null);
        }

        /// <summary>
        /// Closes every window whose name is not in the list and wakes the one left on top.
        /// </summary>
        public void RemoveAllUIExcept(List<string> exceptList)
        {
            UI_Instance oldTop = GetTopUI();
            // A snapshot, as the events below may reach handlers that look windows up.
            UI_Instance[] all = uiStack.ToArray();
            for (int i = all.Length - 1; i >= 0; i--)
            {
                UI_Instance ui = all[i];
                if (exceptList != null && exceptList.Contains(ui.uiName))
                {
                    continue;
                }
                uiStack.Remove(ui);
                DestroyUI(ui);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_GUIDE_UI_CLOSE, ui.uiName);
            }
            UI_Instance top = GetTopUI();
            if (top != null && top != oldTop)
            {
                WakeUI(top);
            }
        }

        /// <summary>
        /// Windows belong to the scene they were opened in; only the waiting and fade screens
        /// stay over the change.
        /// </summary>
        public void RemoveUIForChangeScene()
        {
            RemovePopupUI();
            RemoveAllUIExcept(new List<string>(keepOnChangeScene));
        }

        private void DestroyUI(UI_Instance ui)
        {
            if (ui.objRoot != null)
            {
                Object.Destroy(ui.objRoot);
                ui.objRoot = null;
            }
        }

        private void SleepTop(string newUIName)
        {
            if (overlayUI.Contains(newUIName))
            {
                return;
            }
            UI_Instance top = GetTopUI();
            if (top != null && top.objRoot != null)
            {
                QBaseController controller = top.objRoot.GetComponent<QBaseController>();
                if (controller != null)
                {
                    controller.SleepUI();
                }
            }
        }

        private void WakeUI(UI_Instance ui)
        {
            if (ui == null || ui.objRoot == null)
            {
                return;
            }
            QBaseController controller = ui.objRoot.GetComponent<QBaseController>();
            if (controller != null)
            {
                controller.AwakeUI();
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_GUIDE_UI_AWAKE, ui.uiName);
        }
        #endregion

        public UIAtlas GetUIAtlas(string atlasName)
        {
            if (string.IsNullOrEmpty(atlasName))
            {
                return null;
            }
            UIAtlas atlas;
            if (atlasCache.TryGetValue(atlasName, out atlas) && atlas != null)
            {
                return atlas;
            }

            GameObject go = Resources.Load(GameConfig.PATH_UI_ATLAS + atlasName, typeof(GameObject)) as GameObject;
            if (go == null && GameConfig.UseABUi)
            {
                AssetBundle ab = QResourceManager.Instance.LoadAllAssetBundleWithDeps(atlasName, QAssetBundleType.UI);
                if (ab != null)
                {
                    go = ab.mainAsset as GameObject;
                }
            }
            if (go == null)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Atlas " + atlasName + " not exist!", DEBUG_CATEGORY.UI);
                return null;
            }
            atlas = go.GetComponent<UIAtlas>();
            atlasCache[atlasName] = atlas;
            return atlas;
        }

        #region common windows
        /// <summary>
        /// Waiting spinner shown while the game server is reconnected. With showNow false the
        /// spinner is there but hidden until the next call with true.
        /// </summary>
        public void CreateWaitingUI(bool showNow)
        {
            UI_Instance ui = CreateUI(UI_WAITING);
            if (ui != null)
            {
                ui.objRoot.SetActive(showNow);
            }
        }

        public void RemoveWaitingUI()
        {
            RemoveUIByName(UI_WAITING);
        }

        /// <summary>
        /// FadeOut darkens the screen and FadeIn clears it, after delayTime. With autoRemove the
        /// fade screen closes itself when done; otherwise it stays until removed by name.
        /// </summary>
        public void FadeScreen(FadeType type, float fadeTime, float delayTime, bool autoRemove = true)
        {
            UI_Instance ui = CreateUI(UI_FADE);
            if (ui == null)
            {
                return;
            }
            QYScreenFadeUIController controller = ui.objRoot.GetComponent<QYScreenFadeUIController>();
            if (controller != null)
            {
                controller.Show(type == FadeType.FadeOut, fadeTime, delayTime, autoRemove);
            }
        }

        /// <summary>
        /// Item tips, a Lua window: the config id, whether to show where to get it, the item's own
        /// data (pet spirit, signet, skill book, ...) and how to show it.
        /// </summary>
        public void CreateCommonGoodsTips(int cfgId, bool showGainWay = false, object dto = null, int showType = 0)
        {
            UI_Instance ui = CreateUI("UI_CommonGoodsTips");
            CallLua(ui, "SetParam", cfgId, showGainWay, dto, showType);
        }

        /// <summary>
        /// The help window, a Lua window, open at one help entry (HelpLibCfg.HelpId).
        /// </summary>
        public void CreateHelpUi(int helpId)
        {
            UI_Instance ui = CreateUI("UI_Help");
            CallLua(ui, "SetParam", helpId);
        }

        public void CreateSkillTipsUI(int skillId)
        {
            UI_Instance ui = CreateUI("UI_SkillTips");
            if (ui != null)
            {
                ui.objRoot.GetComponent<QSkillTipsUIController>().SetParam(skillId);
            }
        }

        /// <summary>
        /// Skill tips shown while a skill icon is held, beside it; RemovePopupUI closes them.
        /// </summary>
        public void CreateCommonSkillTipsUI(Transform parent, Vector3 offset, int direction, int skillId)
        {
            GameObject go = CreatePopup("UI_CommonSkillTips", parent, offset, direction);
            if (go != null)
            {
                go.GetComponent<QSkillCommonTipsUIController>().SetParam(skillId);
            }
        }

        /// <summary>
        /// A text popup beside target (buff descriptions in battle). Each key names a label in
        /// the popup that gets the value as its text.
        /// </summary>
        public void CreatePopupUI(GameObject target, int direction, Vector2 offset, Dictionary<string, object> texts)
        {
            GameObject go = CreatePopup("UI_PopupTips", target.transform, offset, direction);
            if (go == null || texts == null)
            {
                return;
            }
            UILabel[] labels = go.GetComponentsInChildren<UILabel>(true);
            foreach (var pair in texts)
            {
                for (int i = 0; i < labels.Length; i++)
                {
                    if (labels[i].name == pair.Key)
                    {
                        labels[i].text = pair.Value == null ? string.Empty : pair.Value.ToString();
                    }
                }
            }
        }

        public void RemovePopupUI()
        {
            if (popupUI != null)
            {
                Object.Destroy(popupUI);
                popupUI = null;
            }
        }

        /// <summary>
        /// Only one popup is open at a time. It sits under the UI root at the anchor's place,
        /// moved by offset to the anchor's right (direction 0 or more) or left.
        /// </summary>
        private GameObject CreatePopup(string uiName, Transform anchor, Vector3 offset, int direction)
        {
            RemovePopupUI();
            GameObject go = LoadUI(uiName);
            if (go == null)
            {
                return null;
            }
            Transform trans = go.transform;
            trans.parent = uiRoot;
            trans.LocalNormalize();
            if (anchor != null)
            {
                trans.position = anchor.position;
            }
            float sign = direction >= 0 ? 1f : -1f;
            trans.localPosition += new Vector3(offset.x * sign, offset.y, 0);
            go.SetActive(true);
            popupUI = go;
            return go;
        }

        /// <summary>
        /// The pet information panel put inside another window at parent (which it fills).
        /// operateEnable shows the buttons that change the pet.
        /// </summary>
        public QPetInfoTipsUIController CreatePetInfoTipsUiController(Transform parent, bool operateEnable = false)
        {
            GameObject go = LoadUI("UI_PetInfoTips");
            if (go == null)
            {
                return null;
            }
            go.transform.parent = parent;
            go.transform.LocalNormalize();
            QPetInfoTipsUIController controller = go.GetComponent<QPetInfoTipsUIController>();
            if (controller == null)
            {
                controller = go.AddComponent<QPetInfoTipsUIController>();
            }
            controller.OperateEnable = operateEnable;
            go.SetActive(true);
            return controller;
        }

        /// <summary>
        /// Binds a "get more" button to where that kind of item is got.
        /// </summary>
        public QCommonGetItemUIController CreateCommonGetItemUI(Transform button, QCommonGetItemUIController.ItemType type)
        {
            QCommonGetItemUIController controller = button.GetComponent<QCommonGetItemUIController>();
            if (controller == null)
            {
                controller = button.gameObject.AddComponent<QCommonGetItemUIController>();
            }
            controller.itemType = type;
            return controller;
        }

        public void CreateCommonBuyGoodsUI(int cfgId, CostType costType, int limitCount, int unitPrice, QCommonBuyGoodsUIController.BuyCallback callback)
        {
            UI_Instance ui = CreateUI("UI_CommonBuyGoods");
            if (ui != null)
            {
                ui.objRoot.GetComponent<QCommonBuyGoodsUIController>().SetParam(cfgId, costType, limitCount, unitPrice, callback);
            }
        }

        /// <summary>
        /// The buy window for Lua: the Lua callback is called on its table with the count.
        /// </summary>
        public void CreateLuaCommonBuyGoodsUI(int cfgId, int costType, int limitCount, int unitPrice, object luaCallback, object luaTable, int specialIcon)
        {
            UI_Instance ui = CreateUI("UI_CommonBuyGoods");
            if (ui != null)
            {
                ui.objRoot.GetComponent<QCommonBuyGoodsUIController>().SetParam(cfgId, (CostType)costType, limitCount, unitPrice, null, luaCallback, luaTable, specialIcon);
            }
        }

        public void CreateCommonSellGoodsUI(int cfgId, int sellType, int limitCount, int unitPrice, QCommonSellGoodsUIController.SellCallback callback)
        {
            UI_Instance ui = CreateUI("UI_CommonSellGoods");
            if (ui != null)
            {
                ui.objRoot.GetComponent<QCommonSellGoodsUIController>().SetParam(cfgId, sellType, limitCount, unitPrice, callback);
            }
        }

        public void CreateCommonBuyTradeGoodsUI(TradeItemDto tradeItem, QGoodsIconParamStruct param, CostType costType, QCommonBuyTradeItemUIController.BuyTradeItemCallback callback, bool disabled)
        {
            UI_Instance ui = CreateUI("UI_CommonBuyTradeItem");
            if (ui != null)
            {
                ui.objRoot.GetComponent<QCommonBuyTradeItemUIController>().SetParam(tradeItem, param, costType, callback, disabled);
            }
        }

        public void CreateAuctionTradeItemTip(TradeItemDto tradeItem, QGoodsIconParamStruct param, CostType costType, QCommonBidTradeItemUIController.BidTradeItemCallback callback, bool disabled)
        {
            UI_Instance ui = CreateUI("UI_AuctionTips");
            if (ui != null)
            {
                ui.objRoot.GetComponent<QCommonBidTradeItemUIController>().SetParam(tradeItem, param, costType, callback, disabled);
            }
        }

        public void CreateQuickBuyUI(QQuickBuyParam param)
        {
            UI_Instance ui = CreateUI("UI_CommonQuickBuy");
            if (ui != null)
            {
                ui.objRoot.GetComponent<QCommonQuickBuyUIController>().SetParam(param);
            }
        }

        private static void CallLua(UI_Instance ui, string funcName, params object[] args)
        {
            if (ui == null)
            {
                return;
            }
            BaseLua baseLua = ui.objRoot.GetComponent<BaseLua>();
            if (baseLua != null)
            {
                baseLua.CallLuaFunction(funcName, args);
            }
        }
        #endregion

        #region effects
        /// <summary>
        /// Fades the widget out (isShow false) or in over duration seconds, after delay.
        /// </summary>
        public void PlayUIAlphaEffect(Transform target, bool isShow, float duration, float delay)
        {
            TweenAlpha tween = TweenAlpha.Begin(target.gameObject, duration, isShow ? 1f : 0f);
            tween.from = isShow ? 0f : 1f;
            tween.delay = delay;
            tween.ResetToBeginning();
            tween.PlayForward();
        }

        /// <summary>
        /// Pops the widget from nothing to its size (isShow) or shrinks it away; onFinished is
        /// called at the end when given.
        /// </summary>
        public void PlayUIScaleEffect(Transform target, bool isShow, float duration, EventDelegate.Callback onFinished)
        {
            TweenScale tween = TweenScale.Begin(target.gameObject, duration, isShow ? Vector3.one : Vector3.zero);
            tween.from = isShow ? Vector3.zero : Vector3.one;
            tween.onFinished.Clear();
            if (onFinished != null)
            {
                tween.AddOnFinished(new EventDelegate(onFinished));
            }
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        #endregion
    }
}
