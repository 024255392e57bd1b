/*
 * Keeps the client-side list of collectible NPCs on the current map and runs the collect exchange
 * with the server. RequestGetCollectionNpcList asks for the list for a map. The response replaces
 * m_CollectNpcDataList, turns each server location index into a respawn point through the config's
 * RefreshLocations, and asks the map to create each NPC. When an NPC model finishes loading, its
 * marker is shown from the entry's qualification. CollectionNpc is called from the dialog flow: it
 * picks an entry, checks level and qualification, and opens the collect UI, whose callback sends
 * the cfg id. The collect response then either advances task progress or refreshes the entry, and
 * server pushes refresh entries the same way.
 */
using System.Collections.Generic;
using System.Text;

namespace MELVERIX
{
    public class QCollectionNpcData : QBaseData
    {
        /// <summary>
        /// One entry for each collectible NPC in the last list response; ConfigId identifies it for
        /// server messages, and respawn plus the cfg's NpcId identify it on the map.
        /// </summary>
        public class CollectNpcData
        {
            /// <summary>
            /// CollectionNpcCfg id; GetDataByConfigId and GetCollectData match entries on this
            /// value.
            /// </summary>
            public int ConfigId;
            /// <summary>
            /// Respawn point id read from RefreshLocations at the server's location index;
            /// GetDataByNpcInfo compares it with NpcInfo.RespawnId.
            /// </summary>
            public int respawn;
            /// <summary>
            /// Copied from the server's next_available in ParseCollectioinNpcList and again on
            /// every refresh in GetCollectData.
            /// </summary>
            public int nextAvailable;                               // 下个可采集时间
            /// <summary>
            /// Recomputed by HavaCollectQualification when the list is parsed and again on every
            /// CollectionNpc call; LoadNpcFinish_Handler passes it to ShowNpcState.
            /// </summary>
            public bool qualification;                              // NPC标记的采集资格，一旦失效立即改成false
            public CollectionNpcCfg collectionNpcCfg;
            /// <summary>
            /// Filled with every id in RefreshLocations, in order, so "101;102;103" gives [101,
            /// 102, 103].
            /// </summary>
            public readonly List<int> possibleLocation = new List<int>();   // 目前可能出现的位置，可用于服务器回传和采集验证
        }

        /// <summary>
        /// Created lazily by Instance and cleared only by Destroy.
        /// </summary>
        static QCollectionNpcData instance;

        /// <summary>
        /// The three constants are matched against cfg.RequiredTaskType; any other value, such as
        /// 2, reaches the default case and gives no qualification.
        /// </summary>
        private const int COLLECTION_TASK_TYPE_NONE = 0;            // 无所需任务
        private const int COLLECTION_TASK_TYPE_MAIN = 1;            // 可采集需要主线任务
        private const int COLLECTION_TASK_TYPE_GUILD = 3;           // 公会任务
        /// <summary>
        /// Set to true in CollectionNpc once the player qualifies, even when CreateCollectUI
        /// returns false.
        /// </summary>
        public bool isNpcCollecting = false;                        // 排除播放音效或者采集时候会进入交互
        /// <summary>
        /// Written in RequestCollectionNpc just before sending and read by
        /// ResponseCollectNpc_Handler, so a second request sent before the first reply overwrites
        /// it.
        /// </summary>
        private int m_CurrentCollectNpcCfgId;                       // 当前正在采集的NPC配置ID
        /// <summary>
        /// Entry chosen by the most recent CollectionNpc call; null after a failed lookup.
        /// </summary>
        private CollectNpcData m_CollectNpcData;

        /// <summary>
        /// Replaced wholesale by each list response; the lookups below scan it linearly and return
        /// the first match.
        /// </summary>
        private readonly List<CollectNpcData> m_CollectNpcDataList = new List<CollectNpcData>();   // 玩家NPC点采集数据

        public static QCollectionNpcData Instance
        {
            // The first access creates the instance, and later accesses reuse it until Destroy
            // sets it to null.
            get { return instance ?? (instance = new QCollectionNpcData()); }
        }
        #region 方法接口
        protected override void DoInit()
        {
        }

        public override void Cleanup()
        {

        }

        /// <summary>
        /// Handlers are unregistered before the reference is dropped, so the message service and
        /// event center keep no delegates to the old instance; the next Instance access builds a
        /// fresh one with an empty list.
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

