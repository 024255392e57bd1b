/*
 * Keeps the client-side state of the timed city ruins activity in a lazily created singleton:
 * config values read in DoInit, the open flag and a capped list of play records. Registered
 * handlers take server replies and pushes, set IsOpen (which also updates the remind system) and
 * broadcast update events. A close push while the player is in the ruins scene clears the records
 * and sends the player back to the map. The other methods send challenge, key and scene-change
 * requests. Destroy unregisters the handlers before it drops the instance.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// 限时活动城池遗迹管理
    /// </summary>
    [ExportToLua]
    public class QCityRuinsData : QBaseData
    {

        /// <summary>
        /// Built on the first read of Instance. Destroy resets it to null, so the next read builds
        /// a fresh object.
        /// </summary>
        private static QCityRuinsData instance = null;
        /// <summary>
        /// Starts as true until a server reply or push sets it through IsOpen.
        /// </summary>
        private bool isOpen = true;

        /// <summary>
        /// 是否能计算ui显示，保存退出地图后的时间信息
        /// 用于确保UI在退出遗迹界面前不会在异常计时
        /// </summary>
        [ExportToLua]
        public bool isInExiting = false;

        #region Records
        // 玩家遗迹攻略记载
        [ExportToLua]
        public List<string> RecordList = new List<string>();

        [ExportToLua]
        public int KeyCount = 0;
        #endregion
        #region MiscConfig
        // Misc
        public int KeyPrice = 0;
        public int RecoverHpInterval;
        /// <summary>
        /// Holds Para2 of the recover config scaled by 100, so a value of 0.25 is stored as 25.
        /// </summary>
        public int RecoverHpRate;
        public int CityRuinsKeyId = 0;
        public float CityRuinsOpenBoxTime;
        #endregion

        public QCityRuinsData()
        {
        }

        #region LS data
        [ExportToLua]
        public static QCityRuinsData Instance
        {
            // Creates the instance on the first call and returns the same object until Destroy
            // clears it.
            get { return instance == null ? instance = new QCityRuinsData() : instance; }
        }

        /// <summary>
        /// 设置该活动开启或关闭
        /// </summary>
        [ExportToLua]
        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
            set
            {
                isOpen = value;
                // Runs on every set, even when the value does not change, and passes the new flag
                // as hasNew.
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() {type = QRemindType.CITY_RUINS, hasNew = isOpen});
            }
        }
        #endregion
        /// <summary>
        /// Each entry's parameter text goes through int.Parse or float.Parse, which throw on text
        /// that is not a number, so one malformed entry stops the rest of init.
        /// </summary>
        protected override void DoInit()
        {
            int activityId = 570001;
            int misc2 = 570002;
            int misc3 = 570003;
            int misc6 = 570006;

            MiscCfg tempKey = CfgManager.GetConfigById<MiscCfg>(activityId);
            CityRuinsKeyId = int.Parse(tempKey.Para1);

            MiscCfg miscOpenTime = CfgManager.GetConfigById<MiscCfg>(misc2);
            CityRuinsOpenBoxTime = float.Parse(miscOpenTime.Para1);

            MiscCfg tempMisc3 = CfgManager.GetConfigById<MiscCfg>(misc3);
            KeyPrice = int.Parse(tempMisc3.Para1);

            MiscCfg tempRecoverHp = CfgManager.GetConfigById<MiscCfg>(misc6);
            RecoverHpInterval = int.Parse(tempRecoverHp.Para1);
            // The int cast truncates toward zero after scaling.
            RecoverHpRate = (int)(float.Parse(tempRecoverHp.Para2) * 100);
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Handlers are unregistered before Cleanup and before the field is cleared, so no message
        /// reaches the discarded instance.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        #region msgHandle
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((ushort)ProtoBuf.MsgIdEnum.MSG_GET_CITY_RUINS_STATE, GetCityRuinsStateResponse_Handler);
            QMessageService.Instance.RegisterMsg((ushort)ProtoBuf.MsgIdEnum.PUSH_CITY_RUINS_STATE, CityRuinsStatePush_Handler);
        }

        /// <summary>
        /// Must pass the same delegates as RegisterMsgHandler for the removal to match.
        /// </summary>
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((ushort)MsgIdEnum.MSG_GET_CITY_RUINS_STATE, GetCityRuinsStateResponse_Handler);
            QMessageService.Instance.UnregisterMsg((ushort)ProtoBuf.MsgIdEnum.PUSH_CITY_RUINS_STATE, CityRuinsStatePush_Handler);
        }

        /// <summary>
        /// 请求活动开始或结束的时间
        /// 收到开始/结束通知的提前时间了，由相应界面主动来查询
        /// </summary>
        public void RequestGetCityRuinsState()
        {
            ProtoBuf.GetCityRuinsStateRequest msg = new GetCityRuinsStateRequest();
            // The request is empty. Its reply is handled by GetCityRuinsStateResponse_Handler.
            QMessageService.Instance.SendLogicMsg((ushort)ProtoBuf.MsgIdEnum.MSG_GET_CITY_RUINS_STATE, msg);
        }

        void GetCityRuinsStateResponse_Handler(QProtoMessage msg)
        {
            ProtoBuf.GetCityRuinsStateResponse state = (ProtoBuf.GetCityRuinsStateResponse)msg.Msg;
            // Assigns through the property so the remind update fires as well.
            IsOpen = state.is_open;
            // Carries the refresh times to listeners along with the open flag.
            QCityRuinsStateParam param = new QCityRuinsStateParam() { IsOpen = state.is_open, BoxRefreshTime = state.box_refresh, MonsterRefreshTime = state.monster_refresh };
            QEventCenter.Instance.SendEvent(QEventType.EVENT_CITY_RUINS_UPDATE_STATE, param);
            
        }

        void CityRuinsStatePush_Handler(QProtoMessage msg)
        {
            ProtoBuf.CityRuinsStatePush state = (ProtoBuf.CityRuinsStatePush)msg.Msg;
            IsOpen = state.is_open;
            // Closing only acts when the player is inside the ruins scene. The scene change also
            // needs a current map.
            if (!IsOpen)
            {
                if (QYGlobalData.Instance.IsInCityRuinsScene)
                {
                    isInExiting = false;
                    RecordList.Clear();
                    if (null != QYGlobalData.Instance.CurrentMap)
                    {
                        QSceneManager.Instance.ChangeScene((int) EScene.Map, -1, 0);
                    }
                }
            }
            else
            {
                // This event is sent with a null parameter, unlike the response handler's, so
                // listeners must handle both forms.
                QEventCenter.Instance.SendEvent(QEventType.EVENT_CITY_RUINS_UPDATE_STATE, null); // 通知刷新扫荡按钮
            }
        }
        /// <summary>
        /// play中消息
        /// </summary>
        /// <param name="content"></param>
        [ExportToLua]
        public void AddCityRuinsRecord(string content)
        {
            // Keeps at most 10 records, newest at index 0. With 10 already stored, the oldest at
            // the end is dropped and the count stays 10.
            if (RecordList.Count >= 10)
            {
                RecordList.RemoveAt(RecordList.Count - 1);
            }
            RecordList.Insert(0,content);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_CITY_RUINS_UPDATE_RECORD); // 通知刷新遗迹记录面板
        }
        #endregion

        #region 遗迹挑战
        /// <summary>
        /// A type of 0 treats id as a challenge config id. Any other type treats it as a player id.
        /// </summary>
        public void RequestChallengeCityRuins(int type, int id)
        {
            ChallengeCombatRequest combat = new ChallengeCombatRequest();
            combat.combat_type = ProtoBuf.CombatType.COMBAT_CITY_RUINS;
            if (type == 0)
                combat.challenge_cfg_id = (int) id;
            else
                combat.player_id = id;
         
            // Fills the guard pet list on the request before it is sent.
            QYPetData.Instance.SetProtectPetIdListForCombat(combat.pet_guard_list);
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_CHALLENGE_COMBAT, combat);  //进入战斗
        }
        #endregion
        #region 钥匙数量检查
        public int GetKeyCountInBag()
        {
            return QYBagData.Instance.GetGoodsCountInBag((int) CityRuinsKeyId);
        }
        #endregion
        #region 进入某层
        /// <summary>
        /// enter.
        /// </summary>
        /// <param name="layer"></param>
        public void EnterCityRuinsLayer(int layer)
        {
            // The layer is stored globally first, because the config lookup and
            // GetCityRuinsCombatId both read it from there.
            QYGlobalData.Instance.CityRuinsLayer = layer;
            CityruinsCfg tempCityRuins = CfgManager.GetConfigById<CityruinsCfg>(QYGlobalData.Instance.CityRuinsLayer);
            QSceneManager.Instance.ChangeScene((int) EScene.Map, ~(int)EScene.Map, tempCityRuins.Map);
        }
        #endregion
        #region 刷新玩家遗迹钥匙数量
        /// <summary>
        /// 遗迹随身携带钥匙数
        /// </summary>
        /// <param name="keyNum"></param>
        public void ChangePlayerCityRuinsKey(int cfg_id, int keyNum)
        {
            // Calls for any other item id are ignored and nothing is sent.
            if (CityRuinsKeyId == cfg_id)
            {
                ChangePlayerCityRuinsKeyRequest keyReq = new ChangePlayerCityRuinsKeyRequest() { key_num = keyNum };
                QMessageService.Instance.SendLogicMsg((ushort)MsgIdEnum.MSG_CHANGE_PLAYER_CITY_RUINS_KEY, keyReq);
            }
        }
        #endregion
        #region 切换玩家状态
        [ExportToLua]
        public void ChangePlayerHeadStateToFree()
        {
            // Only the RL state is switched to Free. Every other state is left as it is.
            if (QYGlobalData.Instance.playerHeadState == (int) PlayerHeadState.RL)
            {
                QYGlobalData.Instance.ChangePlayerHeadState((int) PlayerHeadState.Free);
            }
        }
        #endregion
        #region

        public int GetCityRuinsCombatId()
        {
            // Layers count from 1, so layer 1 reads index 0. The stored layer must be between 1
            // and the array length.
            return GameConfig.CombatId_CityRuins[QYGlobalData.Instance.CityRuinsLayer - 1];
        }
        #endregion
    }
}
