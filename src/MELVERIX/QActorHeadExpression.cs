/*
 * Runs one timed expression effect on a head anchor. Start replaces any running effect with one
 * built from a config entry and sets a countdown. Update, called each frame, scales the effect in,
 * holds it, then scales it out. End releases the effect and fires the finish callback. Callers can
 * poll isAlive, which reads the countdown and the effect handle, to learn when the instance is
 * free to reuse.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QActorHeadExpression
    {
        private Transform tBasic;
        private ExpressionBigCfg _cfg;
        private QFxManager.FxInfo _fxBigEmo;
        private float _bigEmoLifeTime;
        /// <summary>
        /// Starts at the config time plus one tween at each end; where it sits relative to the
        /// tween and life lengths picks the phase in Update.
        /// </summary>
        private float _bigEmoCountDown;
        private float _bigEmoTweenTime = 0.2f;
        private float _bigEmoScale = 1f;
        public int playerID;
        private BigExpressionCallBack _onFinish;

        public bool isAlive
        {
            get { return _bigEmoCountDown > 0f || _fxBigEmo != null; }
        }

        public void Start(int cfgID, Transform parent, Vector3 offset, float scale, float tweenTime, BigExpressionCallBack onFinish)
        {
            // Releasing first lets Start be called on a live instance without leaving the previous
            // effect behind.
            RecycleFx(ref _fxBigEmo);
            _bigEmoLifeTime = 0;
            _bigEmoCountDown = 0;
            tBasic = parent;
            _bigEmoTweenTime = tweenTime;
            _bigEmoScale = scale;
            _cfg = CfgManager.GetConfigById<ExpressionBigCfg>(cfgID);
            _onFinish = onFinish;
            if (_cfg != null)
            {
                _fxBigEmo = QFxManager.Instance.CreateFx(_cfg.Effect, QFxType.BasicFX, tBasic, Vector3.zero, Quaternion.identity);
                if (_fxBigEmo != null && _fxBigEmo.fxObject != null)
                {
                    var transform = _fxBigEmo.fxObject.transform;
                    transform.name = "BigEmo";
                    transform.localScale = Vector3.one * _bigEmoScale;
                    transform.localPosition = offset;
                    QCommon.ChangeParticleRenderQueue(transform, 2700);
                    _bigEmoLifeTime = _cfg.Time;
                    // With a config time of 2 and a tween of 0.15 the countdown starts at 2.3: the
                    // effect grows for 0.15, holds for 2 and shrinks for 0.15. If the config or
                    // effect object is missing, the countdown stays 0.
                    _bigEmoCountDown = _bigEmoLifeTime + 2f * _bigEmoTweenTime;
                }
            }
        }

        //从外部强制打断，例如被别人骂
        public void End()
        {
            // The callback is cleared after it runs, so it fires at most once per Start.
            if (isAlive)
            {
                RecycleFx(ref _fxBigEmo);
                _bigEmoLifeTime = 0;
                _bigEmoCountDown = 0;

                if (_onFinish != null)
                {
                    _onFinish();
                    _onFinish = null;
                }
            }
        }

        public void Update(float deltaTime)
        {
            if (isAlive)
            {
                _bigEmoCountDown -= deltaTime;

                // Grow phase: d falls from 1 to 0, and the reversed lerp from full scale to 0
                // therefore grows the effect; at a countdown of 2.225 in the example above, d is
                // 0.5 and the scale is half.
                if (_bigEmoCountDown > _bigEmoTweenTime + _bigEmoLifeTime)
                {
                    TweenScale((_bigEmoCountDown - _bigEmoTweenTime - _bigEmoLifeTime) / _bigEmoTweenTime, true);
                }
                else if (_bigEmoCountDown < 0)
                {
                    End();
                }
                else if (_bigEmoCountDown < _bigEmoTweenTime)
                {
                    // Shrink phase: d falls toward 0 with the countdown, so the scale does too.
                    TweenScale(_bigEmoCountDown / _bigEmoTweenTime, false);
                }
                else
                {
                    //还在显示阶段，不需要缩小
                    TweenScale(1f, false);
                }
            }
        }

        //相对移动，当表情多个的时候，把旧的向后顶
        public void MovePositionRelatively(Vector3 v)
        {
            if (_fxBigEmo != null && _fxBigEmo.fxObject != null)
            {
                _fxBigEmo.fxObject.transform.localPosition += v;
            }
        }

        /// <summary>
        /// Takes the field by reference so the handle is nulled after release, which isAlive relies
        /// on.
        /// </summary>
        private void RecycleFx(ref QFxManager.FxInfo fx)
        {
            if (fx != null)
            {
                QFxManager.Instance.ReleaseFx(fx);
                fx = null;
            }
        }

        private void TweenScale(float d, bool revers)
        {
            if (_fxBigEmo != null && _fxBigEmo.fxObject != null)
            {
                var transform = _fxBigEmo.fxObject.transform;
                var from = revers ? _bigEmoScale : 0f;
                var to = revers ? 0f : _bigEmoScale;
                // Mathf.Lerp clamps d to 0..1, so a countdown slightly past a phase edge cannot
                // push the scale out of range.
                transform.localScale = Vector3.one * Mathf.Lerp(from, to, d);
            }
        }

        public delegate void BigExpressionCallBack();
    }
}
