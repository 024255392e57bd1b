/*
 * Tracks whether the fallen-welfare activity is open, hands out its experience drops, and manages
 * the boxes it spawns on one configured map. State comes from the activity-state response or push,
 * through the IsFallenWelfareOpened setter. Opening creates an InternalData object that registers
 * the box message handlers. Closing sends a remove-all-boxes event and schedules InternalData
 * teardown through a timer event. Experience responses are turned into add-item entries and an
 * auto-gain icon event. Box messages are ignored unless the current map is FallenwelfareMapId;
 * they reach the UI only as QEventCenter events that carry dictionaries.
 */
namespace MELVERIX
{
    using ProtoBuf;
    using System.Collections.Generic;

    public class QFallenWelfareData : QBaseData
    {
        private static QFallenWelfareData instance = null;
        /// <summary>
        /// One of the three conditions that let RequestGetFallenWelfareExp send its request.
        /// </summary>
        public bool CanGetExpInSomeUI;
        /// <summary>
        /// Read from config entry 620001 in DoInit. Every box request and box handler compares it
        /// with QYGlobalData.CurrentMapId.
        /// </summary>
        public int FallenwelfareMapId;
        /// <summary>
        /// Non-null only after the activity has been opened. It owns the box message handlers and
        /// is torn down through a timer event.
        /// </summary>
        private InternalData internalData;
        private bool isFallenWelfareOpened;

        public QFallenWelfareData()
        {
        }

