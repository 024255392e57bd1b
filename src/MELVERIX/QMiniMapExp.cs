/*
 * Drives the minimap exploration board. Init wires the exploration button, which is found under
 * the parent, and the board's stop button, and it sets the localized texts. RefreshState shows or
 * hides the board only when the game mode's exploring flag differs from the cached _isInExp.
 * Update rewrites the elapsed-time label every frame while exploring. Init runs from PreInit, and
 * RefreshState runs it again if _inited is still false, so RefreshState can safely be called
 * first.
 */
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 小地图探险组件
    /// </summary>
    public class QMiniMapExp : QBaseController
    {
        QMapExploringData _data;
        QGameModeManager gameModeMgr;

        string _sbase;
        UILabel _labelCD;
        UILabel _labelBtn;
        Transform _btnExp;
        Transform _btnStop;
        TweenAlpha _ta;
        TweenPosition _tp;
        /// <summary>
        /// This caches the last state applied to the board and starts false, so the board toggles
        /// only when the mode changes.
        /// </summary>
        bool _isInExp = false;
        bool _inited = false;

        protected override void PreInit()
        {
            gameModeMgr = QGameModeManager.Instance;
            _data = QMapExploringData.Instance;

            Init();
        }

        void Init()
        {
            Transform parent = this.transform;
            //探险按钮
            _btnExp = parent.parent.Find("Btn_" + 210041);
            // If the Btn_210041 sibling is absent, both the click wiring and the icon tint in
            // RefreshState are skipped.
            if (_btnExp != null)
            {
                UIEventListener.Get(_btnExp.gameObject).onClick = OnClick_Exploration;
            }

            //面板
            Transform board = parent.Find("Board");
            _ta = board.GetComponent<TweenAlpha>();
            _tp = board.GetComponent<TweenPosition>();

            //倒计时
            _labelCD = board.Find("LabelCD").GetComponent<UILabel>();

            //按钮-停止
            _btnStop = board.Find("BtnStop");
            _labelBtn = _btnStop.Find("Label").GetComponent<UILabel>();
            // The stop button cancels the exploration through the exploration data.
            _labelBtn.text = QLanguage.GetLangWithSpace("UI_EquipmentStrength_Btn_Stop");
            UIEventListener.Get(_btnStop.gameObject).onClick = OnClick_CancelExp;

            //倒计时文本
            _sbase = QLanguage.GetLangCustom("MapExploration_UI_Label_Time");

            //标题
            var labelTitle = board.Find("LabelTitle").GetComponent<UILabel>();
            labelTitle.text = QLanguage.GetLangCustom("MapExplore_Title");

            // This is set last, so if any lookup above throws, _inited stays false and
            // RefreshState tries Init again.
            _inited = true;
        }

        void OnClick_CancelExp(GameObject go)
        {
            _data.RequestCancelMapExploration();
        }

        void OnClick_Exploration(GameObject go)
        {
            QGameModeManager.Instance.OpenUI(FunctionId.EXPLORE);
        }

        /// <summary>
        /// 探险状态变了，面板显示/隐藏
        /// </summary>
        public void RefreshState()
        {
            if( !_inited )
            {
                Init();
            }

            var cond = true;
            if (_btnExp != null)
            {
                var s = _btnExp.Find("Icon").GetComponent<UISprite>();
                s.color = cond ? Color.white : Color.black;

                var bs = _btnExp.GetComponent<UIButtonScale>();
                bs.enabled = cond;
            }

            // Example: the cache is false and the mode is now exploring, so _isInExp flips to true
            // and the board is shown; repeated calls in the same mode change nothing.
            if(_isInExp != QGameModeManager.Instance.IsInExploringMode )
            {
                _isInExp = !_isInExp;
                ShowMiniBoard(_isInExp);
            }
        }

        void ShowMiniBoard(bool show)
        {
            transform.gameObject.SetActive(show);
            // Both board tweens play forward when showing and in reverse when hiding.
            if (show)
            {
                _ta.PlayForward();
                _tp.PlayForward();
            }
            else
            {
                _ta.PlayReverse();
                _tp.PlayReverse();
            }
        }

        void Update()
        {
            if( gameModeMgr.IsInExploringMode )
            {
                var data = _data.ExplorationData;
                // Elapsed time is the current unscaled time minus the start time, rounded up. For
                // example, a start of 100.2 and a time of 165.0 give 64.8, which becomes 65
                // seconds, formatted and appended to the localized prefix.
                _labelCD.text = _sbase + QCommon.Sec2TimeString(Mathf.CeilToInt(Time.unscaledTime - data.startTime));
            }
        }
    }
}
