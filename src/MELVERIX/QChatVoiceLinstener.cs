/*
 * Polls recording limits and relays voice callbacks as events for whichever of three voice
 * contexts is active: personal zone, private chat or the general chat service. Each handler picks
 * its QChatVoice by checking the global data flags in the same order, personal zone first, then
 * private chat, otherwise the chat service's controller. Init must run before the first
 * FixedUpdate or callback, because those dereference the cached globalData and chatService.
 * Everything is passed on through QEventCenter, with translation results sent from timer callbacks
 * and volume updates throttled.
 */
namespace MELVERIX
{
    using UnityEngine;

    public class QChatVoiceLinstener : MonoBehaviour
    {
        private QChatService chatService;
        private QYGlobalData globalData;
        private float lastVolTime;

        public void Init()
        {
            this.chatService = QChatService.Instance;
            this.globalData = QYGlobalData.Instance;
        }

        /// <summary>
        /// Runs every physics step. On overtime the private chat and chat service contexts cancel
        /// the recording before sending their event, so that event fires once; the personal zone
        /// context only reports elapsed time and leaves the recording running, so its event repeats
        /// each step while it stays over the limit.
        /// </summary>
        private void FixedUpdate()
        {
            if (this.globalData.IsInPersonalZoneVoice)
            {
                QChatVoice voicePersonalZone = QMomentsData.Instance.voicePersonalZone;
                if ((voicePersonalZone != null) && (voicePersonalZone.WatchVoiceRecordingState(QChatVoice.UseType.PersonalZone) == -1))
                {
                    // Elapsed seconds rounded up, e.g. 30.2 seconds gives 31.
                    int countVoiceLen = Mathf.CeilToInt(Time.unscaledTime - voicePersonalZone.recordingStartTime);
                    QEventCenter.Instance.SendEvent(0x2368, countVoiceLen);
                }
            }
            else if (this.globalData.IsInPrivateChatVoice)
            {
                QChatVoice voicePrivateChat = QFriendData.Instance.voicePrivateChat;
                // Checked with UseType.Chat, so the limit here is maxRecTime.
                if ((voicePrivateChat != null) && (voicePrivateChat.WatchVoiceRecordingState(QChatVoice.UseType.Chat) == -1))
                {
                    voicePrivateChat.CancelRecordVoice();
                    QEventCenter.Instance.SendEvent(0xc35, null);
                }
            }
            else
            {
                QChatVoice voiceController = this.chatService.voiceController;
                if ((voiceController != null) && (voiceController.WatchVoiceRecordingState(QChatVoice.UseType.Chat) == -1))
                {
                    voiceController.CancelRecordVoice();
                    QEventCenter.Instance.SendEvent(0xc35, null);
                }
            }
        }

        /// <summary>
        /// Null, empty or "0" messages are ignored; otherwise the active context's recording and
        /// translation are both cancelled and errMsg is broadcast.
        /// </summary>
        private void OnVoiceException(string errMsg)
        {
            if (!string.IsNullOrEmpty(errMsg) && (errMsg != "0"))
            {
                if (this.globalData.IsInPersonalZoneVoice)
                {
                    QChatVoice voicePersonalZone = QMomentsData.Instance.voicePersonalZone;
                    if (voicePersonalZone != null)
                    {
                        voicePersonalZone.CancelRecordVoice();
                        voicePersonalZone.CancelTranslating();
                    }
                }
                else if (this.globalData.IsInPrivateChatVoice)
                {
                    QChatVoice voicePrivateChat = QFriendData.Instance.voicePrivateChat;
                    if (voicePrivateChat != null)
                    {
                        voicePrivateChat.CancelRecordVoice();
                        voicePrivateChat.CancelTranslating();
                    }
                }
                else
                {
                    this.chatService.voiceController.CancelRecordVoice();
                    this.chatService.voiceController.CancelTranslating();
                }
                QEventCenter.Instance.SendEvent(0xc37, errMsg);
            }
        }

        /// <summary>
        /// In each context resultStr is sent only from inside the callback of a timer action event,
        /// not directly from this handler.
        /// </summary>
        private void OnVoiceTranslateResult(string resultStr)
        {
            if (this.globalData.IsInPersonalZoneVoice)
            {
                QEventCenter.Instance.SendTimerActionEvent(0x236f, delegate (object newValue) {
                    QEventCenter.Instance.SendEvent(0x2370, resultStr);
                }, null, 1f, false, 1);
            }
            else if (this.globalData.IsInPrivateChatVoice)
            {
                QEventCenter.Instance.SendTimerActionEvent(0x93e, delegate (object newValue) {
                    QEventCenter.Instance.SendEvent(0x93d, resultStr);
                }, null, 1f, false, 1);
            }
            else
            {
                QEventCenter.Instance.SendTimerActionEvent(0xc34, delegate (object newValue) {
                    QEventCenter.Instance.SendEvent(0xc36, resultStr);
                }, null, 1f, false, 1);
            }
        }

        /// <summary>
        /// Drops updates that arrive within 0.03 seconds of the last processed one, e.g. last at
        /// 5.00: a call at 5.02 is dropped, one at 5.04 is handled.
        /// </summary>
        private void OnVoiceVolumeChanged(string resultStr)
        {
            if ((Time.unscaledTime - this.lastVolTime) > 0.03f)
            {
                float num;
                if (float.TryParse(resultStr, out num))
                {
                    QEventCenter.Instance.SendEvent(0xc38, num);
                }
                // Updated even when parsing fails, so an unparsable string still starts a new
                // throttle window.
                this.lastVolTime = Time.unscaledTime;
            }
        }
    }
}
