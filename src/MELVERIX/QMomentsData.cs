/*
 * Keeps a player's voice clip for a personal zone and checks whether another player's zone may be
 * opened. QMomentsData is a lazily created singleton that holds the other player's id and a
 * reference-counted InternalData. InternalData owns a QChatVoice and handles recording, playback,
 * upload and download through QEventCenter events and server messages. It holds two byte arrays: a
 * clip just recorded, and one fetched from the server. Recorded clips take priority over fetched
 * ones in play, delete and upload, and the UI learns the outcome from
 * EVENT_MOMENTS_UPDATEVOICESTATE.
 */
using ProtoBuf;

namespace MELVERIX
{
    [ExportToLua]
    public class QMomentsData : QBaseData
    {
        /// <summary>
        /// Holds the voice state shared by every caller of CreateInternalData; ReferenceCount
        /// counts those callers so that the teardown in DestroyInternalData waits for the last one.
        /// </summary>
        public class InternalData
        {
            public int ReferenceCount = 0;

            public QChatVoice voiceController = null;

            public byte[] uploadVoice = null;
            public byte[] downloadVoice = null;
            /// <summary>
            /// Shared zero-length array, so an upload with no clip sends an empty record rather
            /// than null.
            /// </summary>
            public byte[] emptyVoice = new byte[0];

            /// <summary>
            /// Building the object wires it up at once: the voice controller is created and all
            /// nine event and two message handlers are registered before the constructor returns.
            /// </summary>
            public InternalData()
            {
                Init();
                RegisterMsgHandler();
            }

            void Init()
            {
                if (voiceController == null)
                {
                    voiceController = new QChatVoice();
                    voiceController.Init();
                }
            }

