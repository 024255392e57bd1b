/*
 * Drives a level-up reward panel with a scrolling list of reward tiers, six reward slots, a claim
 * button and a rotating showcase model for the selected tier. PreInit wires up the UI, and
 * PostInit loads the tier configs, sorts them and selects the first. `id` is the one-based
 * position of the selected tier in the sorted `cfgs`, and every content method reads `cfgs[id -
 * 1]`. Clicking a list cell changes `id` and redraws the slots and showcase; claiming sends a
 * request through QActivityData, and the response event marks the tier claimed and refreshes the
 * panel. The showcase loops through a tween rotation, an idle clip and timed effects, all
 * scheduled under one timer event type so DestroyResource can cancel them together.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    public class QLevelUpActivityUIController : QBaseController
    {
        private QGridLoop gridloop;
        private Transform template;
        private Transform highlight;
        private Transform modelPos;
        /// <summary>
        /// Showcase actor for the selected tier; it is released and replaced each time LoadModel
        /// runs.
        /// </summary>
        private ActorBase actorModel;
        private UISprite status;
        private UILabel lbl_Lv;
        private UISprite desc;
        private UILabel lbl_des;
        private Transform btnClaim;
        private UILabel lbl_Claim;

        private QActivityData data;
        /// <summary>
        /// The six reward slot roots in slot order, so position i - 1 holds the child named i.
        /// </summary>
        private List<Transform> itemRoots = new List<Transform>();

        /// <summary>
        /// Tier configs in the order set by InitAndSortActivity; cell indices and `id` refer to
        /// this list order, not to config Id.
        /// </summary>
        private List<CfgBase> cfgs;
        /// <summary>
        /// One-based index into cfgs of the selected tier. It is set to 1 in PostInit and to the
        /// cell index + 1 on a click.
        /// </summary>
        private int id;

        protected override void PreInit()
        {
            data = QActivityData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            // Sorting must come before `id` is used, because `id` addresses the sorted order. The
            // content methods read cfgs[0] here, so at least one config entry is assumed.
            InitAndSortActivity();
            id = 1;
            InitContent();
        }

        protected override void DoDestroy()
        {
			QEventCenter.Instance.RemoveTimerEvent(QEventType.AnimPlayFinish_Level);
            DestroyResource();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_CLAIM_LEVELING_REWARD, ClaimLevelingRewardReponse_Handler);
            // A player info change can change the level, which decides whether the claim button is
            // greyed.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, UpdatePlayerInfoData_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_CLAIM_LEVELING_REWARD, ClaimLevelingRewardReponse_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_PLAYER_INFO_DATA, UpdatePlayerInfoData_Handler);
        }

        private void InitUI()
        {
            Transform root = transform.Find("Root/Panel");
            Transform btn_close = root.Find("BtnClose");
            UIEventListener.Get(btn_close.gameObject).onClick = OnClick_BtnClose;

            // 领取等级活动ListView
            gridloop = root.Find("Content_1/ScrollView/UIGrid").GetComponent<QGridLoop>();
            template = root.Find("Content_1/ScrollView/UIGrid/Template");
            UISprite icon = template.Find("Icon").GetComponent<UISprite>();
            icon.atlas = QUIManager.Instance.GetUIAtlas("atlas_material_icon");
            // The template is hidden so that only the grid cells built from it are shown.
            template.gameObject.SetActive(false);
            gridloop.Init(0, 8, template);
            gridloop.SetDelegate(OnCellChangeHandler, null);
            highlight = root.Find("Content_1/ScrollView/UIGrid/HighLight");

            // 领取
            btnClaim = root.Find("Content_2/BtnClaim");
            UIEventListener.Get(btnClaim.gameObject).onClick = OnClick_BtnClaim;
            lbl_Claim = btnClaim.Find("Label").GetComponent<UILabel>();

            // 奖励列表
            Transform list = root.Find("Content_2/List");
            for (int i = 1; i <= 6; i++)
            {
                // Slot children are named "1" to "6", and OnItemCellClick parses that name back
                // into the slot number.
                Transform child = list.Find(i.ToString());
                itemRoots.Add(child);
                UIEventListener.Get(child.gameObject).onClick = OnItemCellClick;
            }

            // Content3
            Transform fxPos = root.Find("Content_3/FXPos");
            Transform fxStarPos = root.Find("Content_3/FxStarPos");
            // Both pooled effects are parented under fixed anchors and reset to the anchor's
            // origin.
            QFxManager.FxInfo info1 = QFxManager.Instance.CreateFxWithPool("8_UI_zhanshi01", 3, false);
            info1.fxObject.transform.parent = fxPos;
            info1.fxObject.transform.localPosition = Vector3.zero;

            QFxManager.FxInfo info2 = QFxManager.Instance.CreateFxWithPool("8_UI_zhanshi02", 3, false);
            info2.fxObject.transform.parent = fxStarPos;
            info2.fxObject.transform.localPosition = Vector3.zero;

            modelPos = root.Find("Content_3/ModelPos");
            status = root.Find("Content_3/Status").GetComponent<UISprite>();
            lbl_Lv = root.Find("Content_3/Lv/Label").GetComponent<UILabel>();
            desc = root.Find("Content_3/Desc").GetComponent<UISprite>();
            lbl_des = root.Find("Content_3/Label_Desc").GetComponent<UILabel>();
            lbl_des.text = QLanguage.GetLangCustom("LevelUp_Tips");
        }

        private void OnItemCellClick(GameObject Go)
        {
            // The slot name gives 1 to 6, which FindItemIdByIndex maps to the matching reward
            // field of the selected tier.
            int index = Int32.Parse(Go.name);
            LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];
            int itemId = FindItemIdByIndex(index, cfg);
            QUIManager.Instance.CreateCommonGoodsTips(itemId, false);
        }

        private void InitAndSortActivity()
        {
            cfgs = new List<CfgBase>(CfgManager.GetConfig<LvUpActiveCfg>());          
            // Unclaimed tiers come first because the comparison runs on the strings "False" and
            // "True", and "False" sorts first; ties are ordered by ascending GroupId. Example:
            // claimed GroupId 1, unclaimed GroupId 3 and unclaimed GroupId 2 sort as 2, 3, 1.
            cfgs.Sort((val1, val2) =>
            {
                string bstr1 = data.IsRewardClaimed(val1.Id).ToString();
                string bstr2 = data.IsRewardClaimed(val2.Id).ToString();
                if (bstr1 != bstr2)
                {
                    return string.Compare(bstr1, bstr2);
                }
                else
                {
                    LvUpActiveCfg cfg = (LvUpActiveCfg)val1;
                    LvUpActiveCfg tar = (LvUpActiveCfg)val2;
                    return cfg.GroupId - tar.GroupId;
                }
            });
        }

        private void InitContent()
        {
            InitContent_1();
            InitContent_2();
            InitContent_3();
        }

        private void InitContent_1()
        {
            int count = cfgs.Count;
            // Setting the data count makes the grid draw its visible cells through
            // OnCellChangeHandler. It is also called after a claim to redraw the claimed state,
            // but the list is not sorted again.
            gridloop.UpdateDataSource(count);
        }

        private void OnCellChangeHandler(QGridLoop.CellInfo cellInfo)
        {
            int index = cellInfo.index;
            // The cell's lookups are cached in its param on first use, so Find and GetComponent
            // run once per reused cell.
            if (cellInfo.param == null)
            {
                SetCellParam(cellInfo);
            }

            if (cellInfo.param != null)
            {
                // cellInfo.index is a zero-based index into cfgs.
                LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[index];
                ListCell record = (ListCell)cellInfo.param;

                bool isClaimed = data.IsRewardClaimed(cfg.Id);
                // Claimed tiers are tinted black and unclaimed ones set back to white; this
                // matters because cells are reused for other tiers.
                SetGrey(record.content, isClaimed);
                UIEventListener.Get(record.content.gameObject).onClick = OnCellClick;

                // 设置显示
                record.lbl_lv.text = QLanguage.GetLangCustom("LvUpActivity").Replace("%1", cfg.NeedLv.ToString());
                record.icon.atlas = QUIManager.Instance.GetUIAtlas(QCommon.GetMaterialIconAtlasName(cfg.BagIcon));
                record.icon.spriteName = "icon" + cfg.BagIcon;

                // 设置选中高亮
                if (gridloop.GetUsedCellList().ContainsKey(id -1))
                {
                    if (id - 1 == index)
                    {
                        SetItemHighLight(cellInfo.transCell);
                    }
                }
                else
                {
                    SetItemHighLight(null);
                }
            }
        }

        private void OnCellClick(GameObject Go)
        {
            // The cell object's name is parsed as its zero-based data index, and + 1 converts it
            // to the one-based `id`.
            int index = Int32.Parse(Go.name) + 1;
            id = index;
            InitContent_2();
            InitContent_3();
            SetItemHighLight(Go.transform);
        }
        
        private void SetCellParam(QGridLoop.CellInfo cellInfo)
        {
            Transform t = cellInfo.transCell;
            ListCell record = new ListCell
            {
                content = t,
                lbl_lv = t.Find("Lv").GetComponent<UILabel>(),
                icon = t.Find("Icon").GetComponent<UISprite>()
            };
            cellInfo.param = record;
        }

        private void SetItemHighLight(Transform item)
        {
            if (item != null)
            {
                // The highlight is reparented onto the selected cell and normalized locally so
                // that it sits on that cell.
                highlight.GetComponent<UISprite>().color = Color.white;         
                highlight.parent = item;
                UnityExtension.LocalNormalize(highlight);
                //HACK: highlight光效有问题
                highlight.gameObject.SetActive(false);
                highlight.gameObject.SetActive(true);
            }
            else
            {
                highlight.gameObject.SetActive(false);
            }
        }

        private void InitContent_2()
        {
            LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];
            // All six slots are redrawn every time, so slots left over from the previous tier are
            // hidden when the new tier has fewer rewards.
            for (int i = 1; i <= 6; i++)
            {
                UpdateItemCellByIndex(i, cfg, itemRoots[i - 1]);
            }
            UpdateBtnStatus();
        }

        private void UpdateItemCellByIndex(int index, LvUpActiveCfg cfg, Transform cellRoot)
        {
            int itemId = FindItemIdByIndex(index, cfg);
            int itemCount = FindItemCountByIndex(index, cfg);
            // itemId is -1 when the field is empty or has no entry for the player's profession,
            // and such slots are hidden.
            if (itemId > 0)
            {
                cellRoot.gameObject.SetActive(true);

                // 按物品id显示
                QGoodsIconParamStruct iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(itemId);
                QCommon.SetCommonItemSprite(cellRoot, iconParam, itemCount, false);
            }
            else
            {
                cellRoot.gameObject.SetActive(false);
            }
        }

        private int FindItemIdByIndex(int index, LvUpActiveCfg cfg)
        {
            int itemId = -1;
            // An index outside 1 to 6 leaves origId empty, so the method returns -1.
            string origId = string.Empty;

            if (index == 1)
            {
                origId = cfg.RewardId;

            }
            else if (index == 2)
            {
                origId = cfg.RewardId2;
            }
            else if (index == 3)
            {
                origId = cfg.RewardId3;
            }
            else if (index == 4)
            {
                origId = cfg.RewardId4;
            }
            else if (index == 5)
            {
                origId = cfg.RewardId5;
            }
            else if (index == 6)
            {
                origId = cfg.RewardId6;
            }

            // A single value applies to every profession, while a semicolon list is indexed by the
            // player's profession index. Example: "101;102;103" with profession index 1 gives 102,
            // and profession index 3 is out of range, giving -1.
            string[] ids = origId.Split(';');
            if (ids.Length == 1)
            {
                if (!string.IsNullOrEmpty(ids[0]))
                {
                    itemId = int.Parse(ids[0]);
                }
            }
            else
            {
                int profIndex = QCommon.GetProfessionIndexById(QYPlayerInfoData.Instance.ConfigId);
                if (profIndex < ids.Length && !string.IsNullOrEmpty(ids[profIndex]))
                {
                    itemId = int.Parse(ids[profIndex]);
                }
            }
            return itemId;
        }

        private int FindItemCountByIndex(int index, LvUpActiveCfg cfg)
        {
            // Uses the same slot-to-field mapping as FindItemIdByIndex and returns -1 for any
            // other index.
            int itemCount = -1;
            if (index == 1)
            {
                itemCount = cfg.RewardNum;
            }
            else if (index == 2)
            {
                itemCount = cfg.RewardNum2;
            }
            else if (index == 3)
            {
                itemCount = cfg.RewardNum3;
            }
            else if (index == 4)
            {
                itemCount = cfg.RewardNum4;
            }
            else if (index == 5)
            {
                itemCount = cfg.RewardNum5;
            }
            else if (index == 6)
            {
                itemCount = cfg.RewardNum6;
            }
            return itemCount;
        }

        private void UpdateBtnStatus()
        {
            LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];
            bool isClaimed = data.IsRewardClaimed(cfg.Id);
            // An unclaimed tier's button stays enabled even below the required level and is only
            // greyed. A click therefore reaches OnClick_BtnClaim, which shows the level tip.
            if (!isClaimed)
            {
                lbl_Claim.text = QLanguage.GetLangCustom("Common_Claim");
                QCommon.SetBtnEnabled(btnClaim, true);
                SetGrey(btnClaim, QYPlayerInfoData.Instance.Level < cfg.NeedLv);
            }
            else
            {
                QCommon.SetBtnEnabled(btnClaim, false);
                lbl_Claim.text = QLanguage.GetLangCustom("Common_Claimed");
            }
        }

        private void InitContent_3()
        {
            LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];
            // Below the required level the sprite name is set to empty.
            status.spriteName = QYPlayerInfoData.Instance.Level >= cfg.NeedLv ? "complete" : string.Empty;
            lbl_Lv.text = QLanguage.GetLangCustom("LvUpActivityLv").Replace("%1", cfg.NeedLv.ToString());
            desc.spriteName = cfg.PictureWord.ToString();

            // 装载模型
            AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>((int)cfg.Model, false);
            LoadModel(animationCfg);
        }

        private void LoadModel(AnimationCfg animationCfg)
        {
            // Releases the previous actor and cancels its pending timers and rotation tween before
            // the new model is built.
            DestroyResource();

            LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];
            // modelPos is reset here because the rotation tween turns modelPos, not the actor
            // itself.
            modelPos.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            actorModel = QActorManager.Instance.CreatePet(null, animationCfg, false, false);
            Transform tr = actorModel.Instance.transform;
            tr.parent = modelPos;
            // The actor is lowered by HeightOffset and turned 180 degrees plus InitDegree about Y.
            tr.localPosition = new Vector3(0, -animationCfg.HeightOffset, 0);
            tr.rotation = Quaternion.Euler(new Vector3(0, 180 + cfg.InitDegree, 0));

            // Example: cfg.Scale 1.5 gives 160 × 1.5 = 240.
            float actScale = 160.0f * cfg.Scale;
            QActorManager.Instance.ScaleActorWithFx(actorModel, actScale);

            QCommon.PlayAnimation(actorModel, "idle", true, -1.0f, false);
            StartRotaionModel(null);
        }

        /// <summary>
        /// The param is unused; the signature matches the timer callback so that
        /// OnModelRotaionFinish_Handler can schedule this method.
        /// </summary>
        private void StartRotaionModel(object param)
        {
            if (actorModel != null && actorModel.Instance != null)
            {
                LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];
                // Tweens a value from 0 to 359 over cfg.Interval seconds, linearly, and onupdate
                // applies it to modelPos. The name lets DestroyResource stop the tween. iTween
                // calls oncomplete by method name on this gameObject, so renaming the handler
                // would end the loop.
                Hashtable ht = iTween.Hash("from", 0, "to", 359, "time", (float)cfg.Interval, "easeType", iTween.EaseType.linear, "name", "iTweenRotaion",
                    "oncomplete", "OnModelRotaionFinish_Handler", "oncompletetarget", gameObject,
                    "onupdate", new Action<object>((object newValue) =>
                    {
                        modelPos.rotation = Quaternion.Euler(new Vector3(0, (float)newValue, 0));
                    })
                );
                iTween.ValueTo(actorModel.Instance, ht);
            }
        }

        private void OnModelRotaionFinish_Handler()
        {
            // Schedules the next rotation 5 seconds later, giving a repeating cycle of rotate,
            // pause and rotate.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.AnimPlayFinish_Level, StartRotaionModel, null, 5.0f, 1);

            LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];
            Animation anim = actorModel.Instance.animation;
            // Plays the tier's Idle clip once, then PlayAnim restores the looping "idle" clip 0.2
            // seconds after the clip ends.
            if (anim != null && !string.IsNullOrEmpty(cfg.Idle))
            {
                AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>((int)cfg.Model, false);
                AnimationAnimStruct animStruct = QCommon.GetAnimationStruct(animationCfg.Id, cfg.Idle);
                float clipTime = anim.PlayAnim(cfg.Idle, animStruct.Speed, false);
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.AnimPlayFinish_Level, PlayAnim, animationCfg, clipTime + 0.2f, 1);
            }

            if (string.IsNullOrEmpty(cfg.IdleFx))
            {
                return;
            }
            // IdleFx holds entries separated by ';', each with at least 13 comma fields: bone
            // name, position xyz, rotation xyz, scale xyz, effect name, timer delay and effect
            // delay. Field 11 sets when PlayModelFx runs.
            string[] ss = cfg.IdleFx.Split(';');
            foreach (string s in ss)
             {
                 string[] array = s.Split(',');
                 Dictionary<string, object> dic;
                 // Each entry gets its own dictionary because the timer callback reads it later.
                 Dictionary<string, object> dic2 = new Dictionary<string, object>
                {
                    { "config", cfg },
                    { "array", array }
                };
                dic = dic2;

                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.AnimPlayFinish_Level, PlayModelFx, dic, float.Parse(array[11]), 1);
            }
        }

        private void PlayAnim(object param)
        {
            // The param is the AnimationCfg passed in when this method was scheduled.
            AnimationCfg animationCfg = (AnimationCfg)param;
            Animation anim = actorModel.Instance.animation;
            if (anim != null && animationCfg != null)
            {
                AnimationAnimStruct animStruct = QCommon.GetAnimationStruct(animationCfg.Id, "idle");
                anim.PlayAnim("idle", animStruct.Speed, true);
            }
        }

        private void PlayModelFx(object param)
        {
            Dictionary<string, object> param2 = (Dictionary<string, object>)param;
            LvUpActiveCfg cfg = (LvUpActiveCfg)param2["config"];
            string[] array = (string[])param2["array"];
            if (cfg == null || array == null)
            {
                return;
            }
            AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>((int)cfg.Model, false);
            // The bone name from field 0 is turned into a path under the actor. The local
            // `transform` shadows the component's own property.
            string bonePath = animationCfg.GetBonePath(array[0]);
            Transform transform = actorModel.Instance.transform.Find(bonePath);
            float pX = float.Parse(array[1]);
            float pY = float.Parse(array[2]);
            float pZ = float.Parse(array[3]);

            float degX = float.Parse(array[4]);
            float degY = float.Parse(array[5]);
            float degZ = float.Parse(array[6]);

            float scaleX = float.Parse(array[7]);
            float scaleY = float.Parse(array[8]);
            float scaleZ = float.Parse(array[9]);
            string strFx = array[10];
            float delay = float.Parse(array[12]);
            // Field 12 is passed to CreateFx as the effect's delay.
            QFxManager.FxInfo info = QFxManager.Instance.CreateFx(strFx, 1, true, delay);

            GameObject go = info.fxObject;
            // Particles are scaled by 0.5 before the config's local position, rotation and scale
            // are applied. The whole effect is then moved onto GameConfig.LAYER_UI_FX, including
            // its children.
            QFxManager.ScaleParticle(go.transform, 0.5f);
            go.transform.parent = transform;
            go.transform.localPosition = new Vector3(pX, pY, pZ);
            go.transform.localRotation = Quaternion.Euler(new Vector3(degX, degY, degZ));
            go.transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
            go.transform.ChangeLayerRecursively(GameConfig.LAYER_UI_FX);
        }

        private void DestroyResource()
        {
            // Runs before each model load and from DoDestroy.
            if (actorModel != null)
            {
                QActorManager.Instance.ReleaseActor(actorModel);
            }
            // Removes every timer of this event type, including a pending rotation restart, a
            // return to idle and any scheduled effects.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.AnimPlayFinish_Level);
            iTween.StopByName("iTweenRotaion");
        }

        private class ListCell
        {
            public Transform content;
            public UILabel lbl_lv;
            public UISprite icon;
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_LevelUpActivity");
        }

        private void OnClick_BtnClaim(GameObject obj)
        {
            LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];
            // Checks level and then bag space locally before sending the request.
            if (QYPlayerInfoData.Instance.Level < cfg.NeedLv)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Level_Not_Enough"), 3);
            }
            else if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
            }
            else
            {
                data.RequestClaimLevelingActivityReward(cfg.Id);
            }
        }

        private void UpdatePlayerInfoData_Handler(object param) {
            UpdateBtnStatus();
        }

        private void ClaimLevelingRewardReponse_Handler(object param)
        {
            // The event param is a boxed int, which is converted to the result enum.
            ClaimLevelingActivityRewardResponse.Result result = (ClaimLevelingActivityRewardResponse.Result)(int)param;
            // The result is applied to whichever tier is selected when the response arrives.
            LvUpActiveCfg cfg = (LvUpActiveCfg)cfgs[id - 1];

            if (result == ClaimLevelingActivityRewardResponse.Result.OK)
            {
                // On OK the tier is marked claimed locally, and the list, slots and button are
                // redrawn; the list keeps its current order.
                data.AddRewardClaimed(cfg.Id);
                InitContent_1();
                InitContent_2();
            }
            else
            {
                if (result == ClaimLevelingActivityRewardResponse.Result.LEVEL_ERROR)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Level_Not_Enough"), 3);
                }
                else if (result == ClaimLevelingActivityRewardResponse.Result.REPEAT_ERROR)
                {
                    // On REPEAT_ERROR the tier is marked claimed locally and a tip is shown.
                    data.AddRewardClaimed(cfg.Id);
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Claim_Again"), 3);
                }
            }
        }

        /// <summary>
        /// Tints the object's own sprite and its direct children's sprites black when grey and
        /// white otherwise; deeper descendants are left untouched. A child named "Label" is greyed
        /// through the label's own SetGrey.
        /// </summary>
        private static void SetGrey(Transform obj, bool isGrey)
        {
            UISprite sprite = obj.GetComponent<UISprite>(); 
            if (sprite != null)
            {
                sprite.color = isGrey ? Color.black : Color.white;
            }

            for (int i = 0; i < obj.childCount; i++)
            {
                UISprite childSprite = obj.GetChild(i).GetComponent<UISprite>();
                if (childSprite != null)
                {
                    childSprite.color = isGrey ? Color.black : Color.white;
                }
            }

            Transform label = obj.Find("Label");
            if (label != null)
            {
                UILabel lbl = label.GetComponent<UILabel>();
                lbl.SetGrey(isGrey);
            }
        }
    }
}
