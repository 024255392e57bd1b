/*
 * Shows one pet spirit's icon, quality border, binding mark, name and potential, plus how many
 * tickets decomposing it yields, and asks for confirmation before sending the decompose request.
 * PreInit caches QPetData.Instance and binds the widgets. PostInit fills them from
 * data.SelectedPetSpirit. An EVENT_PET_SPIRIT_DECOMPOSE event refills them with the spirit passed
 * as its parameter, so whichever fill runs last decides what is shown and what gets decomposed.
 * Confirming closes the panel, stores the spirit in data.m_DecomposeSpirit, plays a sound and
 * requests decomposition by the spirit's id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QPetSpiritDecomposeUIController : QBaseController
    {
        private Transform BtnClose;
        private Transform BtnDecompose;

        private UISprite imgIcon;
        private UISprite imgBorder;
        private UILabel lblName;
        private UILabel lblDesc;
        private UILabel lblPotential;

        private Transform bind;

        /// <summary>
        /// Spirit currently displayed, set only by PetSpiritDecompose; the confirm callback reads
        /// it, so a fill must have run before the decompose button is used.
        /// </summary>
        private PetSpiritDto m_PetSpiritDto;
        private PetSpiritCfg m_PetSpiritCfg;

        private QPetData data;

        public QPetSpiritDecomposeUIController() { }

        protected override void PreInit()
        {
            data = QPetData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            PetSpiritDecompose(data.SelectedPetSpirit);
        }

        protected override void DoDestroy()
        {
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_SPIRIT_DECOMPOSE, PetSpiritDecompose_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_SPIRIT_DECOMPOSE, PetSpiritDecompose_Handler);
        }

        private void InitUI()
        {
            Transform panel = this.transform.Find("Root/Panel");
            // BtnClose
            BtnClose = panel.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;
            // BtnDecompose
            BtnDecompose = panel.Find("BtnDecompose");
            UIEventListener.Get(BtnDecompose.gameObject).onClick = OnClick_BtnDecompose;
            // Icon
            imgIcon = panel.Find("Icon").GetComponent<UISprite>();
            imgBorder = imgIcon.transform.Find("Border").GetComponent<UISprite>();
            bind = imgIcon.transform.Find("Binding");
            // Name
            lblName = panel.Find("Name").GetComponent<UILabel>();
            // Desc
            lblDesc = panel.Find("Desc").GetComponent<UILabel>();
            // Potential
            lblPotential = panel.Find("Potential/Count").GetComponent<UILabel>();

            UILabel lblTitle = panel.Find("Bg/Top").GetComponent<UILabel>();
            lblTitle.text = QLanguage.GetLangCustom("Pet_Spirit_Decompose");
            UILabel lblPotentialName = panel.Find("Potential/Label").GetComponent<UILabel>();
            lblPotentialName.text = QLanguage.GetLangCustom("Common_Potencial");
            UILabel lblDecompose = BtnDecompose.Find("Label").GetComponent<UILabel>();
            lblDecompose.text = QLanguage.GetLangWithSpace("Common_Decompose", 1);
        }

        void PetSpiritDecompose_Handler(object param)
        {
            PetSpiritDecompose((PetSpiritDto)param);
        }

        void PetSpiritDecompose(PetSpiritDto dto)
        {
            m_PetSpiritDto = dto;
            // The config found by cfg_id supplies the icon, quality, name key and MaxPotential
            // used by every widget below.
            m_PetSpiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(m_PetSpiritDto.cfg_id);
            QCommon.SetIconSprite(imgIcon, (int)m_PetSpiritCfg.Icon, "atlas_guardian_spirit_icon");
            QCommon.SetBorderSprite(imgBorder, m_PetSpiritCfg.Quality);

            lblName.text = QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, m_PetSpiritCfg.PetSpiritDesc);
            lblName.color = QCommon.GetQualityColor(m_PetSpiritCfg.Quality);

            bind.gameObject.SetActive(m_PetSpiritDto.bound);

            string lang_desc = QLanguage.GetLangCustom("Pet_Spirit_Decompose_Desc");
            int ticket = data.GetTicketByDecompose(m_PetSpiritDto);

            // Each %1 in the localized text is replaced by the ticket count from QPetData, e.g. a
            // count of 5 puts 5 in that spot.
            lang_desc = lang_desc.Replace("%1", ticket.ToString());
            lblDesc.text = lang_desc;
            // Shown as current/max, e.g. potential 3 with MaxPotential 10 reads 3/10.
            lblPotential.text = m_PetSpiritDto.potential + "/" + m_PetSpiritCfg.MaxPotential;
        }

        void OnClick_BtnDecompose(GameObject obj)
        {
            string lang_title = QLanguage.GetLangCustom("Pet_Spirit_Decompose_Confirm");

            List<string> buttonLabels = new List<string>
            {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK")
            };

            // Callbacks pair by index with buttonLabels: Cancel has no callback and OK runs the
            // decompose request.
            List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback>
            {
                null,
                new QCommonPopupUIController.Callback(callback_RequestDecomposePetSpirit)
            };

            QCommon.CreateCommonPopup(lang_title, buttonLabels, callbacks, 0);
        }

        void callback_RequestDecomposePetSpirit()
        {
            this.CloseCurrentUi();
            // The spirit is stored on the shared QPetData before requesting, so it stays reachable
            // after this panel has been removed.
            data.m_DecomposeSpirit = m_PetSpiritDto;
            QSoundManager.Instance.PlaySfx(12014);
            data.RequestDecomposePetSpirit(m_PetSpiritDto.id);
        }

        void OnClick_BtnClose(GameObject obj)
        {
            CloseCurrentUi();
        }

		private void CloseCurrentUi()
        {
            // Removes by the UI name, the same name QPetSpiritOperationUIController passes to
            // CreateUI when it opens this panel.
            QUIManager.Instance.RemoveUIByName("UI_PetSpiritDecompose");
        }
    }
}