            void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_SOUND_RECORD_CONTENT, new QMessageService.Message_Handler(GetSoundRecordContentResponse_Handler));
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_UPLOAD_SOUND_RECORD, new QMessageService.Message_Handler(UploadSoundRecordResponse_Handler));

                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_TRY_GET_VOICE, new QEventCenter.Event_Handler(TryGetDownloadVoice_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_STARTRECORDVOICE, new QEventCenter.Event_Handler(StartRecordVoice_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_STOPRECORDVOICE, new QEventCenter.Event_Handler(StopRecordVoice_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_TRANSLATERECORDVOICE, new QEventCenter.Event_Handler(TranslateRecordVoice_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_PLAYVOICE, new QEventCenter.Event_Handler(PlayVoice_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_DELETEVOICE, new QEventCenter.Event_Handler(DeleteVoice_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_NOTUPLOADVOICE, new QEventCenter.Event_Handler(NotUploadVoice_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_UPLOADVOICE, new QEventCenter.Event_Handler(UploadVoice_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_MOMENTS_PLAYOTHERVOICE, new QEventCenter.Event_Handler(PlayOtherVoice_Handler));
            }

            /// <summary>
            /// Mirrors RegisterMsgHandler entry for entry; a handler added there and not removed
            /// here would keep this object reachable after Destroy.
            /// </summary>
            void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_SOUND_RECORD_CONTENT, new QMessageService.Message_Handler(GetSoundRecordContentResponse_Handler));
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_UPLOAD_SOUND_RECORD, new QMessageService.Message_Handler(UploadSoundRecordResponse_Handler));

                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_TRY_GET_VOICE, new QEventCenter.Event_Handler(TryGetDownloadVoice_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_STARTRECORDVOICE, new QEventCenter.Event_Handler(StartRecordVoice_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_STOPRECORDVOICE, new QEventCenter.Event_Handler(StopRecordVoice_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_TRANSLATERECORDVOICE, new QEventCenter.Event_Handler(TranslateRecordVoice_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_PLAYVOICE, new QEventCenter.Event_Handler(PlayVoice_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_DELETEVOICE, new QEventCenter.Event_Handler(DeleteVoice_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_NOTUPLOADVOICE, new QEventCenter.Event_Handler(NotUploadVoice_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_UPLOADVOICE, new QEventCenter.Event_Handler(UploadVoice_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_MOMENTS_PLAYOTHERVOICE, new QEventCenter.Event_Handler(PlayOtherVoice_Handler));
            }

            /// <summary>
            /// Handlers go first so no late server reply or UI event reaches the controller while
            /// it is being cleared.
            /// </summary>
            public void Destroy()
            {
                UnregisterMsgHandler();

                if (voiceController != null)
                {
                    voiceController.Clear();
                    voiceController = null;
                }
            }

            void StartRecordVoice_Handler(object param)
            {
                voiceController.StartRecordVoice();
            }

            void StopRecordVoice_Handler(object param)
            {
                voiceController.StopRecordVoice();
            }

            /// <summary>
            /// The param is the recorded file path; a null path, a failed translation or an empty
            /// file name leaves uploadVoice as it was and sends no state event.
            /// </summary>
            void TranslateRecordVoice_Handler(object param)
            {
                if (param == null)
                    return;

                string audioFilePath = (string)param;
                string audioFileName = string.Empty;
                byte[] audioBytes = null;
                if (voiceController != null && voiceController.TranslateResult(out audioFileName, out audioBytes, audioFilePath)
                    && !string.IsNullOrEmpty(audioFileName))
                {
                    if (audioBytes != null)
                    {
                        // Clips of half a second or less are dropped; for example, recording
                        // started at 10.0 and translated at 10.3 gives 0.3, so nothing is stored
                        // or reported.
                        float curtTime = UnityEngine.Time.unscaledTime - voiceController.recordingStartTime;
                        if (curtTime > 0.5f)
                        {
                            uploadVoice = audioBytes;
                            QEventCenter.Instance.SendEvent(QEventType.EVENT_MOMENTS_UPDATEVOICESTATE, 1);
                        }
                    }
                }
            }

            /// <summary>
            /// Asks the server for the local player's own stored clip; the reply comes back through
            /// GetSoundRecordContentResponse_Handler.
            /// </summary>
            void TryGetDownloadVoice_Handler(object param)
            {
                int playerId = QYPlayerInfoData.Instance.PlayerId;
                RequestSendGetSoundRecordContent(playerId);
            }

            void TryGetDownloadVoiceResult(byte[] bytes)
            {
                downloadVoice = bytes;
                bool ok = CheckIsDownloadVoiceOk();
                // State 1 means a non-empty clip is held and 2 means none, the same codes
                // DeleteVoice_Handler sends.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_MOMENTS_UPDATEVOICESTATE, ok ? 1 : 2);
            }

            /// <summary>
            /// A fresh recording wins over the fetched clip; with neither present nothing plays.
            /// </summary>
            void PlayVoice_Handler(object param)
            {
                if (CheckIsUploadVoiceOk())
                {
                    voiceController.PlayVoice(uploadVoice);
                }
                else if (CheckIsDownloadVoiceOk())
                {
                    voiceController.PlayVoice(downloadVoice);
                }
            }

            /// <summary>
            /// Only one clip is removed per call, recorded first; if both were held, deleting the
            /// recorded one leaves the fetched one and the state sent is still 1.
            /// </summary>
            void DeleteVoice_Handler(object param)
            {
                if (CheckIsUploadVoiceOk())
                {
                    uploadVoice = null;
                }
                else if (CheckIsDownloadVoiceOk())
                {
                    downloadVoice = null;
                }

                // The state is computed after the removal, so it reports whatever clip is left.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_MOMENTS_UPDATEVOICESTATE, CheckIsUploadVoiceOk() || CheckIsDownloadVoiceOk() ? 1 : 2);
            }

            /// <summary>
            /// Unlike delete, this clears both clips and sends no state event.
            /// </summary>
            void NotUploadVoice_Handler(object param)
            {
                ResetAllVoice();
            }

            /// <summary>
            /// Priority is recorded, then fetched, then the empty array, so uploading re-sends the
            /// fetched clip when nothing new was recorded.
            /// </summary>
            void UploadVoice_Handler(object param)
            {
                byte[] mustBeUploadVoice = emptyVoice;
                if (CheckIsUploadVoiceOk())
                {
                    mustBeUploadVoice = uploadVoice;
                }
                else if (CheckIsDownloadVoiceOk())
                {
                    mustBeUploadVoice = downloadVoice;
                }

                RequestSendUploadSoundRecord(mustBeUploadVoice);
            }

            /// <summary>
            /// A zero-length array counts the same as null, so an empty server reply is never
            /// treated as a clip.
            /// </summary>
            bool CheckIsUploadVoiceOk()
            {
                return uploadVoice != null && uploadVoice.Length > 0;
            }

            bool CheckIsDownloadVoiceOk()
            {
                return downloadVoice != null && downloadVoice.Length > 0;
            }

            void ResetAllVoice()
            {
                uploadVoice = null;
                downloadVoice = null;
            }

            /// <summary>
            /// The param may be an int or a numeric string; int.Parse throws on anything else, and
            /// a null param throws before the request is built.
            /// </summary>
            void PlayOtherVoice_Handler(object param)
            {
                int playerId = int.Parse(param.ToString());
                RequestSendGetSoundRecordContent(playerId);
            }

            /// <summary>
            /// Another player's clip is played straight away and never stored in uploadVoice or
            /// downloadVoice.
            /// </summary>
            void PlayOtherVoiceResult_Handler(byte[] bytes)
            {
                if (bytes == null || bytes.Length == 0)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Moments_No_Record"), (int)QCommon.TipsType.Common);
                    return;
                }

                voiceController.PlayVoice(bytes);
            }

            void RequestSendUploadSoundRecord(byte[] soundRecord)
            {
                UploadSoundRecordRequest msg = new UploadSoundRecordRequest()
                {
                    sound_record = soundRecord
                };
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_UPLOAD_SOUND_RECORD, msg);
            }

            void UploadSoundRecordResponse_Handler(QProtoMessage msg)
            {
                UploadSoundRecordResponse data = (UploadSoundRecordResponse)msg.Msg;
                // Result 0 shows the success tip and any other value the failure tip; both clips
                // are cleared either way.
                QCommon.CreateAutoTips(QLanguage.GetLangCustom(data.result == 0 ? "Moments_Upload_Record_Ok" : "Moments_Upload_Record_NotOk"), (int)QCommon.TipsType.Common);
                ResetAllVoice();
            }

            void RequestSendGetSoundRecordContent(int playerId)
            {
                GetSoundRecordContentRequest req = new GetSoundRecordContentRequest()
                {
                    player_id = playerId
                };
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_SOUND_RECORD_CONTENT, req);
            }

            /// <summary>
            /// The same message answers both the own-clip fetch and the other-player request, told
            /// apart by player_id; with local id 100, a reply for 100 is stored, while one for 205
            /// is only played.
            /// </summary>
            void GetSoundRecordContentResponse_Handler(QProtoMessage msg)
            {
                GetSoundRecordContentResponse data = (GetSoundRecordContentResponse)msg.Msg;
                if (QYPlayerInfoData.Instance.PlayerId == data.player_id)
                {
                    TryGetDownloadVoiceResult(data.sound_record);
                }
                else
                {
                    PlayOtherVoiceResult_Handler(data.sound_record);
                }
            }
        }

        /// <summary>
        /// Created lazily by Instance and cleared only by the static Destroy.
        /// </summary>
        static QMomentsData instance = null;
        [ExportToLua]
        public static QMomentsData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QMomentsData();
                }
                return instance;
            }
        }

        public InternalData internalData = null;

        /// <summary>
        /// Null whenever no InternalData exists, so callers must check it before use.
        /// </summary>
        public QChatVoice voicePersonalZone
        {
            get
            {
                return internalData != null ? internalData.voiceController : null;
            }
        }
        
        /// <summary>
        /// Must be set before RequestGetFriendShip; the response handler reads this field when the
        /// reply arrives, not the id that was sent.
        /// </summary>
        public int other_player_id = 0;

        protected override void DoInit()
        {
        }

        /// <summary>
        /// Tears down InternalData at once, whatever its ReferenceCount, and skips the timer that
        /// DestroyInternalData uses.
        /// </summary>
        public override void Cleanup()
        {
            if (internalData != null)
            {
                internalData.Destroy();
                internalData = null;
            }
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                // Handlers are removed before Cleanup so no friendship reply reaches a
                // half-destroyed instance.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_FRIENDSHIP, new QMessageService.Message_Handler(GetFriendShipResponseHandler));
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_FRIENDSHIP, new QMessageService.Message_Handler(GetFriendShipResponseHandler));
        }

        /// <summary>
        /// The first caller builds InternalData, which registers its handlers; each later call
        /// cancels any pending timed teardown and keeps the same instance and clips. Example: two
        /// screens open gives a count of 2, and a reopen after both close but before the timer
        /// fires brings it back to 1.
        /// </summary>
        [ExportToLua]
        public void CreateInternalData()
        {
            if (internalData == null)
            {
                internalData = new InternalData();
            }
            else
            {
                QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_MOMENTS_INTERNAL_DATA);
            }
            internalData.ReferenceCount++;
        }

        /// <summary>
        /// Each call must pair with an earlier CreateInternalData; when the count reaches zero,
        /// teardown is left to a timer event instead of running immediately.
        /// </summary>
        [ExportToLua]
        public void DestroyInternalData()
        {
            if (internalData != null)
            {
                internalData.ReferenceCount--;
                if (internalData.ReferenceCount <= 0)
                {
                    // The lambda reads the internalData field when it runs, so it destroys
                    // whatever instance the field holds at that moment.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_MOMENTS_INTERNAL_DATA, (o) => {
                        internalData.Destroy();
                        internalData = null;
                    }, null, 8f, 1);
                }
            }
        }

        public void RequestGetFriendShip()
        {
            GetFriendshipRequest msg = new GetFriendshipRequest()
            {
                other_player_id = other_player_id
            };
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_FRIENDSHIP, msg);
        }

        /// <summary>
        /// A blocked relation shows an error tip; otherwise the personal zone result is opened for
        /// other_player_id.
        /// </summary>
        private void GetFriendShipResponseHandler(QProtoMessage msg)
        {
            GetFriendshipResponse data = (GetFriendshipResponse)msg.Msg;
            if (data.is_black)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Moments_Zone_View_Other_Error"), (int)(QCommon.TipsType.Common));
            }
            else
            {
                QCommon.CreatePersonalZoneUIResult(other_player_id);
            }
        }
    }
}
