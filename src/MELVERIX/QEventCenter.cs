/*
 * Routes integer-keyed events to C# delegates and Lua callbacks, either at once through SendEvent
 * or later through timers. The Register and Unregister methods fill two maps keyed by event type.
 * The timer-sending methods wrap the handlers they find, or one passed in, in pooled TimerEvent
 * objects appended to one of two linked lists. Update drains the general list and UpdateBuffTimer
 * drains the one-shot buff list, each subtracting Unity's frame time on every call. Removals asked
 * for through RemoveTimerEvent or RemoveBuffTimerEvent are only queued, and take effect at the
 * start of the next such call. The center is a lazily created singleton reached through Instance.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace MELVERIX
{
    [ExportToLua]
    public class QEventCenter
    {

        /// <summary>
        /// Pooled record of one scheduled call: the handler, its argument, the countdown and how
        /// many more times it fires.
        /// </summary>
        private sealed class TimerEvent
        {
            public int eventType;
            public HandlerType handlerType;
            public object handler;
            public object param;
            /// <summary>
            /// Seconds left before the next firing; the timer fires once this drops below zero, not
            /// when it reaches zero.
            /// </summary>
            public float leftTime;
            /// <summary>
            /// Firings still to come; -1 repeats until removed, and any value of 1 or less fires
            /// exactly once.
            /// </summary>
            public int leftTimes;
            /// <summary>
            /// Holds the repeat interval rather than a frame time; leftTime is reset to it after
            /// each repeating firing.
            /// </summary>
            public float deltaTime;

            /// <summary>
            /// Drops the handler and param references so a pooled instance does not keep them
            /// alive.
            /// </summary>
            public void Clean()
            {
                handler = null;
                param = null;
            }

            /// <summary>
            /// With isDelay false, leftTime starts at 0, so the first Update subtracts a positive
            /// frame time and fires it on that pass; otherwise the first firing waits _deltaTime
            /// seconds.
            /// </summary>
            public void Reset(int _eventType, HandlerType _handlerType, object _handler, object _param, float _deltaTime, int _times = 1, bool isDelay= true)
            {
                this.eventType = _eventType;
                this.handlerType = _handlerType;
                this.handler = _handler;
                this.param = _param;
                this.leftTime =  isDelay ? _deltaTime : 0;
                this.leftTimes = _times;
                this.deltaTime = _deltaTime;
            }
        };

        public delegate void Event_Handler(object param);
        private enum HandlerType{ Delegate, Action, LuaFunction}

        [ExportToLua] private static QEventCenter instance;

        /// <summary>
        /// One combined multicast delegate per event type; UnregisterEvent removes the key once
        /// Delegate.Remove leaves null.
        /// </summary>
        readonly Dictionary<int, Event_Handler> m_eventHandlerList = new Dictionary<int, Event_Handler>();
        /// <summary>
        /// Timers queued by SendTimerEvent hold these same list objects, so they see callbacks
        /// added or removed after scheduling.
        /// </summary>
        readonly Dictionary<int, List<LuaCallback>> m_eventLuaHandlerList = new Dictionary<int, List<LuaCallback>>();

        /// <summary>
        /// Taken around adds to and removals from listTimerEvent and around the buff-removal drain;
        /// the walks over the lists do not take it.
        /// </summary>
        private object lockTimerEvent = new object();

        readonly LinkedList<TimerEvent> listTimerEvent = new LinkedList<TimerEvent>();
        readonly LinkedList<TimerEvent> listBuffTimerEvent = new LinkedList<TimerEvent>();

        /// <summary>
        /// Nodes queued by RemoveTimerEvent and taken out of listTimerEvent at the start of the
        /// next Update.
        /// </summary>
        readonly ThreadSafeList<LinkedListNode<TimerEvent>> listTimerEventRemove = new ThreadSafeList<LinkedListNode<TimerEvent>>();
        /// <summary>
        /// Nodes queued by RemoveBuffTimerEvent and taken out at the start of the next
        /// UpdateBuffTimer.
        /// </summary>
        readonly ThreadSafeList<LinkedListNode<TimerEvent>> listBuffTimerEventRemove = new ThreadSafeList<LinkedListNode<TimerEvent>>();
        [ExportToLua]
        public static QEventCenter Instance
        {
            get { return instance ?? (instance = new QEventCenter()); }
        }

        /// <summary>
        /// Drops the reference without calling Cleanup, so pending timers of the old instance are
        /// not returned to the pool here; the next Instance access builds an empty center.
        /// </summary>
        public static void Destroy()
        {
            instance = null;
        }

        private QEventCenter()
        {
        }

        public void Update()
        {
            for (int i = 0; i < listTimerEventRemove.Count; ++i)
            {
                lock(lockTimerEvent)
                {
                    // Removes the first node holding the same TimerEvent rather than the queued
                    // node itself; LinkedList.Remove by value returns false and changes nothing
                    // when no node holds it.
                    listTimerEvent.Remove(listTimerEventRemove[i].Value);
                }
            }
            listTimerEventRemove.Clear();

            LinkedListNode<TimerEvent> currentNode = listTimerEvent.First;
            // Capturing the tail bounds the walk: nodes appended by handlers during this pass sit
            // after lastNode, so lastNode.Next becomes the first of them and they wait for the
            // next Update.
            LinkedListNode<TimerEvent> lastNode = listTimerEvent.Last;

            while (currentNode != null && lastNode != null && currentNode != lastNode.Next)
            {
                bool isNext = false;
                TimerEvent tmpTimerEvent = currentNode.Value;
                if (tmpTimerEvent != null)
                {
                    float deltaTime = 0f;
                    // The listed types count down with unscaledDeltaTime, which ignores
                    // Time.timeScale, so they keep running when game time is slowed or paused;
                    // every other type follows scaled time.
                    switch (tmpTimerEvent.eventType)
                    {
                        case 1046:
                        case 1047:
                        case 1022:
                        case 1028:
                        case 1059:
                        case 1331:
                        case 2366:
                        case 2406:
                        case 2410:
                        case 2435:
                        case 3124:
                            deltaTime = UnityEngine.Time.unscaledDeltaTime;
                            break;
                        default:
                            deltaTime = UnityEngine.Time.deltaTime;
                            break;
                    }
                    // With a 0.5 second delay and 0.2 second frames, leftTime goes 0.3, 0.1, then
                    // -0.1, firing on the third pass.
                    tmpTimerEvent.leftTime -= deltaTime;

                    if (tmpTimerEvent.leftTime < 0)
                    {
                        if (tmpTimerEvent.handler != null)
                        {
                            try
                            {
                                // A Delegate handler is the combined delegate captured when the
                                // timer was queued, so later registrations do not change who
                                // receives it; a LuaFunction handler is a list of callbacks.
                                if (tmpTimerEvent.handlerType == HandlerType.Delegate)
                                {
                                    ((Event_Handler)tmpTimerEvent.handler)(tmpTimerEvent.param);
                                }
                                else if (tmpTimerEvent.handlerType == HandlerType.Action)
                                {
                                    ((Action<object>)tmpTimerEvent.handler)(tmpTimerEvent.param);
                                }
                                else if (tmpTimerEvent.handlerType == HandlerType.LuaFunction)
                                {
                                    // Copying means callbacks that register or unregister during
                                    // the call cannot shift this loop's indexes; for
                                    // SendTimerEvent timers the source is the live registry list,
                                    // so callbacks are resolved at fire time.
                                    List<LuaCallback> eventHandler = new List<LuaCallback>((List<LuaCallback>)tmpTimerEvent.handler);

                                    for (int i = 0; i < eventHandler.Count; i++)
                                    {
                                        LuaFunction luaFunc = (LuaFunction)eventHandler[i].luaFunction;
                                        if (luaFunc != null)
                                        {
                                            // With an instance, the table is passed as the first
                                            // argument, method style, ahead of param.
                                            LuaTable luaInstance = (LuaTable)eventHandler[i].luaInstance;

                                            if (luaInstance != null)
                                            {
                                                luaFunc.Call(luaInstance, tmpTimerEvent.param);
                                            }
                                            else
                                            {
                                                luaFunc.Call(tmpTimerEvent.param);
                                            }
                                        }                                      
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Catching here keeps one failing handler from stopping the walk;
                                // the timer still repeats or is removed below.
                                QDebug.Log(DEBUG_LEVEL.ERROR, "UpdateTimerEvent  ERROR eventType "+ tmpTimerEvent.eventType + ", "+ tmpTimerEvent.handlerType +" "+ ex);
                            }
                        }

                        // With times 3, the first firing leaves 2, the second leaves 1, and the
                        // third falls to the else branch and removes the node.
                        if (tmpTimerEvent.leftTimes > 1 || tmpTimerEvent.leftTimes == -1)
                        {
                            if (tmpTimerEvent.leftTimes > 1)
                                tmpTimerEvent.leftTimes--;
                            // Reset rather than added to, so any overshoot below zero is not
                            // carried into the next interval.
                            tmpTimerEvent.leftTime = tmpTimerEvent.deltaTime;
                        }
                        else
                        {
                            isNext = true;
                            LinkedListNode<TimerEvent> removeNode = currentNode;
                            // Next is read before Remove; a removed lastNode would report a null
                            // Next, which no longer stops the loop, so null is set explicitly.
                            currentNode = removeNode == lastNode ? null : currentNode.Next;
                            tmpTimerEvent.Clean();
                            lock (lockTimerEvent)
                            {
                                listTimerEvent.Remove(removeNode);
                            }
                            // Drops the node if a handler queued it during this pass, so the next
                            // drain does not act on an event already back in the pool.
                            listTimerEventRemove.Remove(removeNode);
                            ObjectPool<TimerEvent>.Free(tmpTimerEvent);
                        }
                    }
                }
                if (!isNext)
                {
                    currentNode = currentNode.Next;
                }
            }
        }

        /// <summary>
        /// One-shot counterpart of Update for the buff list: always scaled frame time, no repeats,
        /// and only Delegate and Action handlers are called.
        /// </summary>
        public void UpdateBuffTimer()
        {
            for (int i = 0; i < listBuffTimerEventRemove.Count; ++i)
            {
                lock (lockTimerEvent)
                {
                    // A queued node may already be gone, fired in an earlier pass;
                    // LinkedList.Remove(node) throws InvalidOperationException for a node outside
                    // this list, so membership is checked first.
                    if (listBuffTimerEventRemove[i].List == listBuffTimerEvent)
                    {
                        listBuffTimerEvent.Remove(listBuffTimerEventRemove[i]);
                    }
                }
            }
            listBuffTimerEventRemove.Clear();

            LinkedListNode<TimerEvent> currentNode = listBuffTimerEvent.First;
            LinkedListNode<TimerEvent> lastNode = listBuffTimerEvent.Last;
            while (currentNode != null && lastNode != null && currentNode != lastNode.Next)
            {
                bool isNext = false;
                TimerEvent tmpTimerEvent = currentNode.Value;
                if (tmpTimerEvent != null)
                {
                    tmpTimerEvent.leftTime -= UnityEngine.Time.deltaTime;
                    if (tmpTimerEvent.leftTime < 0)
                    {
                        // There is no try/catch here, so an exception from a handler ends this
                        // call and the remaining nodes wait for the next one.
                        if (tmpTimerEvent.handler != null)
                        {
                            if (tmpTimerEvent.handlerType == HandlerType.Delegate)
                            {
                                ((Event_Handler)tmpTimerEvent.handler)(tmpTimerEvent.param);
                            }
                            else if (tmpTimerEvent.handlerType == HandlerType.Action)
                            {
                                ((Action<object>)tmpTimerEvent.handler)(tmpTimerEvent.param);
                            }
                        }

                        // Buff timers never repeat; each firing removes its node.
                        isNext = true;
                        LinkedListNode<TimerEvent> removeNode = currentNode;
                        currentNode = removeNode == lastNode ? null : currentNode.Next;
                        ObjectPool<TimerEvent>.Free(tmpTimerEvent);
                        listBuffTimerEvent.Remove(removeNode);
                    }
                }
                if (!isNext)
                {
                    currentNode = currentNode.Next;
                }
            }
        }

        /// <summary>
        /// Returns every buff timer to the pool and empties both the list and its pending removals
        /// at once, without firing anything.
        /// </summary>
        public void ClearBuffTimer()
        {
            LinkedListNode<TimerEvent> currentNode = listBuffTimerEvent.First;
            LinkedListNode<TimerEvent> lastNode = listBuffTimerEvent.Last;
            while (currentNode != null && lastNode != null && currentNode != lastNode.Next)
            {
                LinkedListNode<TimerEvent> removeNode = currentNode;
                currentNode = currentNode.Next;
                if(removeNode.Value != null)
                {
                    removeNode.Value.Clean();
                    ObjectPool<TimerEvent>.Free(removeNode.Value);
                }
                listBuffTimerEvent.Remove(removeNode);
            }
            listBuffTimerEventRemove.Clear();
        }

        /// <summary>
        /// Calls the C# delegate first, then the Lua callbacks in registration order; an
        /// unregistered type does nothing.
        /// </summary>
        [ExportToLua]
        public void SendEvent(int eventType, object param = null)
        {
            Event_Handler eventHandler;
            if (m_eventHandlerList.TryGetValue(eventType, out eventHandler))
            {
                if (eventHandler != null)
                {
                    eventHandler(param);
                }
            }

            List<LuaCallback> eventLuaHandler;
            if (m_eventLuaHandlerList.TryGetValue(eventType, out eventLuaHandler))
            {
                if(eventLuaHandler != null)
                {
                    // Snapshot so callbacks that register or unregister during dispatch cannot
                    // disturb this loop.
                    eventLuaHandler = new List<LuaCallback>(eventLuaHandler);
                    for(int i=0;i< eventLuaHandler.Count;i++)
                    {
                        LuaFunction luaFunc = (LuaFunction)eventLuaHandler[i].luaFunction;
                        if(luaFunc != null)
                        {
                            LuaTable luaInstance = (LuaTable)eventLuaHandler[i].luaInstance;

                            if (luaInstance != null)
                            {
                                luaFunc.Call(luaInstance, param);
                            }
                            else
                            {
                                luaFunc.Call(param);
                            }
                        }
                    
                    }
                }
            
            }
        }

        /// <summary>
        /// Handlers are looked up now: if neither registry has the type nothing is scheduled, and
        /// if both do, two separate timers are queued.
        /// </summary>
        [ExportToLua]
        public void SendTimerEvent(int eventType, object param, float delayTime, bool isAsync = false, int times = 1)
        {
            Event_Handler eventHandler;
            if (m_eventHandlerList.TryGetValue(eventType, out eventHandler))
            {
                if (eventHandler != null)
                {
                    var tmpTimerEvent = ObjectPool<TimerEvent>.Get();
                    tmpTimerEvent.Reset(eventType, HandlerType.Delegate, eventHandler, param, delayTime, times);
                    LinkedListNode<TimerEvent> node = new LinkedListNode<TimerEvent>(tmpTimerEvent);
                    lock (lockTimerEvent)
                    {
                        listTimerEvent.AddLast(node);
                    }
                }
            }

            List<LuaCallback> eventLuaHandler;
            if (m_eventLuaHandlerList.TryGetValue(eventType, out eventLuaHandler))
            {
                if (eventLuaHandler != null)
                {
                    var tmpTimerEvent = ObjectPool<TimerEvent>.Get();
                    // Stores the live registry list rather than a copy, so the callbacks called
                    // are the ones registered when the timer fires.
                    tmpTimerEvent.Reset(eventType, HandlerType.LuaFunction, eventLuaHandler, param, delayTime, times);
                    LinkedListNode<TimerEvent> node = new LinkedListNode<TimerEvent>(tmpTimerEvent);
                    lock (lockTimerEvent)
                    {
                        listTimerEvent.AddLast(node);
                    }
                }
            }
        }

        /// <summary>
        /// Schedules one Lua function whatever is registered, wrapped in its own one-item list;
        /// luaFunc must be a LuaFunction or null, and null schedules nothing.
        /// </summary>
        [ExportToLua]
        public void SendTimerHandlerEvent(int eventType, object luaFunc,object luaInstance, object param, float delayTime, int times = 1 ,bool isDelay = true)
        {
            LuaFunction tmpLuaFunc = (LuaFunction)luaFunc;
            if (tmpLuaFunc != null)
            {
                var tmpTimerEvent = ObjectPool<TimerEvent>.Get();
                List<LuaCallback> eventLuaHandler = new List<LuaCallback>();
                eventLuaHandler.Add(new LuaCallback(luaFunc, luaInstance));
                // These timers carry eventType as a label, so RemoveTimerEvent for that type,
                // including the calls inside both Unregister methods, cancels them too.
                tmpTimerEvent.Reset(eventType, HandlerType.LuaFunction, eventLuaHandler, param, delayTime, times, isDelay);
                LinkedListNode<TimerEvent> node = new LinkedListNode<TimerEvent>(tmpTimerEvent);
                lock (lockTimerEvent)
                {
                    listTimerEvent.AddLast(node);
                }         
            }
        }

        /// <summary>
        /// eventType here only labels the timer for RemoveTimerEvent and selects scaled or unscaled
        /// time in Update.
        /// </summary>
        public void SendTimerHandlerEvent(int eventType, Event_Handler handler, object param, float delayTime, int times = 1)
        {
            if (handler != null)
            {
                var tmpTimerEvent = ObjectPool<TimerEvent>.Get();
                tmpTimerEvent.Reset(eventType, HandlerType.Delegate, handler, param, delayTime, times);
                LinkedListNode<TimerEvent> node = new LinkedListNode<TimerEvent>(tmpTimerEvent);
                lock (lockTimerEvent)
                {
                    listTimerEvent.AddLast(node);
                }
            }
        }

        /// <summary>
        /// Same as the delegate overload but stores an Action, called through the Action branch of
        /// Update.
        /// </summary>
        public void SendTimerActionEvent(int eventType, Action<object> action, object param, float delayTime, bool isAsync = false, int times = 1)
        {
            if (action != null)
            {
                var tmpTimerEvent = ObjectPool<TimerEvent>.Get();
                tmpTimerEvent.Reset(eventType, HandlerType.Action, action, param, delayTime, times);
                LinkedListNode<TimerEvent> node = new LinkedListNode<TimerEvent>(tmpTimerEvent);
                lock (lockTimerEvent)
                {
                    listTimerEvent.AddLast(node);
                }
            }
        }

        /// <summary>
        /// Queues a single-shot buff timer for the registered C# delegate only; Lua registrations
        /// are ignored.
        /// </summary>
        public void SendBuffTimerEvent(int eventType, object param, float delayTime)
        {
            Event_Handler eventHandler;
            if (m_eventHandlerList.TryGetValue(eventType, out eventHandler))
            {
                if (eventHandler != null)
                {
                    var tmpTimerEvent = ObjectPool<TimerEvent>.Get();
                    tmpTimerEvent.Reset(eventType, HandlerType.Delegate, eventHandler, param, delayTime, 1);
                    LinkedListNode<TimerEvent> node = new LinkedListNode<TimerEvent>(tmpTimerEvent);
                    listBuffTimerEvent.AddLast(node);
                }
            }
        }

        /// <summary>
        /// Only queues matching nodes; they stay live until the next UpdateBuffTimer drains the
        /// queue.
        /// </summary>
        public void RemoveBuffTimerEvent(int event_type)
        {
            LinkedListNode<TimerEvent> currentNode = listBuffTimerEvent.First;
            LinkedListNode<TimerEvent> lastNode = listBuffTimerEvent.Last;
            while (currentNode != null && lastNode != null && currentNode != lastNode.Next)
            {
                TimerEvent tmpTimerEvent = currentNode.Value;
                if (tmpTimerEvent != null && tmpTimerEvent.eventType == event_type)
                {
                    listBuffTimerEventRemove.Add(currentNode);
                }
                currentNode = currentNode.Next;
            }
        }

        /// <summary>
        /// Queues every timer of this type whatever handler it carries; removal happens at the
        /// start of the next Update, so if called from a handler, later matching timers in the
        /// current pass still fire.
        /// </summary>
        [ExportToLua]
        public void RemoveTimerEvent(int eventType)
        {
            LinkedListNode<TimerEvent> currentNode = listTimerEvent.First;
            LinkedListNode<TimerEvent> lastNode = listTimerEvent.Last;

            while (currentNode != null && lastNode != null && currentNode != lastNode.Next)
            {
                TimerEvent tmpTimerEvent = currentNode.Value;
                if (tmpTimerEvent != null && tmpTimerEvent.eventType == eventType)
                {
                    listTimerEventRemove.Add(currentNode);
                }
                currentNode = currentNode.Next;
            }
        }

        /// <summary>
        /// Frees every general timer immediately and discards queued removals, which would
        /// otherwise point at nodes no longer in the list.
        /// </summary>
        private void ClearTimerEvent()
        {
            LinkedListNode<TimerEvent> currentNode = listTimerEvent.First;
            LinkedListNode<TimerEvent> lastNode = listTimerEvent.Last;
            while (currentNode != null && lastNode != null && currentNode != lastNode.Next)
            {
                LinkedListNode<TimerEvent> removeNode = currentNode;
                currentNode = currentNode.Next;
                if (removeNode.Value != null)
                {
                    removeNode.Value.Clean();
                    ObjectPool<TimerEvent>.Free(removeNode.Value);
                }
                lock (lockTimerEvent)
                {
                    listTimerEvent.Remove(removeNode);
                }
            }
            listTimerEventRemove.Clear();
        }

        /// <summary>
        /// Drops all pending timers in both lists without firing them; registered handlers are
        /// kept.
        /// </summary>
        public void Cleanup()
        {
            ClearBuffTimer();
            ClearTimerEvent();
        }

        /// <summary>
        /// A handler already in the invocation list is skipped (delegates compare equal when target
        /// and method match), so registering twice does not cause double calls.
        /// </summary>
        public void RegisterEvent(int eventType, Event_Handler handler)
        {
            Event_Handler eventHandler;
			if (m_eventHandlerList.TryGetValue(eventType, out eventHandler))
            {
                Delegate[] delegateList = eventHandler.GetInvocationList();
                if (Array.IndexOf(delegateList, handler) == -1)
                {
                    m_eventHandlerList[eventType] = (Event_Handler)Delegate.Combine(m_eventHandlerList[eventType], handler);
                }
            }
            else
            {
                m_eventHandlerList[eventType] = handler;
            } 
        }

        public void UnregisterEvent(int eventType, Event_Handler handler)
        {
            if (m_eventHandlerList.ContainsKey(eventType))
            {
                // Delegate.Remove takes out the last matching occurrence and returns null once
                // nothing is left.
                m_eventHandlerList[eventType] = (Event_Handler)Delegate.Remove(m_eventHandlerList[eventType], handler);
                // Cancels every pending timer of this type, not only those for the removed
                // handler.
                RemoveTimerEvent(eventType);
                if (m_eventHandlerList[eventType] == null)
                {
                    m_eventHandlerList.Remove(eventType);
                }
            }
        }

        /// <summary>
        /// Creates an empty list for the type even when luaFunction is null; an existing pair of
        /// function and instance, compared with Object.Equals, is not added again.
        /// </summary>
        [ExportToLua]
        public void RegisterLuaEvent(int eventType, object luaFunction, object luaInstance = null)
        {
            List<LuaCallback> eventLuaHandler;
            if (m_eventLuaHandlerList.TryGetValue(eventType, out eventLuaHandler))
            {
             
            }
            else
            {
                eventLuaHandler = new List<LuaCallback>();
                m_eventLuaHandlerList[eventType] = eventLuaHandler;
            }

            if (luaFunction != null)
            {
                int i = 0;
                for (; i < eventLuaHandler.Count; ++i)
                {
                    if (Object.Equals(eventLuaHandler[i].luaFunction,luaFunction) && Object.Equals(eventLuaHandler[i].luaInstance,luaInstance))
                    {
                        break;
                    }   
                }

                if(i >= eventLuaHandler.Count)
                {
                    m_eventLuaHandlerList[eventType].Add(new LuaCallback(luaFunction, luaInstance));
                }
            }
        }

        /// <summary>
        /// Removes the first matching pair, then cancels all pending timers of the type even if
        /// nothing matched, and drops the key once its list is empty.
        /// </summary>
        [ExportToLua]
        public void UnregisterLuaEvent(int eventType, object luaFunction, object luaInstance = null)
        {
            List<LuaCallback> eventLuaHandler;
            if (m_eventLuaHandlerList.TryGetValue(eventType, out eventLuaHandler))
            {
                int i = 0;
                for (; i < eventLuaHandler.Count; ++i)
                {
                    if (Object.Equals(eventLuaHandler[i].luaFunction, luaFunction) && Object.Equals(eventLuaHandler[i].luaInstance, luaInstance))
                    {
                        eventLuaHandler.RemoveAt(i);
                        break;
                    }
                }

                RemoveTimerEvent(eventType);

                if (eventLuaHandler.Count == 0)
                {
                    m_eventLuaHandlerList.Remove(eventType);
                }
            }
        }
    }
}