        public static QFallenWelfareData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QFallenWelfareData();
                }
                return instance;
            }
        }

        protected override void DoInit()
        {
            // Para1 must parse as an integer map id.
            MiscCfg configById = CfgManager.GetConfigById<MiscCfg>(620001, false);
            this.FallenwelfareMapId = int.Parse(configById.Para1);
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                // Box teardown is scheduled first, then this object's own handlers are removed.
                instance.DestroyInternalData();
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        private void CreateInternalData()
        {
            if (this.internalData == null)
            {
                this.internalData = new InternalData();
            }
            else
            {
                // An InternalData already exists, for example when the activity reopens before a
                // scheduled teardown has run. Removing the CORE_FALLENWELFARE_INTERNAL timer event
                // that DestroyInternalData sends keeps the existing object instead of building a
                // second one.
                QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_FALLENWELFARE_INTERNAL);
            }
        }

        private void DestroyInternalData()
        {
            if (this.internalData != null)
            {
                // Teardown runs inside the timer callback, not immediately. The callback
                // unregisters the box handlers and clears the field.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_FALLENWELFARE_INTERNAL, new QEventCenter.Event_Handler(o => {
                    this.internalData.Destroy();
                    this.internalData = null;
                }), null, 8f, 1);
            }
        }

        private void GetFallenWelfareExpResponse_Handler(QProtoMessage msg)
        {
            GetFallenWelfareExpResponse response = (GetFallenWelfareExpResponse) msg.Msg;
            // Set once any drop has num above zero. Drops with num 0 are still added to items.
            bool hasDrop = false;
            int nAddItemNum = 0;
            List<addItemStruct> items = new List<addItemStruct>();
            for (int i = 0; i < response.drop.Count; i++)
            {
                addItemStruct item = new addItemStruct();
                if (!hasDrop && (response.drop[i].num > 0))
                {
                    hasDrop = true;
                }
                if (response.drop[i].typeid == 1)
                {
                    // Only drops with typeid 1 set the auto-gain amount, and a later one
                    // overwrites an earlier one. Example: drops {typeid 1, num 50, everynum 5} and
                    // {typeid 16, num 0} give hasDrop true, two items, and ShowAutoGainExp(true,
                    // 5).
                    nAddItemNum = response.drop[i].everynum;
                    item.IsShowIcon = true;
                }
                if (response.drop[i].typeid == 16)
                {
                    item.IsShowIcon = false;
                }
                item.nAddItemCfgId = response.drop[i].typeid;
                item.nAddItemNum = response.drop[i].num;
                items.Add(item);
            }
            if (hasDrop)
            {
                QCommonAddItemData.Instance.SetAddItem(items);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_FALLENWELFARE_GET_EXP_RECORD, null);
                if (nAddItemNum > 0)
                {
                    this.ShowAutoGainExp(true, nAddItemNum);
                }
            }
        }

        private void GetFallenWelfareResponse_Handler(QProtoMessage msg)
        {
            GetFallenWelfareActivityStateResponse response = (GetFallenWelfareActivityStateResponse) msg.Msg;
            this.IsFallenWelfareOpened = response.is_opened;
        }

        public void GetFallenWelfareBox()
        {
            if (this.internalData != null)
            {
                // Does nothing while the activity is closed, because internalData is null then.
                this.internalData.RequestGetFallenWelfareBox();
            }
        }

        public void OpenFallenWalfareBox(FallenWelfareBoxDto fallenWelfareBoxDto)
        {
            if (this.internalData != null)
            {
                this.internalData.RequestOpenFallenwelfareBox(fallenWelfareBoxDto);
            }
        }

        private void PushFallenWelfare_Handler(QProtoMessage msg)
        {
            FallenWelfareActivityStatePush statePush = (FallenWelfareActivityStatePush) msg.Msg;
            // The setter runs first, so the box handlers already exist before GetDropExp is
            // called.
            this.IsFallenWelfareOpened = statePush.open;
            if (this.IsFallenWelfareOpened)
            {
                QActivitySummaryData.Instance.GetDropExp();
            }
        }

        public override void Cleanup()
        {
        }

        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_ACTIVITY_STATE, new QMessageService.Message_Handler(this.GetFallenWelfareResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_FALLEN_WELFARE_ACTIVITY_STATE, new QMessageService.Message_Handler(this.PushFallenWelfare_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP, new QMessageService.Message_Handler(this.GetFallenWelfareExpResponse_Handler));
        }

        public void RequestGetFallenWelfareExp()
        {
            // The request is sent only while the map UI is awake, while CanGetExpInSomeUI is set,
            // or while in the guild fight scene. Otherwise the call is silently skipped.
            if ((QMapData.Instance.IsMapUIAwake || this.CanGetExpInSomeUI) || QYGlobalData.Instance.IsInGuildFightScene)
            {
                GetFallenWelfareExpRequest msg = new GetFallenWelfareExpRequest();
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP, msg);
            }
        }

        public void RequestGetFallenWelfareState()
        {
            GetFallenWelfareActivityStateRequest msg = new GetFallenWelfareActivityStateRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_ACTIVITY_STATE, msg);
        }

        public void ShowAutoGainExp(bool isShow, int exp)
        {
            // Listeners read the keys "is_show" and "exp".
            Dictionary<string, object> param = new Dictionary<string, object> {
                { 
                    "is_show",
                    isShow
                },
                { 
                    "exp",
                    exp
                }
            };
            QEventCenter.Instance.SendEvent(QEventType.EVENT_SHOW_AUTO_GAIN_EXP_ICON, param);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_ACTIVITY_STATE, new QMessageService.Message_Handler(this.GetFallenWelfareResponse_Handler), null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_FALLEN_WELFARE_ACTIVITY_STATE, new QMessageService.Message_Handler(this.PushFallenWelfare_Handler), null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_EXP, new QMessageService.Message_Handler(this.GetFallenWelfareExpResponse_Handler), null);
        }

        public bool IsFallenWelfareOpened
        {
            get
            {
                return this.isFallenWelfareOpened;
            }
            set
            {
                this.isFallenWelfareOpened = value;
                // The reminder uses QActivitySummaryData.IsActivityInOpen for FALLEN_WELFARE, not
                // the value being assigned.
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { 
                    type = QRemindType.FALLEN_WARE,
                    hasNew = QActivitySummaryData.Instance.IsActivityInOpen(FunctionId.FALLEN_WELFARE)
                });
                // Setting true twice goes through CreateInternalData's else branch. Setting false
                // while no InternalData exists only sends the remove-all event.
                if (this.isFallenWelfareOpened)
                {
                    this.CreateInternalData();
                }
                else
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_FALLENWELFARE_REMOVE_ALL_BOX, null);
                    this.DestroyInternalData();
                }
            }
        }

        /// <summary>
        /// Holds the box handling that exists only while the activity is open. The constructor
        /// registers four message handlers, and Destroy unregisters them.
        /// </summary>
        private class InternalData
        {
            private QFallenWelfareData extenalData;
            private FallenWelfareBoxDto cachedFallenwelfareBox;

            public InternalData()
            {
                // Reads the static singleton field, not the object that called the constructor.
                this.extenalData = QFallenWelfareData.instance;
                this.RegisterMsgHandler();
            }

            public void Destroy()
            {
                this.UnregisterMsgHandler();
            }

            private void CreateBox(List<FallenWelfareBoxDto> fallenwelfareBoxList, bool removeAll)
            {
                // With remove_all true, listeners get the full list that replaces existing boxes.
                // Pushes send false together with the new boxes only.
                Dictionary<string, object> param = new Dictionary<string, object> {
                    { 
                        "box_list",
                        fallenwelfareBoxList
                    },
                    { 
                        "remove_all",
                        removeAll
                    }
                };
                QEventCenter.Instance.SendEvent(QEventType.EVENT_FALLENWELFARE_CREATE_BOX, param);
            }

            private void GetFallenWelfareBoxResponse_Handler(QProtoMessage msg)
            {
                // Each box handler drops its message when the player is not on FallenwelfareMapId.
                if (this.extenalData.FallenwelfareMapId == QYGlobalData.Instance.CurrentMapId)
                {
                    GetFallenWelfareBoxResponse fallenWelfareBoxResponse = (GetFallenWelfareBoxResponse) msg.Msg;
                    this.CreateBox(fallenWelfareBoxResponse.dto, true);
                }
            }

            private void OpenFallenWelfareBoxResponse_Handler(QProtoMessage msg)
            {
                if (this.extenalData.FallenwelfareMapId == QYGlobalData.Instance.CurrentMapId)
                {
                    OpenFallenWelfareBoxResponse fallenWelfareBoxResponse = (OpenFallenWelfareBoxResponse) msg.Msg;
                    // On failure the box remembered by RequestOpenFallenwelfareBox is removed
                    // without animation, and a tip is shown.
                    if (!fallenWelfareBoxResponse.result)
                    {
                        this.RemoveBox(this.cachedFallenwelfareBox, false);
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("FallenWalfare_Box_Missing"), 3, 1, 0f);
                    }
                }
            }

            private void PushFallenWelfareBox_Handler(QProtoMessage msg)
            {
                if (this.extenalData.FallenwelfareMapId == QYGlobalData.Instance.CurrentMapId)
                {
                    FallenWelfareBoxPush fallenWelfareBoxPush = (FallenWelfareBoxPush) msg.Msg;
                    this.CreateBox(fallenWelfareBoxPush.dto, false);
                }
            }

            private void PushOpenFallenWelfareBox_Handler(QProtoMessage msg)
            {
                if (this.extenalData.FallenwelfareMapId == QYGlobalData.Instance.CurrentMapId)
                {
                    OpenFallenWelfareBoxPush push = (OpenFallenWelfareBoxPush) msg.Msg;
                    // Boxes opened according to a push are removed with animation.
                    this.RemoveBox(push.dto, true);
                }
            }

            private void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_BOX, new QMessageService.Message_Handler(this.GetFallenWelfareBoxResponse_Handler));
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_FALLEN_WELFARE_BOX, new QMessageService.Message_Handler(this.PushFallenWelfareBox_Handler));
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_OPEN_FALLEN_WELFARE_BOX, new QMessageService.Message_Handler(this.OpenFallenWelfareBoxResponse_Handler));
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_OPEN_FALLEN_WELFARE_BOX, new QMessageService.Message_Handler(this.PushOpenFallenWelfareBox_Handler));
            }

            private void RemoveAllBox(List<FallenWelfareBoxDto> fallenwelfareAllBox, bool playAnim)
            {
                // Sends one EVENT_FALLENWELFARE_REMOVE_BOX event per box, each with the same "dto"
                // and "play_anim" keys as RemoveBox.
                for (int i = 0; i < fallenwelfareAllBox.Count; i++)
                {
                    Dictionary<string, object> param = new Dictionary<string, object> {
                        { 
                            "dto",
                            fallenwelfareAllBox[i]
                        },
                        { 
                            "play_anim",
                            playAnim
                        }
                    };
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_FALLENWELFARE_REMOVE_BOX, param);
                }
            }

            private void RemoveBox(FallenWelfareBoxDto fallenwelfareBox, bool playAnim)
            {
                Dictionary<string, object> param = new Dictionary<string, object> {
                    { 
                        "dto",
                        fallenwelfareBox
                    },
                    { 
                        "play_anim",
                        playAnim
                    }
                };
                QEventCenter.Instance.SendEvent(QEventType.EVENT_FALLENWELFARE_REMOVE_BOX, param);
            }

            public void RequestGetFallenWelfareBox()
            {
                if (this.extenalData.FallenwelfareMapId == QYGlobalData.Instance.CurrentMapId)
                {
                    GetFallenWelfareBoxRequest msg = new GetFallenWelfareBoxRequest();
                    QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_BOX, msg);
                }
            }

            public void RequestOpenFallenwelfareBox(FallenWelfareBoxDto fallenWelfareBox)
            {
                if (this.extenalData.FallenwelfareMapId == QYGlobalData.Instance.CurrentMapId)
                {
                    // Only the most recent open request is remembered. If requests overlap, a
                    // failure reply removes the last box asked for.
                    this.cachedFallenwelfareBox = fallenWelfareBox;
                    // The server identifies the box by typeid and position alone.
                    OpenFallenWelfareBoxRequest msg = new OpenFallenWelfareBoxRequest {
                        typeid = fallenWelfareBox.typeid,
                        position = fallenWelfareBox.position
                    };
                    QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_OPEN_FALLEN_WELFARE_BOX, msg);
                }
            }

            private void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_FALLEN_WELFARE_BOX, new QMessageService.Message_Handler(this.GetFallenWelfareBoxResponse_Handler), null);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_FALLEN_WELFARE_BOX, new QMessageService.Message_Handler(this.PushFallenWelfareBox_Handler), null);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_OPEN_FALLEN_WELFARE_BOX, new QMessageService.Message_Handler(this.OpenFallenWelfareBoxResponse_Handler), null);
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_OPEN_FALLEN_WELFARE_BOX, new QMessageService.Message_Handler(this.PushOpenFallenWelfareBox_Handler), null);
            }
        }
    }
}
