/*
 * Drives a ring of totem nodes on a disc model. PreInit loads the disc and one totem model per
 * bone slot, and ShowTotem then builds the center model for a loop and layer and applies every
 * node's status from QTotemData. A node status is a small integer from 0 to 4 that picks an
 * animation clip and a per-node effect, and UpdateTotemNodeState is the runtime entry for changing
 * one node. An animated change to status 2 first passes through status 3 and calls WaitForReady on
 * the shared data; timer callbacks later call SignalReady and settle the node at 2.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QTotemPortal : QBaseController
    {
        /// <summary>
        /// Seconds before the action-finished timer fires after opening or locking a node, and
        /// before the anim-finished timer fires when locking.
        /// </summary>
        private const float _actionDelay = 0.5f;

        private static readonly string[] FX_CenterNode = new string[]
                                                {
                                                    "2_TuTeng_RenWu",
                                                    "2_TuTeng_ChongWu"
                                                };

        private static readonly string[] MD_CenterNode = new string[]
                                                {
                                                    "Model/2_Map_TuTeng_RenWu",
                                                    "Model/2_Map_TuTeng_ChongWu"
                                                };

        /// <summary>
        /// The row is the attribute from GetNodeAttributeType and the column is the node status
        /// 0–4. An empty name means no state effect, so statuses 0 and 4 clear whatever effect the
        /// node had.
        /// </summary>
        private static readonly string[,] FX_Totem = new string[,] {
                                           { string.Empty, "8_UI_Arrow", "8_tuteng_tisheng_02_01", "8_tuteng_tisheng_01_01", string.Empty },
                                           { string.Empty, "8_UI_Arrow", "8_tuteng_tisheng_02_02", "8_tuteng_tisheng_01_02", string.Empty },
                                           { string.Empty, "8_UI_Arrow", "8_tuteng_tisheng_02_03", "8_tuteng_tisheng_01_03", string.Empty },
                                           { string.Empty, "8_UI_Arrow", "8_tuteng_tisheng_02_04", "8_tuteng_tisheng_01_04", string.Empty },
                                           { string.Empty, "8_UI_Arrow", "8_tuteng_tisheng_02_05", "8_tuteng_tisheng_01_05", string.Empty },
                                           { string.Empty, "8_UI_Arrow", "8_tuteng_tisheng_02_05", "8_tuteng_tisheng_01_05", string.Empty }                  
                                          };

        /// <summary>
        /// Burst played at a node's effect locator when the node moves into status 2 with a
        /// transition.
        /// </summary>
        private static readonly string BOMB_SMALL = "8_jiedian_02";
        public static readonly string FailedFX = "8_jiedian_02";
        private static string TOTEM_ANIM_IDLE
        {
            get { return "idle"; }
        }
        private static string TOTEM_ANIM_STEADY
        {
            get { return "steady"; }
        }
        private static string TOTEM_ANIM_OPEN
        {
            get { return "open"; }
        }
        private static string TOTEM_MODEL_DISC
        {
            get { return "Model/2_Map_TuTeng_01"; }
        }
        private static string TOTEM_MODEL_TOTEM
        {
            get { return "Model/2_Map_TuTeng_03"; }
        }
        private static float TOTEM_BASE_ANIM_SPEED
        {
            get { return 0.5f; }
        }
        private static float TOTEM_ANIM_SPEED
        {
            get
            {
                return 1f;
            }
        }

        private readonly Vector3 CenterFXOffset = new Vector3(0, 0, 0);
        private readonly Vector3 CenterFXRot = new Vector3(0, 0, 0);

        /// <summary>
        /// Indexed by node status. It has entries only for statuses 0–3, which is enough because
        /// status 4 has an empty effect name and never reaches the lookup.
        /// </summary>
        private readonly Vector3[] nodeFXOffset = new Vector3[]
                                                      {
                                                          new Vector3(0,0,0),
                                                          new Vector3(0,1.4f,0), 
                                                          new Vector3(0,1f,0), 
                                                          new Vector3(0,1f,0),
                                                      };

        private readonly Vector3[] nodeFXRot = new Vector3[]
                                                      {
                                                          new Vector3(0,0,0),
                                                          new Vector3(0,0,0), 
                                                          new Vector3(270,0,0), 
                                                          new Vector3(270,0,0),
                                                      };

        private readonly Vector3 nodeBombOffset = new Vector3(-1.25f, 0f, 0f);

        public Vector3 failedFXOffset = new Vector3(-1.25f, 0f, 0f);

        /// <summary>
        /// Every per-node array below shares the same index, the slot id from 0 to LOOP_NODE_NUM -
        /// 1.
        /// </summary>
        private readonly Transform[] m_slots = new Transform[QTotemData.LOOP_NODE_NUM];
        private readonly GameObject[] m_totemNodes = new GameObject[QTotemData.LOOP_NODE_NUM];
        private readonly Transform[] m_totemFXLocator = new Transform[QTotemData.LOOP_NODE_NUM];
        /// <summary>
        /// Last status applied to each node. SetNodeState and UpdateTotemNodeState compare against
        /// it to skip repeats and to refuse changes while a node is opening (3).
        /// </summary>
        private readonly int[] m_nodeStates = new int[QTotemData.LOOP_NODE_NUM];
        /// <summary>
        /// Stays -1 until ShowTotem supplies a loop.
        /// </summary>
        private int _loopID = -1;
        /// <summary>
        /// Effect currently attached to each node by ChangeNodeStateFX, kept so it can be destroyed
        /// when the status changes.
        /// </summary>
        private GameObject[] _curNodeFXs = new GameObject[QTotemData.LOOP_NODE_NUM];

        private Transform m_cachedTransform;
        private GameObject m_modelDisc;
        private GameObject m_modelCenter;
        private Transform m_discTransform;
        private Transform m_centerTransform;
        private QTotemData _data;
        private int _layerID;
        /// <summary>
        /// Key of the loop and layer whose center model is loaded, built as loop * 1000 + layer.
        /// </summary>
        private int _loopFxCode;

        /// <summary>
        /// Finds the "disc" and "center" children, parents the disc model under "disc", and gives
        /// each slot bone its own totem instance.
        /// </summary>
        protected override void PreInit()
        {
            m_cachedTransform = transform;
            _data = QTotemData.Instance;
            m_discTransform = m_cachedTransform.Find("disc");
            m_centerTransform = m_cachedTransform.Find("center");

            m_modelDisc = QResourceManager.LoadResource(TOTEM_MODEL_DISC);
            if (m_modelDisc != null)
            {
                Transform trans = m_modelDisc.transform;
                trans.parent = m_discTransform;
                trans.LocalNormalize();
                Transform bone14tra = m_modelDisc.transform.Find("RootBone/Bone014");

                for (int i = 0; i < QTotemData.LOOP_NODE_NUM; i++)
                {
                    // Slot bones are named with a two-digit suffix: i = 0 gives "Point01" and i =
                    // 9 gives "Point10".
                    m_slots[i] = bone14tra.Find("Point" + (i + 1).ToString("D2"));
                    GameObject totem = QResourceManager.LoadResource(TOTEM_MODEL_TOTEM);
                    if (totem != null)
                    {
                        trans = totem.transform;
                        trans.parent = m_slots[i];
                        trans.LocalNormalize();
                        m_totemNodes[i] = totem;
                    }
                    // One-shot node effects attach to this bone rather than to the slot itself.
                    m_totemFXLocator[i] = trans.transform.Find("RootBone/Bone025");
                    // Every node starts at status 0 until ShowTotem applies the real statuses.
                    m_nodeStates[i] = 0;
                }
            }

            InitAnims();
        }

        /// <summary>
        /// Drops both pending timers so their callbacks do not run on this controller after
        /// unregistration.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_TOTEM_NODE_ANIM_FINISHED);
            QEventCenter.Instance.RemoveTimerEvent(QEventType.EVENT_UI_TOTEM_NODE_ACTION_FINISHED);
        }

        protected override void DoDestroy()
        {
        }

        /// <summary>
        /// Loops the disc's idle clip at base speed; ShowTotem calls this again to restart it.
        /// </summary>
        private void InitAnims()
        {
            Animation anim = m_modelDisc.animation;
            anim.PlayAnim(TOTEM_ANIM_IDLE, TOTEM_BASE_ANIM_SPEED, false);
        }

        /// <summary>
        /// Does nothing when the status is unchanged, unless noTrans forces a replay as ShowTotem
        /// does.
        /// </summary>
        private void SetNodeState(int id, int sta, bool noTrans)
        {
            if (m_nodeStates[id] != sta || noTrans)
            {
                Animation anim = m_totemNodes[id].GetComponent<Animation>();
                string animName = string.Empty;
                switch (sta)
                {
                    // Locking plays idle but still schedules both timers after _actionDelay.
                    // NodeAnimFinished leaves status 4 alone because it only advances status 3.
                    case 4:
                        // locked
                        {
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_UI_TOTEM_NODE_ANIM_FINISHED,
                                                                        NodeAnimFinished, id, _actionDelay, 1);
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_UI_TOTEM_NODE_ACTION_FINISHED,
                                                                        NodeActionFinished, id, _actionDelay, 1);
                            animName = TOTEM_ANIM_IDLE;
                            anim.PlayAnim(animName, TOTEM_ANIM_SPEED, false);
                        }
                        break;
                    case 0:
                        {
                            animName = TOTEM_ANIM_IDLE;
                            anim.PlayAnim(animName, TOTEM_ANIM_SPEED, false);
                        }
                        break;
                    case 1:
                        {
                            animName = TOTEM_ANIM_IDLE;
                            anim.PlayAnim(animName, TOTEM_ANIM_SPEED, false);
                        }
                        break;
                    case 2:
                        // with model
                        {
                            animName = TOTEM_ANIM_STEADY;
                            anim.PlayAnim(animName, TOTEM_ANIM_SPEED, false);
                        }
                        break;
                    case 3:
                        // opening
                        {
                            animName = TOTEM_ANIM_OPEN;
                            // Opening plays at double speed. The returned clip length, clamped to
                            // at least 0, delays the anim-finished timer so the node settles when
                            // the clip ends, while action-finished fires after _actionDelay
                            // regardless of clip length.
                            float leng = anim.PlayAnim(animName, TOTEM_ANIM_SPEED * 2f, false);
                            leng = Mathf.Max(0, leng);
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_UI_TOTEM_NODE_ANIM_FINISHED,
                                                                        NodeAnimFinished, id, leng, 1);
                            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_UI_TOTEM_NODE_ACTION_FINISHED,
                                                                        NodeActionFinished, id, _actionDelay, 1);
                        }
                        break;
                }

                // Runs before the new status is stored because ChangeNodeFX needs the old status
                // to detect a transition into 2.
                ChangeNodeFX(id, sta, noTrans);

                m_nodeStates[id] = sta;
            }
        }

        /// <summary>
        /// Timer callback whose param is the node id. A node still opening moves to steady (2),
        /// which also plays the burst because its old status 3 differs and noTrans is false. The
        /// event is then rebroadcast with the same id.
        /// </summary>
        private void NodeAnimFinished(object param)
        {
            int id = (int)param;
            if (m_nodeStates[id] == 3)
            {
                SetNodeState(id, 2, false);
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_NODE_ANIM_FINISHED, param);
        }

        /// <summary>
        /// SignalReady pairs with the WaitForReady call made when UpdateTotemNodeState starts an
        /// opening.
        /// </summary>
        private void NodeActionFinished(object param)
        {
            int id = (int)param;
            _data.SignalReady();
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_TOTEM_NODE_ACTION_FINISHED, id);
        }

        /// <summary>
        /// Returns null for any id outside the slot range.
        /// </summary>
        public Transform GetNodeTransform(int id)
        {
            if (id > -1 && id < m_slots.Length)
            {
                return m_slots[id];
            }
            return null;
        }

        /// <summary>
        /// Does nothing for a null or empty name; nodeID is not range-checked here, so callers must
        /// pass a valid slot.
        /// </summary>
        public void AddFxOnNode(int nodeID, string fxName, Vector3 offset)
        {
            if (!string.IsNullOrEmpty(fxName))
            {
                PlayOneShotEffect(fxName, m_totemFXLocator[nodeID], offset, Quaternion.identity);
            }
        }

        private void ChangeNodeFX(int nodeId, int status, bool noTrans)
        {
            ChangeNodeStateFX(nodeId, status);
            // The burst plays only on a real transition into 2, never on the noTrans replays from
            // ShowTotem.
            if (!noTrans && m_nodeStates[nodeId] != status && status == 2)
            {
                PlayOneShotEffect(BOMB_SMALL, m_totemFXLocator[nodeId], nodeBombOffset, Quaternion.identity);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the node already has the requested status or is
        /// still opening. Example: a node at 1 called with (id, 2, true) goes to 3 and waits, and
        /// NodeAnimFinished later sets 2; with animated false it goes straight to 2 with the burst.
        /// </summary>
        public bool UpdateTotemNodeState(int id, int state, bool animated)
        {
            if (m_nodeStates[id] != state && m_nodeStates[id] != 3) // totem opening?!
            {
                if (animated && m_nodeStates[id] != 3 && state == 2)
                {
                    SetNodeState(id, 3, false);
                    _data.WaitForReady();
                }
                else
                {
                    SetNodeState(id, state, false);
                }
                return true;
            }
            return false;
        }

        public void ShowTotem(int layerId, int loopId)
        {
            _layerID = layerId;
            _loopID = loopId;

            ShowCenterModel();

            InitAnims();

            for (int id = 0; id < QTotemData.LOOP_NODE_NUM; ++id)
            {
                int sta = _data.GetNodeStatus(loopId, id);
                // noTrans replays each node's clip and effect even if its stored status already
                // matches, without the transition burst.
                SetNodeState(id, sta, true);
            }
        }

        /// <summary>
        /// Fire-and-forget effect that is not tracked in _curNodeFXs. Local scale is reset, then
        /// the particles are scaled by the parent chain's world x scale.
        /// </summary>
        private void PlayOneShotEffect(string fxName, Transform parent, Vector3 offset, Quaternion rotation)
        {
            var fxInfo = QFxManager.Instance.CreateFx(fxName, QFxType.Other, parent, offset, rotation, true, 3f);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform trans = fxInfo.fxObject.transform;
                trans.localScale = Vector3.one;
                QFxManager.ScaleParticleRC(trans, trans.lossyScale.x);
            }
        }

        private void ChangeNodeStateFX(int nodeID, int status)
        {
            // Example: attribute 1 and status 2 select "8_tuteng_tisheng_02_02", which replaces
            // the node's previous effect.
            GameObject tmp = _curNodeFXs[nodeID];
            int attrID = GetNodeAttributeType();
            string fxName = FX_Totem[attrID, status];
            if (!string.IsNullOrEmpty(fxName))
            {
                if (tmp != null)
                {
                    Destroy(tmp);
                    _curNodeFXs[nodeID] = null;
                }
                // The opening effect goes through the non-looping pooled path; the other statuses
                // get a looping effect attached to the slot.
                if (status == 3) // opening
                {
                    // play burst tex fx
                    _curNodeFXs[nodeID] = ShowParticles(fxName, QFxType.Other, m_slots[nodeID], nodeFXOffset[status], nodeFXRot[status], false);
                }
                else
                {
                    _curNodeFXs[nodeID] = ShowParticles(fxName, QFxType.Other, m_slots[nodeID], nodeFXOffset[status], nodeFXRot[status], true);
                }
            }
            else if (tmp != null)
            {
                Destroy(tmp);
                _curNodeFXs[nodeID] = null;
            }
        }

        private int GetNodeAttributeType()
        {
            // Gives the position within a half of the loops. The result indexes FX_Totem's six
            // rows, so it has to stay below 6.
            return _loopID % (QTotemData.LAYER_LOOP_NUM / 2);
        }

        private void ShowCenterModel()
        {
            // Example: loop 3 and layer 2 give 3002. A different key destroys the old center
            // model; the same key reuses it by reactivating it.
            int fxID = _loopID * 1000 + _layerID;
            if (fxID != _loopFxCode)
            {
                if (m_modelCenter != null)
                {
                    Destroy(m_modelCenter);
                    m_modelCenter = null;
                }
                _loopFxCode = fxID;
            }
            if (m_modelCenter != null)
            {
                m_modelCenter.SetActive(true);
                return;
            }

            // Integer division splits the loops into two halves, 0 for the first and 1 for the
            // second. With LAYER_LOOP_NUM of 10, loop 4 gives 8 / 10 = 0 and loop 5 gives 10 / 10
            // = 1.
            int id = _loopID * 2 / QTotemData.LAYER_LOOP_NUM;
            // The layer is appended 1-based as two digits, so layer 0 gives the suffix "01".
            string modelName = MD_CenterNode[id] + (_layerID + 1).ToString("00");
            string FXName = FX_CenterNode[id] + (_layerID + 1).ToString("00");

            if (!string.IsNullOrEmpty(modelName))
            {
                m_modelCenter = QResourceManager.LoadResource(modelName);
                if (m_modelCenter != null)
                {
                    Transform trans = m_modelCenter.transform;
                    trans.parent = m_centerTransform;
                    trans.LocalNormalize();

                    // The center effect is attached only when the loaded model has an "Fx" child.
                    Transform fx = trans.Find("Fx");
                    if (fx != null && !string.IsNullOrEmpty(FXName))
                    {
                        ShowParticles(FXName, QFxType.MapParticle, fx, CenterFXOffset, CenterFXRot, true);
                    }
                    m_modelCenter.SetActive(true);
                }
            }
        }

        /// <summary>
        /// isLoop chooses a plain CreateFx call or the pooled CreateFxWithPool call. The effect
        /// object is returned, or null when creation fails, so callers can store it and destroy it
        /// later.
        /// </summary>
        private GameObject ShowParticles(string fxName, int fxType, Transform parent, Vector3 offset, Vector3 rota, bool isLoop)
        {
            QFxManager.FxInfo fxInfo;
            if (isLoop)
            {
                fxInfo = QFxManager.Instance.CreateFx(fxName, fxType, parent, offset, Quaternion.Euler(rota), false, 0f);
            }
            else
            {
                fxInfo = QFxManager.Instance.CreateFxWithPool(fxName, fxType, parent, offset, Quaternion.Euler(rota), true, 3f);
            }
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                Transform trans = fxInfo.fxObject.transform;
                trans.localScale = Vector3.one;
                QFxManager.ScaleParticleRC(fxInfo, trans.lossyScale.x);
                return fxInfo.fxObject;
            }
            return null;
        }
    }
}
