/*
 * Builds the entry panel for the fallen-welfare activity. PreInit wires the buttons and localized
 * headings, then fills the time, open condition, description and reward icons from the activity
 * summary entry for function 210059. The enter button is relabeled OK when the player is already
 * on the activity map, and disabled when the activity isn't open. Otherwise it closes the panel
 * and moves the player to that map. Reward icons carry their item id in their object name, and the
 * click handler reads it back to show goods tips.
 */
using System;
using UnityEngine;

namespace MELVERIX
{
    public class QWelfareEnterUIController : QBaseController
    {
        Transform BtnExit;
        Transform BtnEnter;
        UILabel LabelBtnEnter;

        UILabel TimeValue;
        UILabel OpenValue;
        UILabel DescValue;

        /// <summary>
        /// Hidden prototype that is cloned once per reward; it stays inactive so that only the
        /// clones appear in the grid.
        /// </summary>
        Transform TemplateItem;
        UIGrid Grid;

        protected override void PreInit()
        {
            InitUI();
            // InitContent writes to the labels, template and grid that InitUI looks up, so InitUI
            // must run first.
            InitContent();
        }

        void InitUI()
        {
            Transform Panel = transform.Find("Root/Panel");
            BtnExit = Panel.Find("BtnExit");
            UIEventListener.Get(BtnExit.gameObject).onClick = OnClick_BtnExit;
            BtnEnter = Panel.Find("BtnEnter");
            UIEventListener.Get(BtnEnter.gameObject).onClick = OnClick_BtnEnter;
            LabelBtnEnter = BtnEnter.Find("Label").GetComponent<UILabel>();

            Transform Information = Panel.Find("Information");
            TimeValue = Information.Find("Time/Value").GetComponent<UILabel>();
            OpenValue = Information.Find("Open/Value").GetComponent<UILabel>();
            DescValue = Information.Find("Desc/Value").GetComponent<UILabel>();

            TemplateItem = Information.Find("TemplateItem");
            TemplateItem.gameObject.SetActive(false);
            Grid = Information.Find("Reward/Grid").GetComponent<UIGrid>();

            UILabel LabelTime = Information.Find("Time").GetComponent<UILabel>();
            LabelTime.text = QLanguage.GetLangCustom("Activity_ActivityTime");
            UILabel LabelOpen = Information.Find("Open").GetComponent<UILabel>();
            LabelOpen.text = QLanguage.GetLangCustom("Activity_OpenCondition");
            UILabel LabelDesc = Information.Find("Desc").GetComponent<UILabel>();
            LabelDesc.text = QLanguage.GetLangCustom("Activity_Desc");
            UILabel LabelReward = Information.Find("Reward").GetComponent<UILabel>();
            LabelReward.text = QLanguage.GetLangCustom("Activity_Reward");

            LabelBtnEnter.text = QLanguage.GetLangWithSpace("CityRuins_GetInto");
        }

        void InitContent()
        {
            // The three language lookups below are all keyed by this entry's Cfg.Id.
            ActivitySummaryParam activitySummaryParam = QActivitySummaryData.Instance.FindParamByFunctionId(210059);

            TimeValue.text = QLanguage.GetLang(LangConfig.ACTIVITYSUMMARY_OPENTIMEDESC, activitySummaryParam.Cfg.Id);
            OpenValue.text = QLanguage.GetLang(LangConfig.ACTIVITYSUMMARY_NOOPENDESC, activitySummaryParam.Cfg.Id);
            DescValue.text = QLanguage.GetLang(LangConfig.ACTIVITYSUMMARY_ACTIVITYDESC, activitySummaryParam.Cfg.Id);

            // ActivityReward is a ';'-separated list of item ids. int.Parse throws on any entry
            // that isn't an integer, including the empty entry left by a trailing ';'.
            string[] rewards = activitySummaryParam.Cfg.ActivityReward.Split(';');
            for (int i = 0; i < rewards.Length; i++)
            {
                int id = int.Parse(rewards[i]);
                Transform item = ((GameObject)GameObject.Instantiate(TemplateItem.gameObject)).transform;
                // The "item_<id>" name is how OnClick_Reward recovers the id; for example,
                // "item_5001" yields 5001.
                item.name = "item_" + id;
                item.parent = Grid.transform;
                item.LocalNormalize();
                item.gameObject.SetActive(true);
                UIEventListener.Get(item.gameObject).onClick = OnClick_Reward;

                QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(id);
                QCommon.SetCommonItemSprite(item, goodsIconParam);
            }
            // Asks the grid to lay out the newly added children on its next update.
            Grid.repositionNow = true;

            // There are three outcomes: open and already on the map relabels the button OK, open
            // elsewhere keeps the enter label, and not open disables the button.
            if (QFallenWelfareData.Instance.IsFallenWelfareOpened)
            {
                if (QYGlobalData.Instance.CurrentMapId == QFallenWelfareData.Instance.FallenwelfareMapId)
                {
                    LabelBtnEnter.text = QLanguage.GetLangWithSpace("Common_OK");
                }
            }
            else
            {
                 QCommon.SetBtnEnabled(BtnEnter, false);
            }
        }

        private void OnClick_Reward(GameObject obj)
        {
            int cfgId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(cfgId);
        }

        void OnClick_BtnExit(GameObject obj)
        {
            CloseUI();
        }

        void OnClick_BtnEnter(GameObject obj)
        {
            CloseUI();
            // When the player is already on the activity map, the click only closes the panel.
            if (QYGlobalData.Instance.CurrentMapId != QFallenWelfareData.Instance.FallenwelfareMapId)
            {
                QSceneManager.Instance.ChangeScene((int)EScene.Map, -1, QFallenWelfareData.Instance.FallenwelfareMapId);
            }
        }

        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_Welfare");
        }
    }
}
