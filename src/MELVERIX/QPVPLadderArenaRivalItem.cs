/*
 * Draws one row of the ladder arena list in one of two modes: a rival entry with rank, credits and
 * guild (ShowRivalData), or a past battle entry with a result and time text (ShowLogData). Init
 * caches every label and sprite once, guarded by the inited flag. It can be triggered from PreInit
 * or from either Show method, whichever runs first. Both modes set playerID and the portrait and
 * switch the same labels on or off, so a pooled row can move between modes without leftover
 * visibility. The button click hands this row to onButtonClicked, and the remaining public methods
 * only change the button's clickability, its visibility or the row's drag scroll view.
 */
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QPVPLadderArenaRivalItem : QBaseController
    {
        /// <summary>
        /// Ranks 0 to 3 have their own icon and background sprite. Any higher rank falls back to
        /// index 0 of the icon and background arrays.
        /// </summary>
        private const int SpRank_Num = 4;
        private const int SpBG_Num = 5;

        private GameObject m_btn;
        private UILabel m_labelBtn;
        private UILabel m_labelLv;
        private UILabel m_labelName;
        private UILabel m_labelGuildName;
        private UILabel m_labelInfo;
        private UILabel m_labelRank;
        private UILabel m_labelRankValue;
        private UILabel m_labelCredit;
        private UILabel m_labelCreditValue;
        private UISprite m_rankIcon;
        private UISprite m_portraitIcon;
        private UISprite m_spriteBG;

        public int playerID;

        // Callback Def
        public delegate void OnButtonClickedCall(QPVPLadderArenaRivalItem Item);
        public OnButtonClickedCall onButtonClicked = null;

        #region override methods
        /// <summary>
        /// Init is reached from PreInit and from both Show methods, so this flag stops the child
        /// lookups and click binding from being repeated.
        /// </summary>
        private bool inited = false;
        protected override void PreInit()
        {
            if (!inited)
            {
                Init();
            }
        }

        private void Init()
        {
            Transform tr = this.transform;
            m_btn = tr.Find("Button_Challenge").gameObject;
            m_labelBtn = m_btn.transform.Find("Label").GetComponent<UILabel>();
            m_labelLv = tr.Find("Label_LV").GetComponent<UILabel>();
            m_labelName = tr.Find("Label_Name").GetComponent<UILabel>();
            m_labelGuildName = tr.Find("Label_GuildName").GetComponent<UILabel>();
            m_labelRank = tr.Find("Label_Rank").GetComponent<UILabel>();
            m_labelCredit = tr.Find("Label_Credit").GetComponent<UILabel>();
            m_labelRankValue = tr.Find("Label_Rank_Value").GetComponent<UILabel>();
            m_labelCreditValue = tr.Find("Label_Credit_Value").GetComponent<UILabel>();

            // The rank caption is the localized word plus a symbol. These captions are set once
            // here and are not rewritten by the Show methods.
            m_labelRank.text = QLanguage.GetLangCustom("Rank") + QLanguage.GetLangCustom("Common_Symbol");
            m_labelCredit.text = QLanguage.GetLangCustom("PVP_UI_Ladder_Credit");
            m_labelCredit = tr.Find("Label_Credit").GetComponent<UILabel>();

            m_labelInfo = tr.Find("Label_Info").GetComponent<UILabel>();

            m_portraitIcon = tr.Find("Sprite_PortraitIcon").GetComponent<UISprite>();
            m_rankIcon = tr.Find("Sprite_Rank").GetComponent<UISprite>();
            m_spriteBG = tr.Find("Sprite_BG").GetComponent<UISprite>();

            UIEventListener.Get(m_btn).onClick = this.OnClick_Btn;
            inited = true;
        }

        protected override void DoDestroy()
        {
        }

        private void OnClick_Btn(GameObject obj)
        {
            if (onButtonClicked != null)
            {
                onButtonClicked(this);
            }
        }

        #endregion

        public void ShowRivalData(LadderRivalDto dt)
        {
            // A null dto leaves the row exactly as it was.
            if (dt != null)
            {
                if (!inited)
                {
                    Init();
                }
                this.playerID = dt.id;

                m_labelInfo.gameObject.SetActive(false);
                m_rankIcon.gameObject.SetActive(true);

                _ShowPortrait(dt.profession, dt.clothes_id);

                string[] sprNames = new string[SpRank_Num] { "ladder_UI_410", "ladder_UI_407", "ladder_UI_408", "ladder_UI_409" };
                // Example: rank 2 uses sprNames[2], while rank 7 is outside the special range and
                // uses sprNames[0].
                m_rankIcon.spriteName = dt.rank < SpRank_Num ? sprNames[dt.rank] : sprNames[0];
                m_labelLv.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + dt.level;
                m_labelName.text = dt.name;

                // A guild name is wrapped in localized brackets and tinted a fixed blue. An empty
                // or null name clears the label.
                m_labelGuildName.text = string.IsNullOrEmpty(dt.guild_name) ? string.Empty : QCommon.GetColorString(QLanguage.GetLangCustom("Square_Brackets_Left") + dt.guild_name + QLanguage.GetLangCustom("Square_Brackets_Right"), new Color(0.3960784f, 0.6235294f, 0.9960784f));

                m_labelCreditValue.text = dt.credits.ToString();

                m_labelBtn.text = QLanguage.GetLangCustom("PVP_UI_Ladder_Rival_Item_Button");

                string[] sprBGs = new string[SpBG_Num] { "ladder_UI_405", "ladder_UI_403", "ladder_UI_402", "ladder_UI_401", "ladder_UI_404" };
                // Special ranks convey their position through the icon and a per-rank background,
                // so the rank text is hidden. For other ranks the number is shown. The background
                // is the last entry (index 4) when the row is the local player and the first
                // otherwise.
                if (dt.rank < SpRank_Num)
                {
                    m_spriteBG.spriteName = sprBGs[dt.rank];
                    m_labelRank.gameObject.SetActive(false);
                    m_labelRankValue.gameObject.SetActive(false);
                }
                else
                {
                    m_labelRank.gameObject.SetActive(true);
                    m_labelRankValue.gameObject.SetActive(true);
                    m_spriteBG.spriteName = QYPlayerInfoData.Instance.IsSelf(dt.id) ? sprBGs[SpBG_Num - 1] : sprBGs[0];
                }

                m_labelCredit.gameObject.SetActive(true);
                m_labelCreditValue.gameObject.SetActive(true);

                m_labelRankValue.text = dt.rank.ToString();
                m_labelCreditValue.text = dt.credits.ToString();
            }
        }

        public void ShowLogData(PkLogDto dt)
        {
            if (dt != null)
            {
                if (!inited)
                {
                    Init();
                }
                this.playerID = dt.id;

                // Log mode swaps the rank and credit labels and the rank icon for the single info
                // label.
                m_labelInfo.gameObject.SetActive(true);
                m_labelRank.gameObject.SetActive(false);
                m_labelCredit.gameObject.SetActive(false);
                m_labelRankValue.gameObject.SetActive(false);
                m_labelCreditValue.gameObject.SetActive(false);
                m_rankIcon.gameObject.SetActive(false);
                _ShowPortrait(dt.profession, dt.clothes_id);
                m_labelLv.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + dt.level;
                m_labelName.text = dt.name;
                m_labelGuildName.text = string.Empty;

                // One of two localized templates is chosen from dt.won, and its %1 placeholder is
                // replaced with the opponent's name.
                string infoTxt = !dt.won ? QLanguage.GetLangCustom("PVP_UI_Ladder_Info_Item_Txt_Win") : QLanguage.GetLangCustom("PVP_UI_Ladder_Info_Item_Txt_Lose");
                infoTxt = infoTxt.Replace("%1", dt.name);
                // The timestamp is turned into a DateTime, and its parts fill %1 to %4 as month,
                // day, hour and minute. Example: 5 March 14:07 becomes 3, 5, 14 and 7, with no
                // zero padding, because plain int ToString is used.
                System.DateTime date = QCommon.GetDateTimeByTimeStamp(dt.time_stamp);
                string dateTimeTxt = QLanguage.GetLangCustom("PVP_UI_Ladder_Info_Item_Txt_DT");
                dateTimeTxt = dateTimeTxt.Replace("%1", date.Month.ToString());
                dateTimeTxt = dateTimeTxt.Replace("%2", date.Day.ToString());
                dateTimeTxt = dateTimeTxt.Replace("%3", date.Hour.ToString());
                dateTimeTxt = dateTimeTxt.Replace("%4", date.Minute.ToString());
                m_labelInfo.text = infoTxt + dateTimeTxt;

                m_labelBtn.text = QLanguage.GetLangCustom("PVP_UI_Ladder_Info_Item_Button");
                m_spriteBG.spriteName = "ladder_UI_405";
            }
        }

        private void _ShowPortrait(int profession, int clothesID)
        {
            // The atlas is assigned on every call. If the profession config is missing, the sprite
            // name keeps its previous value from an earlier row.
            m_portraitIcon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
            ProfessionCfg _cfg = CfgManager.GetConfigById<ProfessionCfg>(profession);
            if (_cfg != null)
            {
                m_portraitIcon.spriteName = _cfg.GetIconByEquip(clothesID).ToString();
            }
        }

        public void SetScrollViewParent(UIScrollView sv)
        {
            // Links the row's drag component to the list's scroll view so that dragging a row
            // scrolls the list. The row must carry a UIDragScrollView.
            UIDragScrollView dsv = this.GetComponent<UIDragScrollView>();
            dsv.scrollView = sv;
        }

        public void EnableButton()
        {
            // Does nothing when the button object has no UIImageButton.
            UIImageButton btn = m_btn.GetComponent<UIImageButton>();
            if (btn) btn.isEnabled = true;
        }

        public void DisableButton()
        {
            UIImageButton btn = m_btn.GetComponent<UIImageButton>();
            if (btn) btn.isEnabled = false;
        }

        public void HideButton()
        {
            // Hides the whole button object, while EnableButton and DisableButton keep it visible
            // and only change whether it responds.
            m_btn.SetActive(false);
        }

        public void ShowButton()
        {
            m_btn.SetActive(true);
        }
    }
}
