using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// The totem (magic loops): layers of LAYER_LOOP_NUM loops, each loop LOOP_NODE_NUM nodes lit
    /// one after another. Every FREE_NODE_INTERVAL-th node is free; the others cost essence and
    /// may fail, with the cost and chance of the loop's config (EssenceCostN/SucceedRateN for the
    /// N-th paid node). The layers are the MagicLoop rows in id order, LAYER_LOOP_NUM rows each.
    /// The server tells the current layer's loops and how many nodes of each are lit. The totem
    /// screen's animations wait on each other through WaitForReady/SignalReady.
    /// </summary>
    public class QTotemData : QBaseData
    {
        public const int LOOP_NODE_NUM = 10;
        public const int LAYER_LOOP_NUM = 10;
        public const int FREE_NODE_INTERVAL = 5;

        private static QTotemData instance;
        public static QTotemData Instance
        {
            get { return instance ?? (instance = new QTotemData()); }
        }

        public int currentSelectedLoop;
        public bool maskSceneEvent;

        public MagicLoopCfg[] curLayerCfg = new MagicLoopCfg[LAYER_LOOP_NUM];
        public int[] curLayerOpenCount = new int[LAYER_LOOP_NUM];
        public bool noData = true;

        private int curLayer;
        private int waitCount;

        public QTotemData()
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
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_GET_MAGIC_LEVEL, GetMagicLevelResponse_Handler);
            QMessageService.Instance.RegisterMsg((UInt16)MsgIdEnum.MSG_LIGHT_MAGIC_NODE, LightMagicNodeResponse_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_GET_MAGIC_LEVEL, GetMagicLevelResponse_Handler);
            QMessageService.Instance.UnregisterMsg((UInt16)MsgIdEnum.MSG_LIGHT_MAGIC_NODE, LightMagicNodeResponse_Handler);
        }

        #region requests
        public void RequestGetMagicLevel()
        {
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_MAGIC_LEVEL, new GetMagicLevelRequest());
        }

        /// <summary>
        /// Lights the next node of the selected loop.
        /// </summary>
        public void RequestLightMagicNodeRequest()
        {
            MagicLoopCfg cfg = curLayerCfg[currentSelectedLoop];
            if (cfg == null)
            {
                return;
            }
            LightMagicNodeRequest req = new LightMagicNodeRequest();
            req.loop_cfg_id = cfg.Id;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_LIGHT_MAGIC_NODE, req);
        }

        private void GetMagicLevelResponse_Handler(QProtoMessage msg)
        {
            GetMagicLevelResponse res = (GetMagicLevelResponse)msg.Msg;
            SetMagicLevel(res.magic_level);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_UPDATE_LAYER_STATE, null);
            CheckNewRemind();
        }

        /// <summary>
        /// The node lit or failed; the totem screen shows which.
        /// </summary>
        private void LightMagicNodeResponse_Handler(QProtoMessage msg)
        {
            LightMagicNodeResponse res = (LightMagicNodeResponse)msg.Msg;
            SetMagicLevel(res.magic_level);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_UPDATE_NODE, res.success);
            CheckNewRemind();
        }

        /// <summary>
        /// lighted_node_id of a loop is the number of its nodes lit (node ids 0 to n-1).
        /// </summary>
        private void SetMagicLevel(MagicLevelDto level)
        {
            if (level == null || level.loop == null)
            {
                return;
            }
            IList<CfgBase> rows = CfgManager.GetConfig<MagicLoopCfg>();
            for (int i = 0; i < level.loop.Count && i < LAYER_LOOP_NUM; i++)
            {
                MagicLoopDto dto = level.loop[i];
                int row = IndexOfRow(rows, dto.cfg_id);
                if (row < 0)
                {
                    continue;
                }
                curLayer = row / LAYER_LOOP_NUM;
                int loop = row % LAYER_LOOP_NUM;
                curLayerCfg[loop] = (MagicLoopCfg)rows[row];
                curLayerOpenCount[loop] = Mathf.Clamp(dto.lighted_node_id, 0, LOOP_NODE_NUM);
            }
            noData = false;
        }

        private static int IndexOfRow(IList<CfgBase> rows, int cfgId)
        {
            for (int i = 0; rows != null && i < rows.Count; i++)
            {
                if (rows[i].Id == cfgId)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region layer and nodes
        public int GetLoopLayer()
        {
            return curLayer;
        }

        public bool IsAtMaxLayer()
        {
            int count = CfgManager.GetConfigCount<MagicLoopCfg>();
            return curLayer >= (count + LAYER_LOOP_NUM - 1) / LAYER_LOOP_NUM - 1;
        }

        public bool IsLayerCleared()
        {
            for (int i = 0; i < LAYER_LOOP_NUM; i++)
            {
                if (curLayerOpenCount[i] < LOOP_NODE_NUM)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The node to light next on the loop, LOOP_NODE_NUM when all are lit, -1 without data.
        /// </summary>
        public int GetOpenableNodeId(int loop)
        {
            if (noData || loop < 0 || loop >= LAYER_LOOP_NUM || curLayerCfg[loop] == null)
            {
                return -1;
            }
            return curLayerOpenCount[loop];
        }

        /// <summary>
        /// 2 lit, 1 the next to light, 0 not yet.
        /// </summary>
        public int GetNodeStatus(int loop, int nodeId)
        {
            int openable = GetOpenableNodeId(loop);
            if (openable < 0 || nodeId > openable)
            {
                return 0;
            }
            return nodeId < openable ? 2 : 1;
        }

        public bool IsTotemFree(int nodeId)
        {
            return nodeId >= 0 && nodeId < LOOP_NODE_NUM && nodeId % FREE_NODE_INTERVAL == FREE_NODE_INTERVAL - 1;
        }

        /// <summary>
        /// Paid nodes to light before the next free one, for a loop with openCount nodes lit.
        /// </summary>
        public int CountToFree(int openCount)
        {
            return FREE_NODE_INTERVAL - 1 - openCount % FREE_NODE_INTERVAL;
        }

        public int GetEssenceCost(MagicLoopCfg cfg, int nodeId)
        {
            switch (PaidIndex(nodeId))
            {
                case 0: return cfg.EssenceCost1;
                case 1: return cfg.EssenceCost2;
                case 2: return cfg.EssenceCost3;
                case 3: return cfg.EssenceCost4;
                case 4: return cfg.EssenceCost5;
                case 5: return cfg.EssenceCost6;
                case 6: return cfg.EssenceCost7;
                case 7: return cfg.EssenceCost8;
            }
            return 0;
        }

        /// <summary>
        /// In percent.
        /// </summary>
        public int GetSucceedRate(MagicLoopCfg cfg, int nodeId)
        {
            switch (PaidIndex(nodeId))
            {
                case 0: return cfg.SucceedRate1;
                case 1: return cfg.SucceedRate2;
                case 2: return cfg.SucceedRate3;
                case 3: return cfg.SucceedRate4;
                case 4: return cfg.SucceedRate5;
                case 5: return cfg.SucceedRate6;
                case 6: return cfg.SucceedRate7;
                case 7: return cfg.SucceedRate8;
            }
            return 100;
        }

        /// <summary>
        /// The paid nodes are numbered without the free ones before them.
        /// </summary>
        private int PaidIndex(int nodeId)
        {
            if (nodeId < 0 || IsTotemFree(nodeId))
            {
                return -1;
            }
            return nodeId - nodeId / FREE_NODE_INTERVAL;
        }

        /// <summary>
        /// What the loop's lit paid nodes add to its attribute.
        /// </summary>
        public int GetSumPoints(int loop)
        {
            if (loop < 0 || loop >= LAYER_LOOP_NUM || curLayerCfg[loop] == null)
            {
                return 0;
            }
            int lit = curLayerOpenCount[loop];
            int paidLit = lit - lit / FREE_NODE_INTERVAL;
            return paidLit * curLayerCfg[loop].PaidPropValue;
        }

        /// <summary>
        /// The totem reminder shows while a free node is the next on some loop.
        /// </summary>
        public void CheckNewRemind()
        {
            bool hasFree = false;
            for (int i = 0; i < LAYER_LOOP_NUM && !hasFree; i++)
            {
                hasFree = IsTotemFree(GetOpenableNodeId(i));
            }
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam
            {
                type = QRemindType.TOTEM,
                hasNew = hasFree
            });
        }
        #endregion

        #region animation sequencing
        public bool isReady
        {
            get { return waitCount == 0; }
        }

        public void WaitForReady()
        {
            waitCount++;
        }

        public void SignalReady()
        {
            if (waitCount > 0)
            {
                waitCount--;
            }
        }

        public void ResetSignal()
        {
            waitCount = 0;
        }
        #endregion
    }
}
