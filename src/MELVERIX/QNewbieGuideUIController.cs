/*
 * Drives an NGUI overlay that guides the player step by step. For a step config it finds the
 * target UI, then places a highlight effect, an optional four-piece click mask, a dialogue box and
 * a figure, using position strings relative to that UI's root. Task mode reads the current step
 * from QNewbieGuideData and advances it on qualifying clicks or when the target UI is covered.
 * First-combat mode draws a saved detail config and, on a qualifying click, sends a confirm-touch
 * event and removes its own UI. PreInit must run first because it caches every child transform,
 * and _lastShownDetailID decides when the visuals are rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QNewbieGuideUIController : QBaseController
    {
        /// <summary>
        /// Static, so the sound ID is shared across controller instances; a new step sound stops
        /// the previous one only when this value is positive.
        /// </summary>
        private static int lastPlayedSoundID = 0;
        private UIRoot _root;
        private Transform _tDesc;
        private Transform _tFigure;
        private Transform _tFx;
        private Transform _tPanel;
        private UILabel _labelDesc;
        private UISprite _spriteDescBG;
        private Transform _tDescNextBG;

        private GameObject _perfabHL01;
        private GameObject _perfabHL02;

        private GameObject _eventMask;
        private Transform _maskGroup;
        /// <summary>
        /// Four edge pieces of the mask, in the order left, top, right, bottom; LateSetupMask
        /// positions them around the highlight rect and reads their screen positions back.
        /// </summary>
        private Transform[] _maskGroupSP = new Transform[4];

        /// <summary>
        /// Holds every highlight sprite and effect object created for the current step;
        /// ClearTmpObject destroys them before the next step is drawn and on destroy.
        /// </summary>
        private List<GameObject> _tmpObjectList = new List<GameObject>();

        private QNewbieGuideData _data;
        /// <summary>
        /// Target UI of the current step, reused while consecutive steps name the same UI.
        /// </summary>
        private QUIManager.UI_Instance _targetUI;

        private Camera _camera;
        private Camera _targetCamera;

        private bool _shown;
        private bool _inited;
        private bool IsTaskGuide;

        /// <summary>
        /// Effective clear type after SecureClearType: 1 means the step is cleared by a click, 2
        /// means it is cleared when another UI covers the target.
        /// </summary>
        private int _clearType;
        private int ClearType_Clicked { get { return 1; } }
        private int ClearType_UI { get { return 2; } }

        /// <summary>
        /// TrueLogic values: 0 activates the full EventMask object, 1 shows neither mask, 2 enables
        /// the mask group around the highlight rect and limits accepted clicks to inside it.
        /// </summary>
        private int TrueLogic_No { get { return 0; } }
        private int TrueLogic_Yes { get { return 1; } }
        private int TrueLogic_Masked { get { return 2; } }

        /// <summary>
        /// -1 means nothing is drawn; HasContent checks this, and a changed step ID is what makes
        /// _ShowContent rebuild effects, mask, dialogue and figure.
        /// </summary>
        private int _lastShownDetailID = -1;
        /// <summary>
        /// Screen-space edges of the mask hole as (left x, top y, right x, bottom y), filled by
        /// LateSetupMask and tested against the last click position.
        /// </summary>
        private Vector4 _worldMaskBound = Vector4.zero;

        /// <summary>
        /// Finds the panel children by fixed paths. The two highlight sprites are kept inactive as
        /// templates that LateSetupFX clones. Task-guide mode is the default until
        /// ShowFirstCombatContent switches it off. The click handler is subscribed here and removed
        /// in DoDestroy, while the resize handler uses the RegisterEvent/UnregisterEvent pair.
        /// </summary>
        protected override void PreInit()
        {
            _data = QNewbieGuideData.Instance;
            _tPanel = transform.Find("Root/Panel");
            _root = transform.Find("Root").GetComponent<UIRoot>();
            _tDesc = _tPanel.Find("Desc");
            _tFigure = _tPanel.Find("Figure");
            _tFx = _tPanel.Find("Fx");
            _labelDesc = _tDesc.Find("LabelDesc").GetComponent<UILabel>();
            _spriteDescBG = _tDesc.Find("BG").GetComponent<UISprite>();
            _tDescNextBG = _tDesc.Find("LabelNextBG");

            _perfabHL01 = _tFx.Find("SpriteHL01").gameObject;
            _perfabHL01.SetActive(false);
            _perfabHL02 = _tFx.Find("SpriteHL02").gameObject;
            _perfabHL02.SetActive(false);

            _maskGroup = _tPanel.Find("MaskGroup");
            _maskGroupSP[0] = _maskGroup.Find("EventMask_L");
            _maskGroupSP[1] = _maskGroup.Find("EventMask_T");
            _maskGroupSP[2] = _maskGroup.Find("EventMask_R");
            _maskGroupSP[3] = _maskGroup.Find("EventMask_B");

            _eventMask = _tPanel.Find("EventMask").gameObject;

            _camera = transform.Find("Root/Camera").camera;

            IsTaskGuide = true;
            _inited = true;

            var l = _tDescNextBG.Find("LabelNext").GetComponent<UILabel>();
            l.text = QLanguage.GetLangCustom("Common_NextTips");

            UICamera.onClick += OnClickEvent;
        }

        /// <summary>
        /// The effect root and mask group are destroyed explicitly because in first-combat mode
        /// ShowFx re-parents them under the target control, outside this object's hierarchy.
        /// </summary>
        protected override void DoDestroy()
        {
            ClearTmpObject();
            if (_tFx != null)
            {
                GameObject.Destroy(_tFx.gameObject);
            }
            if (_maskGroup != null)
            {
                GameObject.Destroy(_maskGroup.gameObject);
            }
            UICamera.onClick -= OnClickEvent;
        }

        protected override void RegisterEvent()
        {
            UICamera.onScreenResize += ScreenSizeChanged;
        }

        protected override void UnregisterEvent()
        {
            UICamera.onScreenResize -= ScreenSizeChanged;    
        }

        /// <summary>
        /// Called with the name of a UI that changed. The guide's own UI, the connecting screen and
        /// auto tips are ignored, as is any UI not on top of the stack. When the target UI is back
        /// on top, hidden content is shown again. When another UI covers it, the content is hidden,
        /// and a UI-cleared task step at or past its guide's step count advances the guide.
        /// </summary>
        public void InformUIChanged(string uiName)
        {
            if (!_inited) return;
            if (uiName == "UI_NewbieGuide"
                || uiName == "UI_Connecting"
                || uiName == "UI_CommonTipsAutoFly"
                || uiName == "UI_CommonTipsAuto")
                return;
            // Only the UI now on top of the stack decides whether the guide content is visible.
            if (!QUIManager.Instance.IsUIStackTop(uiName)) return;

            NewbieGuideDetailCfg step = _data.GetCurrentGuideDetail();
            if (step != null && _targetUI != null)
            {
                if (uiName == _targetUI.uiName)
                {
                    if (HasContent() && !_shown) UnHideContent();
                }
                else
                {
                    if (HasContent() && _shown)
                    {
                        HideContent();
                        if (IsTaskGuide && step.ClearType == ClearType_UI)
                        {
                            // Example: with Steps = 3, a UI-cleared step numbered 3 advances the
                            // guide when covered, while step 2 is only hidden.
                            NewbieGuideCfg guideCfg = _data.GetCurrentGuide();
                            if (step.Step >= guideCfg.Steps)
                            {
                                _data.ForceForward();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Task-mode entry point; a missing config is only logged and nothing is drawn.
        /// </summary>
        public void ShowContent()
        {
            NewbieGuideDetailCfg step = _data.GetCurrentGuideDetail();
            if (step != null)
            {
                _ShowContent(step);
            }
            else
            {
                Debug.LogError("newGuide : Cfg not found! " + _data._curStep);
            }
        }

        /// <summary>
        /// Hides the panel and forgets the drawn step, so the next show rebuilds everything even
        /// for the same step ID.
        /// </summary>
        public void DropContent()
        {
            HideContent();
            _lastShownDetailID = -1;
        }

        /// <summary>
        /// Detail config last passed to ShowFirstCombatContent; ScreenSizeChanged redraws it and
        /// CheckFirstCombatTouch reads its TrueLogic.
        /// </summary>
        NewbieGuideDetailCfg savedNewbieGuideDetailCfg;
        /// <summary>
        /// Unhides the panel and plays the step sound on every call, but rebuilds visuals only when
        /// the step ID differs from the last one drawn. A null step skips the current guide.
        /// </summary>
        private void _ShowContent(NewbieGuideDetailCfg step)
        {
            NewbieGuideDetailCfg detailCfg = step;
            if (detailCfg != null)
            {
                UnHideContent();
                PlaySoundFX(detailCfg);

                // Same ID as last time means the existing effects and layout are kept as they are.
                if (detailCfg.Id != _lastShownDetailID)
                {
                    _lastShownDetailID = detailCfg.Id;
                    // Old highlight objects are destroyed before new ones are created, so effects
                    // from different steps never stack.
                    ClearTmpObject();

                    // Looks up the target UI only when the cached one is gone or names a different
                    // UI.
                    if (IsTargetUIMissing() || _targetUI.uiName != detailCfg.TargetUI)
                    {
                        QUIManager.UI_Instance ui = QUIManager.Instance.GetUIByName(detailCfg.TargetUI);
                        if (ui != null)
                        {
                            _targetUI = ui;
                        }
                        else
                        {
                            Debug.LogError("newGuide : UI not found! " + detailCfg.TargetUI);
                        }
                    }

                    // If the lookup failed or the UI's root object is gone, the whole guide is
                    // skipped instead of drawn against nothing.
                    if (IsTargetUIMissing())
                    {
                        Debug.LogError("newGuide Skipped because of UI missing! " + detailCfg.TargetUI);
                        _data.SkipGuide();
                        return;
                    }

                    Transform root = _targetUI.objRoot.transform;
                    Transform uic = null;
                    _targetCamera = _targetUI.camera;
                    // uic stays null when no path is given, so ShowFx has no collider to use and
                    // relies on Highlight and anchor values.
                    if (!string.IsNullOrEmpty(detailCfg.TargetUiPath))
                    {
                        uic = root.Find(detailCfg.TargetUiPath);
                    }
						
                    // Mask objects are set from TrueLogic here; ShowFx sets the mask group again
                    // and turns it off if the FX position fails to parse.
                    _eventMask.SetActive(detailCfg.TrueLogic == TrueLogic_No);
                    _maskGroup.gameObject.SetActive(detailCfg.TrueLogic == TrueLogic_Masked);
                    // Must run before ShowDesc, which reads _clearType to decide whether the
                    // next-tips label appears.
                    SecureClearType(detailCfg);

                    ShowFx(detailCfg, root, uic);
                    ShowDesc(detailCfg, root);
                    ShowFigure(detailCfg, root);
                }
            }
            else
            {
                _data.SkipGuide();
            }      
        }

        /// <summary>
        /// Builds a highlight rect (centre x, centre y, width, height) in layers: the target's
        /// BoxCollider when the anchor is 0, then a Highlight string that replaces it, then for
        /// non-zero anchors an offset by anchor position plus diff and a scale by diff[2] and
        /// diff[3]. Example: anchor 5, diff (10, -20, 2, 1) and Highlight "0,0,100,50" give rect
        /// (10, -20, 200, 50).
        /// </summary>
        private void ShowFx(NewbieGuideDetailCfg detail, Transform root, Transform uic)
        {
            float[] diff;
            Transform point;
            int anker;
            if (ParseGuidePointString(detail.FxPosition, root, out point, out anker, out diff))
            {
                Vector4 rect = Vector4.zero;
                // use default collider
                if (anker == 0 && uic != null)
                {
                    // In first-combat mode the effect root and mask group are re-parented under
                    // the target control and passed to LocalNormalize; in task mode they stay
                    // under this UI.
                    if (!IsTaskGuide)
                    {
                        _tFx.parent = uic;
                        _tFx.LocalNormalize();
                        _maskGroup.parent = uic;
                        _maskGroup.LocalNormalize();
                    }

                    // Collider centre and size are in the control's local space; without a
                    // collider the rect stays zero unless a Highlight string is set.
                    BoxCollider boxCollider = uic.GetComponent<BoxCollider>();
                    if (boxCollider != null)
                    {
                        rect.x = boxCollider.center.x;
                        rect.y = boxCollider.center.y;
                        rect.z = boxCollider.size.x;
                        rect.w = boxCollider.size.y;
                    }
                }

                // use highlight value
                if (!string.IsNullOrEmpty(detail.Highlight))
                {
                    float[] hihglightValue = new float[4];
                    // Parses from index 0 into four slots; with fewer than four values the
                    // remaining slots stay 0 and the parse still succeeds.
                    if (!TryParseFloatArry(detail.Highlight.Split(','), 0, ref hihglightValue))
                    {
                        Debug.LogError("newGuideDetail : HighLight Position parse Error! " + detail.Highlight);
                    }
                    else
                    {
                        rect.x = hihglightValue[0];
                        rect.y = hihglightValue[1];
                        rect.z = hihglightValue[2];
                        rect.w = hihglightValue[3];
                    }

                }

                // Anchor 0 uses the collider or Highlight rect as is, without diff offsets or
                // scaling.
                if (anker != 0)
                {
                    Vector3 ankorPos = GetAnkorPos(anker, point, root);
                    rect.x += ankorPos.x + diff[0];
                    rect.y += ankorPos.y + diff[1];
                    rect.z *= diff[2];
                    rect.w *= diff[3];
                }

                // Effects and mask are both placed from this same final rect.
                LateSetupFX(detail.FxType, rect);

                if (detail.TrueLogic == TrueLogic_Masked)
                {
                    LateSetupMask(rect);
                    _maskGroup.gameObject.SetActive(true);
                }
                else
                {
                    _maskGroup.gameObject.SetActive(false);
                }

                _tFx.gameObject.SetActive(true);
            }
            else
            {
                _tFx.gameObject.SetActive(false);
                _maskGroup.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Positions the dialogue box at the anchor point plus diff x and y, fills its text from
        /// the language table by step ID, and sizes the background to the label plus 100 by 60
        /// pixels. The next-tips label appears only for click-cleared steps with TrueLogic 0.
        /// </summary>
        private void ShowDesc(NewbieGuideDetailCfg detail, Transform root)
        {
            float[] diff;
            Transform point;
            int anker;
            if (ParseGuidePointString(detail.DialoguePosition, root, out point, out anker, out diff))
            {
                _tDesc.gameObject.SetActive(true);

                Vector3 ankorPos = GetAnkorPos(anker, point, root);
                ankorPos.x += diff[0];
                ankorPos.y += diff[1];
                _tDesc.localPosition = ankorPos;
                _labelDesc.text = QLanguage.GetLang(LangConfig.NEWBIEGUIDEDETAIL_DIALOGUE, detail.Id);
                _spriteDescBG.SetDimensions(_labelDesc.width + 100, _labelDesc.height + 60);
      
                bool showLabelNextBG = _clearType == ClearType_Clicked && detail.TrueLogic == TrueLogic_No;
                _tDescNextBG.gameObject.SetActive(showLabelNextBG);
                if (showLabelNextBG)
                {
                    // Example: a 300 by 40 label gives a 400 by 100 background, so the tips label
                    // goes to (200, -50) in the box's local space.
                    _tDescNextBG.localPosition = new Vector3((_labelDesc.width + 100) / 2, -(_labelDesc.height + 60) / 2, 0);
                }
            }
            else
            {
                _tDesc.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Places the figure like the dialogue box; diff[2] and diff[3] become x and y scale, and a
        /// zero value keeps scale 1 so the figure never collapses, while a negative value mirrors
        /// it.
        /// </summary>
        private void ShowFigure(NewbieGuideDetailCfg detail, Transform root)
        {
            float[] diff;
            Transform point;
            int anker;
            if (ParseGuidePointString(detail.NpcPosition, root, out point, out anker, out diff))
            {
                Vector3 ankorPos = GetAnkorPos(anker, point, root);

                ankorPos.x += diff[0];
                ankorPos.y += diff[1];

                Vector3 scale = Vector3.one;
                if (Mathf.Abs(diff[2]) > float.Epsilon)
                {
                    scale.x = diff[2];
                }
                if (Mathf.Abs(diff[3]) > float.Epsilon)
                {
                    scale.y = diff[3];
                }

                _tFigure.localPosition = ankorPos;
                _tFigure.localScale = scale;
                _tFigure.gameObject.SetActive(true);
            }
            else
            {
                _tFigure.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Content exists from the first drawn step until DropContent resets the ID.
        /// </summary>
        private bool HasContent()
        {
            return _lastShownDetailID != -1;
        }

        private bool IsTargetUIMissing()
        {
            return _targetUI == null || _targetUI.objRoot == null;
        }

        private void ClearTmpObject()
        {
            foreach (GameObject go in _tmpObjectList)
            {
                Destroy(go);
            }
            _tmpObjectList.Clear();
        }

        /// <summary>
        /// TrueLogic 0 forces click clearing and warns when another type is configured; TrueLogic 1
        /// and 2 keep the configured type. Any other TrueLogic leaves the previous step's
        /// _clearType in place.
        /// </summary>
        private void SecureClearType(NewbieGuideDetailCfg detail)
        {
            if (detail.TrueLogic == TrueLogic_No)
            {
                _clearType = ClearType_Clicked;
                if (detail.ClearType != ClearType_Clicked)
                {
                    Debug.LogWarning("NewbieGuide : When true logic is 'no', clear type can't be set as other then 'clicked'. " + detail.Id);
                }
            }
            else if (detail.TrueLogic == TrueLogic_Yes)
            {
                _clearType = detail.ClearType;   
            }
            else if (detail.TrueLogic == TrueLogic_Masked)
            {
                _clearType = detail.ClearType;
            }
        }

        private void UnHideContent()
        {
            _shown = true;
            _tPanel.gameObject.SetActive(true);
        }

        private void HideContent()
        {
            _tPanel.gameObject.SetActive(false);
            _shown = false;
        }

        /// <summary>
        /// Works in the NGUI root's virtual pixels: oneScale is half of activeHeight over screen
        /// height, so the bounds span half the scaled screen on each side of zero. Example:
        /// activeHeight 640 on a 1280x720 screen gives oneScale 0.444, bounds x ±568.9 and y ±320,
        /// and anchor 3 yields (568.9, 320). Without a UIRoot the factor is 0.5.
        /// </summary>
        private Vector3 GetAnkorPos(int id, Transform t, Transform root)
        {
            float oneScale = _root != null ? ((float)_root.activeHeight / (float)Screen.height * 0.5f) : 0.5f;
            Rect bound = new Rect();
            bound.xMin = -Screen.width * oneScale;
            bound.yMin = -Screen.height * oneScale;
            bound.xMax = -bound.xMin;
            bound.yMax = -bound.yMin;

            float xOffset = _camera.pixelWidth * 0.5f;
            float yOffset = _camera.pixelHeight * 0.5f;

            xOffset = bound.width * 0.5f;
            yOffset = bound.height * 0.5f;

            // The bounds are symmetric, so this centre is the origin and every grid case offsets
            // from it.
            Vector3 p = new Vector3((bound.xMin + bound.xMax) * 0.5f, (bound.yMin + bound.yMax) * 0.5f, 0);

            // Ids 1 to 9 form a 3x3 grid read like a keypad, from top-left (1) to bottom-right
            // (9), with 5 at the centre. Id 0 and guide-point ids above 100 use the given
            // transform's position relative to root; any other id falls through to the centre.
            switch (id)
            {
                // uitrans
                case 0:
                    if (t && root)
                    {
                        p = TranslatePosition(t, root);
                    }
                    break;

                case 1:
                    p.x -= xOffset;
                    p.y += yOffset;
                    break;

                case 2:
                    p.y += yOffset;
                    break;

                case 3:
                    p.x += xOffset;
                    p.y += yOffset;
                    break;

                case 4:
                    p.x -= xOffset;
                    break;

                case 5:
                    break;

                case 6:
                    p.x += xOffset;
                    break;

                case 7:
                    p.x -= xOffset;
                    p.y -= yOffset;
                    break;

                case 8:
                    p.y -= yOffset;
                    break;

                case 9:
                    p.x += xOffset;
                    p.y -= yOffset;
                    break;

                default:
                    if (id > 100 && t && root)
                    {
                        p = TranslatePosition(t, root);
                    }
                    break;
            }

            return p;
        }

        /// <summary>
        /// Reads "id,dx,dy,sx,sy": the first field is the anchor id and up to four floats follow
        /// into ia, which keeps (0, 0, 1, 1) for missing fields. Ids above 100 name a child under
        /// GuidePoints on the target root, so "105,0,20" uses GuidePoints/105 shifted 20 up. A
        /// missing point or any unparsable number returns false, and callers then hide their
        /// element.
        /// </summary>
        private bool ParseGuidePointString(string s, Transform root, out Transform pt, out int id, out float[] ia)
        {
            ia = new float[4] { 0, 0, 1, 1 };
            pt = null;
            id = -1;

            string[] sa = s.Split(',');
            if (!TryParseFloatArry(sa, 1, ref ia))
            {
                Debug.LogError("newGuideDetail : Figure Position parse Error! " + s);
                return false;
            }

            if (!int.TryParse(sa[0], out id))
            {
                Debug.LogError("newGuideDetail : Figure Position parse Error! " + s);
                return false;
            }

            if (id > 100)
            {
                pt = GetGuidePoint(id, root);
                if (pt == null)
                {
                    Debug.LogError("newGuideDetail : Guide Point not found! " + s);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills a from sa starting at startIndex, stopping at whichever runs out first; extra
        /// strings are ignored and missing ones leave a unchanged. A failed parse can leave earlier
        /// slots already overwritten.
        /// </summary>
        private bool TryParseFloatArry(string[] sa, int startIndex, ref float[] a)
        {
            for (int i = 0; i < a.Length && i + startIndex < sa.Length; ++i)
            {
                if (!float.TryParse(sa[i + startIndex], out a[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Types 0 and 1 clone a highlight sprite template sized to the rect; types 2 to 5 create a
        /// named effect from QFxManager scaled by the rect's width and height; other types create
        /// nothing. Each created object is recorded in _tmpObjectList.
        /// </summary>
        private void LateSetupFX(int fxType, Vector4 rect)
        {
            rect.z = Mathf.Abs(rect.z);
            rect.w = Mathf.Abs(rect.w);
            if (fxType == 0 || fxType == 1)
            {
                GameObject go = Instantiate(fxType == 0 ? _perfabHL01 : _perfabHL02) as GameObject;
                Transform t = go.transform;
                t.parent = _tFx;
                t.localPosition = new Vector3(rect.x, rect.y);
                // Scale sign follows the sign of the rect centre, so a sprite placed left of or
                // below the origin is mirrored on that axis; the size comes from width and height,
                // made positive above.
                t.localScale = new Vector3(Mathf.Sign(rect.x), Mathf.Sign(rect.y), 1);
                UISprite s = go.GetComponent<UISprite>();
                // A high depth draws the highlight sprite over other widgets in its panel.
                s.depth = 2000;
                s.width = (int)(Mathf.Abs(rect.z));
                s.height = (int)(Mathf.Abs(rect.w));

                _tmpObjectList.Add(go);
                go.SetActive(true);
            }
            else if (fxType >= 2 && fxType <= 5)
            {
                string fxName = string.Empty;
                switch (fxType)
                {
                    case 2:
                        fxName = "8_ui_buzheng";
                        break;
                    case 3:
                        fxName = "8_ui_buzheng02";
                        break;
                    case 4:
                        fxName = "8_ui_buzheng03";
                        break;
                    case 5:
                        fxName = "8_ui_buzheng04";
                        break;
                }

                QFxManager.FxInfo fx = QFxManager.Instance.CreateFx(fxName, (int)QFxType.UICommon, false, 0);
                if (fx != null && fx.fxObject != null)
                {
                    GameObject go = fx.fxObject;
                    Transform t = fx.fxObject.transform;
                    t.parent = _tFx;
                    t.localPosition = new Vector3(rect.x, rect.y);
                    t.localScale = new Vector3(rect.z, rect.w, 0);
                    _tmpObjectList.Add(go);
                    go.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Moves each edge piece to one side of the rect: left and right at centre x minus and plus
        /// half width, top and bottom at centre y plus and minus half height. Example: rect (0, 0,
        /// 200, 100) puts them at x -100 and 100, y 50 and -50. Their world positions then become
        /// screen points through this UI's camera in task mode, or the target UI's camera in
        /// first-combat mode.
        /// </summary>
        private void LateSetupMask(Vector4 rect)
        {
            _maskGroupSP[0].localPosition = new Vector3(rect.x - rect.z * 0.5f, 0);
            _maskGroupSP[1].localPosition = new Vector3(0, rect.y + rect.w * 0.5f);
            _maskGroupSP[2].localPosition = new Vector3(rect.x + rect.z * 0.5f, 0);
            _maskGroupSP[3].localPosition = new Vector3(0, rect.y - rect.w * 0.5f);

            Camera camera = IsTaskGuide ? _camera : _targetCamera;
            _worldMaskBound = new Vector4(
                camera.WorldToScreenPoint(_maskGroupSP[0].position).x,
                camera.WorldToScreenPoint(_maskGroupSP[1].position).y,
                camera.WorldToScreenPoint(_maskGroupSP[2].position).x,
                camera.WorldToScreenPoint(_maskGroupSP[3].position).y
                );
        }

        /// <summary>
        /// Guide points are looked up by numeric child name under a GuidePoints node of the target
        /// UI root.
        /// </summary>
        private Transform GetGuidePoint(int id, Transform uiRoot)
        {
            return uiRoot.Find("GuidePoints/" + id);
        }

        /// <summary>
        /// Converts the control's world position into root-local coordinates, the space in which
        /// anchor positions and rects are built.
        /// </summary>
        private Vector3 TranslatePosition(Transform uic, Transform root)
        {
            if (uic == null || root == null)
            {
                return Vector3.zero;
            }

            return root.InverseTransformPoint(uic.position);
        }

        /// <summary>
        /// Every NGUI click passes through here; task mode may advance the guide, first-combat mode
        /// may confirm the touch.
        /// </summary>
        private void OnClickEvent(GameObject go)
        {
            if (IsTaskGuide)
            {
                TestTouchAction(go);
            }          
            else
            {
                CheckFirstCombatTouch();
            }
        }

        /// <summary>
        /// Acts only while content is shown and the step is click-cleared. For masked steps a click
        /// outside the hole is ignored: in screen pixels with y growing upward, x must lie between
        /// left and right and y between bottom and top. An accepted click hides the panel and
        /// advances the guide whatever object was clicked.
        /// </summary>
        private void TestTouchAction(GameObject go)
        {
            if (_shown)
            {
                NewbieGuideDetailCfg detailCfg = _data.GetCurrentGuideDetail();
                if (detailCfg != null)
                {
                    if (_clearType == ClearType_Clicked)
                    {
                        if (detailCfg.TrueLogic == TrueLogic_Masked)
                        {
                            Vector3 v = (Vector3)UICamera.lastEventPosition;
                            if (_worldMaskBound.x > v.x ||
                                _worldMaskBound.z < v.x ||
                                _worldMaskBound.y < v.y ||
                                _worldMaskBound.w > v.y)
                            {
                                return;
                            }
                        }

                        HideContent();
                        _data.ForceForward();
                    }
                }
            }
        }

        /// <summary>
        /// A resize invalidates every computed position, so the drawn ID is cleared to force a full
        /// rebuild of the current or saved step.
        /// </summary>
        private void ScreenSizeChanged()
        {
            if (IsTaskGuide)
            {
                _lastShownDetailID = -1;
                ShowContent();
            }
            else
            {
                if (savedNewbieGuideDetailCfg != null)
                {
                    _lastShownDetailID = -1;
                    _ShowContent(savedNewbieGuideDetailCfg);
                }
            }
        }

        /// <summary>
        /// A positive ID means a sound from an earlier step may still be playing.
        /// </summary>
        private void StopLastSoundFX() 
        {
            if (lastPlayedSoundID > 0)
            {
                QSoundManager.Instance.StopSfx(lastPlayedSoundID);
                lastPlayedSoundID = 0;
            }
        }

        /// <summary>
        /// Steps with a sound of 0 or less leave any earlier sound playing.
        /// </summary>
        private void PlaySoundFX(NewbieGuideDetailCfg step)
        {
            if (step != null && step.Sound > 0)
            {
                StopLastSoundFX();
                lastPlayedSoundID = step.Sound;
                QSoundManager.Instance.PlaySfx(step.Sound, 1, false, true);
            }
        }

        /// <summary>
        /// Switches click handling and layout into first-combat mode, which nothing here sets back,
        /// then draws the given detail; the config is saved for resizes and clicks.
        /// </summary>
        public void ShowFirstCombatContent(int detail_id)
        {
            IsTaskGuide = false;
            NewbieGuideDetailCfg detail = CfgManager.GetConfigById<NewbieGuideDetailCfg>(detail_id, false);
            savedNewbieGuideDetailCfg = detail;
            _ShowContent(detail);
        }

        /// <summary>
        /// Acts only while a first-combat instance exists; using the same mask-hole test as task
        /// mode, an accepted click sends the confirm-touch event and removes the guide UI.
        /// </summary>
        private void CheckFirstCombatTouch()
        {
            if (QFirstCombat.CombatInstance != null)
            {
                if (savedNewbieGuideDetailCfg.TrueLogic == TrueLogic_Masked)
                {
                    Vector3 v = (Vector3)UICamera.lastEventPosition;
                    if (_worldMaskBound.x > v.x ||
                        _worldMaskBound.z < v.x ||
                        _worldMaskBound.y < v.y ||
                        _worldMaskBound.w > v.y)
                    {
                        return;
                    }
                }
                QEventCenter.Instance.SendEvent(QEventType.eGameEvent_ConfirmTouch, null);
                QUIManager.Instance.RemoveUIByName("UI_NewbieGuide");
            }
        }
    }
}
