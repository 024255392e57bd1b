/*
 * Shows what the next skill node needs before it can be opened: the player level it requires, the
 * essence it costs, and a row of material slots with owned and needed counts. It also shows the
 * node's level and the percentage taken from its HpRate. PostInit picks the node just after the
 * learned one, and UpdateContentInfo renders it, capped at data.m_FinalNodeId. The open button
 * asks QSkillData.CheckCanOpenNextNode and either sends the request or shows the prompt for that
 * result code. A success arrives as the UPDATE_OPEN_SKILL_NODE event. The handler refreshes combat
 * power, then re-enables the button, updates task and seven-goal progress and closes
 * "UI_SkillUpgrade". That happens at once when no collect UI is created, otherwise in
 * PlayEffect_Finish after the effect.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QSkillEquipUIControllerUpgrade : QBaseController
    {
        // UIObjects
        private Transform content;
        /// <summary>
        /// Disabled while an open-node request is pending; re-enabled by
        /// UpdateOpenSkillNode_Handler or PlayEffect_Finish.
        /// </summary>
        private UIImageButton m_BtnOpen;
        private Transform condition;
        private UILabel requireLevel;
        private UILabel costEssence;
        /// <summary>
        /// Hidden template that each material slot is cloned from; its local position is the centre
        /// of the slot row.
        /// </summary>
        private Transform PrefabMaterial;
        /// <summary>
        /// Width of the template's border sprite, passed to the layout helper as the width of each
        /// slot.
        /// </summary>
        private int MaterialIconWidth;
        private UILabel skillNodeLabel;
        private UILabel skillNodeAttackLabel;

        // local data
        private List<Transform> m_MaterialTrans = new List<Transform>();
        /// <summary>
        /// Set to the node after the learned one and capped at data.m_FinalNodeId by
        /// UpdateContentInfo.
        /// </summary>
        private int CurrentShowNode;    // 当前显示的技能点
        /// <summary>
        /// Config of CurrentShowNode, cached so UpdateMaterialTrans can read its listItemCost.
        /// </summary>
        private SkillNodeCfg m_CurrentNodeCfg;

        // global data
        private QSkillData data;

        /// <summary>
        /// Takes the skill data singleton before PostInit reads SkillInfo from it.
        /// </summary>
        protected override void PreInit()
        {
            data = QSkillData.Instance;
            InitUI();
        }

        /// <summary>
        /// Looks up every widget by a fixed child path; if a path is renamed, Find returns null and
        /// the next member access throws here. Localized captions are written once here and are not
        /// refreshed on later renders.
        /// </summary>
        private void InitUI()
        {
            Transform maskBg = transform.Find("Root/MaskBg");
            UIEventListener.Get(maskBg.gameObject).onClick = OnClick_BtnClose;

            Transform panel = transform.Find("Root/Panel");
            Transform btnHelp = panel.Find("BtnHelp_1");

            content = panel.Find("Content");
            m_BtnOpen = content.Find("BtnOpen").GetComponent<UIImageButton>();

            condition = content.Find("Condition");

            Transform bar1 = condition.Find("bar1");
            requireLevel = bar1.Find("term/RequireLevel").GetComponent<UILabel>();
            costEssence = bar1.Find("CostEssence").GetComponent<UILabel>();

            PrefabMaterial = condition.Find("PrefabMaterial");
            // Hidden so that only the positioned clones appear.
            PrefabMaterial.gameObject.SetActive(false);
            MaterialIconWidth = PrefabMaterial.Find("Icon/Border").GetComponent<UISprite>().width;

            Transform bar2 = condition.Find("bar2");
            skillNodeLabel = bar2.Find("NextLevelNum").GetComponent<UILabel>();
            skillNodeAttackLabel = bar2.Find("AtkNum").GetComponent<UILabel>();

            UIEventListener.Get(m_BtnOpen.gameObject).onClick = OnClick_BtnOpen;
            UIEventListener.Get(btnHelp.gameObject).onClick = OnClickBtnHelp;

            UILabel NextLevel_label = bar2.Find("NextLevel").GetComponent<UILabel>();
            NextLevel_label.text = QLanguage.GetLangCustom("Skill_NextLevel");

            UILabel MaximumUp_label = bar2.Find("Atk").GetComponent<UILabel>();
            MaximumUp_label.text = QLanguage.GetLangCustom("Skill_MaximumUp");

            UILabel UpGradeRequired_label = bar1.Find("Label").GetComponent<UILabel>();
            UpGradeRequired_label.text = QLanguage.GetLangCustom("Skill_UpGradeRequired") + QLanguage.GetLangCustom("Common_Symbol");

            UILabel Condition_label = bar1.Find("term").GetComponent<UILabel>();
            Condition_label.text = QLanguage.GetLangCustom("Skill_Condition");

            UILabel Essence_label = costEssence.transform.Find("Label").GetComponent<UILabel>();
            Essence_label.text = QLanguage.GetLangCustom("Common_Essence");

            UILabel Open_label = m_BtnOpen.transform.Find("Label").GetComponent<UILabel>();
            Open_label.text = QLanguage.GetLangCustom("Skill_Understand");
        }

        protected override void PostInit()
        {
            // For example, learned node 4 makes node 5 the one shown.
            CurrentShowNode = data.SkillInfo.learned_skill_node_id + 1;
            UpdateContentInfo();
        }

        // ui刷新
        protected override void DoAwakeUI()
        {
            // Re-renders using the CurrentShowNode already set, so counts and colours pick up any
            // change in bag, level or essence.
            UpdateContentInfo();
        }

        protected override void DoDestroy()
        {
        }

        private void OnClickBtnHelp(GameObject obj)
        {
            // The tips controller gets CurrentShowNode only after CreateUI has returned.
            QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI(EUIID.UI_SkillNodeTips.ToString());
            QSkillNodeTipsUIController cs = ui.objRoot.GetComponent<QSkillNodeTipsUIController>();
            cs.skillNodeId = CurrentShowNode;
        }

        protected override void RegisterEvent()
        {
            // Paired with UnregisterEvent so the handler stops firing once this window is gone.
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_OPEN_SKILL_NODE, UpdateOpenSkillNode_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_OPEN_SKILL_NODE, UpdateOpenSkillNode_Handler);
        }

        // 清理材料列表
        private void ClearMaterialTrans()
        {
            // Entries that Unity has already destroyed compare equal to null and are skipped.
            for (int i = 0; i < m_MaterialTrans.Count; i++)
            {
                if (null != m_MaterialTrans[i])
                {
                    GameObject.Destroy(m_MaterialTrans[i].gameObject);
                }
            }
            m_MaterialTrans.Clear();
        }

        // 更新材料列表
        private void UpdateMaterialTrans()
        {
            // Clearing first keeps repeated renders from stacking duplicate slots.
            ClearMaterialTrans();

            int materialCount = m_CurrentNodeCfg.listItemCost.Count;
            // One position per cost item, laid out horizontally around the template's local
            // position.
            Vector3[] positions = QCommon.GetAlignCenterPos_Horizontal(PrefabMaterial.localPosition, materialCount, MaterialIconWidth, 20);

            for (int i = 0; i < materialCount; i++)
            {
                // Each clone goes under the template's parent with the template's rotation and
                // scale, so only its position differs.
                Transform trans = (GameObject.Instantiate(PrefabMaterial.gameObject) as GameObject).transform;
                trans.parent = PrefabMaterial.parent;
                trans.localRotation = PrefabMaterial.localRotation;
                trans.localScale = PrefabMaterial.localScale;
                trans.localPosition = positions[i];
                trans.name = "Material_" + i;
                trans.gameObject.SetActive(true);

                UISprite bg = trans.Find("Icon").GetComponent<UISprite>();    // 材料图标
                UISprite icon = trans.Find("Icon/Border").GetComponent<UISprite>();     // 边框
                UILabel itemName = trans.Find("Icon/Name").GetComponent<UILabel>();     // 名称
                UILabel goodsNum = trans.Find("Count").GetComponent<UILabel>();         // 数量

                QDropParam dropParam = m_CurrentNodeCfg.listItemCost[i];
                QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(dropParam.ConfigId);
                int id = dropParam.ConfigId;
                int needNum = dropParam.Count;
                // Ids inside these two fixed ranges take the skill-book atlas and border, and
                // other ids go through the generic item sprite. For example, 206520 takes this
                // branch and 209005 takes the else branch.
                if ((206501 <= id && id <= 206588) || (209002 <= id && id <= 209004))
                {
                    // 技能书碎片
                    MaterialCfg skillBookCfg = CfgManager.GetConfigById<MaterialCfg>(id);
                    QCommon.SetIconSprite(bg, (int)skillBookCfg.Icon, "atlas_skillbook_icon");
                    icon.atlas = QUIManager.Instance.GetUIAtlas("atlas_skillbook_icon");
                    icon.spriteName = "border" + skillBookCfg.QualityIcon;
                    itemName.text = QCommon.GetSkillBookFragmentShortName(skillBookCfg);
                }
                else
                {
                    // 其他类型
                    QCommon.SetCommonItemSprite(bg.transform, goodsIconParam, 1, false);
                    itemName.text = string.Empty;
                }

                int goodNum = QYBagData.Instance.GetGoodsCountInBag(id);
                // Clamped for display only. Owning 7 of 5 shows "5/5" in yellow, and owning 2 of 5
                // shows "2/5" in red.
                goodNum = Mathf.Min(goodNum, needNum);
                goodsNum.text = goodNum + "/" + needNum;
                if(goodNum >= needNum)
                {
                    goodsNum.color = Color.yellow;
                }
                else
                {
                    goodsNum.color = Color.red;
                }

                // The id is put at the end of the name so OnClick_BtnMaterialTips can parse it
                // back from the clicked object.
                bg.transform.name = "Icon_" + id;
                UIEventListener.Get(bg.gameObject).onClick = OnClick_BtnMaterialTips;

                m_MaterialTrans.Add(trans);
            }
        }

        // 升级操作
        private void OnClick_BtnOpen(GameObject obj)
        {
            // Code 0 sends the request, 1 opens the essence purchase, 2 opens a tip for each cost
            // item plus a message, and 3 and 4 show their own messages. Any other value does
            // nothing.
            int result = data.CheckCanOpenNextNode();
            if (result == 0)
            {
                // Blocks repeated clicks until the success event arrives.
                m_BtnOpen.isEnabled = false;
                data.RequesetOpenSkillNode();
            }
            else if (result == 1)
            {
                QCommon.CreateBuyEssence();
            }
            else if (result == 2)// material not enough
            {
                // Reads the cost list of the node after the learned one, not m_CurrentNodeCfg, so
                // it can differ from the node on screen when that one was capped.
                int skillNodeId = data.SkillInfo.learned_skill_node_id + 1;
                SkillNodeCfg cfg = CfgManager.GetConfigById<SkillNodeCfg>(skillNodeId);
                int count = cfg.listItemCost.Count;
                for (int i = 0; i < count; ++i)
                {
                    QDropParam dropParam = cfg.listItemCost[i];
                    QUIManager.Instance.CreateCommonGoodsTips(dropParam.ConfigId);
                }

                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Skill_Open_Next_Node_Fail_Material"), 3, 1);
            }
            else if (result == 3)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Skill_Open_Next_Node_Fail_Level"), 3, 1);
            }
            else if (result == 4)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Skill_Open_Next_Node_Fail_Max"), 3, 1);
            }
        }

        // 升级成功
        private void UpdateOpenSkillNode_Handler(object obj)
        {
            // Runs when the open-node request has succeeded.
            QYGlobalData.Instance.UpdateTotalCombatEffect(true);

            // play effect
            bool result = QCommon.CreateCollectUI(string.Empty, PlayEffect);
            if (!result)
            {
                QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_OPEN_SKILL_NODE);
                QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.SKILL_NODE, data.SkillInfo.learned_skill_node_id);
                if (null != m_BtnOpen)
                {
                    m_BtnOpen.isEnabled = true;
                }
                QUIManager.Instance.RemoveUIByName("UI_SkillUpgrade");
            }
        }

        /// <summary>
        /// Plays the sound and the upgrade effect over this window, then schedules
        /// PlayEffect_Finish once after 1.2 seconds. The finish step is scheduled only when the
        /// effect object exists.
        /// </summary>
        private void PlayEffect(object param)
        {
            QSoundManager.Instance.PlaySfx(12003);
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_SkillUpgrade02",
                    (int)QFxType.UiFront, transUiFx, Vector3.zero, Quaternion.identity, true, 3.0f);
            if (null != fxInfo && null != fxInfo.fxObject)
            {
                Transform trans = fxInfo.fxObject.transform;
                trans.position = transform.position;

                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Common_Timer,
                    PlayEffect_Finish, null, 1.2f, 1);
            }
        }

        /// <summary>
        /// Does the same closing steps as the handler's branch for when no collect UI is made.
        /// </summary>
        private void PlayEffect_Finish(object param)
        {
            if (null != m_BtnOpen)
            {
                m_BtnOpen.isEnabled = true;
            }

            QUIManager.Instance.RemoveUIByName("UI_SkillUpgrade");
            QTaskDataNew.Instance.UpdateCountTaskProgress(TaskType.TASK_OPEN_SKILL_NODE);
            QSevenGoalData.Instance.UpdateSevenGoalProgress(QSevenGoalData.SevenGoalType.SKILL_NODE, data.SkillInfo.learned_skill_node_id);
        }

        // 刷新显示信息
        private void UpdateContentInfo()
        {
            // For example, with a final node of 30 and 30 already learned, the value 31 is pulled
            // back to 30.
            if(CurrentShowNode > data.m_FinalNodeId)
            {
                CurrentShowNode = data.m_FinalNodeId;
            }
            m_CurrentNodeCfg = CfgManager.GetConfigById<SkillNodeCfg>(CurrentShowNode);
            requireLevel.text = QLanguage.GetLangCustom("Common_Level_Backup") + m_CurrentNodeCfg.RequiredLevel;
            // Yellow when the player's level meets the requirement, red when it does not; essence
            // below follows the same rule.
            if(QYPlayerInfoData.Instance.Level >= m_CurrentNodeCfg.RequiredLevel)
            {
                requireLevel.color = Color.yellow;
            }
            else
            {
                requireLevel.color = Color.red;
            }
            costEssence.text = m_CurrentNodeCfg.EssenceCost.ToString();
            if (QYPlayerInfoData.Instance.Essence >= m_CurrentNodeCfg.EssenceCost)
            {
                costEssence.color = Color.yellow;
            }
            else
            {
                costEssence.color = Color.red;
            }

            UpdateMaterialTrans();

            skillNodeLabel.text = QLanguage.GetLangCustom("Common_Level_Backup") + CurrentShowNode;
            SkillNodeCfg cfg = CfgManager.GetConfigById<SkillNodeCfg>(CurrentShowNode);
            // HpRate is shown as a percentage, so 0.15 becomes "15%".
            skillNodeAttackLabel.text = cfg.HpRate * 100f + "%";
        }


        // 点击材料Tips
        private void OnClick_BtnMaterialTips(GameObject obj)
        {
            // Recovers the item id from the "Icon_<id>" name set in UpdateMaterialTrans.
            int goodCfgId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(goodCfgId);
        }

        // 关闭
        private void OnClick_BtnClose(GameObject obj)
        {
            // Clicking the mask background closes the window.
            QUIManager.Instance.RemoveUIByName("UI_SkillUpgrade");
        }
    }
}
