/*
 * Runs the role select and create screen. It finds and wires the widgets, then maps the control
 * step of the shared QChangeProfileLogic onto one of four UI states, and each state shows or hides
 * a fixed set of panels. PreInit builds the UI and resets the logic's selection, RegisterEvent
 * hooks the radio-group callbacks and the event-center handlers, and PostInit schedules the first
 * role-list pass. Clicks change the logic's selection or step, send scene events, or issue
 * requests through QLoginData. Replies come back as events that rebuild the list, advance the step
 * and clear the isUIReady lock that most handlers check first. Update runs the wait mask, the
 * deletion countdown and the skill long-press.
 */
using UnityEngine;
using MELVERIX;

namespace MELVERIX
{
    /// <summary>
    /// Controller of UI_ChangeProfile
    /// </summary>
	public class QChangeProfileUIController : QBaseController
	{
        /// <summary>
        /// UI states that UpdateUIContents picks from the logic's control step. Each has its own
        /// panel layout in TransitState.
        /// </summary>
        private enum QUI_STATE
        {
            NoValue, Empty, Select, Create, Detail
        }


        GameObject m_createRoleGroup;
        GameObject m_btn_next;
        Transform m_nameGroup;
        UIInput m_nameGroup_input;
        GameObject createRoleButton;
        UISprite m_nameGroup_Icon;

        GameObject m_DescDetailGroup;
        GameObject m_DescGroup;
        UILabel m_DescTxt;
        UILabel m_DescDetailTxt;

        //----- for rotate button
        float RotateButtonSpeed = 20f;

        GameObject m_selectRoleGroup;
        UIGrid m_roleGrid;
        GameObject m_roleItem;
        GameObject m_deleteCDLabel;
        GameObject m_enterGameLabel;
        UILabel m_deleteLabel;
        UILabel m_deleteCDLabelTxt;

        GameObject m_btn_start;
        GameObject m_btn_del;

        //----- for fold/unfold text color of the INPUT object
        Color _inputHintColor = new Color(0.690f, 0.620f, 0.540f);

        //----- the control button on the top-left bar
        GameObject m_btn_back; UILabel btnBackLabel;

        //----- version text
        UILabel Version;
        private Transform tips;

        /// <summary>
        /// Seconds left on the selected role's pending deletion. OnSelectedRoleUpdateUI sets it,
        /// and Update counts it down only while m_showDeleteCD is set.
        /// </summary>
        float m_deleteRoleTmpCD = 0f;
        /// <summary>
        /// True while the selected role is pending deletion. It makes Update run the countdown, and
        /// it stops OnEnterGameClicked from starting the game.
        /// </summary>
        bool m_showDeleteCD = false;

        GameObject m_animGroup;
        GameObject m_rotateBtnGroup;

        //------ the width of the bar
        UISprite[] m_bars = new UISprite[4];
        /// <summary>
        /// Widgets of one core-skill slot. InitUI fills them from the DescTip children Skill0 and
        /// Skill1, and ShowCoreSkillInfo updates them for the chosen profession.
        /// </summary>
        struct SkillStruct
        {
            public Transform SkillTransform;
            public UISprite Icon;
            public UILabel SkillName;
        }
        /// <summary>
        /// Two slots. ShowCoreSkillInfo fills no more slots than this array holds, even when
        /// SkillDesc lists more IDs.
        /// </summary>
        SkillStruct[] SkillInfo = new SkillStruct[2];

        /// <summary>
        /// Mask shown whenever the logic reports that the game cannot be entered yet. InitUI sets
        /// it first, and Update keeps it in step afterwards.
        /// </summary>
        Transform m_ImgPleaseWait;

        QLoginData _data;
        QChangeProfileLogic _logic;

        /// <summary>
        /// Time until the countdown label is next redrawn. Update lowers it by frame time and
        /// rewrites the label once it drops below zero, so the label changes about once a second.
        /// </summary>
        float _updateCDIntval = 1f;

        /// <summary>
        /// Config ID of the profession sound that played last, kept so that closeLastSound can stop
        /// it before a new one starts. While it is 0, its initial value, nothing is stopped.
        /// </summary>
        int mLastSelect = 0;

        /// <summary>
        /// Seconds a skill slot must stay pressed before Update opens the skill tips.
        /// </summary>
        float TimeInterval = 0.3f;
        public QChangeProfileUIController()
        {

        }

        #region ui control

        //------ group object for controlling RadioButtons
        QYButtonGroup m_groupProfession = new QYButtonGroup();
        QYButtonGroup m_groupSex = new QYButtonGroup();
        /// <summary>
        /// ShowPlayerRoleList rebuilds this group with one button per role. Each button's value
        /// equals that role's index in the role list, so selectedRoleIndex and the button value
        /// agree.
        /// </summary>
        QYButtonGroup m_groupSelect = new QYButtonGroup();

