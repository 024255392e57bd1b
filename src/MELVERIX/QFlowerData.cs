/*
 * Handles two server pushes about flowers through a lazily created singleton. A received-flower
 * push posts a system chat line built from a localized template. It can also show a full-screen
 * effect on a temporary UI for ten seconds and report any relation-score gain from the sender. A
 * diamond-flower push attaches an effect to the named player's actor on the current map. Both
 * paths get the effect name from GetFlowerFxName, which matches the flower config id against
 * semicolon lists in one misc config entry. Destroy unregisters the handlers and cleans up before
 * dropping the instance, so the next Instance access builds a fresh object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MELVERIX
{
    public class QFlowerData : QBaseData
    {  
        public QFlowerData()
            : base()
        {
        }

        /// <summary>
        /// Created on first Instance access and set back to null by Destroy.
        /// </summary>
        private static QFlowerData instance = null;
        [ExportToLua]
        public static QFlowerData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QFlowerData();
                }
                return instance;
            }
        }

        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_RECMD_PLAY, PushRecieveFlower_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_DIAMOND_FLOWER, PushFlowerEffect_Handler);
        }
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_RECMD_PLAY, PushRecieveFlower_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_DIAMOND_FLOWER, PushFlowerEffect_Handler);
        }

        /// <summary>
        /// Handlers are unregistered before Cleanup and the static is cleared last, so a later
        /// Instance call starts from a new object.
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

        [ExportToLua]
        public int accpetFlowerPlayerId;            // 被献花者的Id
        [ExportToLua]
        public string accpetPlayerName = string.Empty;        // 被献花者的名称
        /// <summary>
        /// Transform of the current full-screen flower effect, kept so the next push can destroy it
        /// first; at most one is tracked at a time.
        /// </summary>
        Transform flowerEffect;

        #region 响应 服务器

        /// <summary>
        /// Fills template placeholders %1 (sender name), %2 (goods name of the flower config) and
        /// %3 (count), e.g. "%1 gave you %3 %2" becomes "X gave you 9 Rose".
        /// </summary>
        void PushRecieveFlower_Handler(QProtoMessage msg)
        {
            RecieveFlowerPush data = msg.Msg as RecieveFlowerPush;
            QGoodsIconParamStruct goodsIconData = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(data.config_id);
            string objContent = QLanguage.GetLangCustom(LangCustomIds.Recieve_Flower_Info).Replace("%1", data.send_name);
            objContent = objContent.Replace("%2", goodsIconData.Name);
            objContent = objContent.Replace("%3", data.num.ToString());

            // 发送聊天
            QChatService.Instance.SendSelfMessage(ChannelType.CHANNEL_SYSTEM, objContent);

            // 鲜花升级显示ui
            string strFxName = GetFlowerFxName(data.config_id, true);
            if (string.IsNullOrEmpty(strFxName) == false)
            {
                // The older effect and its pending removal timer go before the new UI is made, so
                // the old ten-second timer cannot remove the UI created for this push.
                if (flowerEffect != null)
                {
                    UnityEngine.Object.Destroy(flowerEffect.gameObject);
                    flowerEffect = null;
                    QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_DESTORY_FLOWER_EFFECT);
                }
                var ui = QUIManager.Instance.CreateUI("UI_FlowerEffect");
            
                if (ui != null)
                {
                    // The effect lifetime of 10.0 seconds matches the delay of the removal timer
                    // below.
                    QFxManager.FxInfo fx = QFxManager.Instance.CreateFx(strFxName, (int)QFxType.UI, true, 10.0f);
                    if (fx != null && fx.fxObject != null)
                    {
                        // The effect is placed at the world position of the UI's "Root/Panel"
                        // child.
                        fx.fxObject.transform.position = ui.objRoot.transform.Find("Root/Panel").position;
                        flowerEffect = fx.fxObject.transform;
                    }
                    // A single-run timer (count 1) removes UI_FlowerEffect after 10.0 seconds; it
                    // is still scheduled when the effect could not be created.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_UI_DESTORY_FLOWER_EFFECT, new QEventCenter.Event_Handler(DestoryFlowerEffect_Handler), null, 10.0f, 1);
                }
            }

            // 好感度增加  
            if (data.add_relation > 0)
            {
                // The last RelationScoreCfg entry is taken as the score cap; a limit message
                // follows only when the new total equals its NeedScore exactly.
                IList<CfgBase> script = CfgManager.GetConfig<RelationScoreCfg>();
                RelationScoreCfg cfg = script[script.Count - 1] as RelationScoreCfg;

                string strAdd = QLanguage.GetLangCustom(LangCustomIds.Friend_Relation_Add_Score);
                strAdd = strAdd.Replace("%1", data.send_name);
                strAdd = strAdd.Replace("%2", data.add_relation.ToString());
                QCommon.SendSelfMessage((int)ChannelType.CHANNEL_FRIEND, strAdd);

                // Stores the server's total for the sender, not the locally added amount.
                QFriendData.Instance.SetFriendRelationById(data.sender_id, data.total_relation);

                if (cfg.NeedScore == data.total_relation)
                {
                    QCommon.SendSelfMessage((int)ChannelType.CHANNEL_FRIEND, QLanguage.GetLangCustom(LangCustomIds.Friend_Relation_Total_Limit));
                }
            }
        }

        /// <summary>
        /// Removes only the UI; the effect was created with its own ten-second lifetime.
        /// </summary>
        void DestoryFlowerEffect_Handler(object param)
        {
            QUIManager.Instance.RemoveUIByName("UI_FlowerEffect");
        }

        /// <summary>
        /// Para1 lists flower ids, Para2 the matching effect names for actors and Para3 the
        /// full-screen ones, paired by position; e.g. Para1 "101;102" and Para3 "fxA;fxB" give
        /// "fxB" for id 102 with isFullScreen true.
        /// </summary>
        public string GetFlowerFxName(int flowerCfgId, bool isFullScreen = false)
        {
            MiscCfg misc = CfgManager.GetConfigById<MiscCfg>((int)QMiscId.FlowerSpecialEffect);
            string[] FlowerCfgIdsStr = misc.Para1.Split(';');
            string[] fxNamesStr = isFullScreen ? misc.Para3.Split(';') : misc.Para2.Split(';');
            if (FlowerCfgIdsStr != null && fxNamesStr != null)
            {
                // An id missing from Para1 leaves divIndex at -1, so it gets no effect name.
                // Null is also returned when the name list is shorter than the index.
                int divIndex = -1;
                for (int i = 0; i < FlowerCfgIdsStr.Length; i++)
                {
                    // int.Parse throws if any Para1 entry before the match is not a number.
                    if (flowerCfgId == int.Parse(FlowerCfgIdsStr[i]))
                    {
                        divIndex = i;
                        break;
                    }
                }
                if(divIndex >= 0 && divIndex < fxNamesStr.Length)
                {
                    return fxNamesStr[divIndex];
                }
            }
            return null;
        }

        /// <summary>
        /// 鲜花特效推送 对应鲜花升级
        /// </summary>
        /// <param name="msg"></param>
        void PushFlowerEffect_Handler(QProtoMessage msg)
        {
            DiamondFlowerPush data = msg.Msg as DiamondFlowerPush;
            QMapController map = QYGlobalData.Instance.CurrentMap;
            if (map != null)
            {
                QActorController actor = null;
                // The local player comes from map.player and others from listOtherPlayer; an id in
                // neither leaves actor null and nothing is shown.
                if (data.player_id == QYPlayerInfoData.Instance.PlayerId)
                {
                    actor = map.player;
                }
                else
                {
                    map.listOtherPlayer.TryGetValue(data.player_id, out actor);
                }
                if (actor != null)
                {
                    string strFxName = GetFlowerFxName(data.cfg_id);
                    if (string.IsNullOrEmpty(strFxName) == false)
                    {
                        // The effect lives for the remain_time sent by the server.
                        QFxManager.FxInfo fx = QFxManager.Instance.CreateFx(strFxName, (int)QFxType.UI, true, (float)(data.remain_time));
                        if (fx != null && fx.fxObject != null)
                        {
                            // A child of the actor named exactly like the effect is destroyed
                            // first, so a repeated push does not stack two copies with that name.
                            var fxOld = actor.transform.Find(strFxName);
                            if (fxOld != null)
                            {
                                UnityEngine.Object.Destroy(fxOld.gameObject);
                            }
                            // Parenting to the actor makes the effect follow it.
                            fx.fxObject.transform.parent = actor.transform;
                            fx.fxObject.transform.LocalNormalize();

                        }
                    }
                }
            }
        }

        #endregion
    }
}
