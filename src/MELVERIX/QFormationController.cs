/*
 * Drives a touch-controlled 3D formation screen, where the player hero and pets stand on six slots
 * and can be dragged between them. Update sends touch begin, hold and end to OnSelectPet,
 * OnMovePet and OnReleasePet. On release, a raycast plus a nearest-slot search picks the drop
 * slot, and the controller then moves, swaps, replaces or returns targets and sends change
 * requests through QFormationData. listTarget is the shared state: it holds one Target with id 0
 * for the hero and one per placed pet, and is rebuilt on every formation update event and on
 * enable. InitUI, run from PreInit, fills the slot and effect arrays that every later handler
 * indexes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QFormationController : QBaseController
    {
        /// <summary>
        /// Maximum ray length for both raycasts, in GetSelectedPet and GetSelectedFormationSlot.
        /// </summary>
        private const float MAX_PHYSCIS_DIST = 100.0f;

        /// <summary>
        /// Number of real slots. placeSlot has one extra entry at index Num_Slot, the parent used
        /// while a pet is dragged in from the list.
        /// </summary>
        private const int Num_Slot = 6;  // 位置槽数目

        /// <summary>
        /// Base factor passed to ScaleActorWithFx. The final factor is SoltScale * target.scale, so
        /// the hero with scale 1 gets 60.
        /// </summary>
        private const float SoltScale = 60f; //站位处于1时的缩放倍数


        /// <summary>
        /// Holds posStateArray (true means the slot is usable), playerFormationSlot and
        /// formationPetInfo. The controller writes slot changes back into it and sends change
        /// requests through it.
        /// </summary>
        private QFormationData Data = null;

        //target list
        private List<Target> listTarget;
        /// <summary>
        /// One draggable model. id 0 marks the player hero; any other id is a pet id used to look
        /// up its PetDto.
        /// </summary>
        private class Target
        {
            public int id;
            public ActorBase actor;
            /// <summary>
            /// SetTargetHold keeps this in step with PetDto.formation_slot for pets, or with
            /// Data.playerFormationSlot for the hero.
            /// </summary>
            public int formationSlot;  //阵位槽 -1表示阵位为空 [-1, MaxSlotNum - 1]
            /// <summary>
            /// Per-target multiplier on SoltScale: 1 for the hero, and computed from config for
            /// pets in GetTargetByPetDto.
            /// </summary>
            public float scale;
            /// <summary>
            /// Height offset from the model's AnimConfig, subtracted from world y whenever the
            /// model is parked on a slot.
            /// </summary>
            public float offset;
            public Target(int _id, ActorBase _actor, int _slot, float _scale, float _offset) {
                id = _id;
                actor = _actor;
                formationSlot = _slot;
                scale = _scale;
                offset = _offset;

            }

            /// <summary>
            /// Looked up again on every access. SetTargetHold treats a null result as the hero.
            /// </summary>
            public PetDto m_petDto
            {
                get { return QPetData.Instance.GetPetDtoByPetId(id); }
            }
        }

        private int playerInitSlot = -1;

        //place slot transform array
        private Transform[] placeSlot;

        //place fx [共6个站位槽]
        private GameObject[] placeFX;
        // 失效陈设位置
        private GameObject[] placeFXDis;
        /// <summary>
        /// A single highlight ring that BlinkTarget reparents under the highlighted pet's slot.
        /// </summary>
        private GameObject placeFXSelect;

        //lock icon array
        private Transform[] placeState;

        //currently interactive target
        private Target currentSelect;

        //player motion and scaling opreation reference position
        private Vector3 referencePos = new Vector3(0f, 0f, 0f);

        //fx
        private QFxManager.FxInfo fxOrbit = null;

        //game ui3d camera
        private Camera m_camera;

        /// <summary>
        /// Recreated on every formation refresh; it is also stored in listTarget as the id 0
        /// target.
        /// </summary>
        private ActorBase actorPlayer;

        private Transform formationTrans;

        /// <summary>
        /// Gates only touch begin in Update, so a drag already in progress still finishes while
        /// this is false.
        /// </summary>
        private bool isReciveTouch = true;

        protected override void PreInit()
        {
            // Allocates placeSlot with Num_Slot + 1 entries, so the extra list-drag slot has room.
            Data = QFormationData.Instance;

            //init vars
            placeSlot = new Transform[Num_Slot+1];
            placeState = new Transform[Num_Slot];
            placeFX = new GameObject[Num_Slot];
            placeFXDis = new GameObject[Num_Slot];
            listTarget = new List<Target> ();

            // Position unlocks for the current task are applied first, then formationPetInfo is
            // built from posPetArray, so the first refresh sees both.
            Data.OnTaskUnlockPosition_Handler(QTaskDataNew.Instance.TaskId);

            Data.formationPetInfo = QPetData.Instance.GetFormationInfo(Data.posPetArray);

            InitUI();
        }




        protected override void PostInit()
        {

        }

        /// <summary>
        /// Releases every actor in listTarget, then destroys the per-slot effect objects created in
        /// InitUI.
        /// </summary>
        protected override void DoDestroy()
        {
            ClearPlayer();

            for (int i = 0; i < placeFX.Length; i++)
            {
                GameObject.Destroy(placeFX[i]);
            }

            for (int i = 0; i < placeFXDis.Length; i++)
            {
                GameObject.Destroy(placeFXDis[i]);
            }
        }

        /// <summary>
        /// Formation update rebuilds the whole scene, drag-pet starts a drag from the pet list, and
        /// select-pet highlights a slot.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_FORMATION_UPDATE, OnUpdataFormationInfo_Handler);

            //pet icon drag,  selecting pet in pet list
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_FORMATION_DRAG_PET, OnMovePetIcon_Handler);

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_FORMATION_SELECT_PET, OnSelectpet_Hanler);

        }

        /// <summary>
        /// Removes the same three handler delegates that RegisterEvent added.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_FORMATION_UPDATE, OnUpdataFormationInfo_Handler);

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_FORMATION_DRAG_PET, OnMovePetIcon_Handler);

              QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_FORMATION_SELECT_PET, OnSelectpet_Hanler);

        }

        protected override void DoEnable()
        {
            // Enabling rebuilds everything; the handler ignores its parameter, so null is fine.
            OnUpdataFormationInfo_Handler(null);
        }

        protected override void DoDisable()
        {
        }

        protected override void DoSleepUI()
        {
            isReciveTouch = false;
        }

        protected override void DoAwakeUI()
        {
            // Waking turns touch back on and restarts the idle animation on every target.
            isReciveTouch = true;
            for (int i = 0; i < listTarget.Count; i++)
            {
                Target item = listTarget[i];
                QCommon.PlayAnimation(item.actor, "idle", false, -1f);
            }
        }


        private void InitUI()
        {

            // Slot transforms are found under this Zone by name, and its drag callback only turns
            // touch back on.
            formationTrans = transform.Find("Root/Panel/FormationInfo/Zone");
            UIEventListener.Get(formationTrans.gameObject).onDrag = OnDragFormationTrans;

            // 六个特效
            QFxManager.FxInfo FxInfo1 = QFxManager.Instance.CreateFx("8_jiaodiguanghuan", 3);
            if (FxInfo1 != null && FxInfo1.fxObject != null)
            {
                GameObject fx01 = FxInfo1.fxObject;
                for (int i = 0; i < Num_Slot; i++)
                {
                    // One CreateFx call feeds all six slots: indices 0 to 4 get clones and index 5
                    // takes the original object.
                    GameObject fx = (i!= 5)?((GameObject)GameObject.Instantiate(fx01)):fx01;
                    // "pet{0:D1}Pos" with i + 1 gives pet1Pos through pet6Pos. Each slot's "lock"
                    // child is stored in placeState.
                    Transform fxPlace = formationTrans.Find(string.Format("pet{0:D1}Pos", i + 1));
                    placeSlot[i] = fxPlace;
                    Transform lockImg = fxPlace.Find("lock");
                    placeState[i] = lockImg;
                    fx.SetActive(false);
                    fx.transform.parent = fxPlace;
                    fx.transform.localPosition = Vector3.zero;
                    fx.transform.ChangeLayerRecursively(GameConfig.LAYER_UI_FX);
                    placeFX[i] = fx;
                }
            }
            // 失效陈设
            QFxManager.FxInfo FxInfo2 = QFxManager.Instance.CreateFx("8_BZ_jiaodifazhen_01", 3);
            // Same pattern as above for the second effect set, kept in placeFXDis, with its
            // objects parented under the same slot transforms.
            if (FxInfo2 != null && FxInfo2.fxObject != null)
            {
                GameObject fx01 = FxInfo2.fxObject;
                for (int i = 0; i < Num_Slot; i++)
                {
                    GameObject fx = (i != 5) ? ((GameObject)GameObject.Instantiate(fx01)) : fx01;
                    Transform fxPlace = formationTrans.Find(string.Format("pet{0:D1}Pos", i + 1));
                    fx.SetActive(false);
                    placeFXDis[i] = fx;
                    fx.transform.parent = fxPlace;
                    fx.transform.localPosition = Vector3.zero;
                    fx.transform.ChangeLayerRecursively(GameConfig.LAYER_UI_FX);
                }
            }

            // 选中光圈
            placeFXSelect = QFxManager.Instance.CreateFx("8_BZ_xuanzhong_01", 3).fxObject;
            // Put on the UI effect layer and hidden until BlinkTarget shows it.
            placeFXSelect.transform.ChangeLayerRecursively(GameConfig.LAYER_UI_FX);
            placeFXSelect.SetActive(false);

            //replacement position 
            Transform fxReplace = formationTrans.Find(string.Format("pet{0:D1}Pos", Num_Slot+1));
            // Num_Slot + 1 yields pet7Pos. This is the parking spot for pets dragged in from the
            // list; GetSelectedFormationSlot never checks it as a drop target.
            placeSlot[Num_Slot] = fxReplace;

            // Used for every screen-to-world conversion and every raycast in this class.
            m_camera = transform.Find("Root/Camera").GetComponent<Camera>();
        }

        /// <summary>
        /// Releases actors but leaves their Target entries in listTarget, so callers must clear the
        /// list afterwards.
        /// </summary>
        private void ClearPlayer()
        {
            for (int i = 0; i < listTarget.Count; i++)
            {
                if (listTarget[i] != null && listTarget[i].actor != null)
                {
                    QActorManager.Instance.ReleaseActor(listTarget[i].actor);
                }
            }
        }

        // 加载光效
        private void OnUpdataFormationInfo_Handler(object param)
        {
            // Actors are released and listTarget is cleared here before new targets are
            // added.
            ClearPlayer();
            listTarget.Clear();

            // posStateArray true shows placeFXDis and hides the lock icon; false hides placeFXDis
            // and shows the lock. placeFX stays off until SetTargetHold puts someone on the slot.
            for (int i = 0; i < Num_Slot; i++)
            {
                placeFX[i].SetActive(false);

                //更新状态， 光效
                if (Data.posStateArray[i])
                {
                    placeFXDis[i].SetActive(true);
                    placeState[i].gameObject.SetActive(false);
                }
                else
                {
                    placeFXDis[i].SetActive(false);
                    placeState[i].gameObject.SetActive(true);
                }
            }
            // The hero model is created again on each refresh, turned 180 degrees about y and
            // moved to the 3D UI layer.
            actorPlayer = QActorManager.Instance.CreateOwnHero(1, true);
            Transform trans = actorPlayer.Instance.transform;
            trans.localRotation = Quaternion.identity;
            trans.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            trans.ChangeLayerRecursively(GameConfig.LAYER_UI_3D);
            QActorManager.Instance.ScaleActorWithFx(actorPlayer, SoltScale);
            QCommon.PlayAnimation(actorPlayer, "idle", false, -1f);


            // A collider is needed so GetSelectedPet's raycast on LAYER_UI_3D can hit the hero. It
            // is a 2 x 1 x 2 box raised 0.5, added only if none exists.
            if ( actorPlayer.Instance.GetComponent<BoxCollider>() == null) {
                BoxCollider boxCollider = actorPlayer.Instance.AddComponent<BoxCollider>();
                boxCollider.center = new Vector3(0, 0.5f, 0);
                boxCollider.size = new Vector3(2, 1f , 2);
            }

            int playerHold = playerInitSlot >= 0 ? playerInitSlot : 0;
            // The hero's slot comes from Data.playerFormationSlot.
            playerHold = Data.playerFormationSlot;
            Target playerTarget = new Target(0, actorPlayer, playerHold, 1f, actorPlayer.AnimConfig.HeightOffset);
            listTarget.Add(playerTarget);

            // Only pets with formation_slot >= 0 get a model here; pets with a negative slot get
            // none until they are dragged in.
            for (int i = 0; i < Data.formationPetInfo.Count ; i++ )
            {
                PetDto petDto = Data.formationPetInfo[i];
                if (petDto.formation_slot >= 0)
                {
                    LoadPetResource(petDto);
                }

            }
            // Parents every target under its slot. This needs every formationSlot to be in
            // 0..Num_Slot-1.
            PlaceTarget();


        }

        /// <summary>
        /// Builds a model for the pet and appends its Target, without placing it.
        /// </summary>
        private void LoadPetResource(PetDto pet)
        {
            Target target = GetTargetByPetDto(pet);
            listTarget.Add(target);
        }

        /// <summary>
        /// Re-snaps every target to the slot it already records.
        /// </summary>
        private void PlaceTarget()
        {
            for (int i = 0; i< listTarget.Count; i++)
            {
                SetTargetHold(listTarget[i], listTarget[i].formationSlot);
            }
        }


        /// <summary>
        /// Requires hold in 0..Num_Slot-1, because it indexes both placeSlot and placeFX. It adds
        /// the target to listTarget if absent, parents the model to the slot, records hold on the
        /// Target and on the PetDto or the hero data, and shows that slot's placeFX while hiding
        /// its placeFXDis.
        /// </summary>
        private void SetTargetHold(Target target, int hold)
        {

            if (!listTarget.Contains(target))
            {
                listTarget.Add(target);
            }
            Transform trans = target.actor.Instance.transform;
            trans.parent = placeSlot[hold].transform;
            trans.localPosition = new Vector3(0f, 0f, 10f);
            // Local z is fixed at 10, then world y is lowered by the offset. For example, an
            // offset of 0.3 puts the model 0.3 world units below the slot origin.
            trans.position = new Vector3(trans.position.x, trans.position.y - (float)(target.offset), trans.position.z);

            // Rescaling is repeated here because OnSelectPet and GetTargetByPetDto also scale the
            // model, and the final size must again be SoltScale * scale.
            QActorManager.Instance.ScaleActorWithFx(target.actor, SoltScale * target.scale);

            target.formationSlot = hold;
            // No PetDto means the hero, whose slot lives on Data instead.
            if(target.m_petDto!=null)
            {
                target.m_petDto.formation_slot=hold;            
            }
            else
            {
                Data.playerFormationSlot=hold;
            }

            // Marks the slot occupied: placeFX on, placeFXDis off. This undoes what OnSelectPet
            // showed when the drag began.
            if (placeFX[target.formationSlot].gameObject != null)
            {
                placeFX[target.formationSlot].gameObject.SetActive(true);
            }

            if (placeFXDis[target.formationSlot].gameObject != null)
            {
                placeFXDis[target.formationSlot].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Drops the target from listTarget and releases its actor; the Target must not be used
        /// afterwards.
        /// </summary>
        private void RemovePet(Target target)
        {
            listTarget.Remove(target);

            if (target.actor != null)
            {
                QActorManager.Instance.ReleaseActor(target.actor);
            }
        }

        private void OnDragFormationTrans(GameObject obj, Vector2 delta)
        {
            isReciveTouch = true;
        }

        #region 拖拽仓库中的精灵到阵型域中
        /// <summary>
        /// The three branches are exclusive per frame. Begin needs isReciveTouch, while end and
        /// hold only need a current selection.
        /// </summary>
        private void Update()
        {
            //触摸点击
            if (QCommon.IsTouchBegin() && isReciveTouch == true)
            {
                QSoundManager.Instance.StopSfx(12004);
                QSoundManager.Instance.PlaySfx(12004);
                Vector3 touch = QCommon.GetTouchPos();
                // Null when the ray hits no target, which leaves end and hold with nothing to do.
                currentSelect = GetSelectedPet(touch);

                if (currentSelect != null)
                {
                    OnSelectPet(currentSelect, touch);
                }
            }
            else if (QCommon.IsTouchEnd() && currentSelect != null)
            {
                QSoundManager.Instance.StopSfx(12005);
                QSoundManager.Instance.PlaySfx(12005);
                Vector3 touch = QCommon.GetTouchPos();
                if (currentSelect != null)
                {
                    OnReleasePet(currentSelect, touch);
                }

            }
            else if (QCommon.IsTouching() && currentSelect != null)
            {
                Vector3 touch = QCommon.GetTouchPos();
                if (currentSelect != null)
                {
                    OnMovePet(currentSelect, touch);
                }

            }
        }
        #endregion

        /// <summary>
        /// Returns the first target on the given slot, or null. Passing -1 matches a target that is
        /// on no slot.
        /// </summary>
        private Target GetTargetByFormationSlot(int index)
        {
            for (int i = 0; i < listTarget.Count;i++ )
            {
                Target target = listTarget[i];
                if (target != null && target.formationSlot == index)
                {
                    return target;
                }
            }

            return null;
        }

        //choose a pet to drag
        private void OnSelectPet(Target target, Vector3 posScreen)
        {

            // Snaps the model to the touch point, rescales it, plays idle and attaches an orbit
            // effect. If the target sits on a slot, that slot's placeFX is hidden and placeFXDis
            // shown, so it looks vacated during the drag.
            if (target == null || target.actor== null)
            {
                return;
            }

            currentSelect = target;

            // ScreenToWorldPoint takes z as the distance from the camera. Fixing it at
            // referencePos.z keeps OnSelectPet and OnMovePet at the same depth.
            posScreen.z = referencePos.z;
            Vector3 posWorld = (m_camera.ScreenToWorldPoint(posScreen));

            Transform trans = target.actor.Instance.transform;
            trans.position = posWorld;

            QActorManager.Instance.ScaleActorWithFx(target.actor, SoltScale * target.scale);

            QCommon.PlayAnimation(target.actor, "idle", false, -1f);

            // Only the most recent orbit effect is kept in fxOrbit, for OnReleasePet to release.
            QFxManager.FxInfo info = QFxManager.Instance.CreateFxWithPool("1_xiaojingling_01", 3, trans,  Vector3.zero, Quaternion.identity);
            if (info != null && info.fxObject != null)
            {
                fxOrbit = info;
            }


            // Bounds and null checks guard the slot index before touching either effect array.
            if (target.formationSlot >= 0)
            {
                if (placeFX != null && placeFX.Length > target.formationSlot && placeFX[target.formationSlot] != null)
                {
                    placeFX[target.formationSlot].gameObject.SetActive(false);
                }

                if (placeFXDis != null && placeFXDis.Length > target.formationSlot && placeFXDis[target.formationSlot] != null)
                {
                    placeFXDis[target.formationSlot].gameObject.SetActive(true);
                }
            }


        }

        /// <summary>
        /// Called every frame while touching, so the model follows the finger at the fixed
        /// reference depth.
        /// </summary>
        private void OnMovePet(Target target, Vector3 posScreen)
        {
            posScreen.z = referencePos.z;
            Vector3 posWorld = (m_camera.ScreenToWorldPoint(posScreen));

            target.actor.Instance.transform.position = posWorld;
        }

        /// <summary>
        /// Spawns a pooled landing effect at the target's transform and resets its world rotation
        /// to zero Euler angles.
        /// </summary>
        private void PlayDownEffect(Target target)
        {

            Transform trans = target.actor.Instance.transform;

            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_jiaodiyanwu", 3, trans,  Vector3.zero, Quaternion.identity, true, 5f);
            fxInfo.fxObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }

        //show the reason that fail to drag pet to hole 
        private void ShowTips(Target target, string content)
        {
            // Shows content as a HUD tip; the target argument is not used.
            QCommon.CreateAutoTips(content, 2, 1); //HUD tips
        }

        // player release pet
        private void OnReleasePet(Target target, Vector3 posScreen)
        {
            // Resolves a drop. slot >= 0 leads to swap, replace, reject or enter; -2 means a
            // locked slot; -1 means outside the zone. Whatever the branch, currentSelect is
            // cleared afterwards and FORMATION_RELEASE is sent.
            QCommon.PlayAnimation(target.actor, "idle", false, -1f);

            if(fxOrbit!=null)
            {
                QFxManager.Instance.ReleaseFx(fxOrbit);
            }

            // Returns -1 when outside the Zone, -2 when the nearest slot is locked, or otherwise
            // the slot index.
            int slot = GetSelectedFormationSlot(posScreen);

            // valid slot selected
            if (slot >= 0)
            {

                // target is transfering from one slot to another
                if (target.formationSlot != slot)
                {

                    //get the target on slot
                    Target selectTarget = GetTargetByFormationSlot(slot);

                    // Sent to the newbie guide only when the drop slot differs from the target's
                    // current slot.
                    QNewbieGuideData.Instance.InformEvent("ET_UI_Formation_001");

                    // the slot is occpied by pet
                    if (selectTarget != null)
                    {
                        // the target is in slot already
                        if (target.formationSlot >= 0)
                        {
                            // Both targets were already on slots, so they trade places; this
                            // branch covers the hero too.
                            SwapFormationSlot(target, selectTarget);
                            PlayDownEffect(target);
                        }
                        // target is from candidates
                        else
                        {
                            // selected pet is player's, cannot interact with player
                            if (selectTarget.id == 0)
                            {
                                // A candidate pet can't displace the hero, so it goes back to the
                                // list with a warning.
                                ReturnToCandidate(target);
                                ShowTips(target, QLanguage.GetLangCustom("Formation_Warning1"));
                            }
                            else
                            {

                                //no same pet on formation
                                if (target.id != 0 && !(Data.IsFrontPetSameType(target.m_petDto.cfg_id, selectTarget.m_petDto.cfg_id)))
                                {
                                    // For a pet, a false IsFrontPetSameType result for its cfg_id
                                    // against the occupant's cfg_id rejects the drop.
                                    ReturnToCandidate(target);
                                    ShowTips(target, QLanguage.GetLangCustom("Formation_Same_Pet_Eroor"));
                                }
                                else
                                {
                                    // The candidate takes the occupant's slot, and the occupant
                                    // leaves the formation.
                                    ReplaceHold(target, selectTarget);
                                    PlayDownEffect(target);
                                    QEventCenter.Instance.SendEvent(QEventType.FORMATION_PETINFORM);
                                }
                            }


                        }
                    }

                    //selected slot is empty
                    else
                    {
                        //no same pet on formation       

                        if (target.id != 0 && target.m_petDto.formation_slot < 0 && !(Data.IsFrontPetSameType(target.m_petDto.cfg_id, -1)))
                        {
                            // Into an empty slot, the IsFrontPetSameType check, with -1 for the
                            // missing occupant, runs only for a pet not yet on a slot; moves
                            // between slots skip it.
                            ReturnToCandidate(target);
                            ShowTips(target, QLanguage.GetLangCustom("Formation_Same_Pet_Eroor"));
                        }
                        else
                        {
                            // Read before EnterinHole overwrites formationSlot, so
                            // FORMATION_PETINFORM fires only for a pet newly brought in from the
                            // list.
                            int originSlot = target.formationSlot;
                            EnterinHole(target, slot);
                            PlayDownEffect(target);

                            if (originSlot < 0)
                            {
                                QEventCenter.Instance.SendEvent(QEventType.FORMATION_PETINFORM);
                            }
                        }

                    }
                }
                // target is shaking inside his own slot
                else
                {
                    // Dropped back on its own slot: it is re-snapped and the SET request is sent
                    // again.
                    EnterinHole(target, slot);
                    PlayDownEffect(target);
                }
            }
            // the selected slot is locked
            else if (slot == -2)
            {

                
                 // Locked slot: a pet that was on a slot snaps back, and a candidate is returned
                 // to the list.
                 QCommon.CreateAutoTips(QLanguage.GetLangCustom("Formation_Warning3"),  2, 1);

                //come back to the hole
                if (target.formationSlot >= 0)
                {
                    SetTargetHold(target, target.formationSlot);
                    PlayDownEffect(target);
                }
                else
                {
                    ReturnToCandidate(target);
                }
            }
            //released out of formation box
            else if (slot == -1)
            {
                //player's return calls for a delegation
                if (target.id == 0)
                {
                    // The hero can't leave the formation, so it snaps back to its slot with a
                    // warning.
                    SetTargetHold(target, target.formationSlot);
                    PlayDownEffect(target);
                    ShowTips(target, QLanguage.GetLangCustom("Formation_Warning2"));
                }
                else
                {
                    // A pet dropped outside leaves the formation and its model is released.
                    ReturnToCandidate(target);
                    QEventCenter.Instance.SendEvent(QEventType.FORMATION_PETINFORM);
                }

            }

            // Cleared in every branch, so the next touch begin starts fresh.
            currentSelect = null;
            QEventCenter.Instance.SendEvent(QEventType.FORMATION_RELEASE);


        }

        /// <summary>
        /// Updates the local state first, then sends a SET request with the hole and the target id.
        /// </summary>
        private void EnterinHole(Target target, int hole)
        {
            SetTargetHold(target, hole);
            Data.ChangeFormationListRequest(MoveType.SET, hole, 0, target.id);
        }

        /// <summary>
        /// bplace is read first because ReturnToCandidate sets other's slot to -1 and releases its
        /// model.
        /// </summary>
        private void ReplaceHold(Target target, Target other)
        {
            int bplace = other.formationSlot;
            
            SetTargetHold(target, bplace);
            ReturnToCandidate(other);
            Data.ChangeFormationListRequest(MoveType.SET, -1, 0, other.id);
            //asynchronize
            Data.ChangeFormationListRequest(MoveType.SET, bplace, 0, target.id);

        }

        /// <summary>
        /// Both slots are read before either SetTargetHold call changes them. For example, target
        /// on 2 and other on 4: other moves to 2, target to 4, and SWAP(4, 2, target.id) is sent.
        /// </summary>
        private void SwapFormationSlot(Target target, Target other)
        {
            int firstSlot = other.formationSlot;
            int secondSlot = target.formationSlot;

            SetTargetHold(other, secondSlot);
            SetTargetHold(target, firstSlot);

            //asynchornize
            Data.ChangeFormationListRequest(MoveType.SWAP, firstSlot, secondSlot, target.id);
        }

        /// <summary>
        /// A target on a slot gets both slot fields reset to -1 and a SET -1 request. Then, in
        /// every case, it is removed from listTarget and its actor released.
        /// </summary>
        private void ReturnToCandidate(Target target)
        {
            if (target.formationSlot >= 0)
            {
                target.formationSlot = -1;
                target.m_petDto.formation_slot=-1;
                Data.ChangeFormationListRequest(MoveType.SET, -1, 0, target.id);
            }

            RemovePet(target);

        }

        //physcis ray cast to search the selected pet
        private Target GetSelectedPet(Vector3 posScreen)
        {
            // Raycasts only LAYER_UI_3D and matches the hit collider's transform against each
            // actor's root. A collider on a child object would not match, and the result would be
            // null.
            Ray ray = m_camera.ScreenPointToRay(posScreen);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, MAX_PHYSCIS_DIST, 1 << GameConfig.LAYER_UI_3D))
            {
                Transform hitTrans = hit.collider.transform;

                for (int i = 0; i < listTarget.Count; i++)
                {
                    if (listTarget[i] != null && listTarget[i].actor.Instance.transform == hitTrans)
                    {
                        return listTarget[i];
                    }
                }
            }
            return null;
        }

        //to judge where target is valid to be replaced 
        //return value:  -1:invalid      -2 慎重组建不可用      >=0:valid formation hole slot
        private int GetSelectedFormationSlot(Vector3 posScreen)
        {

            // After the ray hits the collider named "Zone" on LAYER_UI, it picks the slot with the
            // least squared x/y distance below 1000. Example: slots at (0,0) and (3,0) and a touch
            // at (2,0) give 4 and 1, so slot 1. That slot returns its index if unlocked, else -2.
            float minDist = 1000.0f;
            int slot = -1;

            Ray ray = m_camera.ScreenPointToRay(posScreen);
            RaycastHit hit;
            // slot is valid
            if (Physics.Raycast(ray, out hit, MAX_PHYSCIS_DIST, 1 << GameConfig.LAYER_UI) && hit.collider.name == "Zone")
            {
                Vector3 posWorld = m_camera.ScreenToWorldPoint(posScreen);
                // Dropping z makes only the screen-plane distance count.
                posWorld = new Vector3(posWorld.x, posWorld.y,  0);

                for (int i = 0; i < Num_Slot; i++)
                {
                    Vector3 slotPos = new Vector3(placeSlot[i].position.x, placeSlot[i].position.y, 0);

                    float dist = UnityExtension.DistanceSq(posWorld, slotPos);
                    if (dist < minDist)
                    {
                        minDist = dist;
                        slot = i;
                    }
                }
                // posStateArray true means usable, matching the lock icons shown in the refresh.
                if (Data.posStateArray[slot])
                {
                    return slot;
                }
                else
                {
                    return -2;
                }
            }

            //find the slot
            return -1;
        }

        private void BlinkTarget(Target target)
        {
            if (placeFXSelect != null)
            {
                if (target != null)
                {
                    placeFXSelect.SetActive(true);
                    // Indexes placeSlot by the target's current slot and centres the ring there.
                    placeFXSelect.transform.parent = placeSlot[target.formationSlot];
                    placeFXSelect.transform.localPosition = Vector3.zero;
                }
                else
                {
                    placeFXSelect.SetActive(false);
                }
            }
        }

        private void OnSelectpet_Hanler(object param)
        {
            PetDto petDto = param as PetDto;
            // Looks up by formation_slot rather than pet id, so only a pet shown on a slot gets
            // highlighted; a null result hides the ring.
            Target target = GetTargetByFormationSlot(petDto.formation_slot);
            BlinkTarget(target);
            
        }

        private void OnMovePetIcon_Handler(object param)
        {
            //player selecting pet to deal, send to formation
            if (currentSelect == null)
            {
                // Runs only when no drag is in progress. It builds a fresh Target, parks it under
                // the extra slot and starts dragging it. The target joins listTarget only when
                // SetTargetHold places it.
                PetDto petDto = param as PetDto;
                Target target = GetTargetByPetDto(petDto);

                Transform trans = target.actor.Instance.transform;
                // Same placement steps as SetTargetHold, but under placeSlot[Num_Slot], which has
                // no effect arrays to update.
                trans.parent = placeSlot[Num_Slot].transform;
                trans.localPosition = new Vector3(0f, 0f, 10f);
                trans.position = new Vector3(trans.position.x, trans.position.y - (float)(target.offset), trans.position.z);
                QActorManager.Instance.ScaleActorWithFx(target.actor, SoltScale * target.scale);


                // Set before OnSelectPet so Update's end and hold branches pick up this drag.
                currentSelect = target;

                Vector3 touch = QCommon.GetTouchPos();
                OnSelectPet(currentSelect, touch);
            }
        }

        /// <summary>
        /// create a target based on input dto including player data and pet data 
        /// </summary>
        /// <param name="dto">data of pet</param>
        /// <returns></returns>
        private Target GetTargetByPetDto(PetDto dto)
        {
            // Creates and configures a pet model but does not add it to listTarget. The model id
            // selects an AnimationCfg when positive; otherwise null is passed to CreatePet.
            PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id);
            AnimationCfg animCfg = null;

            int modelid = QPetData.Instance.GetPetModelId(dto);
            if (modelid > 0)
            {
                animCfg = CfgManager.GetConfigById<AnimationCfg>(modelid);
            }

            ActorBase actor = QActorManager.Instance.CreatePet(petCfg, animCfg);
            AnimationCfg aniCfg = actor.AnimConfig;

            // Scale is normalised by model width. For example, Scale 1 and Width 2 give 0.2, and
            // with SoltScale 60 the actor is scaled by 12.
            float scale = petCfg.Scale *0.4f / aniCfg.Width;
            Transform trans = actor.Instance.transform;
            trans.rotation = Quaternion.Euler(new Vector3(0, 180 + aniCfg.InitDegree, 0));
            trans.ChangeLayerRecursively(GameConfig.LAYER_UI_3D);
            QActorManager.Instance.ScaleActorWithFx(actor, SoltScale * scale);
            QCommon.PlayAnimation(actor, "idle", false, -1f);

            // The collider spans twice the width on x and z and the full height, centred at half
            // height, so GetSelectedPet can hit it.
            if (actor.Instance.GetComponent<BoxCollider>() == null)
            {
                BoxCollider boxCollider = actor.Instance.AddComponent<BoxCollider>();
                boxCollider.center = new Vector3(0, aniCfg.Height * 0.5f, 0);
                boxCollider.size = new Vector3(aniCfg.Width * 2, aniCfg.Height, aniCfg.Width * 2);
            }
            // Uses pet_id as the Target id and keeps the DTO's current slot, which may be -1 for a
            // list pet.
            Target target = new Target(dto.pet_id, actor, dto.formation_slot, scale, aniCfg.HeightOffset);


            return target;
        }
    }
}
