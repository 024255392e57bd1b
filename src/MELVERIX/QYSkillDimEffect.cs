/*
 * Dims the screen with a camera-attached mask quad while lifting chosen objects above it by
 * raising their materials' render queues. Callers stage objects with PreAddObject, then DoEffect
 * moves them into the highlight list and starts two countdowns that Update decrements each frame.
 * When the delay runs out the mask fades to 0.8 over 0.25 s and highlights are raised; once the
 * duration passes it fades back to 0, and 0.75 s later queues are restored and the component
 * disables itself. StopEffect cuts this short and clears the mask at once.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QYSkillDimEffect : QBaseController
    {
        /// <summary>
        /// Seconds for a dim fade; UpdateDim lerps across this span.
        /// </summary>
        private const float fadeTime = 0.25f;
        private const float coverness = 0.8f;

        private Transform _transform;
        /// <summary>
        /// Objects currently highlighted; _preCObjects holds staged ones until DoEffect moves them
        /// here.
        /// </summary>
        private readonly List<Transform> _HLObjects = new List<Transform>();
        private readonly List<Transform> _preCObjects = new List<Transform>();
        private float startTime;
        private float endTime;
        private bool effectActived;

        private Material _maskMat;
        private float _dimTime = 0.0f;
        private float _startValue = 0.0f;
        private float _endValue = 0.0f;
        private bool _dimStarted = false;

        protected override void PreInit()
        {
            _transform = transform;

            // The quad is placed 2 units in front of the main camera so it covers the view.
            _transform.parent = Camera.main.transform;
            _transform.localPosition = new Vector3(0, 0, 2);
            _transform.localRotation = Quaternion.identity;

            var mf = _transform.GetComponent<MeshRenderer>();
            _maskMat = mf.material;
            // Highlighted materials get their shader queue plus 2000, e.g. a shader at 2000
            // becomes 4000, drawn after this 3999 mask.
            _maskMat.renderQueue = 3999;
            // Update stays off until DoEffect, so countdowns only run during an effect.
            enabled = false;
        }

        protected override void DoDestroy()
        {
        }

        public void PreAddObject(List<Transform> list)
        {
            _preCObjects.Clear();
            foreach (var v in list)
            {
                if (v != null && !_preCObjects.Contains(v))
                {
                    _preCObjects.Add(v);
                }
            }
        }

        public void AddObject(Transform t)
        {
            if (t != null && !_HLObjects.Contains(t))
            {
                _HLObjects.Add(t);
                // Objects added while the effect is already active are raised immediately so they
                // match the rest.
                if (effectActived)
                {
                    ChangeQueue(t, 2000);
                }
            }
        }

        private void ClearAll()
        {
            if (effectActived)
            {
                DeactiveEffect();
            }
            _HLObjects.Clear();
        }

        public void DoEffect(float delay, float duration)
        {
            ClearAll();
            foreach (var v in _preCObjects)
            {
                AddObject(v);
            }
            _preCObjects.Clear();
            // Example: delay 1, duration 2 activates after 1 s, begins fading out at 3 s and
            // finishes at 3.75 s.
            startTime = delay;
            endTime = duration + delay;
            enabled = true;
        }

        public void StopEffect()
        {
            ClearAll();
            _dimStarted = false;
            _maskMat.SetFloat("_DimFactor", 0);
            enabled = false;
        }

        void ActiveEffect()
        {
            effectActived = true;
            ScreenDim(coverness);
            foreach (var v in _HLObjects)
            {
                ChangeQueue(v, 2000);
            }
        }

        void DeactiveEffect()
        {
            effectActived = false;
            for (int i = 0; i < _HLObjects.Count; ++i)
            {
                if (_HLObjects[i] != null)
                {
                    ChangeQueue(_HLObjects[i], -1);
                }
            }
        }

        private void ChangeQueue(Transform t, int q)
        {
            // Transforms with no children are skipped entirely, even if they have their own
            // renderer.
            if (t == null || t.childCount <= 0)
            {
                return;
            }
            var renderers = t.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; ++i)
            {
                var materials = renderers[i].materials;
                foreach (Material m in materials)
                {
                    if (q > 0)
                    {
                        m.renderQueue = m.shader.renderQueue + q;
                    }
                    else
                    {
                        // A queue of -1 makes each material fall back to its shader's queue,
                        // undoing the raise.
                        m.renderQueue = -1;
                    }
                }
                // The edited array is assigned back so the renderer uses the changed materials.
                renderers[i].materials = materials;
            }
        }

        #region ScreenDimming

        private void ScreenDim(float cover)
        {
            // Fades start from the current factor, so a fade-out begins wherever the fade-in
            // reached.
            _startValue = _maskMat.GetFloat("_DimFactor");
            _endValue = cover;
            _dimStarted = true;
            _dimTime = 0;
        }

        private void UpdateDim()
        {
            if (_dimStarted)
            {
                _dimTime += Time.deltaTime;
                if (_dimTime < fadeTime)
                {
                    // Example: 0.1 s into a 0 to 0.8 fade gives 0.4 of the way, a factor of 0.32.
                    _maskMat.SetFloat("_DimFactor", Mathf.Lerp(_startValue, _endValue, _dimTime / fadeTime));
                }
                else
                {
                    _maskMat.SetFloat("_DimFactor", _endValue);
                    _dimStarted = false;
                }
            }
        }

        #endregion

        void Update()
        {
            startTime -= Time.deltaTime;
            endTime -= Time.deltaTime;
            if (!effectActived && startTime <= 0)
            {
                ActiveEffect();
            }
            UpdateDim();
            if (effectActived)
            {
                if (endTime <= 0)
                {
                    ScreenDim(0);
                }
                // The extra 0.75 s gives the fade-out time to finish before objects drop back
                // behind the mask.
                if (endTime <= -0.75f)
                {
                    DeactiveEffect();
                    enabled = false;
                }
            }
        }
    }
}
