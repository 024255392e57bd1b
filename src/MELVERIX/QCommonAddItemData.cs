/*
 * Collects items granted to the player and announces them as a system chat line and as a repeated
 * tip UI driven by a timer. Server pushes arrive through PlayerDataChange_Handler, which turns the
 * drop list into addItemStruct entries when the message id is on a whitelist and hands them to
 * SetAddItem. Lua can instead queue entries per message id with SetAddItemByCfgId and later show
 * or discard them with PlayDelayShowAddItem. SetAddItem replaces the shared mAddItem batch, writes
 * the chat line and starts a timer whose callback keeps opening the tip UI while that batch is
 * non-empty. Drops with config id 4 or 5 are also reported to the SDK on every push, whitelisted
 * or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    [ExportToLua]
    public class QCommonAddItemData : QBaseData
    {
        /// <summary>
        /// Created on first access through Instance; Destroy sets it back to null so the next
        /// access builds a fresh object.
        /// </summary>
        private static QCommonAddItemData instance;
        /// <summary>
        /// Entries queued from Lua by SetAddItemByCfgId, keyed by message id, held until
        /// PlayDelayShowAddItem shows or drops them.
        /// </summary>
        private Dictionary<int, List<addItemStruct>> mDelayShowAddItem = new Dictionary<int, List<addItemStruct>>();
        /// <summary>
        /// The batch currently being shown; SetAddItem replaces its contents and the timer callback
        /// stops once it is empty.
        /// </summary>
        public readonly List<addItemStruct> mAddItem = new List<addItemStruct>();

        [ExportToLua]
        public static QCommonAddItemData Instance
        {
            get
            {
                if (instance == null)
                    instance = new QCommonAddItemData();
                return instance;
            }
        }

        /// <summary>
        /// Empties the Lua queue and, through ClearAddItemInfo, the shown batch and the pending tip
        /// timer.
        /// </summary>
        public override void Cleanup()
        {
            mDelayShowAddItem.Clear();
            ClearAddItemInfo();
        }

        public static void Destroy()
        {
            if (instance != null)
            {
                // Unregistering first stops further pushes from reaching this object before its
                // lists are cleared and the singleton is dropped.
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                instance = null;
            }
        }

        protected override void RegisterMsgHandler()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.OnMsgPlayerChangePush, PlayerDataChange_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.OnMsgPlayerChangePush, PlayerDataChange_Handler);
        }

        /// <summary>
        /// Decides whether an entry is shown by icon (true) or by name plus unit word (false) in
        /// the chat line built by Reward_SendSelfMessage. Ids 1 to 6, 9 to 12 and 19 return true; 7
        /// and 13, for example, return false.
        /// </summary>
        public bool IsNeedShowIcon(int CfgId)
        {
           // The single & evaluates both comparisons but gives the same result as && here.
           if((CfgId>=1&CfgId<7)
               || (CfgId >=9 && CfgId<=12)
               || CfgId==19)
            {
                return true;
            }
           return false;
        }

        /// <summary>
        /// Maps each drop one to one into an addItemStruct, keeping order and count; IsShowIcon is
        /// set only when IsNeedShowIcon approves the id.
        /// </summary>
        private List<addItemStruct> GetAddItem(List<QDropParam> open_gift_list)
        {
            List<addItemStruct> tempList = new List<addItemStruct>();

            for (int i = 0; i < open_gift_list.Count; i++)
            {
                addItemStruct temp = new addItemStruct();
                if (IsNeedShowIcon(open_gift_list[i].ConfigId))
                {
                    temp.IsShowIcon = true;
                }
                temp.nAddItemCfgId = open_gift_list[i].ConfigId;
                temp.nAddItemNum = open_gift_list[i].Count;
                tempList.Add(temp);
            }
            return tempList;
        }
        /// <summary>
        /// Runs for each player-change push: reads the drops from msg.change, shows them only for
        /// whitelisted message ids, and always passes the possibly filtered list on to
        /// TalingDataAddDiamond.
        /// </summary>
        private void PlayerDataChange_Handler(object param)
        {
            PlayerChangePush msg = (PlayerChangePush)param;
            List<QDropParam> OldAddItemList = QYGameDataManager.Instance.GetAllDropList(msg.change);
            
            if (IsShowAddItem(msg.msg_id))
            {
                // For item-use messages only drops with config id 205001 are kept; the list is
                // filtered in place, so TalingDataAddDiamond below also sees only those entries.
                if (msg.msg_id == (int)MsgIdEnum.MSG_USE_ITEM)
                {
                    for (int i = 0; i < OldAddItemList.Count; i++)
                    {
                        if (OldAddItemList[i].ConfigId != 205001)
                        {
                            // Stepping i back after RemoveAt keeps the element that slid into slot
                            // i from being skipped; ids [4, 205001, 7] end as [205001].
                            OldAddItemList.RemoveAt(i);
                            i--;
                        }
                    }
                }
                List<addItemStruct> tempList = GetAddItem(OldAddItemList);
                // An empty result leaves the current batch and timer untouched.
                if (tempList.Count > 0) { SetAddItem(tempList); }
            }
            TalingDataAddDiamond(OldAddItemList, msg.msg_id.ToString());
        }
        /// <summary>
        /// Reports each drop with config id 4 or 5 to SDKManager.OnReward with its count and the
        /// message id as text; other ids are ignored and repeated entries are reported separately.
        /// </summary>
        private void TalingDataAddDiamond(List<QDropParam> open_gift_list, string msg_id)
        {
            for (int i = 0; i < open_gift_list.Count; i++)
            {
                if (open_gift_list[i].ConfigId != 4 && open_gift_list[i].ConfigId != 5)
                {
                    continue;
                }
                SDKManager.Instance.OnReward(open_gift_list[i].Count, msg_id);
            }
        }

        [ExportToLua]
        public void PlayDelayShowAddItem(int msg_id, bool IsPlay)
        {
            if (mDelayShowAddItem.ContainsKey(msg_id))
            {
                if (IsPlay)
                {
                    SetAddItem(mDelayShowAddItem[msg_id]);
                }
                // Removing after SetAddItem is fine because SetAddItem adds the entries to
                // mAddItem one by one instead of keeping this list.
                mDelayShowAddItem.Remove(msg_id);
            }
        }

        [ExportToLua]
        public void SetAddItemByCfgId(int cfgid, int count, int msgId, bool isshowicon)
        {
            addItemStruct item = new addItemStruct();
            item.nAddItemCfgId = cfgid;
            item.nAddItemNum = count;
            item.IsShowIcon = isshowicon;
            if (!mDelayShowAddItem.ContainsKey(msgId))
            {
                List<addItemStruct> item1 = new List<addItemStruct>
                    {
                        item
                    };
                mDelayShowAddItem.Add(msgId, item1);
            }
            else
            {
                mDelayShowAddItem[msgId].Add(item);
            }
        }

        /// <summary>
        /// Whitelist of message ids whose drops are shown to the player; any id not listed returns
        /// false.
        /// </summary>
        bool IsShowAddItem(int msg_id)
        {
            bool result = false;
            switch (msg_id)
            {
                case 4105:
                case 4107:
                case 4109:
                case 4002:
                case 4005:
                case 5841:
                case 5843:
                case 6022:
                case 6024:
                case 6417:
                case 6419:
                case 6701:
                case 6702:
                case 1626:
                case 1630:
                case 1749:
                case 3517:
                case 3721:
                case 3913:
                case 4011:
                case 4117:
                case 4313:
                case 4318:
                case 4912:
                case 4921:
                case 5122:
                case 5312:
                case 5319:
                case 5335:
                case 5416:
                case 5726:
                case 5834:
                case 5946:
                case 6033:
                case 6037:
                case 6043:
                case 6063:
                case 6086:
                case 6099:
                case 6105:
                case 6122:
                case 6205:
                case 6301:
                case 6752:
                case 6802:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Replaces the shown batch with AddItem, posts its chat summary, then schedules
        /// GET_ADDITEMTIPS_EVENT with the object overload of GetAddItem as callback, passing 0.3
        /// and the batch size.
        /// </summary>
        public void SetAddItem(List<addItemStruct> AddItem)
        {
            mAddItem.Clear();
            for (int i = 0; i < AddItem.Count; i++)
            {
                mAddItem.Add(AddItem[i]);
            }
            // The chat line is built from mAddItem, so it matches the batch just stored.
            Reward_SendSelfMessage(mAddItem);
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.GET_ADDITEMTIPS_EVENT, GetAddItem, null, 0.3f, mAddItem.Count);
        }

        /// <summary>
        /// Timer callback: opens another UI_CommonAddItemTips while the batch holds entries and
        /// removes its own timer once the batch is empty, for example after ClearAddItemInfo.
        /// </summary>
        private void GetAddItem(object param)
        {
            if (mAddItem.Count > 0)
            {
                QUIManager.Instance.CreateRepeatedUI("UI_CommonAddItemTips");
            }
            else
            {
                QEventCenter.Instance.RemoveTimerEvent(QEventType.GET_ADDITEMTIPS_EVENT);
            }
        }

        public void ClearAddItemInfo()
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.GET_ADDITEMTIPS_EVENT);
            mAddItem.Clear();
            mDelayShowAddItem.Clear();
        }

        /// <summary>
        /// Builds one system chat line that sums counts per item name and lists each name once,
        /// then sends it; an empty list sends nothing.
        /// </summary>
        private static void Reward_SendSelfMessage(List<addItemStruct> list_Item)
        {
            // spriteName and rewardName are parallel: an icon name found at index j selects the
            // language key at the same j.
            string[] spriteName = new string[] { "icon3", "icon2", "icon5", "icon1", "icon6", "icon12","icon4","icon19" };
            string[] rewardName = new string[] { "Common_Gold", "Common_Essence", "Common_Red_Diamond", "Common_Exp", "Common_ARENA_POINT", "Common_Glory", "Common_Blue_Diamond", "Common_limite_Blue_Diamond" };
            List<addItemStruct> itemList = new List<addItemStruct>();
            List<QGoodsIconParamStruct> paramList = new List<QGoodsIconParamStruct>();
            if (list_Item.Count > 0)
            {
                for (int i = 0; i < list_Item.Count; i++)
                {
                    addItemStruct temp = list_Item[i];
                    QGoodsIconParamStruct temp1 = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(temp.nAddItemCfgId);
                    paramList.Add(temp1);
                    itemList.Add(temp);
                }
                // The three dictionaries get the same keys in the same order, and the code relies
                // on their Values lining up by index afterwards.
                Dictionary<string, QGoodsIconParamStruct> tempParamList = new Dictionary<string, QGoodsIconParamStruct>();
                Dictionary<string,int> tempNumberCountList = new Dictionary<string,int>();
                Dictionary<string, addItemStruct> tempAdditemList = new Dictionary<string, addItemStruct>();
                for (int i = 0; i < paramList.Count; i++)
                {
                    // Entries sharing a Name are merged: counts add up while the later entry's
                    // param and item replace the earlier ones, so 100 then 50 of one name give a
                    // single entry of 150 using the second entry's IsShowIcon.
                    if (tempParamList.ContainsKey(paramList[i].Name))
                    {
                        int nNumber = tempNumberCountList[paramList[i].Name];
                        nNumber += itemList[i].nAddItemNum;
                        tempParamList[paramList[i].Name] = paramList[i];
                        tempNumberCountList[paramList[i].Name] = nNumber;
                        tempAdditemList[paramList[i].Name] = itemList[i];
                    }
                    else
                    {
                        tempParamList.Add(paramList[i].Name, paramList[i]);
                        tempNumberCountList.Add(paramList[i].Name, itemList[i].nAddItemNum);
                        tempAdditemList.Add(paramList[i].Name, itemList[i]);
                    }
                }
                List<int> nNumberList=new List<int>( tempNumberCountList.Values);
                List<QGoodsIconParamStruct> finalParamList=new List<QGoodsIconParamStruct>(tempParamList.Values);
                List<addItemStruct> finalAdditemList = new List<addItemStruct>(tempAdditemList.Values);
                System.Text.StringBuilder defaultCont = new StringBuilder();
                string getItemsTip = QLanguage.GetLangCustom("Result_AddItem_Tips");//获得
                defaultCont.Append(getItemsTip);
                for (int i = 0; i < nNumberList.Count; i++)
                {
                    // Named entries get the count, a unit word, then the quality-coloured name,
                    // with a separator after every entry but the last.
                    if (!finalAdditemList[i].IsShowIcon)
                    {
                        string  type;
                        // Config ids 7, 8, 15 and 16 use the Result_Point unit word; every other
                        // id uses Result_Number.
                        if (finalAdditemList[i].nAddItemCfgId == 7 || finalAdditemList[i].nAddItemCfgId == 8
                            || finalAdditemList[i].nAddItemCfgId == 16 || finalAdditemList[i].nAddItemCfgId == 15)
                        {
                            type = QLanguage.GetLangCustom("Result_Point");
                        }
                        else
                        {
                            type = QLanguage.GetLangCustom("Result_Number");
                        }
                        defaultCont.Append(QLanguage.GetLangCustom("Result_AddItem_Tips_Goods").Replace("%1", nNumberList[i].ToString()));//获得
                        defaultCont.Append(type);
                        defaultCont.Append(QCommon.GetQualitySixTeenColor(finalParamList[i].Quality) + finalParamList[i].Name);//物品名称
                        string or = string.Empty;
                        if (i < nNumberList.Count - 1)
                        {
                            or = QLanguage.GetLangCustom("Result_Separate");
                        }//【,】
                        defaultCont.Append(or);
                    }
                    else
                    {
                        // Icon entries get the count and then the coloured reward name whose
                        // spriteName matches IconName; if no name matches, only the count text is
                        // appended, with no name or separator.
                        defaultCont.Append(QLanguage.GetLangCustom("Result_AddItem_Tips_Goods").Replace("%1", nNumberList[i].ToString()));
                        for (int j = 0; j < spriteName.Length; j++)
                        {
                            if (finalParamList[i].IconName == spriteName[j])
                            {
                                defaultCont.Append(QCommon.GetQualitySixTeenColor(finalParamList[i].Quality) + QLanguage.GetLangCustom(rewardName[j]));
                                string or = string.Empty;
                                if (i < nNumberList.Count - 1)
                                {
                                    or = QLanguage.GetLangCustom("Result_Separate");
                                }//【,】
                                defaultCont.Append(or);
                            }
                        }
                    }
                    
                }
                // Sent once per batch on CHANNEL_SYSTEM.
                QChatService.Instance.SendSelfMessage(ChannelType.CHANNEL_SYSTEM, defaultCont.ToString(), -1, string.Empty, -1, null, null, 0);
            }
        }
    }
}
