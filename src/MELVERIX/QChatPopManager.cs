/*
 * Shows chat messages as speech bubbles above player heads, in either wild-map or battle mode. The
 * owner calls Init, then UpdateTicks every frame; about once a second it polls a chat filter,
 * registered lazily on the chat logic, and passes each new message to ShowChatMsg. ShowChatMsg
 * finds the sender's head-info transform and reuses or creates that player's bubble. A bubble
 * lives three seconds, after which UpdateAll hides it and moves it into a pool, where it is reused
 * or destroyed. CleanUp removes the filter and destroys the pooled bubbles.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// One bubble's state: its transform, its remaining seconds (negative once expired and pooled),
    /// and the player it belongs to.
    /// </summary>
    public class PopData
    {
        public Transform root = null;
        public float life = 0f;
        public int playerID = 0;

        public bool isDead()
        {
            // Because Unity overloads == for destroyed objects, a destroyed root also counts as
            // dead here.
            return life <= 0f || root == null;
        }
    }

    public class QChatPopManager
    {
        /// <summary>
        /// Chooses both the filter registered in DealWithNewChatMessage and where
        /// FindPlayerHeadInfo looks up head transforms.
        /// </summary>
        public enum WorkingType
        {
            Wild = 0,
            Battle = 1,
        }

        const int PosOffsetX = -20;
        const int PosOffsetY = 40; // default pos

        const float ChatPopLifeTime = 3.0f;
        const int ChatPopInBoxCapacity = 10;
        const float ChatPopRefreshIntv = 1.0f;

        WorkingType _wType = WorkingType.Wild;

        QChatService chatService { get { return QChatService.Instance; } }

        QChatLogic chatLogic { get { return QChatService.Instance.localControl; } }

        QChatPopManagerStaticData _data { get { return QChatPopManagerStaticData.Instance; } }

        GameObject chatPopPerfab = null;
        /// <summary>
        /// Active bubbles keyed by player ID, so each player has at most one visible bubble at a
        /// time.
        /// </summary>
        Dictionary<Int32, PopData> _popDict = new Dictionary<Int32, PopData>();

        QChatFilter _chatFilter = null;

        float _accumTime = 0f;

        Transform poolNode;
        /// <summary>
        /// Hidden bubbles that can be reused. Their life keeps counting down below zero until
        /// UpdatePooledPops destroys them.
        /// </summary>
        List<PopData> _popPool = new List<PopData>();

        /// <summary>
        /// Must run before UpdateTicks. With no prefab, no bubble is ever created; with no pool
        /// node, RecyclePop logs a warning.
        /// </summary>
        public void Init(WorkingType wt, Transform pool, GameObject popItem)
        {
            _wType = wt;

            poolNode = pool;

            chatPopPerfab = popItem;
        }

        public void UpdateTicks(float deltaTime)
        {
            // For example, deltas of 0.4 sum to 1.2 on the third tick, which triggers a poll; the
            // 0.2 surplus is dropped by the reset.
            _accumTime += deltaTime;
            if (_accumTime > ChatPopRefreshIntv)
            {
                DealWithNewChatMessage();
                _accumTime = 0.0f;
            }

            UpdateAll(deltaTime);
        }

        public void CleanUp()
        {
            chatLogic.RemoveFilter("WildMapPop");
            _chatFilter = null;

            _popDict.Clear();

            // Only pooled bubbles are destroyed here; entries cleared from _popDict are just
            // dropped.
            for (int i = 0; i < _popPool.Count; ++i)
            {
                PopData pd = _popPool[i];

                if (pd.root != null)
                {
                    GameObject.Destroy(pd.root.gameObject);
                    pd.root = null;
                }
            }
            _popPool.Clear();
        }

        void DealWithNewChatMessage()
        {
            // The filter is created on the first poll. Battle mode passes 9 where wild mode passes
            // ChatPopInBoxCapacity.
            if (_chatFilter == null)
            {
                if (_wType == WorkingType.Battle)
                    _chatFilter = chatLogic.AddFilter("BattlePop", 9, ChatPopInBoxCapacity, chatService.globalMsgCounter);
                else
                    _chatFilter = chatLogic.AddFilter("WildMapPop", ChatPopInBoxCapacity, ChatPopInBoxCapacity, chatService.globalMsgCounter);

            }

            // Min over a one-element array is that element, so currentCnt equals newChatMsgCount
            // and oldCnt is 0. For example, three new messages show recvHistory[0], [1] and [2].
            int currentCnt = Mathf.Min(new int[] { _chatFilter.newChatMsgCount});
            int oldCnt = _chatFilter.newChatMsgCount - currentCnt;

            for (int i = 0; i < currentCnt; ++i)
            {
                ShowChatMsg(_chatFilter.recvHistory[oldCnt + i]);
            }

            // Runs only after every new message has been passed to ShowChatMsg.
            _chatFilter.ClearNewMsgFlag();
        }

        void UpdateAll(float deltaTime)
        {
            // Expired entries are collected first because RecyclePop removes them from _popDict,
            // which cannot change while it is being enumerated.
            List<PopData> rList = new List<PopData>();
            foreach (PopData pd in _popDict.Values)
            {
                pd.life -= deltaTime;
                if (pd.life <= 0.0f)
                {
                    rList.Add(pd);
                }
            }

            for (int i = 0; i < rList.Count; ++i)
                RecyclePop(rList[i]);

            UpdatePooledPops(deltaTime);
        }

        void ShowChatMsg(QChatService.ChatMessageData data)
        {
            // Records the highest message ID reached, even when no bubble ends up shown.
            if (data.id > _data.lastShownMsgID)
                _data.lastShownMsgID = data.id;

            Int32 id = data.playerID;
            // The local player always qualifies; others must pass CheckPlayerState.
            if (QYPlayerInfoData.Instance.IsSelf(id)
                || CheckPlayerState(id))
            {
                Transform root = FindPlayerHeadInfo(id);

                if (root != null && chatPopPerfab != null && root.gameObject.activeSelf)
                {
                    UIFollowTarget follow = root.GetComponent<UIFollowTarget>();
                    // Skips the message when the head info is currently hidden by its follow
                    // component.
                    if (follow != null && !follow.visible)
                        return;

                    PopData pd = GetPopDataByPlayerID(id, root);

                    if (pd.root == null)
                    {
                        Debug.LogError("<ChatPopManager>Pop root not found!");
                        return;
                    }

                    ChatBlock chatBlock = pd.root.GetComponent<ChatBlock>();
                    chatBlock.winType = ChatBlock.WindowType.Pop;

                    QChatLogic.ShowChatPopMessage(chatBlock, data, OnChatPopShown);
                    pd.playerID = id;
                    // A new message for a player who already has a bubble replaces its content and
                    // restarts the three-second life.
                    pd.life = ChatPopLifeTime;

                    if (follow != null) follow.UpdateUIDepth();
                }
            }
        }

        PopData GetPopDataByPlayerID(int playerID, Transform root)
        {
            PopData pd;
            // The active bubble for this player comes first, then a pooled one, then a fresh
            // PopData.
            FindPlayerChatPop(playerID, out pd);

            if (pd == null)
            {
                if (!GetObjFromPool(out pd))
                    pd = new PopData();
            }

            if (pd.root == null)
                pd.root = CreateChatPop(root);
            else
            {
                pd.root.gameObject.SetActive(true);
                // A reused root is shown again and moved under the current head transform.
                pd.root.parent = root;
            }

            // Only newly obtained bubbles are added; an existing entry already holds this same
            // object.
            if (!_popDict.ContainsKey(playerID))
                _popDict.Add(playerID, pd);

            return pd;
        }

        /// <summary>
        /// Callback after the block is filled in; it needs totalHeight, so positioning happens
        /// here.
        /// </summary>
        void OnChatPopShown(ChatBlock chatBlock)
        {
            QChatService.ChatMessageData msgData = (QChatService.ChatMessageData)chatBlock.msgData;
            ChatChannelCfg cfg = QChatService.Instance.GetChannelCfgByID(msgData.cid);

            Transform team = chatBlock.cachedTransform.Find("TeamFlag");
            if (cfg != null
              && cfg.ChannelTag == 6)
            {
                // When the channel tag is 6, the team flag sits at half the block's height below
                // its origin.
                team.localPosition = new Vector3(0.0f, -chatBlock.totalHeight * 0.5f, 0.0f);
                team.gameObject.SetActive(true);
            }
            else
            {
                team.gameObject.SetActive(false);
            }

            // For example, totalHeight 60 gives a local position of (-20, 100, 0).
            chatBlock.cachedTransform.localPosition = new Vector3(PosOffsetX, (float)(chatBlock.totalHeight + PosOffsetY));
            chatBlock.msgData = null;
        }

        Transform CreateChatPop(Transform parent)
        {
            if (chatPopPerfab != null)
            {
                GameObject obj = NGUITools.AddChild(parent.gameObject, chatPopPerfab.gameObject);
                Transform newTrans = obj.transform;
                newTrans.parent = parent;

                newTrans.LocalNormalize();
                newTrans.name = "ChatPop";

                obj.SetActive(true);
                return obj.transform;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the controller for the current mode is absent or has no head info for
        /// the player.
        /// </summary>
        Transform FindPlayerHeadInfo(Int32 playerID)
        {
            if (_wType == WorkingType.Battle)
            {
                QFightController fight = QFightController.Instance;
                if (fight != null)
                {
                    return fight.GetPlayerHeadInfo(playerID);
                }
            }
            else
            {
                QMapController Map = QYGlobalData.Instance.CurrentMap;
                if (Map != null)
                {
                    return Map.GetPlayerHeadInfo(playerID);
                }
            }
            return null;
        }

        void FindPlayerChatPop(int playerID, out PopData pop)
        {
            pop = null;

            _popDict.TryGetValue(playerID, out pop);
        }

        bool CheckPlayerState(Int32 id)
        {
            // 除了正常工作状态，其他状态都不刷新气泡消息
            QMapController Map = QYGlobalData.Instance.CurrentMap;
            // Battle mode also uses the current map. With no map the message is allowed, but on a
            // map a player who cannot be found blocks it.
            if (Map != null)
            {
                QActorController player = Map.FindOtherPlayer(id);
                if (player != null)
                    return player.playerState != QActorController.ActorState.Loading
                       && (player.playerState != QActorController.ActorState.Harbour);
            }
            else
            {
                return true;
            }

            return false;
        }

        void RecyclePop(PopData pop)
        {
            // The warning does not stop recycling, so the root is then reparented to null.
            if (poolNode == null)
                Debug.LogWarning("[ChatPop] poolNode not found! Cant do any cache!");

            // A bubble whose root is already gone is not pooled; it is only removed from the
            // active dictionary.
            if (pop.root != null)
            {
                pop.root.gameObject.SetActive(false);
                pop.root.parent = poolNode;

                _popPool.Add(pop);
            }

            // Keyed by the playerID stored in ShowChatMsg, which matches its dictionary key.
            _popDict.Remove(pop.playerID);
        }

        void UpdatePooledPops(float deltaTime)
        {
            for (int i = 0; i < _popPool.Count; ++i)
            {
                PopData pd = _popPool[i];
                pd.life -= deltaTime;

                // A bubble is recycled at life 0, so this destroys it about six seconds after it
                // entered the pool, unless it was reused first.
                if (pd.root == null
                  || pd.life < -6f)
                {
                    if (pd.root != null)
                    {
                        GameObject.Destroy(pd.root.gameObject);
                        pd.root = null;
                    }

                    _popPool.RemoveAt(i);
                    // Steps back so the element shifted into slot i is not skipped.
                    i--;
                }
            }
        }

        bool GetObjFromPool(out PopData pop)
        {
            pop = null;

            // Returns the first entry with a live root. Entries with null roots stay in the list
            // for UpdatePooledPops to remove. On false, pop holds the last entry scanned, which
            // the caller overwrites.
            for (int i = 0; i < _popPool.Count; ++i)
            {
                pop = _popPool[i];
                if (pop.root != null)
                {
                    _popPool.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }
    }
}