        /// <summary>
        /// Each registration here has a matching unregistration in UnregisterMsgHandler that uses
        /// the same delegate.
        /// </summary>
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_COLLECTION_NPC_LIST, ResponseGetCollectionNpcList_Handler);       // 收到获得当前采集点NPC列表, 此消息在地图进入OK后采集NPC数据初始化
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_COLLECT_NPC, ResponseCollectNpc_Handler);                 // 收到采集NPC点之后
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.PUSH_NPC_COLLECTED, PushNpcCollected_Handler);                   // 收到npc点的刷新

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_COLLECTION_NPC_LOAD_FINISH, LoadNpcFinish_Handler);          // 在加载npc模型结束以后
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, PlayerDataChange_Handler);       // 收到玩家数据变化通知,目前没有不只是采集NPC返回，类似聊天内容屏蔽返回也在此，需要确认
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_COLLECTION_NPC_LIST, ResponseGetCollectionNpcList_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_COLLECT_NPC, ResponseCollectNpc_Handler);
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.PUSH_NPC_COLLECTED, PushNpcCollected_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_COLLECTION_NPC_LOAD_FINISH, LoadNpcFinish_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, PlayerDataChange_Handler);
        }
        #endregion

        #region 采集特殊npc
        /// <summary>
        /// 做采集特殊NPC动作,需要发送CollectNpcRequest
        /// </summary>
        public void CollectionNpc(int collectNpcId = -1)
        {
            // A positive collectNpcId, as passed by the guild-task path, selects by config id; the
            // default -1, or 0, selects by the dialog's current target (respawn point plus NPC
            // id).
            QMapController map = QYGlobalData.Instance.CurrentMap;
            if (null != map)
            {
                if (collectNpcId > 0)           //有任务采集的生成
                {
                    m_CollectNpcData = GetDataByConfigId(collectNpcId);
                }
                else                            //无任务采集的生成，默认生成的点都是这个
                {
                    m_CollectNpcData = GetDataByNpcInfo(QDialogData.Instance.TargetNpcInfo);
                }

                // When no entry matches, nothing is shown and isNpcCollecting is left unchanged.
                if (m_CollectNpcData == null)
                {
                    return;
                }

                // Qualification is recomputed here because task state may have changed since the
                // list was parsed. The level test below runs first, so a low level shows the tip,
                // while enough level without qualification returns silently.
                m_CollectNpcData.qualification = HavaCollectQualification(m_CollectNpcData.collectionNpcCfg);
                if (QYPlayerInfoData.Instance.Level >= m_CollectNpcData.collectionNpcCfg.RequiredLvl)
                {
                    if (m_CollectNpcData.qualification)
                    {
                        // The ConfigId given here comes back as the callback's object argument,
                        // which OnCollectionNpc unboxes as int; a true result also retargets the
                        // dialog to this NPC's map, respawn point and NpcId.
                        if (QCommon.CreateCollectUI(QLanguage.GetLangCustom("Collection_Npc_Collcting"), OnCollectionNpc, m_CollectNpcData.ConfigId, m_CollectNpcData.collectionNpcCfg.CollectionTime, true))
                        {
                            // 尝试采集该NPC时，先走到NPC旁部再采集
                            CollectionNpcCfg cfg = m_CollectNpcData.collectionNpcCfg;
                            QDialogData.Instance.SetTargetNpcInfo(cfg.MapId, m_CollectNpcData.respawn, cfg.NpcId);
                        }

                        isNpcCollecting = true;
                    }
                }
                else
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Level_Not_Enough"), (int)AutoTipPosition.GWE_TOP);
                }
            }
        }

        void OnCollectionNpc(object param)
        {
            // The direct cast requires a boxed int, which is what CollectionNpc supplies.
            int configID = (int)param;
            RequestCollectionNpc(configID);
        }

        /// <summary>
        /// 请求获取采集npc列表，主要在地图进入后请求
        /// </summary>
        public void RequestGetCollectionNpcList(int mapId)
        {
            // Only the map id is sent; the reply is handled by
            // ResponseGetCollectionNpcList_Handler.
            ProtoBuf.GetCollectionNpcListRequest msg = new ProtoBuf.GetCollectionNpcListRequest
            {
                map_id = mapId
            };
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_COLLECTION_NPC_LIST, msg);
        }

        /// <summary>
        /// 初次进入地图时，接受采集NPC列表，并创建NPC
        /// </summary>
        private void ResponseGetCollectionNpcList_Handler(QProtoMessage msg)
        {
            ProtoBuf.GetCollectionNpcListResponse response = (ProtoBuf.GetCollectionNpcListResponse)msg.Msg;
            ParseCollectioinNpcList(response.npc);
        }

        //解析服务器发过来的新的刷新结果
        void ParseCollectioinNpcList(List<ProtoBuf.CollectionNpcDto> list)
        {
            // The list is cleared before the map check, so a reply that arrives with no current
            // map leaves the list empty and creates no NPCs.
            m_CollectNpcDataList.Clear();

            QMapController map = QYGlobalData.Instance.CurrentMap;
            if (map == null)
            {
                return;
            }

            int length = list.Count;
            for (int i = 0; i < length; i++)
            {
                CollectNpcData collectNpcData = new CollectNpcData();
                ProtoBuf.CollectionNpcDto collectionNpcDto = list[i];

                // 解析npc可采集连接配置表获取的包含信息
                collectNpcData.ConfigId = collectionNpcDto.cfg_id;
                // RefreshLocations is split on ';' and each piece goes through int.Parse, so an
                // empty piece, for example from a trailing ';', throws FormatException.
                CollectionNpcCfg cfg = CfgManager.GetConfigById<CollectionNpcCfg>(collectNpcData.ConfigId);
                string[] infos = cfg.RefreshLocations.Split(';');
                collectNpcData.possibleLocation.Clear();
                for (int j = 0; j < infos.Length; j++)
                {
                    int respawnId = int.Parse(infos[j]);
                    collectNpcData.possibleLocation.Add(respawnId);
                }

                // 解析服务器发来的npc包含信息
                collectNpcData.respawn = int.Parse(infos[collectionNpcDto.location]);
                collectNpcData.collectionNpcCfg = cfg;

                collectNpcData.nextAvailable = collectionNpcDto.next_available;
                collectNpcData.qualification = HavaCollectQualification(collectNpcData.collectionNpcCfg);
                m_CollectNpcDataList.Add(collectNpcData);
                // Only the model is requested here; the qualification marker is applied separately
                // in LoadNpcFinish_Handler.
                map.CreateNpc(cfg.NpcId, collectNpcData.respawn);
            }
        }

        //收到npc模型创建完毕的消息
        private void LoadNpcFinish_Handler(object obj)
        {
            // A null argument skips everything, but a non-null object of another type makes the
            // direct cast throw.
            QActorController actor = (QActorController)obj;
            if (null != actor)
            {
                NpcCfg cfg = (NpcCfg)actor.Config;
                // Only NPC configs whose Type equals 4 are handled. The actor's ID and ConfigId
                // form the same respawn/NpcId key that GetDataByNpcInfo matches, so a model that
                // loads before its list entry exists gets no state.
                if (cfg != null && cfg.Type == 4)
                {
                    QDialogData.NpcInfo npcInfo = new QDialogData.NpcInfo();
                    npcInfo.RespawnId = actor.ID;
                    npcInfo.NpcId = actor.ConfigId;
                    CollectNpcData collectNpcData = GetDataByNpcInfo(npcInfo);
                    if (collectNpcData != null)
                    {
                        QYGlobalData.Instance.CurrentMap.ShowNpcState(npcInfo.RespawnId, npcInfo.NpcId, collectNpcData.qualification);
                    }
                }
            }
        }

        /// <summary>
        /// 判断当前玩家是否具备采集资格，采集资格由两部分控制，1.玩家角色任务状态，2.采集特殊NPC的刷新情况
        /// </summary>
        public bool HavaCollectQualification(CollectionNpcCfg cfg)
        {
            // Below RequiredLvl the result is false for every task type. Otherwise NONE and GUILD
            // return true, and MAIN checks whether cfg.TaskId contains the current task id as
            // text; with TaskId "2005;3001" and current task 2005, the result is true.
            bool qualification = false;
            if (QYPlayerInfoData.Instance.Level >= cfg.RequiredLvl)                                 // 先要求等级足够
            {
                switch (cfg.RequiredTaskType)
                {
                    case COLLECTION_TASK_TYPE_NONE:                                     // 不需要任务条件
                        {
                            qualification = true;
                        }
                        break;
                    case COLLECTION_TASK_TYPE_MAIN:
                        {
                            if (cfg.TaskId.Contains(QTaskDataNew.Instance.TaskId.ToString()))
                            {
                                qualification = true;
                            }
                        }
                        break;
                    case COLLECTION_TASK_TYPE_GUILD:
                        {
                            qualification = true;
                        }
                        break;

                    default:
                        qualification = false;
                        break;
                }
            }

            return qualification;
        }

        /// <summary>
        /// 请求采集NPC时，发送cfgId而不是从配置表里获取的respawnid交给server验证, 不能直接放go,因为发送包里需要cfgId
        /// </summary>
        private void RequestCollectionNpc(int cfgId)
        {
            ProtoBuf.CollectNpcRequest msg = new ProtoBuf.CollectNpcRequest
            {
                cfg_id = cfgId
            };

            // The id is stored before sending because the response handler reads it from this
            // field.
            m_CurrentCollectNpcCfgId = cfgId;
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_COLLECT_NPC, msg);
        }

        /// <summary>
        /// 对传上去的cfgId 返回批准或不批准采集npc，如果批准并采集成功，收到
        /// </summary>
        private void ResponseCollectNpc_Handler(QProtoMessage msg)
        {
            // On success, task progress is updated with the stored cfg id; on refusal, the npc
            // data in the reply refreshes the entry.
            ProtoBuf.CollectNpcResponse response = (ProtoBuf.CollectNpcResponse)msg.Msg;
            if (response.ok)
            {
                QTaskDataNew.Instance.UpdateTaskProgress_CollectNpc(m_CurrentCollectNpcCfgId);
            }
            else
            {
                CollectionNpcRefresh(response.npc);
            }
        }

        /// <summary>
        /// 收到玩家数据变化通知，目前用于收到采集道具返回
        /// </summary>
        private void PlayerDataChange_Handler(object param)
        {
            // Only pushes with this msg_id produce the tip; all others are ignored.
            ProtoBuf.PlayerChangePush push = (ProtoBuf.PlayerChangePush)param;
            if (push.msg_id == 5213)                      // 成功收到采集npc的返回的道具后
            {
                List<QDropParam> itemList = QYGameDataManager.Instance.GetAllDropList(push.change);
                StringBuilder builder = new StringBuilder();
                // Each drop adds "Name*Count " with a trailing space, so two drops give "A*3 B*1
                // ", which replaces %1 in the localized text.
                foreach (var item in itemList)
                {
                    QGoodsIconParamStruct param1 = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(item.ConfigId);
                    builder.Append(param1.Name + "*" + item.Count + " ");
                }
                string tips = QLanguage.GetLangCustom("Common_Congratulation_Dropback");
                tips = tips.Replace("%1", builder.ToString());
                QCommon.CreateAutoTips(tips, (int)AutoTipPosition.GWE_TOP);
            }
        }

        /// <summary>
        /// 收到服务器推送的某npc点处的npc被采集完毕或刷新出来的消息
        /// </summary>
        private void PushNpcCollected_Handler(QProtoMessage msg)
        {
            ProtoBuf.NpcCollectedPush push = (ProtoBuf.NpcCollectedPush)msg.Msg;
            // A push goes through the same refresh path as a refused collect response.
            CollectionNpcRefresh(push.npc);
        }

        /// <summary>
        /// 刷新一个采集npc
        /// </summary>
        public void CollectionNpcRefresh(ProtoBuf.CollectionNpcDto npcDto)
        {
            // data is null when the cfg id is not in the list or its map is not the current map;
            // the refresh event is sent even then, so listeners receive null.
            CollectNpcData data = GetCollectData(npcDto);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_COLLECTION_NPC_REFRESH, data);
        }

        private CollectNpcData GetCollectData(ProtoBuf.CollectionNpcDto npcDto)
        {
            // The config is looked up again to find the map and locations. Only respawn and
            // nextAvailable are updated; qualification and possibleLocation keep their earlier
            // values.
            int cfgID = npcDto.cfg_id;
            for (int i = 0; i < m_CollectNpcDataList.Count; i++)
            {
                CollectNpcData collectData = m_CollectNpcDataList[i];
                if (collectData.ConfigId == cfgID)
                {
                    CollectionNpcCfg cfg =  CfgManager.GetConfigById<CollectionNpcCfg>(cfgID);
                    if (cfg.MapId != QYGlobalData.Instance.CurrentMapId)
                    {
                        return null;
                    }
                    string[] infos = cfg.RefreshLocations.Split(';');
                    // Uses the same zero-based location-to-respawn mapping as
                    // ParseCollectioinNpcList.
                    collectData.respawn = int.Parse(infos[npcDto.location]);
                    collectData.nextAvailable = npcDto.next_available;
                    return collectData;
                }
            }

            return null;
        }
        #endregion

        #region 工具
        /// <summary>
        /// Both RespawnId and the cfg's NpcId must match, so the same NPC template at another point
        /// is a different entry; the first match wins.
        /// </summary>
        public CollectNpcData GetDataByNpcInfo(QDialogData.NpcInfo npcInfo)
        {
            for (int i = 0; i < m_CollectNpcDataList.Count; i++)
            {
                CollectNpcData collectNpcData = m_CollectNpcDataList[i];
                if (npcInfo.RespawnId == collectNpcData.respawn && npcInfo.NpcId == collectNpcData.collectionNpcCfg.NpcId)
                {
                    return collectNpcData;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry with this ConfigId, or null.
        /// </summary>
        public CollectNpcData GetDataByConfigId(int configId)
        {
            for (int i = 0; i < m_CollectNpcDataList.Count; i++)
            {
                CollectNpcData collectNpcData = m_CollectNpcDataList[i];
                if (collectNpcData.ConfigId == configId)
                {
                    return collectNpcData;
                }
            }
            return null;
        }
        #endregion//工具
    }
}
