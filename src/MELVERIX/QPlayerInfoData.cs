/*
 * Fetches another player's profile from the server and holds it for lookups by the UI. A request
 * goes out through QMessageService, and the response handler either shows a "Query_Refused"
 * warning tip or stores the profile, sorts its slots and opens the player-info UI. A second
 * request/handler pair sets whether this player may be queried. Destroy tears down the lazily
 * created singleton so the next Instance access builds a fresh one.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    [ExportToLua]
    public class QPlayerInfoData : QBaseData
    {
        /// <summary>
        /// Shared singleton, created on first Instance access and cleared by Destroy.
        /// </summary>
        static QPlayerInfoData instance;
        /// <summary>
        /// Set only by a non-refused query response; it stays null until then and keeps the last
        /// profile received.
        /// </summary>
        public OtherPlayerInfoDto OtherPlayerInfo;

        [ExportToLua]
        public static  QPlayerInfoData Instance
        {
            get { return instance ?? (instance = new QPlayerInfoData()); }
        }

        protected override void DoInit()
        {            
        }
        public override void Cleanup()
        {           
        }
        public static void Destroy()
        {
            if (instance != null)
            {
                // Handlers are unregistered before the reference is dropped, so a later message
                // cannot reach the discarded object.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }


        #region Function
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_QUERY_OTHER_PLAYER_INFO, QueryOtherPlayerInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS, RefusedToBeQueriedByOthersResponse_Handler);
        }
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_QUERY_OTHER_PLAYER_INFO, QueryOtherPlayerInfoResponse_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS, RefusedToBeQueriedByOthersResponse_Handler);
        }

        #endregion Function




        #region Data Operation

        #region Query

        /// <summary>
        /// Request to query other player's info.
        /// </summary>
        [ExportToLua]
        public void RequestQueryOtherPlayerInfo(int player_id)
        {
            QueryOtherPlayerInfoRequest msg = new QueryOtherPlayerInfoRequest();
            msg.player_id = player_id;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_QUERY_OTHER_PLAYER_INFO, msg);
        }

        private void QueryOtherPlayerInfoResponse_Handler(QProtoMessage msg)
        {
            QueryOtherPlayerInfoResponse response = (QueryOtherPlayerInfoResponse)msg.Msg;

            // A refused query keeps any previously stored OtherPlayerInfo and opens no UI.
            if (response.is_refused)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Query_Refused"), QTips_Type.Tips_Warn, QTips_Display_Type.Display_Middle);
            }
            else
            {
                this.OtherPlayerInfo = response.other_player_info;

                // Orders slots by ascending equipment_type, so types 3, 1, 2 become 1, 2, 3.
                this.OtherPlayerInfo.slot_info.Sort((EquipmentSlotInfoDto dto1, EquipmentSlotInfoDto dto2)=>
                {
                    return dto1.equipment_type - dto2.equipment_type;
                });

                // Opens the UI only after the data is stored and sorted, so the UI reads the
                // finished profile.
                QUIManager.Instance.CreateUI(EUIType.UI_PlayerInfo.ToString());
            }
        }

        #endregion Query


        #region Refuse to be queried by others
        /// <summary>
        /// Request to be or not queried by others.
        /// </summary>
        [ExportToLua]
        public void RequestRefusedToBeQueriedByOthers(bool is_refused)
        {
            RefusedToBeQueriedByOthersRequest msg = new RefusedToBeQueriedByOthersRequest();
            msg.is_refused = is_refused;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_REFUSED_TO_BE_QUERIED_BY_OTHERS, msg);
        }

        private void RefusedToBeQueriedByOthersResponse_Handler(QProtoMessage msg)
        {
            // Flips the current flag instead of reading the response, so it relies on each
            // response matching one request that asked for the opposite state.
            QYPlayerInfoData.Instance.RefusedToBeQueried = !QYPlayerInfoData.Instance.RefusedToBeQueried;
        }

        #endregion Refuse to be queried by others










        #endregion Data Operation



        #region OtherPlayerInfo's equipment & equipment slot
        /// <summary>
        /// 根据装备类型从其他玩家的玩家信息中获取装备信息
        /// </summary>
        /// <param name="type">装备类型</param>
        public EquipmentDto GetOtherPlayerEquipmentByType(int type)
        {
            // Needs OtherPlayerInfo set by a query response first. It scans linearly and returns
            // the first item whose type matches, or null if none does.
            EquipmentDto equipment = null;

            for (int i = 0; i < OtherPlayerInfo.equipment.Count; i++)
            {
                if (OtherPlayerInfo.equipment[i].type == type)
                {
                    equipment = OtherPlayerInfo.equipment[i];
                    break;
                }
            }
            
            return equipment;
        }

        /// <summary>
        /// Same lookup over slot_info, matched on equipment_type. Because the list is sorted, the
        /// first match is the earliest slot of that type.
        /// </summary>
        public EquipmentSlotInfoDto GetOtherPlayerEquipmentSlotByType(int type)
        {
            EquipmentSlotInfoDto equipmentSlot = null;
            for (int i = 0; i < OtherPlayerInfo.slot_info.Count; i++)
            {
                if (OtherPlayerInfo.slot_info[i].equipment_type == type)
                {
                    equipmentSlot = OtherPlayerInfo.slot_info[i];
                    break;
                }
            }
            
            return equipmentSlot;
        }
        #endregion OtherPlayerInfo's equipment & equipment slot


    }
}
