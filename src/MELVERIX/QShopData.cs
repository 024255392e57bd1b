using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// The egg shop and the secret (mystery) shop. The free egg comes back after a cool-down the
    /// server tells; the map shows a reminder while it is ready. The screens' own data lives in
    /// internalData while one of the two shop screens is open: the pets of the last opening
    /// (read from the player change the opening causes) and the secret shop's goods.
    /// </summary>
    public class QShopData : QBaseData
    {
        private static QShopData instance;
        public static QShopData Instance
        {
            get { return instance ?? (instance = new QShopData()); }
        }

        public InternalData internalData;
        private int internalDataRefCount;

        public bool hasFreeOpenCapChance;
        /// <summary>
        /// Server time (QYGlobalData.GetCurrTime) at which the free egg is ready.
        /// </summary>
        private int freeOpenCapReadyTime;

        public QShopData()
        {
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
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_FREE_CAPSULE_TOYS_INFO, GetFreeCapsuleToysInfoResponse_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_FREE_CAPSULE_TOYS_INFO, GetFreeCapsuleToysInfoResponse_Handler);
        }

        public override void Cleanup()
        {
            if (internalData != null)
            {
                internalData.Destroy();
                internalData = null;
            }
            internalDataRefCount = 0;
        }

        /// <summary>
        /// Each shop screen creates it when it opens and destroys it when it closes; it lives
        /// while either is open.
        /// </summary>
        public void CreateInternalData()
        {
            if (internalData == null)
            {
                internalData = new InternalData();
            }
            internalDataRefCount++;
        }

        public void DestroyInternalData()
        {
            internalDataRefCount--;
            if (internalDataRefCount <= 0)
            {
                internalDataRefCount = 0;
                if (internalData != null)
                {
                    internalData.Destroy();
                    internalData = null;
                }
            }
        }

        public void RequestGetFreeCapInfo()
        {
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_FREE_CAPSULE_TOYS_INFO, new GetFreeCapsuleToysInfoRequest());
        }

        private void GetFreeCapsuleToysInfoResponse_Handler(QProtoMessage msg)
        {
            GetFreeCapsuleToysInfoResponse res = (GetFreeCapsuleToysInfoResponse)msg.Msg;
            // left_time is how long the free egg still cools down; below 0 there is none left.
            hasFreeOpenCapChance = res.left_time >= 0;
            freeOpenCapReadyTime = QYGlobalData.Instance.GetCurrTime() + Mathf.Max(0, res.left_time);
            QEventCenter.Instance.SendEvent(QEventType.SHOP_OPENEGG_FREE_OK, null);
            NewRemindState();
        }

        /// <summary>
        /// Seconds until the free egg is ready, 0 when it is.
        /// </summary>
        public float GetFreeOpenCapCDTime()
        {
            return Mathf.Max(0, freeOpenCapReadyTime - QYGlobalData.Instance.GetCurrTime());
        }

        public void NewRemindState()
        {
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.EGG,
                hasNew = hasFreeOpenCapChance && GetFreeOpenCapCDTime() <= 0f
            });
        }

        public class InternalData
        {
            private const int SECONDS_PER_DAY = 86400;

            /// <summary>
            /// Pets and fragments of the last opening.
            /// </summary>
            public List<OpenEggDropItem> newPets = new List<OpenEggDropItem>();
            /// <summary>
            /// Null until the secret shop's goods have come.
            /// </summary>
            public List<ShopItemDto> secretShopList;
            public int lastOpenSecretShopPanelTime;
            /// <summary>
            /// Server time at which the secret shop gets new goods.
            /// </summary>
            private int secretShopRefreshTime;

            public InternalData()
            {
                RegisterMsgHandler();
            }

            void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_MYSTERY_SHOP_INFO, MysteryShopInfoResponse_Handler);
                QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_REFRESH_MYSTERY_SHOP, RefreshMysteryShopResponse_Handler);
                QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_BUY_MYSTERY_ITEM, BuyMysteryItemResponse_Handler);
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, PlayerDataChange_Handler);
            }

            void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_MYSTERY_SHOP_INFO, MysteryShopInfoResponse_Handler);
                QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_REFRESH_MYSTERY_SHOP, RefreshMysteryShopResponse_Handler);
                QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_BUY_MYSTERY_ITEM, BuyMysteryItemResponse_Handler);
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, PlayerDataChange_Handler);
            }

            public void Destroy()
            {
                UnregisterMsgHandler();
            }

            #region egg shop
            /// <summary>
            /// Opens one egg (or ten with combo; open_type is the number), paid as spendType says.
            /// The pets come with the player change that follows.
            /// </summary>
            public void RequestOpenEgg(SpendType spendType, bool combo)
            {
                OpenCapsuleToysRequest req = new OpenCapsuleToysRequest();
                req.spend_type = spendType;
                req.open_type = combo ? 10 : 1;
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_OPEN_CAPSULE_TOYS, req);
                if (spendType == SpendType.SPEND_FREE)
                {
                    Instance.hasFreeOpenCapChance = false;
                    Instance.NewRemindState();
                }
            }

            private void PlayerDataChange_Handler(object param)
            {
                PlayerChangePush push = param as PlayerChangePush;
                if (push == null || push.msg_id != (int)MsgIdEnum.MSG_OPEN_CAPSULE_TOYS)
                {
                    return;
                }
                QCommon.GetNewPetsAndFragsFromChange(push, ref newPets);
                QEventCenter.Instance.SendEvent(QEventType.EVENT_EGGSHOP_OPENEGG_RESULT, null);
                // The free egg's cool-down starts again with the opening.
                Instance.RequestGetFreeCapInfo();
            }
            #endregion

            #region secret shop
            public void RequestMysteryShopInfo()
            {
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_MYSTERY_SHOP_INFO, new GetMysteryShopInfoRequest());
            }

            public void RequestRefreshMysteryShop(SpendType spendType)
            {
                RefreshMysteryShopRequest req = new RefreshMysteryShopRequest();
                req.spend_type = spendType;
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_REFRESH_MYSTERY_SHOP, req);
            }

            public void RequestBuyMysteryItem(int cfgId)
            {
                BuyMysteryItemRequest req = new BuyMysteryItemRequest();
                req.config_id = cfgId;
                QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_BUY_MYSTERY_ITEM, req);
            }

            private void MysteryShopInfoResponse_Handler(QProtoMessage msg)
            {
                GetMysteryShopInfoResponse res = (GetMysteryShopInfoResponse)msg.Msg;
                SetSecretShop(res.shop_item_dto);
            }

            private void RefreshMysteryShopResponse_Handler(QProtoMessage msg)
            {
                RefreshMysteryShopResponse res = (RefreshMysteryShopResponse)msg.Msg;
                SetSecretShop(res.shop_item_dto);
            }

            /// <summary>
            /// The goods last until the next day starts (server time and time zone).
            /// </summary>
            private void SetSecretShop(List<ShopItemDto> items)
            {
                secretShopList = items ?? new List<ShopItemDto>();
                int now = QYGlobalData.Instance.GetCurrTime();
                int secondsOfDay = ((now + QYGlobalData.TimeZone) % SECONDS_PER_DAY + SECONDS_PER_DAY) % SECONDS_PER_DAY;
                secretShopRefreshTime = now + SECONDS_PER_DAY - secondsOfDay;
                QEventCenter.Instance.SendEvent(QEventType.SecretShop_InitSecretShop, null);
            }

            /// <summary>
            /// Marks the bought item and tells the screen its slot.
            /// </summary>
            private void BuyMysteryItemResponse_Handler(QProtoMessage msg)
            {
                BuyMysteryItemResponse res = (BuyMysteryItemResponse)msg.Msg;
                if (secretShopList == null)
                {
                    return;
                }
                for (int i = 0; i < secretShopList.Count; i++)
                {
                    if (secretShopList[i].cfg_id == res.config_id && secretShopList[i].buy_count == 0)
                    {
                        secretShopList[i].buy_count++;
                        QEventCenter.Instance.SendEvent(QEventType.EVENT_SECRETSHOP_BUY_ITEM, i);
                        break;
                    }
                }
            }

            /// <summary>
            /// Seconds until the secret shop gets new goods.
            /// </summary>
            public int getSecretTime()
            {
                return Mathf.Max(0, secretShopRefreshTime - QYGlobalData.Instance.GetCurrTime());
            }

            /// <summary>
            /// The goods held are out of date once the refresh time has passed.
            /// </summary>
            public bool IsDirty()
            {
                return secretShopList == null || QYGlobalData.Instance.GetCurrTime() >= secretShopRefreshTime;
            }
            #endregion
        }
    }
}
