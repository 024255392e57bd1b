/*
 * Shows a detail popup for one combat item. PreInit finds the widgets under Root/Panel, blanks the
 * texts and hides both action buttons. SetParm then fills the icon, quality border, name and
 * description from the item's config entry. The item passed to SetParm is kept for the button
 * handlers: the set button asks the bag data to flip the item's is_common flag, and the use button
 * stores the item as the fight's selected item, opens the target picker and closes this popup.
 * Clicking the mask background also closes the popup by its UI name.
 */
using System;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QCombatItemInfoUIController : QBaseController
    {
        #region UI components
        private UISprite iconSpr;
        private UISprite borderSpr;
        private UILabel nameLabel;
        private UILabel typeLabel;
        private UILabel contentLabel;
        private Transform btnSet;
        private Transform btnUse;

        #endregion

        #region data

        /// <summary>
        /// Looked up from the DTO's config_id in SetParm; when no config matches it stays null and
        /// no widget is filled.
        /// </summary>
        private CombatItemCfg combatItemCfg;
        private CombatItemDto combatItemDto;

        #endregion

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            Transform _maskTr = transform.Find("Root/MaskBg");
            UIEventListener.Get(_maskTr.gameObject).onClick = OnClick_MaskBg;
            Transform panel = transform.Find("Root/Panel");
            iconSpr = panel.Find("Icon").GetComponent<UISprite>();
            borderSpr = iconSpr.transform.Find("Border").GetComponent<UISprite>();
            nameLabel = panel.Find("Name").GetComponent<UILabel>();
            typeLabel = panel.Find("Type").GetComponent<UILabel>();
            contentLabel = panel.Find("Content").GetComponent<UILabel>();

            // Blanked so that no prefab placeholder text or border shows before SetParm runs.
            borderSpr.spriteName = string.Empty;
            nameLabel.text = string.Empty;
            typeLabel.text = string.Empty;
            contentLabel.text = string.Empty;

            btnSet = panel.Find("BtnSet");
            btnUse = panel.Find("BtnUse");
            UIEventListener.Get(btnSet.gameObject).onClick = OnClick_BtnSet;
            UIEventListener.Get(btnUse.gameObject).onClick = OnClick_BtnUse;
            btnSet.gameObject.SetActive(false);
            btnUse.gameObject.SetActive(false);
        }

        public void SetParm(CombatItemDto combatItem)
        {
            combatItemDto = combatItem;
            // combatItem must not be null, because config_id is read before any check.
            combatItemCfg = CfgManager.GetConfigById<CombatItemCfg>(combatItemDto.config_id);
            if (combatItemCfg != null)
            {
                QCommon.SetIconSprite(iconSpr, combatItemCfg.Icon, QCommon.GetMaterialIconAtlasName(combatItemCfg.Icon));
                QCommon.SetBorderSprite(borderSpr, combatItemCfg.Quality);

                nameLabel.text = QLanguage.GetLang(LangConfig.COMBATITEM_NAME, combatItemDto.config_id);
                contentLabel.text = QLanguage.GetLang(LangConfig.COMBATITEM_DESC, combatItemDto.config_id);
            }
        }

        #region UI Events
        void OnClick_MaskBg(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_CombatItemInfo");
        }

        void OnClick_BtnSet(GameObject obj)
        {
            // Guards against a click that comes before SetParm has stored an item.
            if(combatItemDto != null)
            {
                // Sends the inverse of the current is_common flag, so each click requests the
                // opposite of the state the DTO holds.
                QBagData.Instance.RequestChangeCombatItemState(combatItemDto.config_id, !combatItemDto.is_common);
            }

        }

        void OnClick_BtnUse(GameObject obj)
        {
            if (combatItemDto != null)
            {
                // Stored before the target picker is created, so the picker can read the chosen
                // item. This popup is then removed.
                QFightData.Instance.SelectedCombatItem = combatItemDto;
                QUIManager.Instance.CreateUI("UI_SelectCombatItemTarget");
                QUIManager.Instance.RemoveUIByName("UI_CombatItemInfo");
            }

        }

        #endregion

    }
}
