/*
 * Keeps two queues of notice strings and opens a matching UI panel when a push-notice event
 * arrives. Each handler appends the event parameter's string form to its queue, then creates its
 * panel only if none is found by name. ChangScenePlayNotice calls the handlers with null to reopen
 * panels for non-empty queues. The lists exist only after DoInit, and Destroy unregisters the
 * handlers before the shared instance is dropped.
 */
using System.Collections.Generic;

using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLuaAttribute]
    public class QAdTipsAutoData : QBaseData
    {
        /// <summary>
        /// Created lazily by Instance and set back to null by Destroy, so the next Instance access
        /// builds a new object.
        /// </summary>
        static QAdTipsAutoData instance;
        [ExportToLuaAttribute]
        public List<string> queueNotice;
        [ExportToLuaAttribute]
        public List<string> queueNoticeFly;

        public QAdTipsAutoData()
        {

        }

        [ExportToLuaAttribute]
        public static QAdTipsAutoData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QAdTipsAutoData();
                }
                return instance;
            }
        }

        protected override void DoInit()
        {   
            queueNotice = new List<string>();
            queueNoticeFly = new List<string>();
        }

        public override void Cleanup()
        {
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                // Unregistering before the reference is dropped stops the event center from
                // calling handlers on the discarded object.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.eGameEvent_Show_PushNotice, OnReceivePushNotice_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.eGameEvent_Show_PushNotice_Fly, OnReceivePushNoticeFly_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.eGameEvent_Show_PushNotice, OnReceivePushNotice_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.eGameEvent_Show_PushNotice_Fly, OnReceivePushNoticeFly_Handler);
        }

       public void ChangScenePlayNotice()
        {
            // A null parameter queues nothing, so each call only creates a panel that is not
            // already open. The fly panel is handled first.
            if(queueNoticeFly.Count>0)
            {
                OnReceivePushNoticeFly_Handler(null);
            }
            if (queueNotice.Count > 0)
            {
                OnReceivePushNotice_Handler(null);
            }
        }

       private void OnReceivePushNoticeFly_Handler(object param)
        {
            // The panel is looked up before the add, so when it already exists the new string is
            // only queued.
            QUIManager.UI_Instance NoticeUi = QUIManager.Instance.GetUIByName("UI_AdTipsAutoFly");
           
            if (param != null)
            {
                queueNoticeFly.Add(param.ToString());
            }
            if (NoticeUi == null)
            {
                QUIManager.Instance.CreateUI("UI_AdTipsAutoFly");
            }
            
        }  	
       /// <summary>
       /// Same steps as the fly handler, for queueNotice and the "UI_AdBelowTipsAuto" panel.
       /// </summary>
       private void OnReceivePushNotice_Handler(object param)
       {
           QUIManager.UI_Instance NoticeUi = QUIManager.Instance.GetUIByName("UI_AdBelowTipsAuto");

           if (param != null)
           {
               queueNotice.Add(param.ToString());
           }
           if (NoticeUi == null)
           {
               QUIManager.Instance.CreateUI("UI_AdBelowTipsAuto");
           }

       }
    }
}
