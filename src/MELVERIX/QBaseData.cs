/*
 * Abstract base whose constructor runs Init, which registers message handlers before calling
 * DoInit; subclasses override these empty hooks and Cleanup.
 */
using UnityEngine;


namespace MELVERIX
{
    public abstract class QBaseData
    {
        public QBaseData()
        {
            Init();
        }

        public void Init()
        {
            RegisterMsgHandler();
            DoInit();
        }

        protected virtual void RegisterMsgHandler()
        {
        }

        protected virtual void UnregisterMsgHandler()
        {
        }

        protected virtual void DoInit()
        {
        }

        public virtual void Cleanup()
        {
        }
    }
}