        /// <summary>
        /// Starts at NoValue, the enum's first member and so its default. The first TransitState
        /// call, from PreInit, therefore always sees a change and applies the Empty layout.
        /// </summary>
        QUI_STATE uiState;
        bool IsInState(QUI_STATE uis)
        {
            return (uiState == uis);
        }
        /// <summary>
        /// Each TransitState call sets this to whether the state really changed. UpdateUIContents
        /// reads it to fill in contents on first entry into a state and clears it at the end.
        /// </summary>
        bool _stateChanged = false;
        /// <summary>
        /// Shows or hides every panel for the new state and records that state. A call with the
        /// current state does nothing except clear _stateChanged. NoValue has no case, so moving to
        /// it only records it.
        /// </summary>
        void TransitState(QUI_STATE newState)
        {
            _stateChanged = !IsInState(newState);
            if (_stateChanged)
            {
                switch (newState)
                {
                    case QUI_STATE.Empty:
                        m_createRoleGroup.SetActive(false);
                        m_btn_next.SetActive(false);
                        m_nameGroup.gameObject.SetActive(false);
                        m_animGroup.SetActive(false);

                        m_selectRoleGroup.SetActive(false);
                        m_btn_del.SetActive(false);
                        m_btn_start.SetActive(false);
                        m_rotateBtnGroup.SetActive(false);
                        m_DescGroup.SetActive(false);
                        m_DescDetailGroup.SetActive(false);

                        break;
                    case QUI_STATE.Create:
                        m_createRoleGroup.SetActive(true);
                        m_btn_next.SetActive(false);
                        m_nameGroup.gameObject.SetActive(true);
                        m_animGroup.SetActive(false);

                        m_selectRoleGroup.SetActive(false);
                        m_btn_del.SetActive(false);
                        m_btn_start.SetActive(false);
                        m_rotateBtnGroup.SetActive(true);
                        m_DescGroup.SetActive(true);
                        m_DescDetailGroup.SetActive(false);

                        break;
                    case QUI_STATE.Detail:
                        m_createRoleGroup.SetActive(false);
                        m_btn_next.SetActive(false);
                        m_nameGroup.gameObject.SetActive(true);
                        m_animGroup.SetActive(true);

                        m_selectRoleGroup.SetActive(false);
                        m_btn_del.SetActive(false);
                        m_btn_start.SetActive(false);
                        m_rotateBtnGroup.SetActive(false);
                        m_DescGroup.SetActive(false);
                        m_DescDetailGroup.SetActive(true);

                        break;
                    case QUI_STATE.Select:
                        m_createRoleGroup.SetActive(false);
                        m_btn_next.SetActive(false);
                        m_nameGroup.gameObject.SetActive(false);
                        m_animGroup.SetActive(false);

                        m_selectRoleGroup.SetActive(true);
                        m_btn_del.SetActive(true);
                        m_btn_start.SetActive(true);
                        m_rotateBtnGroup.SetActive(true);
                        m_DescGroup.SetActive(false);
                        m_DescDetailGroup.SetActive(false);

                        break;
                }

                uiState = newState;
            }
        }
        /// <summary>
        /// Picks the UI state from the logic's step, then refreshes that state's contents. forced
        /// makes the Create and Select cases redo work they otherwise do only on first entry. Any
        /// step that none of the three checks reports leads to Empty, which hides all panels.
        /// </summary>
        void UpdateUIContents(bool forced)
        {
            //------ 2st step : determine NEXT ui state
            if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.Create))
            {
                TransitState(QUI_STATE.Create);
            }
            else if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.Select))
            {
                TransitState(QUI_STATE.Select);
            }
            else if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateDetail))
            {
                TransitState(QUI_STATE.Detail);
            }
            else
            {
                TransitState(QUI_STATE.Empty);
            }

            //------ 3rd step : UI contents logic by CURRENT ui state
            switch (uiState)
            {
                case QUI_STATE.Create:
                    if (_stateChanged || forced)
                    {
                        // Pushes the logic's chosen profession and sex into the two radio groups,
                        // so the buttons match the logic when Create is entered or forced.
                        m_groupProfession.SetSelectionWithValue(_logic.selectedProfessionType, false);
                        m_groupSex.SetSelectionWithValue(_logic.selectedSexType, false);
                    }
                    ShowProfessionDesc();
                    break;
                case QUI_STATE.Select:
                    // The list is rebuilt only on entry, when forced, or when a handler has
                    // flagged a new role list. The delete or recover widgets of the selected role
                    // are refreshed on every call.
                    if (_stateChanged || forced || _newRoleList)
                    {
                        _newRoleList = false;
                        ShowPlayerRoleList(_data.RoleList);
                    }
                    OnSelectedRoleUpdateUI();
                    break;
                case QUI_STATE.Detail:
                    ShowProfessionDesc();
                    break;
                default:
                    break;
            }
            _stateChanged = false;
        }

        /// <summary>
        /// Finds every widget under Root/Panel, sets localized texts, clones the profession buttons
        /// and registers the click handlers. It reads _logic.CanEnterGame near the end, so _logic
        /// must be assigned first, which PreInit does.
        /// </summary>
        void InitUI()
        {
            Transform roleTr;

            Transform widgetRoot = base.transform.Find("Root/Panel");

            //------ CREATE ROLE GROUP
            roleTr = widgetRoot.Find("Anchor_L/CreateRole_ButtonBox");
            m_createRoleGroup = roleTr.gameObject;
            ((UILabel)roleTr.Find("BG/Label").GetComponent<UILabel>()).text = QLanguage.GetLangCustom("ChangeProfile_UI_CreateRole_Title");

            // The template is active while it is cloned, so each copy starts active. Afterwards
            // the template is hidden, so only the copies show in the grid.
            var itemOriginal = roleTr.Find("CreateRoleItem").gameObject;
            itemOriginal.SetActive(true);
            Transform roleGrid = roleTr.Find("Grid");

            // Makes one button per profession type. The type number is both the group value and
            // the name suffix, so type 3 becomes Item_3.
            for (int i = 0; i < QChangeProfileLogic.NUM_OF_PROFESSION_TYPE; i++)
            {
                var obj = (GameObject)GameObject.Instantiate(itemOriginal);
                var objTr = obj.transform;

                objTr.parent = roleGrid;
                objTr.LocalNormalize();
                int prof = QChangeProfileLogic.GetProfessionType(i);
                objTr.name = "Item_" + prof;

                objTr.Find("Label").GetComponent<UILabel>().text = QLanguage.GetProfessionUITitle(prof);
                objTr.Find("Icon").GetComponent<UISprite>().spriteName = QCommon.GetProfessionIconName(prof);

                m_groupProfession.AddButton(obj, prof);
            }
            itemOriginal.SetActive(false);

            roleGrid.GetComponent<UIGrid>().repositionNow = true;

            roleTr = widgetRoot.Find("Anchor_L/CreateRole_ButtonBox/SexGroup");
            // Sex index 0 goes to the male button and index 1 to the female button. The values
            // stored are whatever GetSexType returns for those indices.
            m_groupSex.AddButton(roleTr.Find("Image_Button_Male").gameObject, QChangeProfileLogic.GetSexType(0));
            m_groupSex.AddButton(roleTr.Find("Image_Button_Female").gameObject, QChangeProfileLogic.GetSexType(1));

           
            //------ SELECT ROLE GROUP
            roleTr = widgetRoot.Find("Anchor_L/SelectRole_ButtonBox");
            m_selectRoleGroup = roleTr.gameObject;
            ((UILabel)roleTr.Find("Sprite_BG/Label").GetComponent<UILabel>()).text = QLanguage.GetLangCustom("ChangeProfile_UI_SelectRole_Title");

            createRoleButton = roleTr.FindChild("SelectRole_New_Button").gameObject;
            ((UILabel)roleTr.Find("SelectRole_New_Button/Label").GetComponent<UILabel>()).text = QLanguage.GetLangCustom("ChangeProfile_UI_CreateRole_Title");

            // Hidden template for role rows. ShowPlayerRoleList clones it and activates each copy.
            m_roleItem = roleTr.Find("SelectRoleItem").gameObject;
            m_roleItem.SetActive(false);

            m_roleGrid = roleTr.Find("List/Grid").GetComponent<UIGrid>();


            //------ TOP-LEFT BUTTONS
            roleTr = widgetRoot.Find("Anchor_TR");
            m_btn_back = roleTr.Find("Image_Button_Back").gameObject;
            // The back button and its label start hidden. The timer registered further down shows
            // both after one second.
            m_btn_back.SetActive(false);
            btnBackLabel = roleTr.Find("Label").GetComponent<UILabel>();
            btnBackLabel.gameObject.SetActive(false);
            

            roleTr = widgetRoot.Find("Anchor_B");
            // Shows the sex-change tip once per flag: the manager flag is cleared here, and a
            // 6-second timer calls SexChangeTipsHandler to hide the tip. tips stays null when the
            // flag is off, and in that case no timer is set.
            if (QGameManager.Instance.isShowChangeSexTips)
            {
                tips = roleTr.Find("TransSexTips");
                tips.gameObject.SetActive(true);
                QGameManager.Instance.isShowChangeSexTips = false;
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_CHANGE_SEX_TIPS, SexChangeTipsHandler, null, 6f, 1);
            }

            m_ImgPleaseWait = widgetRoot.Find("WaitingMask");

            //------ ENTER DETAIL BUTTON
            m_btn_next = roleTr.Find("Image_Button_Next").gameObject;
            ((UILabel)roleTr.Find("Image_Button_Next/Label").GetComponent<UILabel>()).text = QLanguage.GetLangCustom("Login_UI_Next_Btn");


            //------ ROTATE BUTTON LEFT/RIGHT
            m_rotateBtnGroup = roleTr.Find("RotateBtnGroup").gameObject;
            GameObject rotateBtnL = m_rotateBtnGroup.transform.Find("Button_L").gameObject;
            GameObject rotateBtnR = m_rotateBtnGroup.transform.Find("Button_R").gameObject;


            //------ NAME INPUT GROUP
            m_nameGroup = roleTr.Find("NameGroup");
            GameObject m_nameGroup_random = m_nameGroup.Find("Image_Button_Random").gameObject;
            GameObject m_nameGroup_ok = m_nameGroup.Find("Image_Button_OK").gameObject;
            m_nameGroup.Find("Image_Button_OK/Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Common_OK");
            m_nameGroup_Icon = ((UISprite)m_nameGroup.Find("Icon").GetComponent<UISprite>());
            

             //------ ENTER GAME BUTTON
            m_btn_start = roleTr.Find("Image_Button_GameStart").gameObject;
            ((UILabel)roleTr.Find("Image_Button_GameStart/Label").GetComponent<UILabel>()).text = QLanguage.GetLangCustom("Login_UI_EnterGame_Btn");

            // The start button holds two labels, the deletion countdown and the normal enter-game
            // text. OnSelectedRoleUpdateUI shows exactly one of them.
            m_deleteCDLabel = m_btn_start.transform.Find("Label_deleteCD").gameObject;
            m_deleteCDLabelTxt = m_deleteCDLabel.GetComponent<UILabel>();

            m_enterGameLabel = m_btn_start.transform.Find("Label").gameObject;


            //------ ROLE NAME INPUT
            roleTr = m_nameGroup.transform;
            m_nameGroup_input = ((UIInput)roleTr.Find("Input").GetComponent<UIInput>());
            // Hint text and color that the input shows while it is empty.
            m_nameGroup_input.defaultText = QLanguage.GetLangCustom("ChangeProfile_UI_InputName_Hint");
            m_nameGroup_input.defaultColor = _inputHintColor;

            //-----ROLE DESC
            roleTr = widgetRoot.Find("Anchor_R");
            roleTr = roleTr.Find("DescTipDetail");
            m_DescDetailGroup = roleTr.gameObject;
            m_DescDetailTxt =roleTr.Find("Desc_Txt").GetComponent<UILabel>();
         
            m_animGroup = roleTr.Find("Anim_Btn_Group").gameObject;
            GameObject m_playAnim1Btn = roleTr.Find("Anim_Btn_Group/Btn_Anim_1").gameObject;
            GameObject m_playAnim2Btn = roleTr.Find("Anim_Btn_Group/Btn_Anim_2").gameObject;
            GameObject m_playAnim3Btn = roleTr.Find("Anim_Btn_Group/Btn_Anim_3").gameObject;

            roleTr = widgetRoot.Find("Anchor_R");
            roleTr = roleTr.Find("DescTip");
            m_DescGroup = roleTr.gameObject;
            m_DescTxt = roleTr.Find("Desc_Txt").GetComponent<UILabel>();

            roleTr.Find("Desc_Label_Att").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Attack");   
            roleTr.Find("Desc_Label_Def").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Defence");
            roleTr.Find("Desc_Label_Lif").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Burst");
            roleTr.Find("Desc_Label_Spd").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Support");

            // Fills up to two skill slots. A missing SkillN child leaves that slot as a default
            // struct whose widget references are null.
            for (int i = 0; i < 2; i++)
            {
                Transform t = roleTr.Find("Skill" + i);
                SkillStruct info;
                info = new SkillStruct();

                if ( t!= null && i < SkillInfo.Length)
                {
                    UISprite icon = t.Find("Icon").GetComponent<UISprite>();
                    info.Icon = icon;

                    UILabel name = t.Find("SkillName").GetComponent<UILabel>();
                    info.SkillName = name;

                    info.SkillTransform = t;
                    SkillInfo[i] = info;
                    // A click sends the skill event through OnClickSkill. A press starts the
                    // long-press timing that Update turns into skill tips.
                    UIEventListener.Get(t.gameObject).onClick = OnClickSkill;
                    UIEventListener.Get(t.gameObject).onPress = OnPressSkill;
                }
                
            }
            
            UILabel DescSkillInfo = roleTr.Find("SkillDesc").GetComponent<UILabel>();
            if (DescSkillInfo != null)
            {
                DescSkillInfo.text = QLanguage.GetLangCustom("Select_Core_Skills");
            }


            // The bar order Att, Def, Lif, Spd matches the order of the first four ';' entries of
            // AbilityDesc that ShowProfessionDesc reads.
            m_bars[0] = roleTr.Find("Bar_Att").GetComponent<UISprite>();
            m_bars[1] = roleTr.Find("Bar_Def").GetComponent<UISprite>();
            m_bars[2] = roleTr.Find("Bar_Lif").GetComponent<UISprite>(); 
            m_bars[3] = roleTr.Find("Bar_Spd").GetComponent<UISprite>();

            //------ BOTTOM-LEFT GAME BUTTONS
            roleTr = widgetRoot.Find("Anchor_BL");

            m_btn_del = roleTr.Find("Image_Button_Delete").gameObject;
            m_deleteLabel = m_btn_del.transform.Find("Label").GetComponent<UILabel>();

            //------ BOTTOM-RIGHT VERSION
            roleTr = widgetRoot.Find("Anchor_BR");
            Version = roleTr.Find("Version").GetComponent<UILabel>();

            //------ register callbacks
            UIEventListener.Get(m_btn_back).onClick = GoBack;
            UIEventListener.Get(m_btn_next).onClick = OnGoToDetailClicked;
            UIEventListener.Get(m_nameGroup_random).onClick = OnGetRandomNameClicked;
            UIEventListener.Get(m_nameGroup_ok).onClick = OnConfirmCreateRoleClicked;
            UIEventListener.Get(createRoleButton).onClick = OnCreateRoleClicked;
            UIEventListener.Get(m_btn_start).onClick = OnEnterGameClicked;
            UIEventListener.Get(m_btn_del).onClick = OnDeleteRecoverRoleClicked;
            UIEventListener.Get(m_playAnim1Btn).onClick = OnPlayAnim1Clicked;
            UIEventListener.Get(m_playAnim2Btn).onClick = OnPlayAnim2Clicked;
            UIEventListener.Get(m_playAnim3Btn).onClick = OnPlayAnim3Clicked;
            UIEventListener.Get(rotateBtnL).onPress = OnRotatePlayerLeftPressed;
            UIEventListener.Get(rotateBtnR).onPress = OnRotatePlayerRightPressed;

            // After one second, activates the back button and the Label beside it under Anchor_TR,
            // which is btnBackLabel. The null check skips the work if the button is already gone.
            QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (o) => 
            {
                GameObject e = (GameObject)o;
                if (e != null)
                {
                    e.SetActive(true);
                    e.transform.parent.Find("Label").gameObject.SetActive(true);
                }
            }, m_btn_back, 1f);

            // The start button and the wait mask begin in opposite states, both taken from
            // CanEnterGame.
            m_btn_start.SetActive(_logic.CanEnterGame);
            m_ImgPleaseWait.gameObject.SetActive(!_logic.CanEnterGame);

            UILabel waitLabel = m_ImgPleaseWait.Find("Label").GetComponent<UILabel>();
            waitLabel.text = QLanguage.GetLangCustom("Login_Wait");

            UILabel playAnimLabel = m_animGroup.transform.Find("Label").GetComponent<UILabel>();
            playAnimLabel.text = QLanguage.GetLangCustom("Login_FunnyAction");

            btnBackLabel.text = QLanguage.GetLangWithSpace("Common_Return");
        }

        #endregion

        #region Role Profession Info (Desc, Ability, Avartar Texture Etc.)

        //------ USED in UpdateUIContents
        void ShowProfessionDesc()
        {
            // Looks up the config of the selected profession and fills the panel for the current
            // state. If no config is found, nothing changes.
            ProfessionCfg rcfg = CfgManager.GetConfigById<ProfessionCfg>(_logic.GetSelectedProfessionID());
            if (rcfg != null)
            {
                if (IsInState(QUI_STATE.Detail))
                {
                    m_DescGroup.SetActive(false);
                    m_DescDetailGroup.SetActive(true);
                    m_DescDetailTxt.text = QLanguage.GetLang(LangConfig.PROFESSION_CHARDESC, rcfg.Id);
                    m_nameGroup_Icon.spriteName = QCommon.GetProfessionIconName(_logic.selectedProfessionType);
                }
                else if (IsInState(QUI_STATE.Create))
                {
                    m_DescGroup.SetActive(true);
                    m_DescDetailGroup.SetActive(false);
                    m_DescTxt.text = QLanguage.GetLang(LangConfig.PROFESSION_BGDESC, rcfg.Id);

                    // For example, an AbilityDesc of "7;5;3;9" fills the four bars to 0.7, 0.5,
                    // 0.3 and 0.9. With fewer than four entries the bars keep their old values,
                    // and entries past the fourth are ignored.
                    string[] bars = rcfg.AbilityDesc.Split(';');
                    if (bars.Length >= 4)
                    {
                        int barWidth;
                        for (int i = 0; i < 4; i++)
                        {
                            // An entry that does not parse leaves barWidth at 0, so its bar is
                            // drawn empty.
                            int.TryParse(bars[i], out barWidth);
                            m_bars[i].fillAmount = barWidth / 10f;
                        }
                    }

                }
                else
                {
                    m_DescGroup.SetActive(false);
                    m_DescDetailGroup.SetActive(false);
                }
            }
        }
        #endregion

        bool _newRoleList = false;
        
        
        #region Extra UI Event handlers

        /// <summary>
        /// Rebuilds the role rows from scratch. Each row gets its name, level and profession icon,
        /// plus a deleting label when deletion is pending. The previous selection index is then
        /// restored.
        /// </summary>
        void ShowPlayerRoleList(System.Collections.Generic.List<ProtoBuf.PlayerInfo> roleList)
        {
            ClearRoleList();

            Transform tfParent = m_roleGrid.transform;
            foreach (var r in roleList)
            {
                var go = (GameObject)GameObject.Instantiate(m_roleItem);
                var goTr = go.transform;
                goTr.parent = tfParent;
                goTr.LocalNormalize();
                go.SetActive(true);

                var nameL = goTr.Find("Label_Name").GetComponent<UILabel>();
                var lvL = goTr.Find("Label_LV").GetComponent<UILabel>();
                var delL = goTr.Find("Label_Deleting").GetComponent<UILabel>();
                if (r.delete_time_left > 0)
                {
                    delL.text = QLanguage.GetLangCustom("SelectRole_Deleting_Role");
                    delL.gameObject.SetActive(true);
                }
                else
                {
                    delL.gameObject.SetActive(false);
                }
                nameL.text = r.name;
                lvL.text = QLanguage.GetLangCustom("Common_Level_Backup") + r.level;
                var spr = goTr.Find("Icon").GetComponent<UISprite>();
                // Only the last decimal digit of profession picks the icon, so professions 13 and
                // 3 show the same icon.
                spr.spriteName = QCommon.GetProfessionIconName(r.profession%10);

                // The value is the group's count before the add, so the rows get values 0, 1, 2
                // and so on, which match the role list indices.
                m_groupSelect.AddButton(go, m_groupSelect.Count());
            }

            m_roleGrid.repositionNow = true;
            m_groupSelect.SetSelection(_logic.selectedRoleIndex);

            // Tells the create button to re-layout. DontRequireReceiver avoids an error when no
            // component handles the message.
            createRoleButton.SendMessage("ScreenSizeChanged", SendMessageOptions.DontRequireReceiver);

            // The create-role entry is offered only while there are fewer than four roles.
            createRoleButton.SetActive(roleList.Count < 4);
        }

        /// <summary>
        /// Destroys every cloned role row and empties the group.
        /// </summary>
        void ClearRoleList()
        {
            //------ destroy all clone object
            foreach (var optv in m_groupSelect.buttonList)
            {
                // Destroy takes effect at the end of the frame, so the row is detached first. This
                // keeps the grid's reposition from still counting rows that are about to be
                // destroyed.
                optv.button.transform.parent = null;
                GameObject.Destroy(optv.button);
            }
            m_groupSelect.Clear();

            m_roleGrid.repositionNow = true;
        }


        /// <summary>
        /// Switches the start and delete buttons between the normal mode and the recover mode,
        /// depending on whether the selected role is pending deletion. Recover mode also starts the
        /// countdown that Update keeps running.
        /// </summary>
        void OnSelectedRoleUpdateUI()
        {
            var role = _logic.GetSelectedRole();
            if (role != null && role.delete_time_left > 0)
            {
                m_deleteCDLabel.SetActive(true);
                m_enterGameLabel.SetActive(false);

                m_deleteLabel.text = QLanguage.GetLangCustom("ChangeProfile_UI_RecoverRole_Btn");

                // The remaining time is shifted by the time elapsed since the role list was
                // received. For example, 3600 left, list received at 100 and now 130 gives 3600 +
                // 0.9 - 130 + 100 = 3570.9, which CeilToInt shows as 3571 seconds.
                m_deleteRoleTmpCD = role.delete_time_left + 0.9f - Time.unscaledTime + _data.lastGetRoleListTime;
                m_deleteCDLabelTxt.text = QCommon.Sec2TimeString(Mathf.CeilToInt(m_deleteRoleTmpCD));
                m_showDeleteCD = true;
            }
            else
            {
                m_deleteCDLabel.SetActive(false);
                m_enterGameLabel.SetActive(true);
                m_deleteLabel.text = QLanguage.GetLangCustom("ChangeProfile_UI_DeleteRole_Btn");
                m_showDeleteCD = false;
                m_deleteRoleTmpCD = 0f;
            }
        }

        /// <summary>
        /// Change callback shared by the profession and sex groups. On a new selection it swaps the
        /// profession sound, refreshes the skill slots and shows the name input, then refreshes the
        /// UI.
        /// </summary>
        void CreateRoleSelectChanged(QYButtonGroup.GroupValue gv)
        {
            var up = gv.button.GetComponent<UIPlayTween>();
            // Plays the button's tween forward when the button becomes selected and in reverse
            // when it is deselected.
            up.Play(gv.state == RadioButton.RadioState.Selected);
            if (gv.state == RadioButton.RadioState.Selected)
            {
                closeLastSound();

                setSoundOpen(QUI_STATE.Create);

                ShowCoreSkillInfo(QUI_STATE.Create);

                m_nameGroup.gameObject.SetActive(true);
                m_btn_next.gameObject.SetActive(false);
            }
            UpdateUIContents(false);
        }

        /// <summary>
        /// Validation for the profession group. Returning false rejects the click while the UI is
        /// locked or when the button is already selected. Otherwise it stores the type and tells
        /// the scene to show that profession.
        /// </summary>
        bool OnRoleProfessionGroupClicked(QYButtonGroup.GroupValue gv)
        {
            if (!_logic.isUIReady)
                return false;

            if (gv.buttonGroup.selectedIndex == gv.id)
                return false;

            // The new type is stored before the event is sent, so GetSelectedProfessionID already
            // reflects it.
            _logic.selectedProfessionType = (int)gv.value;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEPRO,_logic.GetSelectedProfessionID());
            return true;
        }

        /// <summary>
        /// Validation for the sex group, with the same rules as the profession group. The scene
        /// event again carries the profession ID, which also depends on the chosen sex.
        /// </summary>
        bool OnRoleSexGroupClicked(QYButtonGroup.GroupValue gv)
        {
            if (!_logic.isUIReady)
                return false;

            if (gv.buttonGroup.selectedIndex == gv.id)
                return false;

            _logic.selectedSexType = (int)gv.value;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEPRO, _logic.GetSelectedProfessionID());
            
            return true;
        }

        /// <summary>
        /// Change callback of the role list. On a new selection it swaps the profession sound, then
        /// refreshes the UI so the delete and recover widgets follow the new role.
        /// </summary>
        void RoleSelectChanged(QYButtonGroup.GroupValue gv)
        {
            var up = gv.button.GetComponent<UIPlayTween>();
            up.Play(gv.state == RadioButton.RadioState.Selected);

            if (gv.state == RadioButton.RadioState.Selected)
            {
                closeLastSound();
                setSoundOpen(QUI_STATE.Select);
            }
            UpdateUIContents(false);
        }

        /// <summary>
        /// Validation for the role list. It rejects the click while the UI is locked or when the
        /// role is already selected. Otherwise it stores the index and tells the scene which role
        /// to show.
        /// </summary>
        bool OnSelectRoleGroupClicked(QYButtonGroup.GroupValue gv)
        {
            if (!_logic.isUIReady)
                return false;

            if (gv.buttonGroup.selectedIndex == gv.id)
                return false;

            _logic.selectedRoleIndex = (int)gv.value;

            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEROLE, (int)gv.value);
            return true;
        }

        /// <summary>
        /// Orders two group values as ints. Every value stored in the three groups must therefore
        /// be a boxed int, or the cast throws InvalidCastException.
        /// </summary>
        int CompareGVValue(System.Object v1, System.Object v2)
        {
            return ((int)v1).CompareTo((int)v2);
        }

        void OnGetRandomNameClicked(GameObject g)
        {
            // Asks for a random name for the chosen sex, true when the sex type is 1. The reply
            // arrives as EVENT_LOGIN_GET_RAND_NAME and UpdateRandName_Handler writes it into the
            // input.
            QLoginData.Instance.RequestGetRandomName(_logic.selectedSexType==1 ? true : false);
        }

        void OnGoToDetailClicked(GameObject g)
        {
            if (_logic.CanEnterGame)
            {
                GoToDetail(true);
            }
        }

        /// <summary>
        /// Starts a camera move into the detail view (b true, from Create) or back out of it (b
        /// false, from CreateDetail). The UI stays locked only if the step now reads as the
        /// transition step, until SceneCameraMoveFinished_Handler unlocks it. Other step and
        /// direction pairs only refresh the UI.
        /// </summary>
        void GoToDetail(bool b)
        {
            if (!b && _logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateDetail))
            {
                MoveSceneCamera(QChangeProfileLogic.ControlStep.CreateCancelDetail);
                if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateCancelDetail))
                {
                    _logic.isUIReady = false;
                }
            }
            else if (b && _logic.IsInControlStep(QChangeProfileLogic.ControlStep.Create))
            {
                MoveSceneCamera(QChangeProfileLogic.ControlStep.CreateGotoDetail);

                if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.CreateGotoDetail))
                {
                    _logic.isUIReady = false;
                }
            }

            UpdateUIContents(false);
        }

        /// <summary>
        /// Back out of Detail to Create, or out of Create to the role list when roles exist. From
        /// any other state, including Create with no roles, it disconnects the game server and
        /// returns to login. The first two branches do nothing while the UI is locked.
        /// </summary>
        void GoBack(GameObject g)
        {
            if (IsInState(QUI_STATE.Detail))
            {
                if(_logic.isUIReady)
                {
                    GoToDetail(false);
                }
            }
            else if (IsInState(QUI_STATE.Create) && _logic.GetNumberOfPlayerRole() != 0)
            {
                if (_logic.isUIReady)
                {
                    GoToSelectRoleMode();
                }
            }
            else
            {
                QMessageService.Instance.DisconnectServer((int)NetworkServerIndex.NSI_GAME_SERVER);
                QGameManager.Instance.ReturnToLoginFromSelectRole();
            }
        }

        void OnConfirmCreateRoleClicked(GameObject g)
        {
            if (_logic.isUIReady)
            {
                closeLastSound();

                // The raw input is passed on; RequestCreateRole trims and validates it.
                string name = m_nameGroup_input.value;
                RequestCreateRole(name);
            }
        }

        /// <summary>
        /// Enters the game with the selected role unless that role is pending deletion. The UI
        /// refreshes only when StartGame actually sent the request.
        /// </summary>
        void OnEnterGameClicked(GameObject g)
        {
            if (_logic.isUIReady && _logic.CanEnterGame)
            {
                closeLastSound();

                if (!m_showDeleteCD && StartGame())
                {
                    UpdateUIContents(false);
                }
            }
        }

        void OnCreateRoleClicked(GameObject g)
        {
            if (_logic.isUIReady)
            {
                GoToCreateRoleMode();
            }
        }

        /// <summary>
        /// Deletes the selected role, or recovers it if its deletion is pending; see
        /// DeleteRecoverRole.
        /// </summary>
        void OnDeleteRecoverRoleClicked(GameObject g)
        {
            if (_logic.isUIReady)
            {
                DeleteRecoverRole();
            }
        }

        void OnPlayAnim1Clicked (GameObject g)
        {
            if (_logic.isUIReady)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_PLAYACTION,1);
            }
        }

        void OnPlayAnim2Clicked(GameObject g)
        {
            if (_logic.isUIReady)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_PLAYACTION, 2);
            }
        }

        void OnPlayAnim3Clicked(GameObject g)
        {
            if (_logic.isUIReady)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_PLAYACTION, 3);
            }
        }

        /// <summary>
        /// Holding the button sends a rotation speed of -RotateButtonSpeed, and releasing it sends
        /// 0 so the model stops. The right-hand button sends the positive speed.
        /// </summary>
        void OnRotatePlayerLeftPressed(GameObject g, bool pressed)
        {
            if (_logic.isUIReady)
            {
                if (pressed)
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_PLAYERROT, -RotateButtonSpeed);
                }
                else
                {
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_PLAYERROT, 0f);
                }
            }
        }

        void OnRotatePlayerRightPressed(GameObject g, bool pressed)
        {
            if (_logic.isUIReady)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_PLAYERROT, pressed ? RotateButtonSpeed : 0f);
            }
        }

        #endregion

        #region override Methods

        /// <summary>
        /// Takes the shared data and logic, builds the UI, then resets the logic to the Select step
        /// with no role selected and the first profession and sex. The UI stays locked until the
        /// first role-list pass ends.
        /// </summary>
        protected override void PreInit()
        {
            _data = QLoginData.Instance;
            _logic = _data.GetProfileLogicInstance();

            InitUI();

            _logic.controlStep = QChangeProfileLogic.ControlStep.Select;
            _logic.isUIReady = false;
            // -1 means no role selected. UpdateRoleList_Handler replaces it with the last used
            // role or the last role in the list.
            _logic.selectedRoleIndex = -1;
            _logic.selectedProfessionType = QChangeProfileLogic.GetProfessionType(0);
            _logic.selectedSexType = QChangeProfileLogic.GetSexType(0);

            TransitState(QUI_STATE.Empty);
        }

        /// <summary>
        /// Runs UpdateRoleList_Handler after 0.2 seconds. This first pass either fetches the role
        /// list or shows the screen for the roles already known.
        /// </summary>
        protected override void PostInit()
        {
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, UpdateRoleList_Handler, null, 0.2f);
        }

        protected override void RegisterEvent()
        {
            // No character limit on the input itself. The name length is checked by
            // QCommon.InputValidation when the role is created.
            m_nameGroup_input.characterLimit = 0;

            // Each group gets a validate callback, which can veto a click, a change callback,
            // which refreshes the UI, and the int comparison.
            m_groupSelect.notify_onChanged = RoleSelectChanged;
            m_groupSelect.validate = OnSelectRoleGroupClicked;
            m_groupSelect.comparison = CompareGVValue;

            m_groupProfession.notify_onChanged = CreateRoleSelectChanged;
            m_groupProfession.validate = OnRoleProfessionGroupClicked;
            m_groupProfession.comparison = CompareGVValue;

            m_groupSex.notify_onChanged = CreateRoleSelectChanged;
            m_groupSex.validate = OnRoleSexGroupClicked;
            m_groupSex.comparison = CompareGVValue;

            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_CREATE_ROLE_SUCCESS, CreateRoleSuccess_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_SCENE_MOVECAMERA_FINISHED, SceneCameraMoveFinished_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_GET_ROLE_LIST,UpdateRoleList_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_GET_RAND_NAME, UpdateRandName_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_CREATE_ROLE_FAILED, CreateRoleFailed_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_DELETE_ROLE, DeleteRole_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_CANCEL_DELETE_ROLE, CancelDeleteRole_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIN_ENTER_GAME_FAILED, EnterGameFailed_Handler);
        }

        /// <summary>
        /// Removes exactly the handlers that RegisterEvent added.
        /// </summary>
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_CREATE_ROLE_SUCCESS, CreateRoleSuccess_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_SCENE_MOVECAMERA_FINISHED, SceneCameraMoveFinished_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_GET_ROLE_LIST, UpdateRoleList_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_GET_RAND_NAME, UpdateRandName_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_CREATE_ROLE_FAILED, CreateRoleFailed_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_DELETE_ROLE, DeleteRole_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_CANCEL_DELETE_ROLE, CancelDeleteRole_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIN_ENTER_GAME_FAILED, EnterGameFailed_Handler);
        }

        /// <summary>
        /// Runs each frame: it keeps the wait mask in step with CanEnterGame, counts down a pending
        /// deletion, and opens skill tips after a long press.
        /// </summary>
        void Update()
        {

            if(false == _logic.CanEnterGame)
            {
                if(false == m_ImgPleaseWait.gameObject.activeSelf)
                {
                    m_ImgPleaseWait.gameObject.SetActive(true);
                }
            }
            else if (m_ImgPleaseWait.gameObject.activeSelf)
            {
                m_ImgPleaseWait.gameObject.SetActive(false);
            }

            // The countdown redraws the label once _updateCDIntval drops below zero. Time is
            // subtracted only on frames that do not redraw.
            if (m_showDeleteCD)
            {
                if (m_deleteRoleTmpCD > 0f)
                {
                    if (_updateCDIntval < 0)
                    {
                        m_deleteCDLabelTxt.text = QCommon.Sec2TimeString(Mathf.FloorToInt(m_deleteRoleTmpCD));
                        _updateCDIntval = 1f;
                    }
                    else
                    {
                        m_deleteRoleTmpCD -= Time.deltaTime;
                        _updateCDIntval -= Time.deltaTime;
                    }
                }
                else
                {
                    //------ 不等回应: client hack delete cd
                    m_showDeleteCD = false;
                    // When the countdown reaches zero, the client stops counting, sets both the
                    // local remaining time and the role's value to 999999, and asks for a fresh
                    // role list. That list then decides the role's real state.
                    m_deleteRoleTmpCD = 999999f;
                    var role = _logic.GetSelectedRole();
                    if (role != null)
                    {
                        role.delete_time_left = 999999;
                    }

                    QLoginData.Instance.RequestGetRoleList();
                }
            }

            // Opens the tips once per press: the state is cleared before the tips are created, and
            // OnPressTime is measured with Time.time, just as OnPressSkill records it.
            if (OnPressState && Time.time - OnPressTime >= TimeInterval)
            {
                OnPressState = false;
                CreateSkillTips();
            }
        }

        #endregion

        #region networkings and/or game logic

        void UpdateRandName_Handler(System.Object param)
        {
            m_nameGroup_input.value = QLoginData.Instance.RandName;
        }
        /// <summary>
        /// Entry point after the list arrives, and also the first pass from PostInit. A count of -1
        /// makes it request the list. With no roles it shows Create. Otherwise it fixes the
        /// selection and either enters the game after a creation or shows the role list. It always
        /// unlocks the UI at the end.
        /// </summary>
        void UpdateRoleList_Handler(System.Object param)
        {
            SetVersinInfo();
            //------ after ChangeScene, OnGetRoleListSuccess
            int roleCount = _logic.GetNumberOfPlayerRole();

            switch (roleCount)
            {
                case -1: _data.RequestGetRoleList(); break;

                case 0: GoToCreateRoleMode(); _logic.selectedRoleIndex = -1; break;

                default:
                    // The selection is kept when it is still in range. Otherwise it defaults to
                    // the last role and is then moved to the role whose ID matches the last used
                    // one. For example, with three roles and the last used ID at index 1, the
                    // index becomes 1; with no match it stays 2.
                    if (_logic.selectedRoleIndex == -1 || _logic.selectedRoleIndex >= roleCount)
                    {
                        _logic.selectedRoleIndex = roleCount - 1;
                        int lastUsedID = _data.GetLastUsedRoleID();
                        if (lastUsedID != -1)
                        {
                            for (int i = 0; i < roleCount; i++)
                            {
                                if (_data.RoleList[i].id == lastUsedID)
                                {
                                    _logic.selectedRoleIndex = i;
                                }
                            }
                        }
                    }

                    //------ after createRole Success, it will update role list then enter game.
                    if (_logic.IsInControlStep(QChangeProfileLogic.ControlStep.AfterCreate))
                    {
                        StartGame();
                        break;
                    }

                    _newRoleList = true;
                    GoToSelectRoleMode();
                    break;
            }
            _logic.isUIReady = true;
        }

        /// <summary>
        /// Called when a scene camera move ends. It refreshes the UI for the step the logic now
        /// reports and lifts the lock that GoToDetail set.
        /// </summary>
        void SceneCameraMoveFinished_Handler(System.Object param)
        {
            UpdateUIContents(false);
            _logic.isUIReady = true;
        }

        /// <summary>
        /// Marks the step AfterCreate and asks for the list again. The selection points at the old
        /// role count, the slot just past the old list. For example, with 2 roles the index becomes
        /// 2, which is in range once the refreshed list holds 3, so UpdateRoleList_Handler keeps it
        /// and enters the game.
        /// </summary>
        void CreateRoleSuccess_Handler(System.Object param)
        {
            _logic.controlStep = QChangeProfileLogic.ControlStep.AfterCreate;
            UpdateUIContents(false);

            _logic.selectedRoleIndex = _logic.GetNumberOfPlayerRole();
            _data.RequestGetRoleList();
            _newRoleList = true;
        }

        /// <summary>
        /// Shows a one-button failure popup and clears the create guard at once, so the player can
        /// retry without waiting for the 10-second timer.
        /// </summary>
        void CreateRoleFailed_Handler(System.Object param)
        {
            string messageTxt = QLanguage.GetLangCustom("CreateRole_Failed");

            var btnTextList = new System.Collections.Generic.List<string>();
            btnTextList.Add(QLanguage.GetLangCustom("Common_OK"));

            var funcList = new System.Collections.Generic.List<QCommonPopupUIController.Callback>();
            funcList.Add(null);

            QCommon.CreateCommonPopup(messageTxt, btnTextList, funcList);

            //------ reset the lock after the message finished
            ResetFlag(null);
        }

        /// <summary>
        /// Deleting or recovering a role changes its delete_time_left, so the list is fetched
        /// again. UpdateRoleList_Handler then unlocks the UI that DeleteRecoverRole locked.
        /// </summary>
        void DeleteRole_Handler(System.Object param)
        {
            //------ Getrolelist get deleted_time_left
            _data.RequestGetRoleList();
        }

        void CancelDeleteRole_Handler(System.Object param)
        {
            QLoginData.Instance.RequestGetRoleList();
        }
        /// <summary>
        /// Unlocks the UI first, because the Detail and Create branches of GoBack act only when it
        /// is unlocked.
        /// </summary>
        void EnterGameFailed_Handler(System.Object param)
        {
            _logic.isUIReady = true;
            GoBack(null);
        }

        /// <summary>
        /// Switches to Create, refreshes the panels, and tells the scene to show the selected
        /// profession.
        /// </summary>
        void GoToCreateRoleMode()
        {
            _logic.controlStep = QChangeProfileLogic.ControlStep.Create;
            UpdateUIContents(false);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEPRO, _logic.GetSelectedProfessionID());
        }

        /// <summary>
        /// Does nothing when there are no roles. Otherwise it shows the selected role in the scene.
        /// Coming from CreateDetail it asks for a camera move instead of setting Select directly.
        /// </summary>
        void GoToSelectRoleMode()
        {
            if (_logic.GetNumberOfPlayerRole() == 0)
                return;

            var ss = _logic.GetSelectedRole();
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_CHANGEROLE, ss);
            if (_logic.controlStep == QChangeProfileLogic.ControlStep.CreateDetail)
            {
                MoveSceneCamera(QChangeProfileLogic.ControlStep.CreateDetailToSelect);
            }
            else
            {
                _logic.controlStep = QChangeProfileLogic.ControlStep.Select;
            }
            UpdateUIContents(false);
        }

        void MoveSceneCamera(QChangeProfileLogic.ControlStep step)
        {
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_SCENE_MOVECAMERA, step);
        }

        /// <summary>
        /// Locks the UI, then acts on the role at selectedRoleIndex. A role pending deletion is
        /// recovered at once. Otherwise a Cancel or OK popup asks first, and DeleteRoleConfirm_CB
        /// either sends the delete or unlocks again on cancel.
        /// </summary>
        void DeleteRecoverRole()
        {
            if (!_logic.isUIReady)
                return;

            _logic.isUIReady = false;

            var role = QLoginData.Instance.RoleList[_logic.selectedRoleIndex];
            if (role.delete_time_left > 0)
            {
                QLoginData.Instance.RequestCancelDeleteRole(role.id);
            }
            else
            {
                string msg = QLanguage.GetLangCustom("SelectRole_MessageBox_DeleteRole_Msg");

                var btnTextList = new System.Collections.Generic.List<string>();
                btnTextList.Add(QLanguage.GetLangCustom("Common_Cancel"));
                btnTextList.Add(QLanguage.GetLangCustom("Common_OK"));

                var funcList = new System.Collections.Generic.List<QCommonPopupUIController.Callback>();
                funcList.Add(new QCommonPopupUIController.Callback(DeleteRoleConfirm_Cancel));
                funcList.Add(new QCommonPopupUIController.Callback(DeleteRoleConfirm_OK));

                QCommon.CreateCommonPopup(msg, btnTextList, funcList);
            }
        }

        /// <summary>
        /// OK sends the delete request for the selected role, and the UI stays locked until the
        /// reply triggers a list refresh. Cancel only unlocks.
        /// </summary>
        void DeleteRoleConfirm_CB(bool ok)
        {
            if (ok)
            {
                var role = QLoginData.Instance.RoleList[_logic.selectedRoleIndex];

                QLoginData.Instance.RequestDeleteRole(role.id);
            }
            else
            {
                _logic.isUIReady = true;
            }
        }
        void DeleteRoleConfirm_OK()
        {
            DeleteRoleConfirm_CB(true);
        }
        void DeleteRoleConfirm_Cancel()
        {
            DeleteRoleConfirm_CB(false);
        }

        void ResetFlag(System.Object param)
        {
            waitForCreateRole = false;
        }
        /// <summary>
        /// True from a create request until its failure event, the 10-second timer or a local
        /// rejection clears it. While it is set, further create clicks are ignored.
        /// </summary>
        bool waitForCreateRole = false;
        /// <summary>
        /// Checks the guard, the role limit and the name, then sends the create request with the
        /// selected profession ID. Every path that does not send the request clears the guard
        /// before it returns.
        /// </summary>
        void RequestCreateRole(string roleName)
        {
            if (waitForCreateRole)
            {
                return;
            }
            waitForCreateRole = true;

            // The limit check comes before name validation, so a full account gets the limit tip
            // whatever name was typed.
            if (_logic.GetNumberOfPlayerRole() >= QChangeProfileLogic.NUM_OF_MAXSAVE)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("CreateRole_Role_Num_Limit"), 3, 1);
                waitForCreateRole = false;
                return;
            }

            string name = roleName.Trim();
            if (QCommon.InputValidation(name, QChangeProfileLogic.MAX_ROLE_NAME_LENGTH))
            {
                _data.RequestCreateRole(name, _logic.GetSelectedProfessionID());
                //------ server hand check, no response when message failed
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, ResetFlag, null, 10f);
            }
            else
            {
                ResetFlag(null);
            }
        }
        /// <summary>
        /// StartGame
        /// </summary>
        /// <returns>whether the client sent game start request</returns>
        bool StartGame()
        {
            if (_logic.isUIReady)
            {
                _logic.isUIReady = false;
                var role = _logic.GetSelectedRole();
                QLoginData.Instance.SelectedRoleId = role.id;
                QLoginData.Instance.RequestEnterGame(QLoginData.Instance.SelectedRoleId);

                return true;
            }
            return false;
        }
        #endregion

        #region Custom Methods
        /// <summary>
        /// Plays the select sound of a profession config and records its ID in mLastSelect. In
        /// Create the ID is the profession type when the sex type is 1 and the type plus 10
        /// otherwise. Types outside 0 to 4 play nothing.
        /// </summary>
        void setSoundOpen(QUI_STATE CurrentSelect)
        {
            if (null == _logic)
            {
                return;
            }
            //播放选中音效
            ProfessionRoleInfoCfg soundItem = new ProfessionRoleInfoCfg();
            switch (CurrentSelect)
            {
                case QUI_STATE.Create:
                    if (_logic.selectedSexType == 1)
                    {
                        if(_logic.selectedProfessionType > 4 || _logic.selectedProfessionType < 0)
                        {
                            return;
                        }
                        soundItem = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(_logic.selectedProfessionType);
                        mLastSelect = _logic.selectedProfessionType;
                    }
                    else 
                    {
                        if (_logic.selectedProfessionType > 4 || _logic.selectedProfessionType < 0)
                        {
                            return;
                        }
                        // For example, profession 3 with sex type 0 uses config ID 13, and the
                        // same profession with sex type 1 uses ID 3.
                        soundItem = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(_logic.selectedProfessionType + 10);
                        mLastSelect = _logic.selectedProfessionType+10;
                    }
                    break;
                case QUI_STATE.Select:
                    // In Select the ID is the selected role's own profession value.
                    mLastSelect = _logic.GetSelectedRole().profession;
                    soundItem = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(_logic.GetSelectedRole().profession);
                  break;
                case QUI_STATE.Detail:

                    break;
            }
          
            QSoundManager.Instance.PlaySfx(soundItem.Sound,1.0f,false);
        }

        /// <summary>
        /// Stops the sound of the config recorded in mLastSelect. It returns early when the ID is 0
        /// or when the config is not found.
        /// </summary>
        void closeLastSound()
        {
            if (mLastSelect == 0)
            {
                return;
            }
            else
            {
                ProfessionRoleInfoCfg cfg = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(mLastSelect);
                if (null == cfg)
                {
                    return;
                }
                QSoundManager.Instance.StopSfx(cfg.Sound);
            }
        }

        /// <summary>
        /// When GameConfig.UseXG is set, it builds the version label from GameConfig.Version, the
        /// resource version, the first line of Config/Version.json under the persistent path and
        /// svnVersion. If the file is missing, the label is left as it was. When UseXG is off, the
        /// label is hidden.
        /// </summary>
        private void SetVersinInfo()
        {
            if (GameConfig.UseXG)
            {
                if (System.IO.File.Exists(QResourceManager.PersistentPath + "Config/Version.json"))
                {
                    using (System.IO.StreamReader sr = System.IO.File.OpenText(QResourceManager.PersistentPath + "Config/Version.json"))
                    {
                        string str = sr.ReadLine();
                        Version.text = QLanguage.GetLangCustom("Login_Version_Dex") + GameConfig.Version + "(" + QResourceManager.Instance.currentVersion.resourceVersion + ") " + str + " " +QResourceManager.Instance.svnVersion;
                    }
                }
            }
            else
            {
                Version.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Timer callback from InitUI that hides the sex-change tip. The timer is set only when
        /// tips has been assigned.
        /// </summary>
        private void SexChangeTipsHandler(object param)
        {
            tips.gameObject.SetActive(false);
        }

        /// <summary>
        /// Fills the two skill slots from the SkillDesc of the profession config, using the same ID
        /// rule as setSoundOpen, and sets the name-input icon. The ';' entries must parse as
        /// integers. The loop stops at the first skill that has no config, leaving later slots
        /// unchanged.
        /// </summary>
        private void ShowCoreSkillInfo(QUI_STATE CurrentSelect)
        {
            if (null == _logic)
            {
                return;
            }
            ProfessionRoleInfoCfg soundItem = new ProfessionRoleInfoCfg();
            switch (CurrentSelect)
            {
                case QUI_STATE.Create:

                    if (_logic.selectedSexType == 1)
                    {
                        if (_logic.selectedProfessionType > 4 || _logic.selectedProfessionType < 0)
                        {
                            return;
                        }
                        soundItem = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(_logic.selectedProfessionType);
                    }
                    else
                    {
                        if (_logic.selectedProfessionType > 4 || _logic.selectedProfessionType < 0)
                        {
                            return;
                        }
                        soundItem = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(_logic.selectedProfessionType + 10);
                    }
                    break;
                case QUI_STATE.Select:
                    soundItem = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(_logic.GetSelectedRole().profession);
                    break;
                case QUI_STATE.Detail:

                    break;
            }

            m_nameGroup_Icon.spriteName = QCommon.GetProfessionIconName(_logic.selectedProfessionType);

            string[] CoreSkillDesc = soundItem.SkillDesc.Split(';');
            for (int i = 0; i < SkillInfo.Length && i < CoreSkillDesc.Length; i++)
            {
                SkillStruct cell = SkillInfo[i];
                int skill = int.Parse(CoreSkillDesc[i]);
                SkillCfg scfg = CfgManager.GetConfigById<SkillCfg>(skill);
                if (scfg == null)
                    break;
                // Renames the slot to its 1-based position and the skill ID, for example "1_2001".
                // OnClickSkill reads the position from before the underscore, and OnPressSkill
                // reads the ID from the end.
                cell.SkillTransform.name = (i + 1) + "_" + CoreSkillDesc[i];
                cell.Icon.spriteName = "icon" + scfg.Icon;
                cell.SkillName.text = QLanguage.GetLang(LangConfig.SKILL_NAME,scfg.Id);
            }
        }

        /// <summary>
        /// Sends the clicked slot as a string made of the profession config ID and the slot
        /// position. For example, profession 2 with sex type 0 and slot 1 gives "12_1". A slot
        /// still named SkillN has no underscore in its name and is ignored.
        /// </summary>
        private void OnClickSkill(GameObject go)
        {
            string[] goName = go.name.Split('_');
            if(goName.Length < 2)
            {
                return;
            }
            int goId = int.Parse(goName[0]);

            int profesiionId = 0;
            if (_logic.selectedSexType == 1)
            {
                if (_logic.selectedProfessionType > 4 || _logic.selectedProfessionType < 0)
                {
                    return;
                }
                profesiionId = _logic.selectedProfessionType;
            }
            else
            {
                if (_logic.selectedProfessionType > 4 || _logic.selectedProfessionType < 0)
                {
                    return;
                }
                profesiionId = _logic.selectedProfessionType + 10 ;
            }
            ProfessionRoleInfoCfg soundItem = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(profesiionId);
            if (soundItem == null)
            {
                return;
            }
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_CREATE_UI_ONCLICK_SKILL, profesiionId + "_" + goId);
        }
        int SkillID;
        /// <summary>
        /// Records the skill ID and the press time on press down. Release clears OnPressState, so
        /// Update shows tips only for a press that is still held after TimeInterval.
        /// </summary>
        void OnPressSkill(GameObject go, bool state)
        {
            if (state)
            {
                SkillID = QCommon.GetIntFromStringEnding(go.name);
                OnPressTime = Time.time;
            }
            OnPressState = state;
        }
         float OnPressTime;
         bool OnPressState = false;
        /// <summary>
        /// Opens the UI_SkillTips window and hands it the skill ID taken from the last pressed
        /// slot.
        /// </summary>
        private void CreateSkillTips()
        {
            QUIManager.UI_Instance ins = QUIManager.Instance.CreateUI("UI_SkillTips");
            QSkillTipsUIController sc = ins.objRoot.GetComponent<QSkillTipsUIController>();
            sc.SetParam(SkillID);
        }
        #endregion
       
    }
}
