/*
 * Abstract Unity component base that turns engine lifecycle callbacks into empty virtual hooks for
 * subclasses. Awake runs PreInit then RegisterEvent, Start runs PostInit once, and OnDestroy
 * unregisters, calls DoDestroy and removes the lazily built UI_FX child. When
 * UnregisterEventWhenDisable is set, disabling and re-enabling the component also removes and
 * re-adds event registration, with hasRegistered keeping the two calls paired.
 */
using UnityEngine;
using System.Collections;

namespace MELVERIX
{
    [ExportToLuaAttribute]
    public abstract class QBaseController : MonoBehaviour
    {
        private bool hasRegistered = false;
        private bool hasInit = false;
        /// <summary>
        /// Checked at every enable and disable; while false, events stay registered from Awake
        /// until OnDestroy.
        /// </summary>
        protected bool UnregisterEventWhenDisable = false;
        protected void Awake()
        {
            PreInit();
            RegisterEvent();
            hasRegistered = true;
        }

        protected void Start()
        {
            if (!hasInit)
            {
                hasInit = true;
                PostInit();
            }
        }

        public void OnDestroy()
        {
            UnregisterEvent();
            hasRegistered = false;
            DoDestroy();

            // The field is set only through transUiFx, so this runs only if a subclass used that
            // property.
            if (_transUiFx != null)
            {
                Destroy(_transUiFx.gameObject);
            }
        }

        public void OnEnable()
        {
            // On the first enable after Awake, hasRegistered is already true, so a second
            // registration happens only after a disable has unregistered.
            if (!hasRegistered && UnregisterEventWhenDisable)
            {
                RegisterEvent();
                hasRegistered = true;
            }
            DoEnable();
        }

        public void OnDisable()
        {
            if (hasRegistered && UnregisterEventWhenDisable)
            {
                UnregisterEvent();
                hasRegistered = false;
            }
            DoDisable();
        }

        protected virtual void DoEnable()
        {

        }

        protected virtual void DoDisable()
        {

        }

        protected virtual void PreInit()
        {

        }
        protected virtual void PostInit()
        {

        }

        protected virtual void DoDestroy()
        {

        }

        protected virtual void RegisterEvent()
        {

        }

        protected virtual void UnregisterEvent()
        {

        }
        protected virtual void DoSleepUI()
        {

        }

        protected virtual void DoAwakeUI()
        {

        }


        public virtual void PreDestroy()
        {

        }
        public void SleepUI()
        {
            DoSleepUI();
        }
        public void AwakeUI()
        {
            DoAwakeUI();
        }

        Transform _transUiFx;
        protected Transform transUiFx
        {
            get
            {
                if (_transUiFx == null)
                {
                    // Built on first read and parented to this transform.
                    _transUiFx = new GameObject().transform;
                    _transUiFx.name = "UI_FX";
                    _transUiFx.parent = transform;
                }

                return _transUiFx;
            }
        }

        protected void DestroyGameObject(object param)
        {
            // Direct cast: a non-GameObject argument throws InvalidCastException.
            GameObject go = (GameObject)param;
            if(go!=null)
            {
                UnityEngine.Object.Destroy(go);
            }
        }

        protected IEnumerator ResetScrollView(UIScrollView scrollView)
        {
            // Waits for the end of the frame before each reset, so the position is reset in two
            // successive frames.
            yield return new WaitForEndOfFrame();
            scrollView.ResetPosition();
            yield return new WaitForEndOfFrame();
            scrollView.ResetPosition();
        }
    }
}
