/*
 * A singleton that runs newbie guides from config tables, driven by server messages, task progress
 * and UI events. The server's list of uncompleted guide ids fills the pending list, and task
 * completion adds or drops pending guides by their inclusive task-id range. UI open, wake, close
 * and inform events either start the first pending guide whose start trigger matches, or advance
 * the running guide one step when the next step's trigger matches. Step rows are cached in
 * _guideSteps when a guide starts, shown through the UI_NewbieGuide panel, and the guide ends by
 * skip, end trigger or ForceForward. A completion request goes to the server at start or at exit,
 * depending on the guide's CompleteType.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace MELVERIX
{
    [ExportToLua]
    public class QNewbieGuideData : QBaseData
    {
        /// <summary>
        /// These values are compared against the int trigger fields of the config rows
        /// (TriggerStartType, TriggerType, ClearType, TriggerEndType), so their numbers must match
        /// the table data.
        /// </summary>
        private enum TriggerType
        {
            
            Auto = 0, 
            
            OnOpenUI = 1, 
            
            OnWakeUI = 2, 
            
            OnSleepUI = 3, 
            
            OnCloseUI = 4, 
            
            OnTaskProgressChanged = 5, 
            
            OnInformed = 6, 
        }
        private static QNewbieGuideData instance;
        private QUIManager.UI_Instance _uiInst;
        private QNewbieGuideUIController _uiController;
        private NewbieGuideCfg _curGuideCfg = null;
        /// <summary>
        /// Starts true, so AddGuideTask ignores every guide until DoInit has read the MiscCfg row.
        /// </summary>
        private bool disableGuide = true;
        /// <summary>
        /// Pending guides in insertion order; when several match a trigger, the earliest in this
        /// list is the one started.
        /// </summary>
        List<NewbieGuideCfg> _toBeDone = new List<NewbieGuideCfg>();
        /// <summary>
        /// Task id at which the pending list was last evaluated; CheckNewGuides only adds guides
        /// whose range did not contain this id.
        /// </summary>
        int _checkedTaskID = -1;
      
        /// <summary>
        /// Step that should be playing: 0 right after start, equal to _curStep once a step is
        /// shown, _curStep + 1 after ForceForward, -1 when no guide runs.
        /// </summary>
        int _playStep = -1;
       
        /// <summary>
        /// Index into _guideSteps of the step on screen, -1 before the first step is shown.
        /// </summary>
        public int _curStep = -1;
        private List<NewbieGuideDetailCfg> _guideSteps = new List<NewbieGuideDetailCfg>();
        public QNewbieGuideData() { }
        [ExportToLua(Type = ExportToLuaType.Readonly)]
        public static QNewbieGuideData Instance
        {
            get
            {
                // Created lazily on first access; after Destroy sets the field to null, the next
                // access builds a fresh instance.
                return instance == null ? instance = new QNewbieGuideData() : instance;
            }
        }
        protected override void DoInit()
        {
            base.DoInit();
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>((int)MiscCfgSpecIds.enableGuide, false);
            // Guides are disabled only when the row exists and Para1 is "1"; a missing row leaves
            // them enabled.
            disableGuide = cfg != null && cfg.Para1 == "1";
        }
        public override void Cleanup()
        {
        }
       
        public static void Destroy()
        {
            if (instance != null)
            {
                // Unregistering first keeps the old instance from receiving messages after it is
                // dropped.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_NEWBIE_GUIDE_INFO, new QMessageService.Message_Handler(Handler_GetNewGuides));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_COMPLETE_TASK, new QMessageService.Message_Handler(Handler_CompleteTaskResponse));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUIDE_SCENE_ENTER, new QEventCenter.Event_Handler(Handler_EnterSceneDone));
            QEventCenter.Instance.RegisterEvent(QEventType.UiOpenFinish, new QEventCenter.Event_Handler(Handler_UIOpenedEvents));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUIDE_UI_AWAKE, new QEventCenter.Event_Handler(Handler_UIAwakeEvents));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUIDE_UI_CLOSE, new QEventCenter.Event_Handler(Handler_UICloseEvents));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_NEWBIE_GUIDE_INFORM, new QEventCenter.Event_Handler(Handler_InformEvents));

        }
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_NEWBIE_GUIDE_INFO, new QMessageService.Message_Handler(Handler_GetNewGuides), null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_COMPLETE_TASK, new QMessageService.Message_Handler(Handler_CompleteTaskResponse), null);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUIDE_SCENE_ENTER, new QEventCenter.Event_Handler(Handler_EnterSceneDone));
            QEventCenter.Instance.UnregisterEvent(QEventType.UiOpenFinish, new QEventCenter.Event_Handler(Handler_UIOpenedEvents));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUIDE_UI_AWAKE, new QEventCenter.Event_Handler(Handler_UIAwakeEvents));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUIDE_UI_CLOSE, new QEventCenter.Event_Handler(Handler_UICloseEvents));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_NEWBIE_GUIDE_INFORM, new QEventCenter.Event_Handler(Handler_InformEvents));

        }
        /// <summary>
        /// Works in two passes: first it drops pending guides that fall outside the new task's
        /// range, then it adds every configured guide that has just come into range.
        /// </summary>
        private void CheckNewGuides(int newTaskID)
        {
            for (int task = 0; task < _toBeDone.Count; task++)
            {
                NewbieGuideCfg guide = _toBeDone[task];
                if (!IsActived(guide, newTaskID))
                {
                   
                    // A running guide that leaves its range is reset without a completion request
                    // before it is removed.
                    if (IsGuideRunning() && _curGuideCfg == guide)
                    {
                         ResetGuide();
                    }

                 
                        RemoveGuideTask(guide);
                        // Steps the index back because Remove shifted the following items down one
                        // place.
                        task--;
                    
                }
            }

            var list = CfgManager.GetConfig<NewbieGuideCfg>();

            for (int i = 0; i < list.Count; i++)
            {
                var cfg = (NewbieGuideCfg)list[i];

                // Example: range 10..20, previous task 9, new task 10 adds the guide; previous 15
                // and new 16 does not, so a guide already in range before is not re-added.
                if (!IsActived(cfg, _checkedTaskID) && IsActived(cfg, newTaskID) && !_toBeDone.Exists(g => g.Id == cfg.Id))
                {
                    AddGuideTask(cfg);
                }
            }

            _checkedTaskID = newTaskID;
        }
        private bool IsActived(NewbieGuideCfg cfg, int taskID)
        {
            // The range is inclusive at both ends: with 10..20, tasks 10 and 20 are active and 9
            // and 21 are not.
            if (cfg.TaskLowerRange > taskID ||
                cfg.TaskHigherRange < taskID)
            {
                return false;
            }
            return true;
        }

        public void Request_GetNewGuides()
        {
            GetNewbieGuideInfoRequest req = new GetNewbieGuideInfoRequest();

            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_NEWBIE_GUIDE_INFO, req);
        }
        private void Handler_GetNewGuides(QProtoMessage msg)
        {
            GetNewbieGuideInfoResponse rsp = (GetNewbieGuideInfoResponse)msg.Msg;
            // Ids with no NewbieGuideCfg row are skipped; AddGuideTask does not check for
            // duplicates.
            List<int> newGuideIds = rsp.no_complete_cfg_id;
            _toBeDone.Clear();
            foreach (var id in newGuideIds)
            {
                NewbieGuideCfg cfg = CfgManager.GetConfigById<NewbieGuideCfg>(id, false);
                if (cfg != null)
                {
                    AddGuideTask(cfg);
                }
            }
            // Records the current task so later task completions only add guides entering range
            // after this point.
            _checkedTaskID = QTaskDataNew.Instance.TaskId;
        }
        /// <summary>
        /// Only sends the request; no handler for a reply is registered here.
        /// </summary>
        private void Request_GuideComplete(int id)
        {
            CompleteNewbieGuideRequest req = new CompleteNewbieGuideRequest();
            req.guide_id = id;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_COMPLETE_NEWBIE_GUIDE, req);
        }
       
        private void Handler_CompleteTaskResponse(QProtoMessage msg)
        {
            CompleteTaskResponse rsp = (CompleteTaskResponse)msg.Msg;
            // Re-evaluates pending guides against the completed task's id, then shows or starts
            // whatever now qualifies.
            CheckNewGuides(rsp.task_info.cfg_id);
            ForceCheckGuide();
        }
       
        public void HandleEventOnTaskComplete(int nextTaskCfgId)
        {
            CheckNewGuides(nextTaskCfgId);
            ForceCheckGuide();
        }
        private void Handler_EnterSceneDone(object param)
        {
            ForceCheckGuide();
        }
        /// <summary>
        /// While a guide runs, the event is only used to advance it, so no second guide can start
        /// until it exits.
        /// </summary>
        private void TriggerByType(int type, string value)
        {
           
            if (IsGuideRunning())
            {
                GoToNextStep(type, value);
            }
            else
            {
                foreach (var item in _toBeDone)
                {
                    // Both the type and the string value must match; the value is usually a UI
                    // name passed by the event handlers.
                    if (item.TriggerStartType == type && item.TriggerStartValue == value)
                    {
                        StartGuide(item);
                        // StartGuide can remove the item from _toBeDone, and continuing the
                        // foreach after that would throw, so the loop stops here.
                        break;
                    }
                } 
            }
        }
        private void GoToNextStep(int type, string value)
        {
            if (IsGuideRunning())
            {
              
                
                // Only the step directly after _curStep can be triggered; events for later steps
                // are ignored.
                NewbieGuideDetailCfg curDetail = GetNextGuideDetail();
                if (curDetail != null)
                {
                    if (TryStep(curDetail, type, value))
                    {
                        ShowGuideContent(true, curDetail);
                    }
                }
                else
                {
                    // With no next row, being short of Steps - 1 means fewer rows were loaded than
                    // Steps, so the guide is skipped; example: Steps 3 but only two rows found,
                    // _curStep 1 < 2.
                    if (_curStep < GetCurrentGuide().Steps - 1)
                    {
                        SkipGuide();

                    }
                    else
                    {
                        
                        NewbieGuideCfg cfg = GetCurrentGuide();
                        // At the last step the event must match the guide's end trigger; otherwise
                        // the guide stays on its last step.
                        if (TryComplete(cfg, type, value))
                        {

                            CompleteGuide();
                        }
                    }
                }
            }
        }
        private void Handler_UIOpenedEvents(object param)
        {
            TriggerByType((int)TriggerType.OnOpenUI, (string)param);
            if (_uiController != null)
            {
                _uiController.InformUIChanged((string)param);
            }
        }
        private void Handler_UIAwakeEvents(object param)
        {
            // With no guide running, a woken UI can start a guide whose start trigger is OnWakeUI
            // with that UI name.
            if (!IsGuideRunning())
            {
                TriggerByType((int)TriggerType.OnWakeUI, (string)param);
            }
            else if(_curStep>-1)
            {
                // A shown step only reacts to the wake event when its ClearType is OnWakeUI.
                NewbieGuideDetailCfg cfg = GetCurrentGuideDetail();
                if (cfg != null && cfg.ClearType == (int)TriggerType.OnWakeUI)
                {
                    TriggerByType((int)TriggerType.OnWakeUI, (string)param);

                }
            }
            else
            {
                // Running but no step shown yet: re-checks whether the first step's UI is now on
                // top.
                ForceCheckGuide();
            }
            if (_uiController != null)
            {
                _uiController.InformUIChanged((string)param);
            }
        }
        private void Handler_UICloseEvents(object param)
        {
            TriggerByType((int)TriggerType.OnCloseUI, (string)param);
        }
        private void Handler_InformEvents(object param)
        {
            TriggerByType((int)TriggerType.OnInformed, (string)param);
        }
        private int CalDetailCfgID(int parentID, int stepID)
        {
            // Example: guide 12, step 3 gives 12003; steps must stay below 1000 or they collide
            // with the next guide's ids.
            return parentID*1000 + stepID;
        }
        private void AddGuideTask(NewbieGuideCfg cfg)
        {
            // While guides are disabled the pending list stays empty, so nothing can start.
            if (disableGuide)
            {
                return;
            }
            if (cfg != null)
            {
                _toBeDone.Add(cfg);
            }
        }
        private void RemoveGuideTask(NewbieGuideCfg cfg)
        {
            if (cfg != null)
            {
                _toBeDone.Remove(cfg);
            }
        }
        private void AddGuideDetailTask(NewbieGuideDetailCfg detail)
        {
            if (detail != null)
            {
                _guideSteps.Add(detail);
            }
        }
        private void RemoveGuideDetailTask(NewbieGuideDetailCfg detail)
        {
            if (detail != null)
            {
                _guideSteps.Remove(detail);
            }
        }
        private void StartGuide(NewbieGuideCfg cfg)
        {
            if (IsGuideRunning())
                return;
            // Detail rows that are not found are skipped, so _guideSteps can be shorter than
            // Steps. A guide with no rows at all leaves the pending list and does not start.
            for (int i = 0; i < cfg.Steps; i++)
            {
                var stepCfg = CfgManager.GetConfigById<NewbieGuideDetailCfg>(CalDetailCfgID(cfg.GuideId, i + 1), false);
                AddGuideDetailTask(stepCfg);

            }
            if (_guideSteps.Count == 0)
            {
                RemoveGuideTask(cfg);
                return;
            }
            // _playStep 0 with _curStep -1 makes ForceCheckSteps consider only the first step, not
            // a current one.
            _curGuideCfg = cfg;
            _curStep = -1;
            _playStep = 0;
            ForceCheckGuide();
            // OnStart guides are reported complete and dropped from pending as soon as they begin,
            // so they never retrigger after exiting.
            if (_curGuideCfg.CompleteType == (int)GuideCompleteType.OnStart)
            {
                Request_GuideComplete(_curGuideCfg.Id);
                RemoveGuideTask(_curGuideCfg);
            }
        }
        /// <param name="remove">该引导是否移除</param>
        private void ExitGuide(bool remove)
        {
            if (IsGuideRunning())
            {
				
                // Only OnComplete guides send completion and leave _toBeDone here; guides of other
                // CompleteTypes stay pending after exit.
                if (_curGuideCfg.CompleteType == (int)GuideCompleteType.OnComplete && remove)
                {
                    Request_GuideComplete(_curGuideCfg.Id);
                    RemoveGuideTask(_curGuideCfg);
                }
                _playStep = -1;
                _curStep = -1;
                _curGuideCfg = null;
                while (_guideSteps.Count > 0)
                {
                    RemoveGuideDetailTask(_guideSteps[0]);
                }
                _guideSteps.Clear();
                // The panel is removed by name and both references cleared, so the next
                // ShowGuideContent creates it again.
                if (_uiInst != null)
                {
                    QUIManager.Instance.RemoveUIByName(_uiInst.uiName);
                    _uiInst = null;
                    _uiController = null;
                }
            }
        }
        /// <summary>
        /// Logs an error whenever no row is found, including when _curStep is still -1.
        /// </summary>
        public NewbieGuideDetailCfg GetCurrentGuideDetail()
        {
            NewbieGuideDetailCfg detail = GetGuideDetail(_curStep);
            if (detail == null)
            {
                NewbieGuideCfg cfg = GetCurrentGuide();
                Debug.LogError("<GetCurrentGuideDetail>Detail not found at step : " + _curStep + ", " + ((cfg != null) ? cfg.Id.ToString() : "null"));
            }
            return detail;
        }
        private NewbieGuideDetailCfg GetNextGuideDetail()
        {
            return GetGuideDetail(_curStep + 1);
        }
        /// <summary>获取某一步的详细数据表</summary>
        private NewbieGuideDetailCfg GetGuideDetail(int step)
        {
            // Returns null when no guide runs or the step is outside the cached rows.
            if (IsGuideRunning() && step > -1 && step < _guideSteps.Count)//有缓存数据在
            {
               
                return _guideSteps[step];
            }
            return null;
        }
        public NewbieGuideCfg GetCurrentGuide()
        {
            if (IsGuideRunning())
            {
                return _curGuideCfg;
            }
            return null;
        }
       
        public void ForceForward()
        {
            if (IsGuideRunning())
            {
                // Moving _playStep past _curStep makes ForceCheckSteps skip re-showing the current
                // step and lets the completion check see the end.
                _playStep = _curStep + 1;
               
                // Example: Steps 3, _curStep 2: _playStep becomes 3, no next row exists, and if
                // TriggerEndType is Auto the guide completes.
                ForceCheckGuide(true);
            }
        }
        private void ShowGuideContent(bool show, NewbieGuideDetailCfg detail)
        {
            if (detail != null)
            {
                
                if (show)
                {
                    // Detail.Step is read as a 1-based position, so the row shown must sit at
                    // index Step - 1 in _guideSteps.
                    _curStep = detail.Step - 1;
                    _playStep = _curStep;
                }

                // Rebuilds the panel when it was never created or its root object is gone.
                if (_uiInst == null || _uiInst.objRoot == null)
                {
                    QUIManager.Instance.CreateUI("UI_NewbieGuide");
                    _uiInst = QUIManager.Instance.GetUIByName("UI_NewbieGuide");
                    if (_uiInst != null)
                    {
                        if (_uiInst.objRoot != null)
                        {
                            _uiController = _uiInst.objRoot.GetComponent<QNewbieGuideUIController>();
                        }
                    }
                }
                if (_uiController != null)
                {
                    if (show)
                    {
                        _uiController.ShowContent();
                    }
                    else
                    {
                        _uiController.DropContent();
                    }
                }
            }
        }
        private bool TryStep(NewbieGuideDetailCfg detail, int type, string value)
        {
            if (detail != null)
            {
                if (detail.TriggerType == type && detail.TriggerValue == value)
                {
					return true;
                }
            }
            return false;
        }
        private bool TryComplete(NewbieGuideCfg cfg, int type, string value)
        {
            if (cfg != null)
            {
                if (cfg.TriggerEndType == type && cfg.TriggerEndValue == value)
                {
					return true;
                }
            }
            return false;
        }
        public void SkipGuide()
        {
            if (IsGuideRunning())
            {
                ExitGuide(true);
            }
        }
        private void CompleteGuide()
        {
            if (IsGuideRunning())
            {
                ExitGuide(true);
            }
        }
        /// <summary> 重置当前引导，该引导仍可继续触发 </summary>
        private void ResetGuide()
        {
            if (IsGuideRunning())
            {
                ExitGuide(false);
            }

        }
       
        /// <summary>
        /// With no guide running it tries to auto-start one; the start value is not compared for
        /// OnWakeUI guides here, only the type.
        /// </summary>
        public void ForceCheckGuide(bool canExit = false)
        {
            if (IsGuideRunning())//有进行中的引导
            {
                NewbieGuideDetailCfg cfg = ForceCheckSteps();
                if (cfg != null)
                {
                    ShowGuideContent(true, cfg);
                }
                if (canExit)
                {
                    ForceCheckGuideComplete();
                }
            }
            else//进行新引导的开启检查
            {
                foreach (var item in _toBeDone)
                {
                    if (item.TriggerStartType == (int)TriggerType.Auto || item.TriggerStartType == (int)TriggerType.OnWakeUI)
                    {
                        StartGuide(item);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the step to show right now: the next step if its trigger is already satisfied,
        /// otherwise the current step when _playStep equals _curStep, or null.
        /// </summary>
        private NewbieGuideDetailCfg ForceCheckSteps()
        {
            //先判断Next
            NewbieGuideDetailCfg next = GetNextGuideDetail();
            
            if (next != null)
            {
                
                if (next.TriggerType == (int)TriggerType.Auto)
                {
                    Debug.LogError("Newbie Guide detail triggerType could not be 0");
                    return next;
                }
                // An OnWakeUI step is shown immediately if its UI is already on top of the UI
                // stack, since its wake event may have passed.
                if (next.TriggerType == (int)TriggerType.OnWakeUI && QUIManager.Instance.IsUIStackTop(next.TriggerValue))
                {
                    return next;
                }
            }
            // Re-showing the current step only happens while _playStep equals _curStep, so after
            // ForceForward it is not shown again.
            if (_playStep==_curStep)
            {
                NewbieGuideDetailCfg cur = GetCurrentGuideDetail();
                if (cur != null)
                {
                   
					
                    if (cur.TriggerType == (int)TriggerType.Auto)
                    {
                        Debug.LogError("Newbie Guide detail triggerType could not be 0");
                        return cur;
                    }
                    if (cur.TriggerType == (int)TriggerType.OnWakeUI && QUIManager.Instance.IsUIStackTop(cur.TriggerValue))
                    {
                        return cur;
                    }
                 
                }
             
            }
          
            return null;
        }
        private void ForceCheckGuideComplete()
        {
            NewbieGuideCfg current = GetCurrentGuide();
            // Called only while a guide runs; completes only after play has moved past the last
            // step and the end trigger is Auto.
            if (_playStep >= current.Steps && current.TriggerEndType == (int)TriggerType.Auto)
            {
                CompleteGuide();
            }
        }

        [ExportToLua(Type = ExportToLuaType.Method)]
        public bool IsGuideRunning()
        {
            // Both conditions are needed: StartGuide fills _guideSteps before setting
            // _curGuideCfg, and a guide with no rows never counts as running.
            return _curGuideCfg != null && _guideSteps.Count != 0;
        }

        [ExportToLua(Type = ExportToLuaType.Method, ParamType = new string[] { "System.String" })]
        public void InformEvent(string eventName)
        {
            // The event reaches Handler_InformEvents, which can only advance the running guide, so
            // nothing is sent when none runs.
            if (IsGuideRunning())
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_NEWBIE_GUIDE_INFORM, eventName);
            }
        }
    }
}
