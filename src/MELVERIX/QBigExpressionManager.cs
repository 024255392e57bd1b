/*
 * Keeps at most one big expression per player on that player's head anchor, found through the
 * battle controller or the current map depending on the mode set by Init. ShowBigExpression
 * filters by player state, pushes other players' expressions back, and starts or restarts the
 * player's own expression. UpdateTicks, run each frame, advances live expressions and moves
 * finished ones into a small reuse pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QActorHeadExpression = MELVERIX.QActorHeadExpression;

namespace MELVERIX
{
    public class QBigExpressionManager
    {
        private const int PosOffsetX = -40;
        private const int PosOffsetY = 15;
        private const int PosOffsetZ = 10;
        private const int Scale = 70;
        private const float TweenTime = 0.15f;
        
        public enum WorkingType
        {
            Wild,
            Battle,
        }

        /// <summary>
        /// Stays Wild until Init is called, since Wild is the first enum member.
        /// </summary>
        private WorkingType _wType;
        /// <summary>
        /// Keyed by playerID; each value's playerID must match its key, because PoolObject removes
        /// by that field.
        /// </summary>
        private readonly Dictionary<int, QActorHeadExpression> _popDict = new Dictionary<int, QActorHeadExpression>();
        private readonly List<QActorHeadExpression> _pool = new List<QActorHeadExpression>();

        public void Init(WorkingType wt)
        {
            _wType = wt;
        }

        public void UpdateTicks(float deltaTime)
        {
            UpdateAll(deltaTime);
        }

        /// <summary>
        /// Ending each entry releases its effect and runs any callback before both collections are
        /// emptied.
        /// </summary>
        public void CleanUp()
        {
            var e = _popDict.Values.GetEnumerator();
            while ( e.MoveNext() )
            {
                var item = e.Current;
                item.End();
            }
 	        _popDict.Clear();

            _pool.Clear();
        }

        public void ShowBigExpression(int cfgID, int playerID, bool showForce = false)
        {
            // The local player always passes; others pass when CheckPlayerState allows it or the
            // call is forced.
            if (!QYPlayerInfoData.Instance.IsSelf(playerID) && !CheckPlayerState(playerID) && !showForce)
            {
                return;
            }
            
            var head = FindPlayerHeadInfo(playerID);
            if (head != null)
            {
                var l = new QActorHeadExpression[_popDict.Values.Count];
                _popDict.Values.CopyTo(l, 0);
                for (var i = 0; i < l.Length; ++i)
                {
                    if (l[i].playerID != playerID)
                    {
                        // Other players' expressions move back by 10 along their anchor's local z
                        // before the visibility check below, so they move even if the new
                        // expression is then not shown.
                        l[i].MovePositionRelatively(Vector3.forward * PosOffsetZ);
                    }
                }
                
                var follow = head.GetComponent<UIFollowTarget>();
                if (follow != null)
                {
                    //如果大表情处于遮挡状态，直接不出
                    if (!follow.visible)
                    {
                        return;
                    }
                    
                    var pop = GetPopDataByPlayerID(playerID);
                    // No finish callback is passed, so the end is seen only through isAlive in
                    // UpdateAll.
                    pop.Start(cfgID, head, new Vector3(PosOffsetX, PosOffsetY, PosOffsetZ), Scale, TweenTime, null);
                }
            }
        }

        public void HideBigExpression(int playerID)
        {
            var head = FindPlayerHeadInfo(playerID);
            if (head != null)
            {
                // Creates an entry if the player had none; that entry is not alive, so End does
                // nothing and the next UpdateAll pools it.
                var pop = GetPopDataByPlayerID(playerID);
                pop.End();
            }
        }

        private void UpdateAll(float deltaTime)
        {
            var deadList = new List<QActorHeadExpression>();
            
            var e = _popDict.Values.GetEnumerator();
            while (e.MoveNext())
            {
                var d = e.Current;
                if (d.isAlive)
                {
                    d.Update(deltaTime);
                }
                else
                {
                    deadList.Add(d);
                }
            }

            // Pooling waits until after the loop because PoolObject removes from _popDict, and
            // changing a Dictionary during enumeration makes the enumerator throw.
            for (var i = 0; i < deadList.Count; ++i)
            {
                PoolObject(deadList[i]);
            }

            deadList.Clear();
        }
        
        private QActorHeadExpression GetPopDataByPlayerID(int playerID)
        {
            QActorHeadExpression pop = null;
            FindPlayerBigExpression(playerID, out pop);
            // Lookup order: the player's existing entry, then a pooled instance, then a new one.
            if (pop == null)
            {
                pop = GetObjectFromPool();
                if (pop == null)
                {
                    pop = new QActorHeadExpression();
                }

                pop.playerID = playerID;
                _popDict[playerID] = pop;
            }

            return pop;
        }
        
        private Transform FindPlayerHeadInfo(int playerID)
        {
            if (_wType == WorkingType.Battle)
            {
                var fight = QFightController.Instance;
                if (fight != null)
                {
                    return fight.GetPlayerHeadInfo(playerID);
                }
            }
            else
            {
                var map = QYGlobalData.Instance.CurrentMap;
                if (map != null)
                {
                    return map.GetPlayerHeadInfo(playerID);
                }
            }
            return null;
        }

        private void FindPlayerBigExpression(int playerID, out QActorHeadExpression pop)
        {
            pop = null;
            _popDict.TryGetValue(playerID, out pop);
        }

        private bool CheckPlayerState(int id)
        {
            // In Wild mode, a missing map or player fails, and so do players in the shop or chat
            // state; Battle mode always passes.
            if (_wType == WorkingType.Wild)
            {
                var map = QYGlobalData.Instance.CurrentMap;
                if (map != null)
                {
                    var p = map.FindOtherPlayer(id);
                    if (p != null)
                    {
                        return p.playerState != SharedGamedata.ECharacterState.CS_Shop &&
                               p.playerState != SharedGamedata.ECharacterState.CS_Chat;
                    }
                }
                return false;
            }
            return true;
        }
        
        private void PoolObject(QActorHeadExpression exp)
        {
            _popDict.Remove(exp.playerID);
            // At most 6 instances are kept; any extra one is only dropped from the dictionary.
            if (_pool.Count < 6)
            {
                _pool.Add(exp);
            }
        }
        
        private QActorHeadExpression GetObjectFromPool()
        {
            QActorHeadExpression exp = null;
            if (_pool.Count > 0)
            {
                // Taking from the end keeps RemoveAt cheap and reuses the most recently pooled
                // instance first.
                exp = _pool[_pool.Count - 1];
                _pool.RemoveAt(_pool.Count - 1);
            }
            return exp;
        }
    }
}
