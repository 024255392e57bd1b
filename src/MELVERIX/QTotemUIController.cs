/*
 * Drives the totem screen: it looks up its widgets once, then refreshes them from the shared
 * QTotemData and player data singletons when totem and player-info events arrive. Clicks either
 * send loop-change events, send upgrade and next-layer requests through QTotemData, or open
 * purchase and help dialogs. The selected loop and the scene-event mask live in QTotemData, so
 * anything holding that singleton sees the same values. Upgrades stay blocked until both
 * `LockUI(false)` and `ShowInfo(true)` have run. While a node tip is shown, LateUpdate moves the
 * hint to follow a scene object each frame.
 */
using System.Text;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 图腾界面，控制类
    /// </summary>
    public class QTotemUIController : QBaseController
    {
        /// <summary>
        /// Has no backing field here; reads and writes go straight to the singleton, so every user
        /// of QTotemData sees the same selected loop.
        /// </summary>
        public int currentLoop
        {
            get { return QTotemData.Instance.currentSelectedLoop; }
            set { QTotemData.Instance.currentSelectedLoop = value; }
        }

        /// <summary>
        /// ShowCongratulation sets this to true and the notice button handler sets it back to
        /// false, so it stays on for as long as the notice panel is open.
        /// </summary>
        public bool maskSceneEvent
        {
            get { return QTotemData.Instance.maskSceneEvent; }
            set { QTotemData.Instance.maskSceneEvent = value; }
        }

        /// <summary>
        /// Duration in seconds of the alpha fades used for the info group and for the node hint.
        /// </summary>
        private const float SHOW_HIDE_TIME = 0.25f;

        // MainUI
        private Transform _mainPanel;

        private GameObject _btnUpgrade;

        // _groupInfo
        private UILabel _labelLoopName;
        private UILabel _labelSum_L;
        private UILabel _labelFree_L;
        private UILabel _labelRate_L;
        private UILabel _labelSum_V;
        private UILabel _labelFree_V;
        private UILabel _labelRate_V;
        private UISprite _SpriteFree;
        private UILabel _labelCost_L;
        private UILabel _labelCost_V;

        private TweenScale _arrow_L;
        private TweenScale _arrow_R;

        private UILabel _labelEssence_V;

        private UILabel _labelLoopClear;

        // NodeHint
        private GameObject _groupInfo;
        private Transform _NodeHint;
        private Transform _NodeHintTip;
        private UILabel _labelNodeHint;
        private UISprite _spriteNodeHintFree;
        private Camera _uiCamera;
        /// <summary>
        /// Added in main-panel local space after LateUpdate has projected the scene node, so the
        /// hint sits slightly above and to the right of the node.
        /// </summary>
        Vector3 nodeTipOffset = new Vector3(4f, 45f, 0f);
        /// <summary>
        /// Copied from the prefab's tip position in InitUI; ShowUINodeTip uses either this value or
        /// its negation, which puts the tip on the opposite side.
        /// </summary>
        private Vector3 _nodeHintTipOffset;

        // _popCongratulation
        private GameObject _groupNotice;
        private UILabel _labelNoticeTxt;
        private UILabel _labelNoticeBtnTxt;

        /// <summary>
        /// _locked gates the arrow and upgrade clicks and is set through LockUI; _lockInfo gates
        /// only upgrades and is true whenever ShowInfo(false) has hidden the info group.
        /// </summary>
        private bool _locked;
        private bool _lockInfo;
        /// <summary>
        /// Set by a successful upgrade tip; when the screen closes it triggers one combat-property
        /// request so that stats include the new nodes.
        /// </summary>
        private bool needUpdateInvenss = false;
        private QTotemData _data;

        /// <summary>
        /// These three are written by ShowUINodeTip and read in LateUpdate; clearing showNodeTip
        /// stops the position tracking.
        /// </summary>
        private bool showNodeTip;
        private Transform _sceneNode;
        private Camera _sceneCamera;

        protected override void PreInit()
        {
            _data = QTotemData.Instance;

            InitUI();
        }

        protected override void PostInit()
        {
            // The background effect is parented under the background camera, and its world scale
            // is fixed only when both the FxInfo and its object exist.
            Transform effectRoot = this.transform.Find("Root/Panel_Bg/Camera/Effect");
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_beijing_01", 3, effectRoot, Vector3.zero, Quaternion.identity, false, 0f);
            if (fxInfo != null && fxInfo.fxObject!=null)
            {
                QFxManager.InitWorldScale(fxInfo.fxObject.transform);
            }
        }

        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// 点击帮助按钮
        /// </summary>
        /// <param name="obj"></param>
        void OnClick_mBtnHelp_1(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(40101);
        }

        protected override void RegisterEvent()
        {
            // Each registration here is matched by an unregistration with the same event type and
            // handler in UnregisterEvent.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_TOTEM_UPDATE_UI, new QEventCenter.Event_Handler(UpdateUI_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, new QEventCenter.Event_Handler(UpdatePlayerInfo_Handler));
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_TOTEM_UPDATE_UI, new QEventCenter.Event_Handler(UpdateUI_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, new QEventCenter.Event_Handler(UpdatePlayerInfo_Handler));
        }

        private void InitUI()
        {
            Transform pf = transform.Find("Root");
            // The UI camera is kept so that LateUpdate can turn a viewport point back into a world
            // position in UI space.
            _uiCamera = pf.Find("Camera").camera;

            Transform mainPanel = pf.Find("Panel");
            _mainPanel = mainPanel;

            Transform go = mainPanel.Find("Anchor_TopRight/BtnExit");
            UIEventListener.Get(go.gameObject).onClick = OnClick_BtnClose;

            UILabel labelTitle = mainPanel.Find("Anchor_Top/Title").GetComponent<UILabel>();
            labelTitle.text = QLanguage.GetLangCustom("Totem_Title");

            UILabel labelClose = mainPanel.Find("Anchor_TopRight/BtnExit/Label").GetComponent<UILabel>();
            labelClose.text = QLanguage.GetLangCustom("Common_Exit");

            // arrows
            Transform anchor_Bottom = mainPanel.Find("Anchor_Bottom");
            Transform Btn_Left = anchor_Bottom.Find("Btn_Left");
            Transform Btn_Right = anchor_Bottom.Find("Btn_Right");
            // The tweens are added at runtime and start disabled, so the arrows stay still until
            // UpdateUI_Handler finds the current loop full.
            _arrow_L = Btn_Left.gameObject.AddComponent<TweenScale>();
            _arrow_R = Btn_Right.gameObject.AddComponent<TweenScale>();
            float scaleTo = 1.4f;
            _arrow_L.to = new Vector3(scaleTo, scaleTo, scaleTo);
            _arrow_R.to = new Vector3(scaleTo, scaleTo, scaleTo);
            // PingPong makes each arrow keep pulsing between its starting scale and 1.4 times that
            // size for as long as the tween is enabled.
            _arrow_L.style = UITweener.Style.PingPong;
            _arrow_R.style = UITweener.Style.PingPong;
            _arrow_L.enabled = false;
            _arrow_R.enabled = false;

            // info
            Transform anchor_Info = anchor_Bottom.Find("InfoGroup");
            _groupInfo = anchor_Info.gameObject;

            Transform btnHelp_1 = anchor_Info.Find("BtnHelp_1");

            _btnUpgrade = anchor_Info.Find("Btn_Upgrade").gameObject;
            UILabel labelUpgrade = _btnUpgrade.transform.Find("Label").GetComponent<UILabel>();
            labelUpgrade.text = QLanguage.GetLangWithSpace("Totem_Button_Upgrade");

            _labelLoopName = anchor_Info.Find("Title").GetComponent<UILabel>();
            _labelSum_L = anchor_Info.Find("Label_Sum_L").GetComponent<UILabel>();
            _labelFree_L = anchor_Info.Find("Label_Free_Left_L").GetComponent<UILabel>();
            _labelFree_L.text = QLanguage.GetLangCustom("Totem_Free_Left");
            _labelRate_L = anchor_Info.Find("Label_Rate_L").GetComponent<UILabel>();
            _labelRate_L.text = QLanguage.GetLangCustom("Common_Success_Rate") + " :";
            _labelCost_L = anchor_Info.Find("Label_Cost_L").GetComponent<UILabel>();
            _labelCost_L.text = QLanguage.GetLangCustom("Totem_Essence_Cost");
            _labelSum_V = anchor_Info.Find("Label_Sum_V").GetComponent<UILabel>();
            _labelFree_V = anchor_Info.Find("Label_Free_Left_V").GetComponent<UILabel>();
            _labelRate_V = anchor_Info.Find("Label_Rate_V").GetComponent<UILabel>();
            _labelCost_V = anchor_Info.Find("Label_Cost_V").GetComponent<UILabel>();
            _SpriteFree = anchor_Info.Find("Sprite_Free").GetComponent<UISprite>();
            // Stays hidden until UpdateUI_Handler works out whether the next node is free.
            _SpriteFree.gameObject.SetActive(false);
            _labelLoopClear = anchor_Info.Find("Label_Loop_Clear").GetComponent<UILabel>();
            _labelLoopClear.text = QLanguage.GetLangCustom("Totem_Notice_Loop_Clear");
            
            // TopLeft
            Transform topLeft = mainPanel.Find("Anchor_TopLeft");
            UILabel labelEssence = topLeft.Find("Label_Essence").GetComponent<UILabel>();
            labelEssence.text = QLanguage.GetLangWithSpace("Common_Essence");
            // This value label is the one that UpdatePlayerInfo_Handler refreshes with the
            // player's essence.
            _labelEssence_V =  labelEssence = topLeft.Find("Label_Essence_V").GetComponent<UILabel>();

            // HintSpots
            Transform HintSpot = mainPanel.Find("HintSpot");
            _NodeHint = HintSpot;
            _NodeHintTip = HintSpot.Find("tip");
            _nodeHintTipOffset = _NodeHintTip.localPosition;
            _labelNodeHint = _NodeHintTip.Find("Label").GetComponent<UILabel>();
            _spriteNodeHintFree = _NodeHintTip.Find("Sprite_Free").GetComponent<UISprite>();

            // Notice
            Transform notice = pf.Find("Panel_Notice");
            _groupNotice = notice.gameObject;
            _labelNoticeTxt = notice.Find("Label_Info").GetComponent<UILabel>();
            _labelNoticeBtnTxt = notice.Find("Button/Label").GetComponent<UILabel>();
            Transform btnNoticeNext = notice.Find("Button");
            // The notice panel stays inactive until ShowCongratulation opens it.
            _groupNotice.SetActive(false);

            UIEventListener.Get(_btnUpgrade).onClick = OnClick_BtnUpgrade;

            // arrows
            UIEventListener.Get(Btn_Left.gameObject).onClick = OnClick_BtnLeft;
            UIEventListener.Get(Btn_Right.gameObject).onClick = OnClick_BtnRight;

            // 帮助按钮
            UIEventListener.Get(btnHelp_1.gameObject).onClick = OnClick_mBtnHelp_1;

            UIEventListener.Get(btnNoticeNext.gameObject).onClick = OnClick_ChangeLayer;

            // The screen starts with both locks on, so upgrade and arrow clicks are ignored until
            // LockUI(false) and ShowInfo(true) have run.
            _locked = true;
            _lockInfo = true;
        }

        /// <summary>
        /// The parameter is unboxed as an int layer index, so any other payload throws an invalid
        /// cast. The loop config, the openable node and the free count come from that index, while
        /// the sum, the cleared check and the arrow check use currentLoop.
        /// </summary>
        private void UpdateUI_Handler(object param)
        {
            int layerIndex = (int)(param);
            MagicLoopCfg loopCfg = _data.curLayerCfg[layerIndex];
            int openableNodeId = _data.GetOpenableNodeId(layerIndex);
            bool isFree = _data.IsTotemFree(openableNodeId);

            string propertyType = QLanguage.GetPropertyType(loopCfg.PaidPropType);
            string owner = QLanguage.GetTotemAttributeOwner(loopCfg.NodeType);
            _labelSum_L.text = QLanguage.GetLangCustom("Totem_Attribute_Sum").Replace("%1", owner).Replace("%2", propertyType);
            _labelSum_V.text = _data.GetSumPoints(currentLoop).ToString();

            _labelLoopName.text = QLanguage.GetLang(LangConfig.MAGICLOOP_NAME, loopCfg.Id);

            // An open count above 9 means the loop is cleared: the counts, rate, cost and free
            // sprite are hidden, the cleared label is shown, and the upgrade button is hidden and
            // disabled. For example, a count of 10 takes this branch and a count of 9 does not.
            if (_data.curLayerOpenCount[currentLoop] > 9)
            {
                _labelFree_L.gameObject.SetActive(false);
                _labelRate_L.gameObject.SetActive(false);
                _labelFree_V.gameObject.SetActive(false);
                _labelRate_V.gameObject.SetActive(false);
                _labelCost_L.gameObject.SetActive(false);
                _labelCost_V.gameObject.SetActive(false);
                _SpriteFree.gameObject.SetActive(false);
                _labelLoopClear.gameObject.SetActive(true);
                _btnUpgrade.gameObject.SetActive(false);
                LockUpgradeButton(true);
            }
            else
            {
                _labelFree_L.gameObject.SetActive(true);
                _labelRate_L.gameObject.SetActive(true);
                _labelFree_V.gameObject.SetActive(true);
                _labelRate_V.gameObject.SetActive(true);
                _labelLoopClear.gameObject.SetActive(false);
                _btnUpgrade.gameObject.SetActive(true);
                LockUpgradeButton(false);

                // These calls run after the unconditional SetActive(true) above, so on a free node
                // the rate labels end up hidden along with the cost labels.
                _labelCost_L.gameObject.SetActive(!isFree);
                _labelCost_V.gameObject.SetActive(!isFree);
                _labelRate_L.gameObject.SetActive(!isFree);
                _labelRate_V.gameObject.SetActive(!isFree);

                _SpriteFree.gameObject.SetActive(isFree);
                // Fills %1 with CountToFree of this layer's open count.
                _labelFree_V.text = QLanguage.GetLangCustom("Totem_Free_Left_value").Replace(
                    "%1", _data.CountToFree(_data.curLayerOpenCount[layerIndex]).ToString());
                if (!isFree)
                {
                    _labelRate_V.text = QLanguage.GetLangCustom("Totem_Precent_Rate").Replace(
                        "%1", _data.GetSucceedRate(loopCfg, openableNodeId).ToString());
                    _labelCost_V.text = _data.GetEssenceCost(loopCfg, openableNodeId).ToString();
                }
            }
            // Refreshes the essence label as well, because the cost just shown is compared against
            // it.
            UpdatePlayerInfo_Handler(null);

            // Fades the info group in and clears _lockInfo, which makes the upgrade button usable
            // again, provided _locked is also false.
            ShowInfo(true);

            // When the open count reaches LOOP_NODE_NUM the arrows pulse to invite a loop change.
            // Otherwise the scale is reset to one before the tween is disabled, because disabling
            // alone would freeze the arrow at whatever scale it had reached mid-pulse.
            if (_data.curLayerOpenCount[currentLoop] >= QTotemData.LOOP_NODE_NUM)
            {
                _arrow_L.enabled = true;
                _arrow_R.enabled = true;
                _arrow_L.PlayForward();
                _arrow_R.PlayForward();
            }
            else
            {
                _arrow_L.transform.localScale = Vector3.one;
                _arrow_R.transform.localScale = Vector3.one;
                _arrow_L.enabled = false;
                _arrow_R.enabled = false;
            }
        }

        private void UpdatePlayerInfo_Handler(object param)
        {
            _labelEssence_V.text = QYPlayerInfoData.Instance.Essence.ToString();
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            // The UI is removed and the scene changed first. Combat properties are then requested
            // only if an upgrade succeeded during this visit.
            QUIManager.Instance.RemoveUIByName("UI_Totem");
            QSceneManager.Instance.ChangeScene(2048, 8, -1);

            if (needUpdateInvenss)
            {
                // reflash attribute properties;
                QYPlayerInfoData.Instance.RequestGetCombatProperties();
            }
        }

        private void OnClick_BtnUpgrade(GameObject obj)
        {
            // Both locks must be off, which also blocks clicks while the info group is faded out.
            if (_locked || _lockInfo)
                return;
            int openableNodeId = _data.GetOpenableNodeId(currentLoop);
            // Node ids below LOOP_NODE_NUM can still be opened; any other id shows the all-opened
            // tip instead of sending a request.
            if (openableNodeId < QTotemData.LOOP_NODE_NUM)
            {
                MagicLoopCfg loopCfg = _data.curLayerCfg[currentLoop];
                int nextCost = _data.GetEssenceCost(loopCfg, openableNodeId);
                // The request is sent only when the player's essence covers the cost from
                // GetEssenceCost; otherwise the buy-essence dialog opens.
                if (QYPlayerInfoData.Instance.Essence >= nextCost)
                {
                    _data.RequestLightMagicNodeRequest();
                }
                else
                {
                    QCommon.CreateBuyEssence();
                }
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Open_Skill_Totem_All_Opened"), 3, 1);
            }
        }

        private void OnClick_BtnLeft(GameObject obj)
        {
            if (_locked)
                return;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_LOOP_LEFT, null);
        }

        private void OnClick_BtnRight(GameObject obj)
        {
            if (_locked)
                return;
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_LOOP_RIGHT, null);
        }

        private void OnClick_ChangeLayer(GameObject obj)
        {
            // Unmasks scene events first. Unless the last layer is reached, it ends the block on
            // the magic-level message and then requests the next layer's data. The notice is
            // closed in both cases.
            maskSceneEvent = false;
            if (!_data.IsAtMaxLayer())
            {
                QMessageService.Instance.EndBlockMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_MAGIC_LEVEL);
                _data.RequestGetMagicLevel();
            }
                
            _groupNotice.SetActive(false);
        }

        public void LockUI(bool locked)
        {
            _locked = locked;
        }

        public void ShowInfo(bool show)
        {
            // Hiding the info group also locks upgrades until it is shown again.
            _lockInfo = !show;
            float targetAlpha = show ? 1f : 0f;
            TweenAlpha.Begin(_groupInfo, SHOW_HIDE_TIME, targetAlpha);
        }

        /// <summary>
        /// Successful opens build an NGUI colour-tagged string in the form [colour]text[-], using
        /// colour codes taken from the language table. Failures show only a fixed failure tip.
        /// </summary>
        public void ShowUpgradeTip(MagicLoopCfg loopCfg, bool isFree, bool succeeded)
        {
            StringBuilder sb = new StringBuilder();

            if (!succeeded)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Totem_Open_Node_Failed"), 3, 1);
            }
            else
            {
                if (isFree)
                {
                    sb.Append(QLanguage.GetLangCustom("Totem_Open_Free_Node"));
                }

                // The result is the optional free-node prefix, then the owner in yellow, then the
                // green "type+value" text from either the free or the paid property pair, chosen
                // by isFree.
                sb.AppendFormat("[{0}]{1}[-]", QLanguage.GetLangCustom("Totem_Text_Color_Yellow"),
                    QLanguage.GetTotemAttributeOwner(loopCfg.NodeType));

                string valueStr = isFree ? loopCfg.FreePropValue.ToString() : loopCfg.PaidPropValue.ToString();
                string valueType = QLanguage.GetPropertyType(isFree ? loopCfg.FreePropType : loopCfg.PaidPropType);
                sb.AppendFormat("[{0}]{1}+{2}[-]", QLanguage.GetLangCustom("Totem_Text_Color_Green"), valueType, valueStr);

                QCommon.CreateAutoTips(sb.ToString(), 3, 1);

                // Marks that combat stats changed, so OnClick_BtnClose requests fresh ones.
                needUpdateInvenss = true;
            }
        }

        public void ShowCongratulation()
        {
            // Masks scene events until OnClick_ChangeLayer clears the mask. The notice text and
            // button label depend on whether the last layer has been reached.
            maskSceneEvent = true;
            _groupNotice.SetActive(true);
            if (_data.IsAtMaxLayer())
            {
                _labelNoticeTxt.text = QLanguage.GetLangCustom("Totem_Notice_All_Clear");
                _labelNoticeBtnTxt.text = QLanguage.GetLangWithSpace("Common_OK");
            }
            else
            {
                _labelNoticeTxt.text = QLanguage.GetLangCustom("Totem_Notice_Layer_Clear");
                _labelNoticeBtnTxt.text = QLanguage.GetLangCustom("Totem_Notice_Btn_Next");
            }
        }

        /// <summary>
        /// Show the hint tip next to the given scene node, with the property and value it grants.
        /// </summary>
        public void ShowUINodeTip(Transform node, Camera cam)
        {
            _sceneNode = node;
            _sceneCamera = cam;
            showNodeTip = true;

            // The next openable node in the current loop decides both which side the tip appears
            // on and whether the free or the paid property is described.
            int showNodeId = _data.GetOpenableNodeId(currentLoop);

            // Node ids above 4 flip the tip to the opposite side; for example, a prefab offset of
            // (30, 20) becomes (-30, -20) for node 5.
            _NodeHintTip.localPosition = showNodeId > 4 ? -_nodeHintTipOffset : _nodeHintTipOffset;

            MagicLoopCfg loopCfg = _data.curLayerCfg[currentLoop];
            string propType = string.Empty;
            string nodeIdStr = string.Empty;

            bool isFree = _data.IsTotemFree(showNodeId);
            if (isFree)
            {
                propType = QLanguage.GetPropertyType(loopCfg.FreePropType);
                nodeIdStr = loopCfg.FreePropValue.ToString();
            }
            else
            {
                propType = QLanguage.GetPropertyType(loopCfg.PaidPropType);
                nodeIdStr = loopCfg.PaidPropValue.ToString();
            }

            _spriteNodeHintFree.enabled = isFree;
            // Only the %1 and %3 placeholders are replaced: %1 with the property type and %3 with
            // the value.
            _labelNodeHint.text = QLanguage.GetLangCustom("Totem_Node_Hint_Tip").Replace(
                "%1", propType).Replace("%3", nodeIdStr);
            TweenAlpha.Begin(_NodeHint.gameObject, SHOW_HIDE_TIME, 1f);
        }

        /// <summary>
        /// Hide the node hint tip.
        /// </summary>
        public void HideUINodeTip()
        {
            showNodeTip = false;
            TweenAlpha.Begin(_NodeHint.gameObject, SHOW_HIDE_TIME, 0f);
        }

        /// <summary>
        /// Runs after the frame's Update calls, so the hint follows the node's latest position. The
        /// node's world position goes through the scene camera to viewport space, z is set to zero,
        /// the UI camera maps it back to world space, and the result is turned into main-panel
        /// local space before nodeTipOffset is added.
        /// </summary>
        void LateUpdate()
        {
            if (showNodeTip)
            {
                // If the node or the camera has been destroyed, Unity's null check is true, and
                // the tip fades out and stops tracking.
                if (_sceneNode == null || _sceneCamera == null)
                {
                    HideUINodeTip();
                }
                else
                {
                    Vector3 pos2d = _sceneCamera.WorldToViewportPoint(_sceneNode.position);
                    pos2d.z = 0f;
                    Vector3 pos3d = _uiCamera.ViewportToWorldPoint(pos2d);
                    _NodeHint.localPosition = _mainPanel.InverseTransformPoint(pos3d) + nodeTipOffset;
                }
            }
        }
        /// <summary>
        /// Passing true disables the UIButton on the upgrade object, and passing false enables it.
        /// </summary>
        public void LockUpgradeButton(bool l)
        {
            _btnUpgrade.GetComponent<UIButton>().isEnabled = !l;
        }
    }
}
