/*
 * Keeps the client-side countdown to the next rare-monster refresh, plus the per-map monster
 * counts the server pushes. Refresh times are read from RareMonsterTimeCfg as HHMM integers for
 * the group named in misc config 720003's Para3, and cached per group in mTimeNode. SetEvent must
 * run first: it seeds LastTime and the survive time, then starts the one-second timer that drives
 * TickCountDown_Handler. The tick handler, the server push and SetMapMonster all flip
 * mIsCrusadeState and broadcast it as QEvent_ExitMap_RareMonster. RequestChallengeRareMonster
 * sends a combat request and remembers the config id, which the response handler uses when the
 * challenge fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QRefreshMonsterData : QBaseData
    {
        public enum RareMonsterType
        {
            RareMonster_1 = 1,
            RareMonster_2 = 2,
            RareMonster_Activity = 101,
        }

        /// <summary>
        /// Created on first access through Instance; Destroy unregisters handlers, stops the timer
        /// and clears it.
        /// </summary>
        private static QRefreshMonsterData instance;

        /// <summary>
        /// Replaced wholesale by SetMapMonster, which keeps a reference to the caller's list rather
        /// than a copy.
        /// </summary>
        private List<RareMonsterCountDto> mMapMonsterNum = new List<RareMonsterCountDto>();

        public int LastTime;                //距下次刷新的剩余秒数
        /// <summary>
        /// Reloaded from misc config 220016's Para1, and counted down only while mIsCrusadeState is
        /// true; reaching zero ends the crusade state.
        /// </summary>
        private int mNoDeathMonsteMaxSurviveTime;       //全域刷怪物时间
        /// <summary>
        /// Set true by a non-empty push or when LastTime runs out; set false by an empty or null
        /// push or when the survive time is used up.
        /// </summary>
        public bool mIsCrusadeState = false;
        public QRefreshMonsterData()
        {

        }
        /// <summary>
        /// Stored before the challenge request is sent so the failure branch of the response
        /// handler can report which monster was challenged.
        /// </summary>
        private int mRareMonsterMonstercfgId;       //稀有怪物的永久Id
        /// <summary>
        /// Keyed by group; each entry is built once by GetTimeNodeData and then returned as the
        /// same list instance on later calls.
        /// </summary>
        private Dictionary<int, List<int>> mTimeNode = new Dictionary<int, List<int>>();        //存放单个时间节点数据来提高游戏帧

        public static QRefreshMonsterData Instance
        {
            get
            {
                return instance != null ? instance : instance = new QRefreshMonsterData();
            }
        }

        /// <summary>
        /// Removes the repeating second timer that SetEvent scheduled; Destroy unregisters the tick
        /// handler before calling this.
        /// </summary>
        public override void Cleanup()
        {
            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.RemoveTimerEvent(QEventType.QEvent_Timer_Second);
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

        protected override void RegisterMsgHandler()
        {
            QMessageService msgservice = QMessageService.Instance;
            // Challenge responses share MSG_CHALLENGE_COMBAT with other combat types, so the
            // handler filters on combat_type.
            msgservice.RegisterMsg((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeRareMonsterResponse_Handler);
            msgservice.RegisterMsg((int)MsgIdEnum.PUSH_HAS_RARE_MONSTER_MAP, MapIsHaveMonster_Handler);

            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.RegisterEvent(QEventType.QEvent_Timer_Second, TickCountDown_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService msgservice = QMessageService.Instance;
            msgservice.UnregisterMsg((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, ChallengeRareMonsterResponse_Handler);
            msgservice.UnregisterMsg((int)MsgIdEnum.PUSH_HAS_RARE_MONSTER_MAP, MapIsHaveMonster_Handler);

            QEventCenter eventCenter = QEventCenter.Instance;
            eventCenter.UnregisterEvent(QEventType.QEvent_Timer_Second, TickCountDown_Handler);
        }

        /// <summary>
        /// 当地图上有怪物时刷新怪物信息
        /// </summary>
        public void SetMapMonster(List<RareMonsterCountDto> ListMonster)
        {
            //网上刷新全域刷怪物的信息 但地图上怪物还存活 就只刷信息 不刷新怪物
            mMapMonsterNum.Clear();
            // A null or empty list means no rare monster is alive, so the crusade state is
            // cleared; any entry sets it.
            if (ListMonster == null || ListMonster.Count == 0)
                mIsCrusadeState = false;
            else
                mIsCrusadeState = true;
            mMapMonsterNum = ListMonster;
            QEventCenter.Instance.SendEvent(QEventType.QEvent_ExitMap_RareMonster, mIsCrusadeState);
        }

        /// <summary>
        /// 获取RareMonster的数量信息
        /// </summary>
        public List<RareMonsterCountDto> GetMapMonsterNum()
        {
            return mMapMonsterNum;
        }

        /// <summary>
        /// 根据MosnterType获取时间节点数据
        /// </summary>
        private List<int> GetTimeNodeData(int MonsterType)
        {
            // Only filled and returned on a cache miss; a hit returns the cached list instead.
            List<int> ListTime = new List<int>();

            if (!mTimeNode.ContainsKey(MonsterType))
            {

                IList<CfgBase> ListCfg = CfgManager.GetConfig<RareMonsterTimeCfg>();
                for (int i = 0; i < ListCfg.Count; i++)
                {
                    RareMonsterTimeCfg RareMonsterCfg = ListCfg[i] as RareMonsterTimeCfg;
                    // Collects each distinct RefreshTime of the group once, in config order.
                    if (RareMonsterCfg.Group == MonsterType && !ListTime.Contains(RareMonsterCfg.RefreshTime))
                    {
                        ListTime.Add(RareMonsterCfg.RefreshTime);
                    }
                }

                //排序
                for (int i = 0; i < ListTime.Count; i++)
                {
                    // Exchange sort into ascending order, e.g. [1200, 800, 2000] becomes [800,
                    // 1200, 2000]; GetNextRefreshTime relies on this order for its scan.
                    for (int j = i + 1; j < ListTime.Count; j++)
                    {
                        if (ListTime[i] > ListTime[j])
                        {
                            int k = ListTime[i];
                            ListTime[i] = ListTime[j];
                            ListTime[j] = k;
                        }
                    }
                }
                mTimeNode[MonsterType] = ListTime;
                return ListTime;
            }

            return mTimeNode[MonsterType];
        }

        /// <summary>
        /// 这是为了显示
        /// </summary>
        public List<int> GetMapIdData()
        {
            List<int> ListMapId = new List<int>();
            // When the server has reported monsters, the map ids come straight from each entry's
            // cfg_id; otherwise they are predicted from config for the next refresh node.
            if (mMapMonsterNum.Count != 0)
            {
                for (int i = 0; i < mMapMonsterNum.Count; i++)
                {
                    ListMapId.Add(mMapMonsterNum[i].cfg_id);
                }
                return ListMapId;
            }

            MiscCfg MonsterID = CfgManager.GetConfigById<MiscCfg>(720003);
            int TimeNode = GetNextRefreshTime(int.Parse(MonsterID.Para3));
            IList<CfgBase> g = CfgManager.GetConfig<RareMonsterTimeCfg>();
            for (int i = 0; i < g.Count; i++)
            {
                RareMonsterTimeCfg RareMonsterTimeCfg = (RareMonsterTimeCfg)g[i];
                if (RareMonsterTimeCfg.RefreshTime == TimeNode && RareMonsterTimeCfg.Group == int.Parse(MonsterID.Para3))
                {
                    // Integer division keeps the thousands and above, e.g. StartId 12005 gives map
                    // 12; duplicates are skipped below.
                    int MapId = RareMonsterTimeCfg.StartId / 1000;
                    if (!ListMapId.Contains(MapId))
                    {
                        ListMapId.Add(MapId);
                    }
                }
            }
            return ListMapId;
        }

        /// <summary>
        /// 设置Event事件
        /// </summary>
        public void SetEvent()
        {
            //注册事件
            MiscCfg MonsterType = CfgManager.GetConfigById<MiscCfg>(720003);
            // Warms the time-node cache for the configured group before the countdown is computed.
            GetTimeNodeData(int.Parse(MonsterType.Para3));


            MiscCfg activitymosnterCfg = CfgManager.GetConfigById<MiscCfg>(220016);
            if (activitymosnterCfg != null)
            {
                mNoDeathMonsteMaxSurviveTime = int.Parse(activitymosnterCfg.Para1);
            }

            // LastTime must be set before the timer starts, or the first tick would see zero and
            // announce a refresh at once.
            LastTime = ConversionSeconds();
            // Schedules QEvent_Timer_Second at a one-second interval; each firing calls
            // TickCountDown_Handler.
            QEventCenter.Instance.SendTimerEvent(QEventType.QEvent_Timer_Second, null, 1f, false, -1);
        }

        /// <summary>
        /// 当地图上有稀有怪物出现返回数据
        /// </summary>
        private void MapIsHaveMonster_Handler(QProtoMessage msg)
        {
            // A direct cast, so a payload of another type throws; the null check only covers an
            // empty payload.
            HasRareMonsterMapPush msgPush = (HasRareMonsterMapPush)msg.Msg;

            if (msgPush != null)
              SetMapMonster(msgPush.monster_count);
        }


        /// <summary>
        /// 倒计时
        /// </summary>
        private void TickCountDown_Handler(object param)
        {
            // At zero, a notice is shown only in game with the refresh function unlocked, but the
            // crusade state, the next countdown and the survive time are reset in every case.
            if (LastTime <= 0)
            {
                if (QGameManager.Instance.GameState == QGameState.IN_GAME && QTaskDataNew.IsFunctionUnlock((int)FunctionId.REFRESH_MONSTER))
                {
                    string Text = QLanguage.GetLangCustom("wild_Monster_Already_Refersh");
                    QEventCenter.Instance.SendEvent(QEventType.QEvent_NoticePush, Text);
                }
                mIsCrusadeState = true;
                QEventCenter.Instance.SendEvent(QEventType.QEvent_ExitMap_RareMonster, mIsCrusadeState);
                LastTime = ConversionSeconds();
                MiscCfg activitymosnterCfg = CfgManager.GetConfigById<MiscCfg>(220016);
                if (activitymosnterCfg != null)
                {
                    mNoDeathMonsteMaxSurviveTime = int.Parse(activitymosnterCfg.Para1);
                }
            }
            else
            {
                // Each tick takes one second off LastTime; the survive time only drains while the
                // crusade state is on.
                LastTime -= 1;
                if (mIsCrusadeState)
                {
                    mNoDeathMonsteMaxSurviveTime -= 1;
                    if (mNoDeathMonsteMaxSurviveTime <= 0)
                    {
                        // When the survive time runs out, LastTime is recomputed from the clock
                        // rather than left to continue counting down.
                        LastTime = ConversionSeconds();
                        mIsCrusadeState = false;
                        QEventCenter.Instance.SendEvent(QEventType.QEvent_ExitMap_RareMonster, mIsCrusadeState);
                    }
                }
            }
        }

        /// <summary>
        /// 时间转换
        /// </summary>
        private int ConversionSeconds()
        {
            // The 86400 wrap below treats CurrSeconds as seconds into the current day.
            int CurrSeconds = QYGlobalData.Instance.GetCurrSeconds();
            MiscCfg CfgId = CfgManager.GetConfigById<MiscCfg>(720003);
            int RefreshTime = GetNextRefreshTime(int.Parse(CfgId.Para3));
            // HHMM to seconds, e.g. 1405 gives 14*3600 + 5*60 = 50700.
            int RefreshTimeSeconds = (RefreshTime / 100) * 3600 + (RefreshTime % 100) * 60;
            int NextTime;
            if (RefreshTimeSeconds - CurrSeconds > 0)
            {
                NextTime = RefreshTimeSeconds - CurrSeconds;
            }
            else
            {
                // When the next node is earlier in the day it falls tomorrow, e.g. at 48600 s
                // (13:30) with node 0800: 86400 + 28800 - 48600 = 66600.
                NextTime = 86400 + RefreshTimeSeconds - CurrSeconds;
            }
            return NextTime;
        }

        /// <summary>
        /// 获取下一个刷新的时间点
        /// </summary>
        public int GetNextRefreshTime(int MonsterType)
        {
            int CurrSeconds = QYGlobalData.Instance.GetCurrSeconds();
            // Seconds to HHMM, e.g. 48600 gives 13*100 + 30 = 1330.
            int CurrTime = (CurrSeconds / 3600) * 100 + (CurrSeconds % 3600) / 60;
            int i = 0;
            List<int> ListtimeNode = GetTimeNodeData(MonsterType);
            // Finds the first node strictly later than now, so exactly at 1400 the result is the
            // node after 1400.
            for (; i < ListtimeNode.Count; i++)
            {
                if (CurrTime < ListtimeNode[i])
                {
                    break;
                }
            }
            // If no node is later today, wraps to the earliest node, which the caller reads as
            // tomorrow.
            return i == ListtimeNode.Count ? (ListtimeNode[0]): (ListtimeNode[i]);
        }

        /// <summary>
        /// 获取海妖入侵最近的开启时间
        /// </summary>
        public int GetHaiYaoRecentlyOpenTime()
        {
            // Uses GetCurrTime, not GetCurrSeconds, because it is compared with the timestamps
            // from ActivityOpenDate2TimeStamp.
            int CurrSeconds = QYGlobalData.Instance.GetCurrTime();
            IList<CfgBase> ListCfg = CfgManager.GetConfig<ActivityRareMonsterCfg>();
            for (int i = 0; i < ListCfg.Count; i++)
            {
                ActivityRareMonsterCfg Cfg = ListCfg[i] as ActivityRareMonsterCfg;
                if (Cfg != null && Cfg.Group == (int)RareMonsterType.RareMonster_Activity)
                {
                    int OpenTime = QCommon.ActivityOpenDate2TimeStamp(Cfg.OpenTime);
                    // Returns the gap to the first activity-group config, in config order, whose
                    // open time is still ahead; it returns 0 if none is.
                    if (CurrSeconds < OpenTime)
                    {
                        int ReturnTime = OpenTime - CurrSeconds;
                        return ReturnTime;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// 获取下一次刷新怪物时间 (格式：时:分，用于显示)
        /// </summary>
        public string GetNextOpenTime()
        {
            string Time = string.Empty;
            MiscCfg CfgId = CfgManager.GetConfigById<MiscCfg>(720003);
            int RefreshTime = GetNextRefreshTime(int.Parse(CfgId.Para3));
            // No zero padding, so 1405 is shown as "14:5" and 900 as "9:0".
            Time += (RefreshTime / 100) + ":" + (RefreshTime % 100);
            return Time;
        }

        /// <summary>
        /// 挑战稀有怪物请求
        /// </summary>
        public void RequestChallengeRareMonster(int MonsterOnlyCfgId)
        {
            mRareMonsterMonstercfgId = MonsterOnlyCfgId;
            ChallengeCombatRequest combatRequest = new ChallengeCombatRequest();
            combatRequest.combat_type = CombatType.COMBAT_RARE_MONSTER;
            combatRequest.challenge_cfg_id = MonsterOnlyCfgId;
            // QYPetData fills the request's guard list in place before it is sent.
            QYPetData.Instance.SetProtectPetIdListForCombat(combatRequest.pet_guard_list);
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHALLENGE_COMBAT, combatRequest);
        }

        /// <summary>
        /// 挑战稀有怪物返回
        /// </summary>
        private void ChallengeRareMonsterResponse_Handler(QProtoMessage msg)
        {
            //发起挑战
            ChallengeCombatResponse response = (ChallengeCombatResponse)msg.Msg;
            if (response.combat_type == CombatType.COMBAT_RARE_MONSTER)
            {
                switch (response.fail_type)
                {
                    case CombatChallengeFailType.CHALLENGE_OK:
                        QMapData.Instance.EnterCombat(response.combat_type, response.combat, response.combat_stage_count, response.combat_cfg_id);
                        break;
                    case CombatChallengeFailType.MONSTER_IS_COMBAT:
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Is_fighting"),QNoticeTipsType.NORMAL_TIPS,1);
                        break;
                    default:
                        // Any other failure type sends the remembered config id with
                        // QEvent_SetResultTimes.
                        QEventCenter.Instance.SendEvent(QEventType.QEvent_SetResultTimes, mRareMonsterMonstercfgId);
                        break;
                }
            }
        }
    }
}
