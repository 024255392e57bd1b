/*
 * Queues pushed notifications by category as they arrive through QEventCenter events, and shows
 * them one at a time from FixedUpdate. An item is taken only while the game is in play and not
 * loading, no earlier item is awaiting acknowledgement, and its category bit has been set through
 * AddCheckType. Taking an item sets a waiting flag that only a handle-finish or clear event
 * resets, so the UI side must send one of those before the next item can be shown. Init registers
 * the three handlers, and the static Destroy unregisters them and drops the singleton.
 */
using System.Collections.Generic;

namespace MELVERIX
{
    public class QCachedEventManager
    {
        private static QCachedEventManager instance;
        public static QCachedEventManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new QCachedEventManager();
                return instance;
            }
        }

        private Dictionary<QCachedEventType, List<QCachedEventParam>> pushEventDic = new Dictionary<QCachedEventType, List<QCachedEventParam>>();
        /// <summary>
        /// Bit mask of enabled QCachedEventType values; while it is zero, FixedUpdate does nothing.
        /// </summary>
        private int checkType;
        private const int START_INDEX = 0;
        private bool isWaitingForEventHandle;

        #region For framework

        public void Init()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PUSH_ADD_EVENT, AddPushEvent_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PUSH_CLEAR_EVENT, ClearPushEvent_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PUSH_EVENT_HANDLE_FINISH, PushEventHandleFinish_Handler);
        }

        private void UnregisterMsgHandler()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PUSH_ADD_EVENT, AddPushEvent_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PUSH_CLEAR_EVENT, ClearPushEvent_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PUSH_EVENT_HANDLE_FINISH, PushEventHandleFinish_Handler);
        }

        public void Cleanup()
        {
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        #endregion


        public void AddCheckType(QCachedEventType type)
        {
            // If type is 4 and checkType is 1, checkType becomes 5, and adding 4 again leaves it
            // at 5.
            checkType |= (int)type;
        }

        public void RemoveCheckType(QCachedEventType type)
        {
            checkType &= ~(int)type;
        }

        void AddPushEvent_Handler(object param)
        {
            // The cast throws if param is not a QCachedEventParam; items of one type keep their
            // arrival order.
            QCachedEventParam pushEvent = (QCachedEventParam)param;
            if (pushEventDic.ContainsKey(pushEvent.type))
            {
                pushEventDic[pushEvent.type].Add(pushEvent);
            }
            else
            {
                pushEventDic.Add(pushEvent.type, new List<QCachedEventParam> { pushEvent });
            }
        }

        void ClearPushEvent_Handler(object param)
        {
            // The clear event carries the type as a boxed int, and clearing also releases the
            // wait.
            QCachedEventType type = (QCachedEventType)((int)param);
            if (pushEventDic.ContainsKey(type))
            {
                pushEventDic[type].Clear();
            }
            isWaitingForEventHandle = false;
        }

        void PushEventHandleFinish_Handler(object param)
        {
            isWaitingForEventHandle = false;
        }

        void HandlePushEvent()
        {
            // Only the first key that has queued items and an enabled bit is handled, so each call
            // shows at most one item.
            foreach (QCachedEventType type in pushEventDic.Keys)
            {
                if (pushEventDic[type].Count > 0 && ((checkType & (int)type) != 0))
                {
                    isWaitingForEventHandle = true;
                    QCachedEventParam eventParam = pushEventDic[type][START_INDEX];
                    switch (type)
                    {
                        case QCachedEventType.REACH_ACHIEVEMENT:
                            QUIManager.Instance.CreateUI("UI_AchievementComplete");
                            QEventCenter.Instance.SendEvent(QEventType.EVENT_PUSH_EVENT_HANDLE, eventParam);
                            break;
                        case QCachedEventType.REACH_TITLE:
                            int titleId = (int)eventParam.data["id"];
                            // When CheckIsMarryTitle is true, no UI_GetTitle window opens, but the
                            // handle event is still sent.
                            if (!QYGlobalData.Instance.CheckIsMarryTitle(titleId))
                            {
                                QUIManager.Instance.CreateUI("UI_GetTitle");
                            }
                            QEventCenter.Instance.SendEvent(QEventType.EVENT_PUSH_EVENT_HANDLE, eventParam);
                            break;
                    }
                    // Removes the dispatched head item, so each queue is served first in first
                    // out.
                    pushEventDic[type].RemoveAt(START_INDEX);
                    break;
                }
            }
        }

        public void FixedUpdate()
        {
            // A zero checkType skips the scan entirely.
            if (QGameManager.Instance.GameState == QGameState.IN_GAME && (QYGlobalData.Instance.IsInLoading == false) && !isWaitingForEventHandle && checkType != 0)
            {
                HandlePushEvent();
            }
        }
    }
}
