/*
 * Keeps the client's cached beast record in step with the server. Each public Request method sends
 * a protobuf request through QMessageService, and the handler registered for that message id
 * patches the cached BeastDto. The handler then reassigns the record through the BeastInfo setter,
 * which sends BEAST_DATA_UPDATE and recomputes the beast unlock reminder. The handlers other than
 * the get-info one read beastInfo without a null check, so they depend on a get-info response
 * having filled it first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QBeastData : QBaseData
    {
        /// <summary>
        /// Lazily created singleton; Destroy clears it, and the next Instance access builds a fresh
        /// one.
        /// </summary>
        private static QBeastData instance;
        private ProtoBuf.BeastDto beastInfo;
        public QBeastState BeastState;
        /// <summary>
        /// Beast id from the most recent RequestBeastGoFront; the go-front handler reads nothing
        /// from its response and applies this value instead.
        /// </summary>
        private int goFrontBeastId;

        public QBeastData() { }
        #region Property
        public static QBeastData Instance
        {
            get { return instance ?? (instance = new QBeastData()); }
        }

        protected override void DoInit()
        {}
        public override void Cleanup()
        {
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                // Handlers are unregistered before the reference is dropped so the discarded
                // instance stops receiving server messages.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }
        #endregion
        #region MsgHandler

        protected override void RegisterMsgHandler()
        {
            // Each message id is bound to its handler here; UnregisterMsgHandler must list the
            // same id and handler pairs for removal to take effect.
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_BEAST_INFO, GetBeastInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_UNLOCK_BEAST, UnlockBeastResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_PLEASE_BEAST, PleaseBeastResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_LEVEL_UP_BEAST, LevelUpBeastResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_BEAST_GO_FRONT, BeastGoFrontResponse_Handler);
        }
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_BEAST_INFO, GetBeastInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_UNLOCK_BEAST, UnlockBeastResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_PLEASE_BEAST, PleaseBeastResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_LEVEL_UP_BEAST, LevelUpBeastResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_BEAST_GO_FRONT, BeastGoFrontResponse_Handler);
        }

        public ProtoBuf.BeastDto BeastInfo
        {
            get { return beastInfo; }
            // Every assignment, including Refresh's self-assignment, broadcasts the update event
            // and reruns the unlock reminder check.
            set
            {
                beastInfo = value;
                QEventCenter.Instance.SendEvent(QEventType.BEAST_DATA_UPDATE);
                CheckNewBeastCanBeUnlocked();
            }
        }
        public void RequestGetBeastInfo()
        {
            ProtoBuf.GetBeastInfoRequest req = new ProtoBuf.GetBeastInfoRequest();
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_BEAST_INFO, req);
        }
        private void GetBeastInfoResponse_Handler(QProtoMessage msg)
        {
            ProtoBuf.GetBeastInfoResponse res = (ProtoBuf.GetBeastInfoResponse)msg.Msg;
            // The whole cached record is replaced by the server's copy.
            BeastInfo = res.beast;
        }

        public void RequestLevelUpBeast()//一键升级
        {
            ProtoBuf.LevelUpBeastRequest req = new ProtoBuf.LevelUpBeastRequest();
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_LEVEL_UP_BEAST, req);
        }
        private void LevelUpBeastResponse_Handler(QProtoMessage msg)
        {
            ProtoBuf.LevelUpBeastResponse res = (ProtoBuf.LevelUpBeastResponse)msg.Msg;
            // The level is compared before the cache is overwritten. For example, a cached
            // soul_level of 4 and a new_soul_level of 5 give true, which plays the sound, sends
            // the level event, rechecks unlocks and recalculates combat power.
            bool levelUp = res.new_soul_level > beastInfo.soul_level;
            beastInfo.soul = res.new_soul_value;
            beastInfo.soul_level = res.new_soul_level;
            Refresh();

            QEventCenter.Instance.SendEvent(QEventType.BEAST_SOUL_UPDATE);
            if (levelUp)
            {
                QSoundManager.Instance.PlaySfx(12007);
                QEventCenter.Instance.SendEvent(QEventType.UI_BEAST_TONGLING_UPDATE_LEVEL);
                CheckNewBeastCanBeUnlocked();
                QYGlobalData.Instance.UpdateTotalCombatEffect(true);
            }
            // Task and seven-goal progress are updated on every level-up response, whether or not
            // the level changed.
            QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_BEAST_LEVEL);
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.BEAST, beastInfo.soul_level);
        }
        public void RequestPleaseBeast(int beast_cfg_id, List<ProtoBuf.BeastSoul> ate_soul)
        {
            ProtoBuf.PleaseBeastRequest req = new ProtoBuf.PleaseBeastRequest()
            {
                beast_cfg_id = beast_cfg_id,
            };
            // The chosen souls are copied into the request's repeated field after the initializer
            // has set the target beast.
            req.ate_soul.AddRange(ate_soul);
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_PLEASE_BEAST, req);
        }
        private void PleaseBeastResponse_Handler(QProtoMessage msg)
        {
            ProtoBuf.PleaseBeastResponse res = (ProtoBuf.PleaseBeastResponse)msg.Msg;
            // Same pattern as the soul level-up: the mood level is compared before the cache is
            // overwritten, and the sound and event fire only on a rise.
            bool levelUp = res.new_mood_level > beastInfo.mood_level;
            beastInfo.mood = res.new_mood_value;
            beastInfo.mood_level = res.new_mood_level;
            Refresh();
            if (levelUp)
            {
                QSoundManager.Instance.PlaySfx(12009);
                QEventCenter.Instance.SendEvent(QEventType.BEAST_HARDNESS_LEVELUP);
            }
        }
        public void RequestUnlockBeast(int beast_cfg_id)
        {
            ProtoBuf.UnlockBeastRequest req = new ProtoBuf.UnlockBeastRequest()
            {
                beast_cfg_id = beast_cfg_id,
            };
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_UNLOCK_BEAST, req);
        }
        private void UnlockBeastResponse_Handler(QProtoMessage msg)
        {
            ProtoBuf.UnlockBeastResponse res = (ProtoBuf.UnlockBeastResponse)msg.Msg;
            // The newly unlocked beast is added to the opened list and also becomes the front
            // beast.
            beastInfo.opened_beast_id.Add(res.unlocked_beast_cfg_id);
            beastInfo.front_beast_id = res.unlocked_beast_cfg_id;
            Refresh();
            QEventCenter.Instance.SendEvent(QEventType.BEAST_UNLOCK);
        }

        public void RequestBeastGoFront(int beast_cfg_id)
        {
            goFrontBeastId = beast_cfg_id;
            ProtoBuf.BeastGoFrontRequest req = new ProtoBuf.BeastGoFrontRequest()
            {
                beast_cfg_id = beast_cfg_id,
            };
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_BEAST_GO_FRONT, req);
        }
        private void BeastGoFrontResponse_Handler(QProtoMessage msg)
        {
            // Takes the id stored when the request was sent.
            beastInfo.front_beast_id = goFrontBeastId;
            Refresh();
            QEventCenter.Instance.SendEvent(QEventType.BEAST_CHANGE_FRONT);
        }

        #endregion
        private void Refresh()
        { 
            // Reassigns the same reference only to trigger the setter's event and unlock check
            // after a handler has edited fields in place.
            BeastInfo = beastInfo;
        }

        public void CheckNewBeastCanBeUnlocked()
        {
            // The reminder is true when any beast not yet opened meets all three config
            // thresholds. For example, with PlayerLevel 30, BeastLevel 5 and ItemNum 10, a
            // level-30 player with soul level 5 and 10 items qualifies, but 9 items does not. The
            // loop stops at the first qualifying beast.
            bool unlock = false;
            ProtoBuf.BeastDto info = beastInfo;
            if (info != null)
            {
                IList<CfgBase> list = CfgManager.GetConfig<BeastCfg>();
                for (int i = 0; i < list.Count; ++i)
                {
                    BeastCfg item = (BeastCfg)list[i];
                    if (info.opened_beast_id.Contains(item.Id))
                        continue;
                    int itemCount = QYBagData.Instance.GetGoodsCountInBag(item.ItemId);
                    if (QYPlayerInfoData.Instance.Level >= item.PlayerLevel && info.soul_level >= item.BeastLevel && itemCount >= item.ItemNum)
                    {
                        unlock = true;
                        break;
                    }
                }
            }
            
            // Sent even when beastInfo is null, in which case the reminder is cleared with hasNew
            // false.
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.BEAST, hasNew = unlock });
        }
    }
}
