/*
 * Shows the details of one equipped pet skill book, with buttons to close the panel, raise the
 * book's star or unequip it. PreInit caches the shared QPetData and binds the labels and buttons,
 * but the item fields stay blank until the equipped event arrives with a SkillBookDto. That book
 * is stored and drawn from its config entry. The up-star and unequip handlers act on the stored
 * book, so they depend on that event having fired first.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QPetSkillBookEquippedUIController : QBaseController
    {
        Transform m_BtnUpStar;

        UISprite m_Icon;
        UISprite m_IconBorder;
        UILabel m_Name;
        UILabel m_Desc;
        UILabel m_Level;
        UIProgressBar m_ProgressBar;

        QPetData data;
        /// <summary>
        /// Stays null until SkillbookEquipped_Handler stores the event payload; UpdateContent and
        /// both action buttons read it.
        /// </summary>
        SkillBookDto EquippedSkillBook = null;

        protected override void PreInit()
        {
            this.data = QPetData.Instance;
            InitUI();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_SKILLBOOL_EQUIPPED, SkillbookEquipped_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_SKILLBOOL_EQUIPPED, SkillbookEquipped_Handler);
        }

        void InitUI()
        {
            // Every child is found by path under Root/Panel, so renaming a node in the prefab
            // makes Find return null and the following GetComponent call throw.
            Transform root = transform.Find("Root/Panel");

            Transform closebutton = root.Find("BtnClose");

            UIEventListener.Get(closebutton.gameObject).onClick = OnClick_BtnClose;

            m_BtnUpStar = root.Find("BtnLeft");

            UIEventListener.Get(m_BtnUpStar.gameObject).onClick = OnClick_BtnUpStar;

            Transform BtnUnequip = root.Find("BtnRight");

            UIEventListener.Get(BtnUnequip.gameObject).onClick = OnClick_BtnUnequip;

            Transform itemroot = root.Find("Item");

            m_Name = itemroot.Find("Name").GetComponent<UILabel>();
            m_Icon = itemroot.Find("Icon").GetComponent<UISprite>();
            m_IconBorder = itemroot.Find("Icon/Border").GetComponent<UISprite>();
            m_Desc = itemroot.Find("Desc").GetComponent<UILabel>();
            m_Level = itemroot.Find("Level/Label").GetComponent<UILabel>();
            m_ProgressBar = itemroot.Find("Percent").GetComponent<UIProgressBar>();

            UILabel lbUpStar = m_BtnUpStar.Find("Label").GetComponent<UILabel>();
            lbUpStar.text = QLanguage.GetLangWithSpace("Btn_UpStar", 1);

            UILabel lbUnequip = BtnUnequip.Find("Label").GetComponent<UILabel>();
            lbUnequip.text = QLanguage.GetLangWithSpace("Common_Unequip", 1);
        }

        private void SkillbookEquipped_Handler(object param)
        {
            // The cast expects the event payload to be a SkillBookDto; any other type throws
            // InvalidCastException before the display is touched.
            this.EquippedSkillBook = (SkillBookDto)param;
            UpdateContent();
        }

        void UpdateContent()
        {                     
             SkillBookCfg userskillbook = CfgManager.GetConfigById<SkillBookCfg>(EquippedSkillBook.config_id, false);
             
             m_Name.text = QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, userskillbook.Id);
             m_Desc.text = QPetData.Instance.GetSkillBookStarTips(EquippedSkillBook.star, userskillbook);

             QCommon.SetIconSprite(m_Icon, (int)userskillbook.Icon, "atlas_skillbook_icon");
             QCommon.SetBorderSprite(m_IconBorder, userskillbook.Quality, "atlas_skillbook_icon");

             // The level text is the localized prefix followed by the raw star count, so a star of
             // 3 shows the prefix with 3 appended.
             m_Level.text = QLanguage.GetLangCustom("Common_Level_Backup") + EquippedSkillBook.star;

             m_ProgressBar.value = QPetData.Instance.GetSkillBookStatUpProgress(EquippedSkillBook);


             // Once the star reaches the config's MaxLevel, for example star 5 with MaxLevel 5,
             // the up-star button is disabled; this method never sets isEnabled back to true.
             if (EquippedSkillBook.star >= userskillbook.MaxLevel)
             {
                 m_BtnUpStar.GetComponent<UIImageButton>().isEnabled = false;
             }
        }



        void OnClick_BtnUpStar(GameObject obj)
        {
            // SelectedSkillBook is set before the up-star UI is created so that screen can read
            // which book to upgrade.
            data.SelectedSkillBook = EquippedSkillBook;
            QUIManager.Instance.CreateUI("UI_PetSkillBookUpStar");
            QUIManager.Instance.RemoveUIByName("UI_PetSkillBookEquipped");
        }

        void OnClick_BtnUnequip(GameObject obj)
        {
            QSoundManager.Instance.PlaySfx((int)QSound.UI_dianji_01, 1f, false, true);

            // The pet id comes from the pet currently selected in the shared data, and the book id
            // comes from the stored book.
            data.RequestUnequipSkillBook(data.SelectedPet.petDto.pet_id, EquippedSkillBook.id);
            QUIManager.Instance.RemoveUIByName("UI_PetSkillBookEquipped");
        }

        void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_PetSkillBookEquipped");
        }
    }
}
