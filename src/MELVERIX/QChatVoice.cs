/*
 * Tracks one voice-recording session as a four-state machine (NotLogin, Ready, Recording,
 * Translating) timed with unscaled real time. StartRecordVoice moves Ready to Recording,
 * StopRecordVoice moves Recording to Translating when its end hook returns 0, and TranslateResult
 * moves Translating back to Ready. The cancel methods and Clear drop back to Ready. Start and end
 * timestamps are shared by starting, stopping and WatchVoiceRecordingState, which callers poll to
 * detect when a recording has run past its limit.
 */
namespace MELVERIX
{
    public class QChatVoice
    {
        /// <summary>
        /// Defaults to NotLogin, the first enum member, until assigned; while NotLogin, isInited is
        /// false and Clear does nothing.
        /// </summary>
        private ControlState _state;
        private float _recordingStartTime;
        /// <summary>
        /// Also serves as a cooldown marker: StartRecordVoice needs more than one second to have
        /// passed since this time.
        /// </summary>
        private float _recordingEndTime;
        public int sendChannel = -1;
        /// <summary>
        /// Limits in seconds of unscaled time; PersonalZone is checked against maxRecTimeFromZone
        /// and every other UseType against maxRecTime.
        /// </summary>
        public static int maxRecTime;
        public static int maxRecTimeFromZone;
        /// <summary>
        /// Return codes of WatchVoiceRecordingState.
        /// </summary>
        public const int REC_STATE_NOT_RECORDING = 0;
        public const int REC_STATE_OK = 1;
        public const int REC_STATE_OVERTIME = -1;

        /// <summary>
        /// Stamps the end time, so the one-second cooldown in StartRecordVoice also applies after a
        /// cancel.
        /// </summary>
        public void CancelRecordVoice()
        {
            if (this.isRecording)
            {
                this._state = ControlState.Ready;
                this._recordingEndTime = this.now;
                this._OnCancelListen();
            }
        }

        public void CancelTranslating()
        {
            if (this.isTranslating)
            {
                this._state = ControlState.Ready;
            }
        }

        /// <summary>
        /// Cancels recording, then translating, then forces Ready, so every state except NotLogin
        /// ends up Ready.
        /// </summary>
        public void Clear()
        {
            if (this.isInited)
            {
                this.CancelRecordVoice();
                this.CancelTranslating();
                this._state = ControlState.Ready;
            }
        }

        private void _OnCancelListen()
        {
        }

        private int _OnEndListen()
        {
            return -1;
        }

        private void _OnInitListen()
        {
        }

        private int _OnStartListen()
        {
            return 0;
        }

        public void Init()
        {
        }

        public void PlayVoice(byte[] sound)
        {
            if (!this.isRecording)
            {
            }
        }

        public void StopPlayingVoice()
        {
        }

        /// <summary>
        /// Returns true only if this call leaves the state Recording. Example: last end at 10.0 and
        /// now 10.8 gives 0.8, not over 1, so nothing starts and false is returned; at 11.2 it
        /// starts if the hook returns 0.
        /// </summary>
        public bool StartRecordVoice()
        {
            if (this.isReady)
            {
                float now = this.now;
                if ((now - this._recordingEndTime) > 1f)
                {
                    int num = this._OnStartListen();
                    if (num == 0)
                    {
                        this._recordingStartTime = now;
                        this._recordingEndTime = now;
                        this._state = ControlState.Recording;
                    }
                }
                // State was Ready on entry, so this is true only when the start above succeeded.
                return this.isRecording;
            }
            return false;
        }

        /// <summary>
        /// On hook success moves to Translating and stamps the end time; on failure drops to Ready
        /// without touching the end time and returns false.
        /// </summary>
        public bool StopRecordVoice()
        {
            if (this.isRecording)
            {
                if (this._OnEndListen() == 0)
                {
                    this._state = ControlState.Translating;
                    this._recordingEndTime = this.now;
                    return true;
                }
                this._state = ControlState.Ready;
            }
            return false;
        }

        public bool TranslateResult(out string text, out byte[] record, string result)
        {
            // Outputs are reset on every call, whatever the state.
            text = string.Empty;
            record = null;
            if (this.isTranslating)
            {
                this._state = ControlState.Ready;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Example: maxRecTime 60, start at 100: now 159.5 gives 1 (OK), now 160 gives 60 &gt;= 60
        /// and so -1 (overtime); not recording gives 0.
        /// </summary>
        public int WatchVoiceRecordingState(UseType useType)
        {
            if (this.isRecording)
            {
                if ((this.now - this._recordingStartTime) >= ((useType == UseType.PersonalZone) ? maxRecTimeFromZone : maxRecTime))
                {
                    return -1;
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Unscaled time, so changes to Time.timeScale do not affect the limits or the cooldown.
        /// </summary>
        private float now
        {
            get
            {
                return UnityEngine.Time.unscaledTime;
            }
        }

        public float recordingStartTime
        {
            get
            {
                return this._recordingStartTime;
            }
        }

        private bool isInited
        {
            get
            {
                return (this._state != ControlState.NotLogin);
            }
        }

        public bool isRecording
        {
            get
            {
                return (this._state == ControlState.Recording);
            }
        }

        private bool isTranslating
        {
            get
            {
                return (this._state == ControlState.Translating);
            }
        }

        private bool isReady
        {
            get
            {
                return (this._state == ControlState.Ready);
            }
        }

        private enum ControlState
        {
            NotLogin,
            Ready,
            Recording,
            Translating
        }

        public enum UseType
        {
            Chat,
            PrivateChat,
            PersonalZone
        }
    }
}
