/*
 * Drives the character-information screen, showing either the local player's live data or, when
 * QPlayerInfoData holds an OtherPlayerInfo at PreInit, a read-only snapshot of another player; the
 * null check on otherPlayerInfo picks the branch in most methods. PreInit looks up and wires every
 * widget through InitUI, PostInit fills them and builds a 3D hero with wing and pet, and the
 * self-only event handlers redraw the screen on bag, stats, clothes, pet, wing and mount changes.
 * Eleven slot icons split into six normal equipment slots and five cosmetic slots (6 fashion
 * weapon, 7 fashion clothes, 8 wing, 9 auxiliary pet, 10 mount), and a toggle switches between the
 * two groups. ChangeState keeps at most one of the equipment-info, equipment-list and fashion
 * panels open and shows the stats panel only in None. Equipping plays a 1.25-second flying-icon
 * animation with UI input disabled, then sends the request from a timer callback.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// Overrides the QBaseController hooks PreInit, PostInit, DoAwakeUI, DoSleepUI, DoDestroy,
    /// RegisterEvent and UnregisterEvent; the base class decides when each of them runs.
    /// </summary>
    public class QPlayerInfoUIController : QBaseController
    {
        /// <summary>
        /// NGUI colour tags in [rrggbb] form; text placed between such a tag and a closing [-] is
        /// drawn in that colour.
        /// </summary>
        public const string attrColor = "[fff8aa]";
        public const string exattrColor = "[6efe00]";
        public const string exattrColor2 = "[ff8238]";

        /// <summary>
        /// Slot count: indices 0–5 are normal equipment (NORMAL_EQUIP_NUM) and 6–10 are the
        /// cosmetic slots named by the Is* helpers in the Tools region, so EQUIPMENT_NUM - 1 is the
        /// mount slot.
        /// </summary>
        const int EQUIPMENT_NUM = 11;
        const int NORMAL_EQUIP_NUM = 6;
        /// <summary>
        /// Scale passed to ScaleActorWithFx for the hero; a mount multiplies it by its config
        /// UiScale, so UiScale 0.5 gives 80.
        /// </summary>
        const float BASE_SCALE = 160f;
        const float DURATION = 0.5f;

        /// <summary>
        /// Which right-hand sub-panel is open; None means the stats, charm and title panel
        /// (rightPanel) is showing instead.
        /// </summary>
        enum ControlState
        {
            None,
            EquipmentInfo,
            EquipmentList,
            Fashion
        }

        /// <summary>
        /// Starts at None and is written only by ChangeState.
        /// </summary>
        ControlState _state = ControlState.None;

        Transform Panel;
        GameObject BtnClose;

        // Left
        readonly UISprite[] EquipmentIcons = new UISprite[EQUIPMENT_NUM];
        /// <summary>
        /// Second index 0 is the slot's Bg0 child, shown while the slot is empty; index 1 is its Bg
        /// child, shown when the slot is filled and always for cosmetic slots 6 and up.
        /// </summary>
        readonly UISprite[,] EquipmentIconBgs = new UISprite[EQUIPMENT_NUM, 2];
        readonly UISprite[] EquipmentBorders = new UISprite[EQUIPMENT_NUM]; 
        readonly UISprite[] EquipmentHighLights = new UISprite[EQUIPMENT_NUM];
        readonly Transform[] EquipmentNewList = new Transform[EQUIPMENT_NUM];
        /// <summary>
        /// Star rows exist only for the six normal slots; child j of a row is lit when j is below
        /// that slot's star count.
        /// </summary>
        readonly Transform[] EquipmentStarGridArray = new Transform[NORMAL_EQUIP_NUM];
        /// <summary>
        /// Clone of an icon that flies into its slot during the equip animation; any previous clone
        /// is destroyed before a new one is made, and also when the side-panel lists are rebuilt.
        /// </summary>
        Transform m_Ico_Backup;

        Transform BtnSignet;
        Transform BtnPropsHelp;

        Transform posTrans;
        Transform playerPosTrans;
        Transform mountPosTrans;

        Transform TopMine, TopOthers;
        UILabel MyName, MyLevel;
        UIProgressBar Exp;
        UILabel ExpValue;
        UILabel OthersNameAndLv, OthersGuildInfo;

        UILabel TalentValue;
        GameObject BtnChangeTalent;

        UILabel mPlayer_Force_Value;

        Transform BtnTotalStar;
        UILabel TotalStarCount;

        Transform StarInfo;

        /// <summary>
        /// 0 shows the equipment slots and 1 the cosmetic slots; OnFashionTabClicked flips it with
        /// 1 - value.
        /// </summary>
        int fashionTabIndex = 0;
        Transform btnFashion;
        Transform btnFashionClear;

        QStarInfoUIController starInfoUIController;

        /// <summary>
        /// Assigned only for the local player in PreInit; code paths for other players never read
        /// it.
        /// </summary>
        QYEquipmentData equipmentData;
        /// <summary>
        /// Non-null while another player is shown; read once in PreInit, before InitUI, and then
        /// used to choose the branch throughout the class.
        /// </summary>
        OtherPlayerInfoDto otherPlayerInfo;

        // Right
        Transform propTipsTrans;
        Transform rightPanel;
        /// <summary>
        /// Array sizes must match the Prop1..PropN children that InitUI finds under each group,
        /// since each loop looks up one child per element.
        /// </summary>
        readonly UILabel[] mainPropsLabel = new UILabel[4];
        readonly UILabel[] corePropsKeyLabel = new UILabel[8];
        readonly UILabel[] corePropsValueLabel = new UILabel[8];
        readonly UILabel[] addtionalPropsLabel = new UILabel[7];

        Transform basePropInfo;
        Transform charmInfo;
        Transform titleInfo;
        Transform otherPropInfo;

        UISprite spBasePropInfo;
        UISprite spCharmInfo;
        UISprite spTitleInfo;

        UILabel totalCharmNum;
        UILabel usableCharmNum;
        UILabel titleContent;

        Transform transTitleFx;
        Transform transTitleFxBase;
        Transform transTitleRedPoint;

        Transform otherPlayerPetsTrans;

        // Equiment Info
        QPlayerInfoEquipmentInfo _equipmentInfo;
        Transform _btnRefineTouch, _btnGemTouch;

        /// <summary>
        /// Keyed by operation types 0–5 and filled only for the local player; the second dictionary
        /// holds each operation button's New marker under the same keys.
        /// </summary>
        Dictionary<QEquipmentOperationType, Transform> btnEquipmentOperationDic = new Dictionary<QEquipmentOperationType, Transform>();
        Dictionary<QEquipmentOperationType, Transform> equipmentOperationNewDic = new Dictionary<QEquipmentOperationType, Transform>();

        // Equipment List
        QPlayerInfoEquipmentList _equipmentList;
        Transform _btnEquip;
        Transform _btnEquipmentListClose;

        // Fashion
        QPlayerInfoFashionList _fashionList;

        // ActorBase
        ActorBase _actorBase, _wingBase, _petBase;
        ActorBase _mountBase;
        /// <summary>
        /// Action names taken from the profession's ShowAction config and cycled in order by taps
        /// on the model area.
        /// </summary>
        string[] _showActions;

        UICamera _MainUICamera;
        /// <summary>
        /// Shared text buffer for prop labels and tips; every user clears it with Remove(0, Length)
        /// before appending.
        /// </summary>
        StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Set when an equip request goes out, so the next combat-effectiveness event that carries
        /// a parameter shows the popup once and clears the flag.
        /// </summary>
        bool mIsChangEquipment;
        /// <summary>
        /// Kind of item the open list handles; EquipFashionCallBack, EquipFashion_Handler and
        /// UnEquipFashion switch on it to choose the config table and request.
        /// </summary>
        EquipmentItemType m_thisEquipType;
        /// <summary>
        /// Slot index currently selected (0–10); _selectedEquipmentIndex and _selectedFashionIndex
        /// remember the last pick in each tab so toggling tabs can restore it.
        /// </summary>
        int SelectedItemIndex;
        int _selectedEquipmentIndex;
        int _selectedFashionIndex;
        /// <summary>
        /// Per-slot lists of items of each equipment type, indexed by slot; reloaded from
        /// QYEquipmentData by ShowEquipmentInfo and ShowEquipmentList.
        /// </summary>
        List<List<EquipmentDto>> sameTypeEquipmentList;

        /// <summary>
        /// Local offset handed to CreateAuxPetOnUI when the auxiliary pet is created beside the
        /// hero.
        /// </summary>
        private Vector3 petOffset = new Vector3(-128f, 144f, 80f);

        protected override void PreInit()
        {
            this._MainUICamera = this.transform.Find("Root/Camera").GetComponent<UICamera>();
            QPlayerInfoData qPlayerInfoData = QPlayerInfoData.Instance;
           
            // Order matters: otherPlayerInfo must be read before InitUI, which chooses the
            // RightMine or RightOthers panel and decides which buttons to wire from it.
            this.otherPlayerInfo = qPlayerInfoData.OtherPlayerInfo;
            if (this.otherPlayerInfo == null)
            {
                // Operation open states are refreshed here because InitUI tints the operation
                // buttons and enables the refine and gem touch areas from
                // EquipmentOperationOpenState.
                this.equipmentData = QYEquipmentData.Instance;
                this.equipmentData.needUpdateEquipmentList = false;
                this.equipmentData.RefreshEquipmentOperationOpenState();
            }
            this._selectedEquipmentIndex = 0;
            // Equipment memory starts at slot 0 and cosmetic memory at slot 6, the fashion-weapon
            // slot.
            this._selectedFashionIndex = 6;
            this.InitUI();
        }

        protected override void PostInit()
        {
            // Because _state already starts as None, this call returns at ChangeState's equality
            // check and the sub-panels keep their current visibility.
            this.ChangeState(ControlState.None);

            if (this.otherPlayerInfo == null)
            {
                this.DoAwakeUI();
                // Called with null so the title tab's red point reflects current data before any
                // Refresh_Remind event arrives.
                this.UpdateTitleRemind_Hanlder(null);
            }
            else
            {
                // For other players the model is built here from the snapshot ids, because
                // DoAwakeUI returns before its CreateActor call in that mode.
                this.CreateActor();
                this.ShowOtherPlayerInfo();
            }
           
            // InitUI set fashionTabIndex to 0, so this first pass shows the equipment slots and
            // labels the toggle with the fashion text.
            this.UpdateFashionTabs();
        }

        protected override void DoSleepUI()
        {
            if (null != this.transTitleFx)
            {
                // Unity's overloaded null check treats the destroyed effect as null afterwards, so
                // InitCharmAndTitleInfo creates a fresh one on the next fill.
                UnityEngine.Object.Destroy(this.transTitleFx.gameObject);
            }
        }

        protected override void DoAwakeUI()
        {
            // Another player's data is a fixed snapshot, so waking only resets the charm and title
            // pages and returns.
            if (this.otherPlayerInfo != null)
            {
                InitCharmAndTitleInfo(this.otherPlayerInfo.public_info);
                return;
            }

            // When the remembered cosmetic slot is the mount slot, the hero is not rebuilt.
            if (!this.IsMount(this._selectedFashionIndex))
            {
                this.CreateActor();
            }
            // Asks for fresh combat properties; the number is redrawn when the refresh event
            // arrives through the registered handler.
            QYPlayerInfoData.Instance.RequestGetCombatProperties();
            this.UpdatePlayerInfoData_Handler(null);
            // Refills whichever sub-panel was open when the UI went to sleep.
            if (this._state == ControlState.EquipmentInfo)
            {
                this.ShowEquipmentInfo();
            }
            else if (this._state == ControlState.EquipmentList)
            {
                this.ShowEquipmentList();
            }
            else if (this._state == ControlState.Fashion)
            {
                this.UpdateFashionList();
            }
            // Both handlers get null: the bag handler redraws slot icons and New markers, and the
            // combat handler only updates the number, because its popup needs a non-null
            // parameter.
            this.UpdateBagData_Handler(null);
            this.UpdateRefreshCombatEffectineness_Handler(null);
        }

        /// <summary>
        /// Looks up every widget by hierarchy path under Root/Panel/Panel, renames clickable
        /// objects so handlers can parse an index from their names, and wires NGUI click and drag
        /// listeners. Must run after otherPlayerInfo is set; a missing path makes Find return null
        /// and the following GetComponent call throw.
        /// </summary>
        private void InitUI()
        {
            // Panel
            this.Panel = this.transform.Find("Root/Panel/Panel");
            this.BtnClose = this.Panel.Find("BtnClose").gameObject;
            UIEventListener.Get(this.BtnClose).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnClose);
            this.Panel.Find("LabelTitle").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_PlayerInfo_Title");

            // Left
            Transform transform = this.Panel.Find("Left");
            this.posTrans = transform.Find("Pos");
            // The model anchor is turned 180 degrees about Y once here; dragging later rotates
            // only the Player and Mount children.
            this.posTrans.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            this.playerPosTrans = posTrans.Find("Player");
            this.mountPosTrans = posTrans.Find("Mount");

            Transform TouchBg = transform.Find("TouchBg");
            // The background behind the model both plays a display action on tap and spins the
            // visible models on drag.
            UIEventListener.Get(TouchBg.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_TouchBg);
            UIEventListener.Get(TouchBg.gameObject).onDrag = new UIEventListener.VectorDelegate(this.OnDrag_MaskToDrag);

            this.BtnTotalStar = transform.Find("BtnTotalStar");
            this.TotalStarCount = this.BtnTotalStar.Find("Count").GetComponent<UILabel>();

            this.BtnSignet = transform.Find("BtnSignet");
            // The signet button is enabled only when the SIGNET function is unlocked; a click
            // handler is attached only for the local player in RegisterEvent.
            QCommon.SetBtnEnabled(BtnSignet, QTaskDataNew.IsFunctionUnlock((int)FunctionId.SIGNET, 0, 0, QTaskDataNew.UnlockType.OnlyId));

            this.TopMine = transform.Find("TopMine");
            this.MyName = this.TopMine.Find("PlayerName").GetComponent<UILabel>();
            this.MyLevel = this.TopMine.Find("Level").GetComponent<UILabel>();
            this.Exp = this.TopMine.Find("Exp").GetComponent<UIProgressBar>();
            this.ExpValue = this.Exp.transform.Find("Label").GetComponent<UILabel>();

            this.TopOthers = transform.Find("TopOthers");
            this.OthersNameAndLv = this.TopOthers.Find("PlayerName").GetComponent<UILabel>();
            this.OthersGuildInfo = this.TopOthers.Find("GuildInfo").GetComponent<UILabel>();

            this.fashionTabIndex = 0;
            this.btnFashion = transform.Find("Equipments/Button_Fashion");
            this.btnFashionClear = transform.Find("Equipments/Button_FashionClear");
            // Each pass wires one slot icon and its children Bg0, Bg, Border, HighLight, New and,
            // for slots 0–5, StarGrid.
            for (int i = 0; i < this.EquipmentIcons.Length; i++)
            {
                this.EquipmentIcons[i] = transform.Find("Equipments/Icon" + (i + 1)).GetComponent<UISprite>();
                // Renamed from the scene's 1-based Icon1..Icon11 to a 0-based Icon_i so
                // OnClick_EquipmentIcon can read the slot index from the name's trailing number.
                this.EquipmentIcons[i].name = "Icon_" + i;
                UIEventListener.Get(this.EquipmentIcons[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_EquipmentIcon);

                this.EquipmentIconBgs[i, 0] = this.EquipmentIcons[i].transform.Find("Bg0").GetComponent<UISprite>();
                this.EquipmentIconBgs[i, 1] = this.EquipmentIcons[i].transform.Find("Bg").GetComponent<UISprite>();

                this.EquipmentBorders[i] = this.EquipmentIcons[i].transform.Find("Border").GetComponent<UISprite>();

                this.EquipmentHighLights[i] = this.EquipmentIcons[i].transform.Find("HighLight").GetComponent<UISprite>();
                // Highlight and New markers start hidden; clicks and data handlers turn them on
                // later.
                EquipmentHighLights[i].gameObject.SetActive(false);

                this.EquipmentNewList[i] = this.EquipmentIcons[i].transform.Find("New");
                this.EquipmentNewList[i].gameObject.SetActive(false);

                // Only the six normal slots have a StarGrid child, so the star array is filled
                // only for them.
                if (i < NORMAL_EQUIP_NUM)
                {
                    this.EquipmentStarGridArray[i] = this.EquipmentIcons[i].transform.Find("StarGrid");
                    this.EquipmentStarGridArray[i].gameObject.SetActive(false);
                }
            }

            this.StarInfo = this.Panel.Find("StarInfo");
            this.StarInfo.gameObject.SetActive(true);
            // Adds the star-info controller at runtime; OnClick_BtnTotalStar calls ShowStarInfo on
            // it.
            this.starInfoUIController = this.StarInfo.gameObject.AddComponent<QStarInfoUIController>();

            // Right
            Transform RightMine = this.Panel.Find("RightMine");
            RightMine.gameObject.SetActive(false);
            Transform RightOthers = this.Panel.Find("RightOthers");
            RightOthers.gameObject.SetActive(false);
            // Both right panels were hidden just above; one becomes rightPanel and every later
            // lookup goes through it, so both need BaseProps, Charm, Title, Tab1–Tab3 and PropTips
            // children, and the self panel also needs Talent and BtnPropsHelp.
            if(otherPlayerInfo == null)
            {
                this.rightPanel = RightMine;
                this.BtnPropsHelp = this.rightPanel.Find("BtnPropsHelp");
                Transform trans_Talent = rightPanel.Find("Talent");
                this.TalentValue = trans_Talent.Find("Value").GetComponent<UILabel>();
                trans_Talent.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("UI_PlayerInfo_Talent");
                this.BtnChangeTalent = trans_Talent.Find("BtnChangeTalent").gameObject;

                mPlayer_Force_Value = trans_Talent.Find("Sprite_Force_Value").GetComponent<UILabel>();
            }
            else
            {
                this.rightPanel = RightOthers;
                this.otherPropInfo = rightPanel.Find("OtherProps");
            }

            // The shared tip popup starts hidden; the speed and pierce buttons show it and its
            // mask hides it.
            this.propTipsTrans = this.rightPanel.Find("PropTips");
            this.propTipsTrans.gameObject.SetActive(false);

            Transform MainProps = this.rightPanel.Find("BaseProps/Content/MainProps");
            for (int i = 0; i < this.mainPropsLabel.Length; i++)
            {
                this.mainPropsLabel[i] = MainProps.Find("Prop" + (i + 1)).GetComponent<UILabel>();
            }

            Transform CoreProps = this.rightPanel.Find("BaseProps/Content/CoreProps");
            for (int i = 0; i < this.corePropsKeyLabel.Length; i++)
            {
                this.corePropsKeyLabel[i] = CoreProps.Find("Prop" + (i + 1)).GetComponent<UILabel>();
                this.corePropsValueLabel[i] = this.corePropsKeyLabel[i].transform.Find("Value").GetComponent<UILabel>();
            }

            Transform AddtionalProps = this.rightPanel.Find("BaseProps/Content/AddtionalProps");
            for (int i = 0; i < this.addtionalPropsLabel.Length; i++)
            {
                this.addtionalPropsLabel[i] = AddtionalProps.Find("Prop" + (i + 1)).GetComponent<UILabel>();
            }

            // Speed and pierce buttons open the tip popup with text built from the current
            // properties or a fixed language entry.
            Transform BtnSpeed = MainProps.Find("BtnSpeed");
            UIEventListener.Get(BtnSpeed.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSpeed);

            Transform BtnPierce = CoreProps.Find("BtnPierce");
            UIEventListener.Get(BtnPierce.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnPierce);

            // Clicking the mask behind an open tip hides the tip again.
            Transform MaskBg = this.propTipsTrans.Find("MaskBg");
            UIEventListener.Get(MaskBg.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_PropTipsMask);

            this.basePropInfo = rightPanel.Find("BaseProps");
            charmInfo = rightPanel.Find("Charm");
            titleInfo = rightPanel.Find("Title");

            this.totalCharmNum = charmInfo.Find("Charm_I/Label").GetComponent<UILabel>();
            this.usableCharmNum = charmInfo.Find("Useful/Count").GetComponent<UILabel>();

            Transform titleBtnTrans = titleInfo.Find("Button");
            // Other players' titles cannot be changed, so their view hides the button instead of
            // wiring it.
            if (this.otherPlayerInfo == null)
            {
                UIEventListener.Get(titleBtnTrans.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnChangeTitle);
            }
            else
            {
                titleBtnTrans.gameObject.SetActive(false);
            }
            this.titleContent = titleInfo.Find("Panel/Content").GetComponent<UILabel>();

            Transform trans_Tab1 = rightPanel.Find("Tab1");
            Transform trans_Tab2 = rightPanel.Find("Tab2");
            Transform trans_Tab3 = rightPanel.Find("Tab3");
            this.transTitleRedPoint = trans_Tab3.Find("RedPoint");
            this.spBasePropInfo = trans_Tab1.GetComponent<UISprite>();
            this.spCharmInfo = trans_Tab2.GetComponent<UISprite>();
            this.spTitleInfo = trans_Tab3.GetComponent<UISprite>();
            // btn_39 marks the selected tab and btn_38 an unselected one; the base-properties tab
            // starts selected.
            spBasePropInfo.spriteName = "btn_39";
            spCharmInfo.spriteName = "btn_38";
            spTitleInfo.spriteName = "btn_38";
            trans_Tab1.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Player_Info_Page_Base");
            trans_Tab2.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Player_Info_Page_Charm");
            trans_Tab3.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Player_Info_Page_TItle");
            // All three tabs share one handler, which reads 1, 2 or 3 from the tab object's name.
            UIEventListener.Get(trans_Tab1.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnChangePage);
            UIEventListener.Get(trans_Tab2.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnChangePage);
            UIEventListener.Get(trans_Tab3.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnChangePage);

            this.rightPanel.gameObject.SetActive(true);

            // Equipment Info
            Transform equipmentInfo = this.Panel.Find("Right_EquipmentInfo");
            // Each side-panel component is initialised here before ChangeState or any Show/Hide
            // call reaches it.
            this._equipmentInfo = equipmentInfo.GetComponent<QPlayerInfoEquipmentInfo>();
            this._equipmentInfo.Init();
            this._btnRefineTouch = equipmentInfo.Find("Refine/Touch");
            this._btnRefineTouch.name = "BtnRefine_" + ((int)QEquipmentOperationType.REFINE); // 所有强化操作都走通用按钮BtnRefine id为0
            this._btnGemTouch = equipmentInfo.Find("Gem/Touch");
            this._btnGemTouch.name = "BtnGemTouch_" + ((int)QEquipmentOperationType.EQUIP_GEM); // 所有装备镶嵌操作都走通用按钮BtnGemTouch id为3
            Transform equipmentOperation = equipmentInfo.Find("Btns");
            Transform btnEquipmentClose = equipmentInfo.Find("BtnExit");
            UIEventListener.Get(btnEquipmentClose.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEquipmentClose);
            // Operation buttons are wired only for the local player; for other players the
            // dictionaries stay empty and the Btns row is hidden further down.
            if (this.otherPlayerInfo == null)
            {
                for (int i = 0; i < NORMAL_EQUIP_NUM; i++)
                {
                    Transform btnEquipmentOperation = equipmentOperation.Find("Btn" + (i + 1));
                    // Buttons Btn1..Btn6 become BtnOperation_0..BtnOperation_5; the suffix is cast
                    // to QEquipmentOperationType on click, so the scene's button order must match
                    // the enum order. Closed operations are tinted black, open ones white.
                    btnEquipmentOperation.name = "BtnOperation_" + i;
                    QEquipmentOperationType operationType = (QEquipmentOperationType)i;
                    this.btnEquipmentOperationDic.Add(operationType, btnEquipmentOperation);
                    this.equipmentOperationNewDic.Add(operationType, btnEquipmentOperation.Find("New"));
                    btnEquipmentOperation.GetComponent<UISprite>().color = this.equipmentData.EquipmentOperationOpenState[operationType] ? Color.white : Color.black;
                }
            }

            // Equipment List
            Transform equipmentList = this.Panel.Find("Right_EquipmentList");
            this._equipmentList = equipmentList.GetComponent<QPlayerInfoEquipmentList>();
            this._equipmentList.Init();
            this._btnEquip = equipmentList.Find("Btn1");
            this._btnEquip.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Equip");
            this._btnEquipmentListClose = equipmentList.Find("BtnExit/BtnExit");

            // Fashion
            Transform fashionList = this.Panel.Find("Right_FashionStore");
            this._fashionList = fashionList.GetComponent<QPlayerInfoFashionList>();
            this._fashionList.Init();
            // PreviewFashionCallBack rebuilds the hero or mount for a preview, and
            // EquipFashionCallBack equips or unequips the chosen item.
            this._fashionList.SetDelegates(PreviewFashionCallBack, EquipFashionCallBack);

            // All operation New markers start hidden; UpdateOperationNew turns them on per slot
            // later.
            foreach (KeyValuePair<QEquipmentOperationType, Transform> kv in this.equipmentOperationNewDic)
            {
                kv.Value.gameObject.SetActive(false);
            }

            if (this.otherPlayerInfo == null)
            {
                TopMine.gameObject.SetActive(true);
                TopOthers.gameObject.SetActive(false);
                equipmentOperation.gameObject.SetActive(true);
                // The refine and gem touch areas are enabled from their operations' open states
                // for the local player and disabled outright for other players.
                QCommon.SetBtnEnabled(this._btnRefineTouch, this.equipmentData.EquipmentOperationOpenState[QEquipmentOperationType.REFINE]);
                QCommon.SetBtnEnabled(this._btnGemTouch, this.equipmentData.EquipmentOperationOpenState[QEquipmentOperationType.EQUIP_GEM]);
                // The talent button is enabled only when the SKILL function is unlocked.
                QCommon.SetBtnEnabled(BtnChangeTalent.transform, QTaskDataNew.IsFunctionUnlock((int)FunctionId.SKILL, 0, 0, QTaskDataNew.UnlockType.OnlyId));
            }
            else
            {
                TopMine.gameObject.SetActive(false);
                TopOthers.gameObject.SetActive(true);
                equipmentOperation.gameObject.SetActive(false);
                QCommon.SetBtnEnabled(this._btnRefineTouch, false);
                QCommon.SetBtnEnabled(this._btnGemTouch, false);
            }

           
            // The world-level button appears only at player level 40 or above; it sits under
            // TopMine, which the other-player view hides anyway.
            Transform bg = TopMine.Find("BtnWordLevel");
            bg.gameObject.SetActive(QYPlayerInfoData.Instance.Level >= 40);
            UIEventListener.Get(bg.gameObject).onClick = OnClickWorldLevelBtn;

            UILabel tab = Panel.Find("LabelTitle").GetComponent<UILabel>();
            tab.text = QLanguage.GetLangCustom("UI_PlayerInfo_Title");

            UILabel charmLb = charmInfo.Find("Charm_I").GetComponent<UILabel>();
            charmLb.text = MELVERIX.QLanguage.GetLangCustom("Flower_Charm");

            UILabel talentLb = rightPanel.Find("Talent/Label").GetComponent<UILabel>();
            talentLb.text = QLanguage.GetLangCustom("UI_PlayerInfo_Talent");
 
        }

        private void OnClickWorldLevelBtn(GameObject obj)
        {
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(540001);
            // Shows a tip instead of opening the world-level UI while the world level is at or
            // below the integer in that config's Para2; with Para2 "50", world level 50 gets the
            // tip and 51 opens the UI.
            if (QCommonData.Instance.WorldLevel <= int.Parse(cfg.Para2))
            {
                QCommon.CreateAutoTips(QLanguage.GetLang(LangConfig.MISC_DESC1, cfg.Id), 3, 1, 0);
                return;
            }
            QUIManager.Instance.CreateUI("UI_WorldLevel");
        }

        private void OnClick_BtnChangePage(GameObject obj)
        {
            // Every page is hidden and every tab sprite reset first, so exactly one page and one
            // selected sprite remain after the switch.
            this.basePropInfo.gameObject.SetActive(false);
            this.charmInfo.gameObject.SetActive(false);
            this.titleInfo.gameObject.SetActive(false);
            if (null != this.otherPropInfo)
            {
                this.otherPropInfo.gameObject.SetActive(false);
            }

            this.spBasePropInfo.spriteName = "btn_38";
            this.spCharmInfo.spriteName = "btn_38";
            this.spTitleInfo.spriteName = "btn_38";

            // The tab's name minus "Tab" is the page number, e.g. "Tab2" gives 2; a name with
            // other text would make int.Parse throw.
            int type = int.Parse(obj.name.Replace("Tab", string.Empty));
            switch (type)
            {
                case 1:
                    this.basePropInfo.gameObject.SetActive(true);
                    if (null != this.otherPropInfo)
                    {
                        this.otherPropInfo.gameObject.SetActive(true);
                    }
                    // otherPlayerPetsTrans is set only by ShowOtherPlayerInfo, so the pet block is
                    // shown on the base page and hidden on the others only in the other-player
                    // view.
                    if (null != this.otherPlayerPetsTrans)
                    {
                        this.otherPlayerPetsTrans.gameObject.SetActive(true);
                    }
                    this.spBasePropInfo.spriteName = "btn_39";
                    break;
                case 2:
                    this.charmInfo.gameObject.SetActive(true);
                    this.spCharmInfo.spriteName = "btn_39";
                    if (null != this.otherPlayerPetsTrans)
                    {
                        this.otherPlayerPetsTrans.gameObject.SetActive(false);
                    }
                    break;
                case 3:
                    this.titleInfo.gameObject.SetActive(true);
                    this.spTitleInfo.spriteName = "btn_39";
                    if (null != this.otherPlayerPetsTrans)
                    {
                        this.otherPlayerPetsTrans.gameObject.SetActive(false);
                    }
                    break;
            }
        }

        void UpdateOperationNew(int index)
        {
            // EquipmentOperationState holds, per slot index, a flag for each operation type; every
            // key in equipmentOperationNewDic must exist in that slot's map or the lookup throws.
            Dictionary<QEquipmentOperationType, bool> newState = QYEquipmentData.Instance.EquipmentOperationState[index];
            foreach (KeyValuePair<QEquipmentOperationType, Transform> kv in this.equipmentOperationNewDic)
            {
                kv.Value.gameObject.SetActive(newState[kv.Key]);
            }
        }

        #region actor
        // 创建/释放3D Model
        void CreateActor()
        {
            // For the local player the fashion list is asked to preview with every id set to -1;
            // PreviewFashionCallBack treats any id of 0 or less as the item currently worn.
            if (this.otherPlayerInfo == null && null != this._fashionList)
            {
                this._fashionList.PreviewFashion(false, -1, -1, -1, -1, -1);
            }
            else if (otherPlayerInfo != null)
            {
                // Other players are built straight from the snapshot's profession, clothes,
                // weapon, pet and wing ids, never in battle mode.
                int pro = otherPlayerInfo.public_info.profession;
                int clothes = otherPlayerInfo.clothes_cfg_id;
                int weapon = otherPlayerInfo.weapon_cfg_id;
                int pet = otherPlayerInfo.public_info.auxiliary_pet_cfg;
                int wing = otherPlayerInfo.public_info.wing_cfg;
                this.CreateActor(pro, clothes, weapon, pet, wing, 0);
            }
        }

        /// <summary>
        /// Replaces the hero completely: the old hero, wing and pet are released, a new hero is
        /// created under playerPosTrans, scaled, given wing and pet, and then the profession's
        /// display actions are loaded and idle is played.
        /// </summary>
        void CreateActor(int pro, int clothes, int weapon, int pet, int wing, int isBattle = 0)
        {
            // 创建角色
            ReleaseActor();
            _actorBase = QActorManager.Instance.CreateHero(pro, clothes, weapon, isBattle, false);
            Transform trans = _actorBase.Instance.transform;
            trans.name = "PlayerObj";
            // Setting Transform.parent keeps the world position, so local position and rotation
            // are reset right after to seat the model on the anchor.
            trans.parent = playerPosTrans;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            // 加载展示用动作
            ProfessionCfg pf = (ProfessionCfg)_actorBase.Config;

            QActorManager.Instance.ScaleActorWithFx(_actorBase, BASE_SCALE);
            CreateWing(wing, _actorBase);
            CreatePet(pet, _actorBase);

            ProfessionRoleInfoCfg info = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(pf.Id);
            // ShowAction is a comma-separated list; "a,b,c" yields three entries for
            // PlayRoleRamdonAct to cycle through.
            _showActions = info.ShowAction.Split(',');
            PlayIdleAct(null);
        }
        /// <summary>
        /// Replaces the mount: the old mount is always released first, and a new one is built only
        /// for a positive config id.
        /// </summary>
        void CreateMount(int mountCfgId)
        {
            // 创建坐骑
            this.ReleaseMount();
            if (mountCfgId > 0)
            {
                _mountBase = QActorManager.Instance.CreateActor((int)QActorType.ACTOR_MOUNT, mountCfgId, AnimationCullingType.BasedOnRenderers);
                // When creation returns null nothing else happens and _mountBase stays null.
                if (null != _mountBase)
                {
                    MountCfg mountCfg = CfgManager.GetConfigById<MountCfg>(mountCfgId);
                    Transform transMount = _mountBase.Instance.transform;
                    transMount.name = "MountObj";
                    transMount.parent = this.mountPosTrans;
                    // The mount is lifted by its config UiOffset on Y and turned InitDegree
                    // degrees about Y before scaling.
                    transMount.localPosition = new Vector3(0, mountCfg.UiOffset, 0);
                    transMount.localRotation = Quaternion.Euler(new Vector3(0, mountCfg.InitDegree, 0));
                    // Mount scale is BASE_SCALE times UiScale, e.g. 160 × 1.5 = 240.
                    QActorManager.Instance.ScaleActorWithFx(_mountBase, BASE_SCALE * mountCfg.UiScale);
                    QCommon.PlayAnimation(_mountBase, "idle", false);
                }
            }
        }

        void ReleaseActor()
        {
            // Wing and pet are released together with the hero, so CreateActor always starts from
            // an empty anchor.
            this.ReleaseWing();
            this.ReleasePet();

            if (null != _actorBase)
            {
                QActorManager.Instance.ReleaseActor(_actorBase, false);
                _actorBase = null;
            }
        }

        /// <summary>
        /// The pet follows the role's visibility. Hiding the mount releases it entirely, so showing
        /// it again needs a new CreateMount call.
        /// </summary>
        void ShowModel(bool isShowRole, bool isShowMount)
        {
            // 显示或隐藏模型
            if (null != _actorBase && null != _actorBase.Instance) 
                _actorBase.Instance.SetActive(isShowRole);
            if (null != _petBase && null != _petBase.Instance) 
                _petBase.Instance.SetActive(isShowRole);
            if (null != _mountBase && null != _mountBase.Instance) 
                _mountBase.Instance.SetActive(isShowMount);

            // Showing the role restarts idle on the hero and the pet.
            if (isShowRole) this.PlayIdleAct(null);
            if (isShowMount) 
                QCommon.PlayAnimation(_mountBase, "idle", false);
            else 
                this.ReleaseMount();
        }

        void CreateWing(int cfgID, ActorBase actor)
        {
            // Any existing wing is released even when no actor is present, which leaves the hero
            // without a wing.
            ReleaseWing();

            if (null == actor || null == actor.Instance)
            {
                UnityEngine.Debug.LogWarning("Actor not found!");
                return;
            }
            else
            {
                // The wing is built against the hero's own transform; actor.Config must be a
                // ProfessionCfg or the cast throws.
                _wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, actor.Instance.transform, (ProfessionCfg)actor.Config);
            }

        }

        void ReleaseWing()
        {
            if (null != _wingBase)
            {
                QActorManager.Instance.ReleaseActor(_wingBase, true);
                _wingBase = null;
            }
        }

        void CreatePet(int cfgID, ActorBase actor)
        {
            // As with the wing, the old pet is released first and nothing is created without a
            // live actor.
            ReleasePet();

            if (null == actor || null == actor.Instance)
            {
                UnityEngine.Debug.LogWarning("Actor not found!");
                return;
            }
            else
            {
                // The pet is created against posTrans with petOffset and BASE_SCALE, not against
                // the hero's transform.
                _petBase = QAuxiliaryEquipment.CreateAuxPetOnUI(cfgID, this.posTrans, petOffset, BASE_SCALE);
            }
        }

        void ReleasePet()
        {
            if (null != _petBase)
            {
                QActorManager.Instance.ReleaseActor(_petBase, true);
                _petBase = null;
            }
        }

        void ReleaseMount()
        {
            if (null != _mountBase)
            {
                QActorManager.Instance.ReleaseActor(_mountBase, true);
                _mountBase = null;
            }
        }
        #endregion

        #region state
        private void ChangeState(ControlState sta)
        {
            // An unchanged state is a no-op, so a caller that needs the panel refilled must call
            // the matching Show or Update method itself, as DoShowEquipmentList does.
            if (_state == sta) return;
            _state = sta;
            // Exactly one side panel is shown per non-None state, and rightPanel is visible only
            // in None.
            switch (sta)
            {
                case ControlState.None:
                    this._equipmentInfo.HidePanel();
                    this._fashionList.HidePanel();
                    this._equipmentList.HidePanel();
                    this.rightPanel.gameObject.SetActive(true);
                    break;
                case ControlState.EquipmentInfo:
                    this._equipmentInfo.ShowPanel();
                    this._fashionList.HidePanel();
                    this._equipmentList.HidePanel();
                    this.rightPanel.gameObject.SetActive(false);
                    break;
                case ControlState.EquipmentList:
                    this._equipmentInfo.HidePanel();
                    this._fashionList.HidePanel();
                    this._equipmentList.ShowPanel();
                    this.rightPanel.gameObject.SetActive(false);
                    break;
                case ControlState.Fashion:
                    this._equipmentInfo.HidePanel();
                    this._fashionList.ShowPanel();
                    this._equipmentList.HidePanel();
                    this.rightPanel.gameObject.SetActive(false);
                    break;
            }
        }
        #endregion
        protected override void DoDestroy()
        {
            // Clears the shared snapshot so the next opening of this UI shows the local player
            // unless a caller sets another snapshot first.
            QPlayerInfoData.Instance.OtherPlayerInfo = null;
        }

        protected override void RegisterEvent()
        {
            // The fashion toggle is wired in both modes; every other button and event below is
            // wired only for the local player.
            UIEventListener.Get(this.btnFashion.gameObject).onClick = this.OnFashionTabClicked;
            // Mine
            if (otherPlayerInfo == null)
            {
                UIEventListener.Get(this.BtnTotalStar.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnTotalStar);
                UIEventListener.Get(this.btnFashionClear.gameObject).onClick = this.OnFashionClearClicked;
                UIEventListener.Get(this.BtnPropsHelp.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnPropsHelp);
                UIEventListener.Get(BtnChangeTalent).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnChangeTalent);
                UIEventListener.Get(this._btnEquipmentListClose.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEquipmentListClose);
                UIEventListener.Get(this._btnEquip.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEquipmentEquip);
                UIEventListener.Get(this.BtnSignet.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnSignet);

                // The refine and gem touch areas get a handler only if their operation was open at
                // registration, while the six operation buttons always get one and report closed
                // operations with a tip.
                if(this.equipmentData.EquipmentOperationOpenState[QEquipmentOperationType.REFINE])
                {
                    UIEventListener.Get(this._btnRefineTouch.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEquipmentOperation);
                }
                if(this.equipmentData.EquipmentOperationOpenState[QEquipmentOperationType.EQUIP_GEM])
                {
                    UIEventListener.Get(this._btnGemTouch.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEquipmentOperation);
                }
                foreach (KeyValuePair<QEquipmentOperationType, Transform> kv in this.btnEquipmentOperationDic)
                {
                    UIEventListener.Get(kv.Value.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnEquipmentOperation);
                }

                // These handlers keep the screen in step with server-driven changes to player
                // data, bag, clothes, combat value, pet, wing and mount.
                QEventCenter.Instance.RegisterEvent(QEventType.PlayerUpdateData, new QEventCenter.Event_Handler(this.UpdatePlayerInfoData_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA, new QEventCenter.Event_Handler(this.UpdateBagData_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_CLOTHES, new QEventCenter.Event_Handler(this.PlayerChangeClothes_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_REFRESH_COMBAT_EFFECTIVENESS, new QEventCenter.Event_Handler(this.UpdateRefreshCombatEffectineness_Handler));

                QEventCenter.Instance.RegisterEvent(QEventType.PlayerChangePet, new QEventCenter.Event_Handler(this.PlayerChangePet_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_WING, new QEventCenter.Event_Handler(this.PlayerChangeWing_Handler));
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_MOUNT, new QEventCenter.Event_Handler(this.PlayerChangeMount_Handler));
            }

            // The title red point is refreshed in both modes.
            QEventCenter.Instance.RegisterEvent(QEventType.Refresh_Remind, new QEventCenter.Event_Handler(this.UpdateTitleRemind_Hanlder));
        }

        protected override void UnregisterEvent()
        {
            // Mine
            if (otherPlayerInfo == null)
            {
                // Each removal builds a new delegate for the same method; C# delegate equality
                // compares target and method, so it matches the one registered, and the same
                // otherPlayerInfo check decides which events are removed.
                QEventCenter.Instance.UnregisterEvent(QEventType.PlayerUpdateData, new QEventCenter.Event_Handler(this.UpdatePlayerInfoData_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_BAG_DATA, new QEventCenter.Event_Handler(this.UpdateBagData_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_CLOTHES, new QEventCenter.Event_Handler(this.PlayerChangeClothes_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_REFRESH_COMBAT_EFFECTIVENESS, new QEventCenter.Event_Handler(this.UpdateRefreshCombatEffectineness_Handler));

                QEventCenter.Instance.UnregisterEvent(QEventType.PlayerChangePet, new QEventCenter.Event_Handler(this.PlayerChangePet_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_WING, new QEventCenter.Event_Handler(this.PlayerChangeWing_Handler));
                QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_PLAYER_CHANGE_MOUNT, new QEventCenter.Event_Handler(this.PlayerChangeMount_Handler));
            }
            QEventCenter.Instance.UnregisterEvent(QEventType.Refresh_Remind, new QEventCenter.Event_Handler(this.UpdateTitleRemind_Hanlder));
        }

        private void UpdateRefreshCombatEffectineness_Handler(object param)
        {
            // The shown value always comes from the local player's data, so this handler is
            // registered only in that mode.
            mPlayer_Force_Value.text = QYPlayerInfoData.Instance.PlayerCombatEffectiveness.ToString();
            // The popup appears only when the event carries a parameter and an equip change was
            // flagged; the flag is cleared so one change pops up once.
            if(param != null && mIsChangEquipment)
            {
                mIsChangEquipment = false;
                QCommon.PopupCombatEffectiveness();
            }
        }

        private void UpdatePlayerInfoData_Handler(object param)
        {
            PlayerDto playerInfo = QYPlayerInfoData.Instance.PlayerInfo;
            // Returns without touching any widget until player data has arrived.
            if (playerInfo == null) return;

            // Below the level cap the bar measures progress toward the next level's requirement,
            // so the next level's config is read.
            if (playerInfo.public_info.level < QCommon.GetLimitMaxLevel(QMaxLevelLimitType.PLAYER))
            {
                LevelXpCfg cfg = CfgManager.GetConfigById<LevelXpCfg>(playerInfo.public_info.level + 1);
                // xp * 1f forces float division: xp 500 of 2000 gives 0.25 rather than integer 0,
                // and the text reads "500/2000".
                Exp.value = playerInfo.xp * 1f / cfg.PlayerXp;
                ExpValue.text = string.Empty + playerInfo.xp + "/" + cfg.PlayerXp;
            }
            else
            {
                // At the cap the bar is full and the text repeats the current level's requirement,
                // e.g. "90000/90000".
                LevelXpCfg cfg = CfgManager.GetConfigById<LevelXpCfg>(playerInfo.public_info.level);
                Exp.value = 1;
                ExpValue.text = cfg.PlayerXp.ToString() + "/" + cfg.PlayerXp.ToString();
            }

            MyName.text = playerInfo.public_info.name;
            MyLevel.text = playerInfo.public_info.level.ToString();
            TotalStarCount.text = QYPlayerInfoData.Instance.GetEquipmentTotalStar().ToString();

            List<EquipmentDto> equipmentDtoList = QYEquipmentData.Instance.EquippedEquipmentList;
            for (int i = 0; i < equipmentDtoList.Count; i++)
            {
                var equipmentDto = equipmentDtoList[i];
                // The DTO type is 1-based, so type 1 lights the row of slot 0; types that map to
                // slot 6 and above have no star row and are skipped.
                int type = equipmentDto.type - 1;
                if (type < NORMAL_EQUIP_NUM)
                {
                    this.EquipmentStarGridArray[type].gameObject.SetActive(true);
                    for (int j = 0; j < this.EquipmentStarGridArray[type].childCount; j++)
                    {
                        // Star counts come from the slot info list, not the item: star 3 on a row
                        // of 5 children lights children 0–2 and hides 3–4.
                        this.EquipmentStarGridArray[type].GetChild(j).gameObject.SetActive(j < QYPlayerInfoData.Instance.EquipmentSlotInfoList[type].star);
                    }
                }
            }

            // The talent label uses the local player's config id and current talent choice.
            TalentValue.text = GetPlayerTalent(QYPlayerInfoData.Instance.ConfigId);
            ShowProps(playerInfo.properties_dto);

            // InitCharmAndTitleInfo also switches back to the base page; the total charm is
            // written again afterwards from the same value.
            this.InitCharmAndTitleInfo(playerInfo.public_info);
            this.totalCharmNum.text = playerInfo.public_info.glamour_info.total_glamour.ToString();
        }

        /// <summary>
        /// Fills the four main, eight core and seven additional rows from a CombatPropertiesDto;
        /// used for the local player and for other players' snapshots.
        /// </summary>
        private void ShowProps(CombatPropertiesDto propertiesDto)
        {
            // Attack, defense and HP include the local player's pet-guard bonus and are rounded
            // up. This bonus comes from the local player's pet data and is only added when showing
            // the local player.
            this.SetPropValue(this.mainPropsLabel[0], QLanguage.GetPropertyType(1), ((int)Mathf.Ceil(propertiesDto.attack + (this.otherPlayerInfo == null ? QYPetData.Instance.PetProtectAddPlayerAtt : 0))).ToString());
            // Example: defense 80.2 plus a guard bonus of 5 gives 85.2, shown as 86; for another
            // player the bonus is 0 and 80.2 shows as 81.
            this.SetPropValue(this.mainPropsLabel[1], QLanguage.GetPropertyType(2), ((int)Mathf.Ceil(propertiesDto.defense + (this.otherPlayerInfo == null ? QYPetData.Instance.PetProtectAddPlayerDef : 0))).ToString());
            this.SetPropValue(this.mainPropsLabel[2], QLanguage.GetPropertyType(3), ((int)Mathf.Ceil(propertiesDto.hp + (this.otherPlayerInfo == null ? QYPetData.Instance.PetProtectAddPlayerHp : 0))).ToString());
            // Speed is shown as stored, with no rounding and no pet bonus.
            this.SetPropValue(this.mainPropsLabel[3], QLanguage.GetPropertyType(4), propertiesDto.speed.ToString());

            // Core rows are key/value label pairs at fixed indices 0–7; all but the pierce row go
            // through ConvertToPercent.
            this.SetCorePropValue(0, QLanguage.GetLangCustom("CoreProp_DamageAdd"), QCommon.ConvertToPercent(propertiesDto.damage_add, true));
            this.SetCorePropValue(1, QLanguage.GetLangCustom("CoreProp_DamageReduce"), QCommon.ConvertToPercent(propertiesDto.damage_reduce, true));
            this.SetCorePropValue(2, QLanguage.GetLangCustom("CoreProp_RemedyAdjust"), QCommon.ConvertToPercent(propertiesDto.remedy_adjust, true));
            // Pierce is shown as a level prefix followed by the raw pierce level number.
            this.SetCorePropValue(3, QLanguage.GetLangCustom("CoreProp_PierceLevel"), QLanguage.GetLangCustom("Common_Level_Backup") + propertiesDto.pierce_level);
            this.SetCorePropValue(4, QLanguage.GetLangCustom("CoreProp_DamageKill"), QCommon.ConvertToPercent(propertiesDto.damage_kill, true));
            this.SetCorePropValue(5, QLanguage.GetLangCustom("CoreProp_KillFly"), QCommon.ConvertToPercent(propertiesDto.kill_fly, true));
            this.SetCorePropValue(6, QLanguage.GetLangCustom("CoreProp_CleanBuff"), QCommon.ConvertToPercent(propertiesDto.clean_buff, true));
            this.SetCorePropValue(7, QLanguage.GetLangCustom("CoreProp_ReduceCD"), QCommon.ConvertToPercent(propertiesDto.reduce_cd, true));

            this.SetPropValue(this.addtionalPropsLabel[0], QLanguage.GetPropertyType(5), propertiesDto.hit_odds.ToString());
            this.SetPropValue(this.addtionalPropsLabel[1], QLanguage.GetPropertyType(6), propertiesDto.dodge_odds.ToString());
            this.SetPropValue(this.addtionalPropsLabel[2], QLanguage.GetPropertyType(7), propertiesDto.critical_odds.ToString());
            this.SetPropValue(this.addtionalPropsLabel[3], QLanguage.GetPropertyType(8), propertiesDto.toughness_odds.ToString());
            // Rows 4 and 5 use property types 10 and 9 in that order, so row order does not follow
            // type numbers here.
            this.SetPropValue(this.addtionalPropsLabel[4], QLanguage.GetPropertyType(10), propertiesDto.wreck_odds.ToString());
            this.SetPropValue(this.addtionalPropsLabel[5], QLanguage.GetPropertyType(9), propertiesDto.parry_odds.ToString());
            this.SetPropValue(this.addtionalPropsLabel[6], QLanguage.GetPropertyType(11), propertiesDto.criti_damage_factor.ToString());
        }

        /// <summary>
        /// Builds "[f4dc7c]key[-] [fcf9b6]value[-]", NGUI colour markup that draws the key and the
        /// value in two colours on one label.
        /// </summary>
        private void SetPropValue(UILabel label, string key, string value)
        {
            this.sb.Remove(0, this.sb.Length);
            this.sb.Append("[f4dc7c]");
            this.sb.Append(key);
            this.sb.Append("[-]");
            this.sb.Append(" [fcf9b6]");
            this.sb.Append(value);
            this.sb.Append("[-]");
            label.text = this.sb.ToString();
        }

        /// <summary>
        /// Same colours as SetPropValue, but key and value go to the separate key label and value
        /// label of row index.
        /// </summary>
        private void SetCorePropValue(int index, string key, string value)
        {
            this.sb.Remove(0, this.sb.Length);
            this.sb.Append("[f4dc7c]");
            this.sb.Append(key);
            this.sb.Append("[-]");
            this.corePropsKeyLabel[index].text = this.sb.ToString();

            this.sb.Remove(0, this.sb.Length);
            this.sb.Append("[fcf9b6]");
            this.sb.Append(value);
            this.sb.Append("[-]");
            this.corePropsValueLabel[index].text = this.sb.ToString();
        }

        private void OnClick_BtnSpeed(GameObject obj)
        {
            // The speed tip reads the local player's live properties or the other player's
            // snapshot, whichever is shown.
            CombatPropertiesDto detailDto = null;
            if(this.otherPlayerInfo == null)
            {
                detailDto = QYPlayerInfoData.Instance.PlayerInfo.properties_dto;
            }
            else
            {
                detailDto = this.otherPlayerInfo.properties_dto;
            }

            this.sb.Remove(0, this.sb.Length);
            this.sb.Append(QLanguage.GetLangCustom("Prop_CurSpeedValue"));
            this.sb.Append(" ");
            this.sb.Append(detailDto.speed);
            this.sb.Append("\n");
            this.sb.Append(QLanguage.GetLangCustom("Prop_AttackInterval"));
            this.sb.Append(" ");
            // attack_interval is formatted with one decimal and an "s" suffix, e.g. 0.8 gives
            // "0.8s" and 1.234 gives "1.2s".
            this.sb.Append(detailDto.attack_interval.ToString("#0.0") + "s");
            this.sb.Append("\n");
            this.sb.Append(QLanguage.GetLangCustom("Prop_SpeedDesc"));

            UILabel label = this.propTipsTrans.Find("Desc").GetComponent<UILabel>();
            label.text = this.sb.ToString();
            // The tip background is made 30 units taller than the text label.
            this.SetPropTipsPos(obj.transform, label.height + 30);
        }

        private void OnClick_BtnPierce(GameObject obj)
        {
            UILabel label = this.propTipsTrans.Find("Desc").GetComponent<UILabel>();
            label.text = QLanguage.GetLangCustom("Penetration_Grade_Tips");
            this.SetPropTipsPos(obj.transform, label.height + 30);
        }

        private void SetPropTipsPos(Transform trans, int height)
        {
            this.propTipsTrans.gameObject.SetActive(true);
            // Summing the y of the button and its three ancestors gives the button's y in
            // rightPanel space, the parent of PropTips, as long as those transforms are unscaled
            // and unrotated; both tip buttons sit exactly three levels below BaseProps.
            float posValue = trans.localPosition.y + trans.parent.localPosition.y + trans.parent.parent.localPosition.y + trans.parent.parent.parent.localPosition.y;

            UISprite bg = this.propTipsTrans.Find("Bg").GetComponent<UISprite>();
            bg.height = height;
            // The tip's centre goes half its height plus 20 above that y, so its bottom edge sits
            // 20 units above the button; y -100 with height 130 gives -100 + 65 + 20 = -15.
            this.propTipsTrans.localPosition = new Vector3(propTipsTrans.localPosition.x, posValue + height / 2f + 20, 0);
        }

        private void OnClick_PropTipsMask(GameObject obj)
        {
            this.propTipsTrans.gameObject.SetActive(false);
        }

        private void ShowOtherPlayerInfo()
        {
            // Total stars over all slots of the snapshot, e.g. slot stars 3, 5 and 0 give 8.
            int totalStar = 0;
            for (int i = 0; i < otherPlayerInfo.slot_info.Count; i++)
            {
                totalStar += otherPlayerInfo.slot_info[i].star;
            }

            // %1 and %2 are placeholders replaced by the name and the level, each wrapped in its
            // own colour tag.
            string str = "[ffffd7]%1 [e39e19]" + QLanguage.GetLangCustom("Common_Level_Backup") + "%2[-][-]";
            str = str.Replace("%1", otherPlayerInfo.public_info.name);
            str = str.Replace("%2", otherPlayerInfo.public_info.level.ToString());
            this.OthersNameAndLv.text = str;
            // An empty or missing guild name clears the guild line.
            if(!string.IsNullOrEmpty(otherPlayerInfo.public_info.guild_name))
            {
                str = "[ffffd7]%1-[e27532]%2[-][-]";
                str = str.Replace("%1", otherPlayerInfo.public_info.guild_name);
                string strPosition = QLanguage.GetLangCustom("Guild_PositionHead_" + otherPlayerInfo.public_info.guild_position);
                // Positions above 3 get the generic member word appended to their position text.
                if (otherPlayerInfo.public_info.guild_position > 3)
                {
                    strPosition += QLanguage.GetLangCustom("Guild_Member");
                }
                str = str.Replace("%2", strPosition);
                this.OthersGuildInfo.text = str;
            }
            else
            {
                this.OthersGuildInfo.text = string.Empty;
            }

            // Other players have no New markers, so both toggle tabs' markers are hidden.
            this.btnFashion.Find("Tab1/New").gameObject.SetActive(false);
            this.btnFashion.Find("Tab2/New").gameObject.SetActive(false);

            TotalStarCount.text = totalStar.ToString();

            List<EquipmentDto> equipmentDtoList = otherPlayerInfo.equipment;
            // Slot icons are painted from the snapshot's equipment before the star rows are set
            // below.
            this.UpdateEquippedEquipments(equipmentDtoList);

            for (int i = 0; i < equipmentDtoList.Count; i++)
            {
                var equipmentDto = equipmentDtoList[i];
                int type = equipmentDto.type - 1;
                if (type < NORMAL_EQUIP_NUM)
                {
                    this.EquipmentStarGridArray[type].gameObject.SetActive(true);
                    for (int j = 0; j < this.EquipmentStarGridArray[type].childCount; j++)
                    {
                        // Same star rule as for the local player but counted from the snapshot's
                        // slot_info, which must have an entry for every normal slot that holds
                        // equipment.
                        this.EquipmentStarGridArray[type].GetChild(j).gameObject.SetActive(j < otherPlayerInfo.slot_info[type].star);
                    }
                }
            }

            // Talent and combat value labels are looked up directly because the RightOthers panel
            // never fills the TalentValue and mPlayer_Force_Value fields.
            UILabel talentValue = this.rightPanel.Find("Talent/Value").GetComponent<UILabel>();
            talentValue.text = GetPlayerTalent(otherPlayerInfo.public_info.profession);

            UILabel forceValue = this.rightPanel.Find("Talent/Sprite_Force_Value").GetComponent<UILabel>();
            forceValue.text = otherPlayerInfo.combat_effectiveness.ToString();

            ShowProps(otherPlayerInfo.properties_dto);

            Transform trans = this.rightPanel.Find("BaseProps/Content/OtherProps");

            UILabel beast = trans.Find("Beast/Value").GetComponent<UILabel>();
            // The beast text is its name and mood name joined by a space, both looked up from the
            // snapshot's config id and mood level.
            beast.text = QLanguage.GetLang(LangConfig.BEAST_NAME,otherPlayerInfo.beast_cfg_id) + " " + QLanguage.GetLang(LangConfig.BEASTMOOD_MOODNAME, otherPlayerInfo.beast_mood_level);
            UILabel beastTongling = trans.Find("BeastTongling/Value").GetComponent<UILabel>();
            beastTongling.text = QLanguage.GetLangCustom("Common_Level_Backup") + otherPlayerInfo.beast_tongling_level;
            UILabel skill = trans.Find("Skill/Value").GetComponent<UILabel>();
            skill.text = otherPlayerInfo.skill_node.ToString();
            UILabel totem = trans.Find("Totem/Value").GetComponent<UILabel>();
            totem.text = otherPlayerInfo.totem.ToString();

            // 宠物阵法等
            this.otherPlayerPetsTrans = this.rightPanel.Find("Pets");
            // otherPlayerInfo is never null inside this method, so the pets block is always shown
            // here.
            this.otherPlayerPetsTrans.gameObject.SetActive(null != otherPlayerInfo);

            UIGrid grid1 = this.otherPlayerPetsTrans.Find("GridFormation").GetComponent<UIGrid>();
            UIGrid grid2 = this.otherPlayerPetsTrans.Find("GridProtect").GetComponent<UIGrid>();

            // The template is hidden so only its clones appear in the grids.
            Transform templeteItem = this.otherPlayerPetsTrans.Find("TemplateItem");
            templeteItem.gameObject.SetActive(false);

            UILabel lable1 = this.otherPlayerPetsTrans.Find("TabFormation/Label").GetComponent<UILabel>();
            lable1.text = QLanguage.GetLangCustom("Common_Formation");
            UILabel lable2 = this.otherPlayerPetsTrans.Find("TabProtect/Label").GetComponent<UILabel>();
            lable2.text = QLanguage.GetLangCustom("Common_Guard");

            UILabel lableBeast = trans.Find("Beast").GetComponent<UILabel>();
            lableBeast.text = MELVERIX.QLanguage.GetLangWithSpace("Beast_Title_Display", 1);

            UILabel lableBeastTongling = trans.Find("BeastTongling").GetComponent<UILabel>();
            lableBeastTongling.text = MELVERIX.QLanguage.GetLangCustom("Player_OtherTonglinglevel");

            UILabel lableSkill = trans.Find("Skill").GetComponent<UILabel>();
            lableSkill.text = MELVERIX.QLanguage.GetLangCustom("SKILL_Level");

            UILabel lableTotem = trans.Find("Totem").GetComponent<UILabel>();
            lableTotem.text = MELVERIX.QLanguage.GetLangCustom("Player_OtherTotemPoint");

            otherPlayerInfo.formation_pet.Sort(delegate(PetDto dto1, PetDto dto2)
            {
                PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(dto1.cfg_id);
                PetCfg petCfg2 = CfgManager.GetConfigById<PetCfg>(dto2.cfg_id);
                // Returns a positive number when dto2 has the higher quality, so the list is
                // sorted highest quality first: qualities 2, 5, 3 become 5, 3, 2.
                return petCfg2.Quality - petCfg.Quality;
            });

            for (int i = 0; i < otherPlayerInfo.formation_pet.Count; i++)
            {
                PetDto petDto = otherPlayerInfo.formation_pet[i];
                PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);

                Transform trans1 = ((GameObject)GameObject.Instantiate(templeteItem.gameObject)).transform;
                // Each clone is named Pet_i after the sort, so the click handler's parsed i points
                // at the same entry of the sorted list.
                trans1.name = "Pet_" + i;
                trans1.gameObject.SetActive(true);
                trans1.parent = grid1.transform;
                trans1.LocalNormalize();
                // Clones are reset to the grid's local origin and shrunk to 0.85 scale before the
                // grid lays them out.
                trans1.localScale = Vector3.one * 0.85f;

                UIEventListener.Get(trans1.gameObject).onClick = OnClick_OtherPlayerFormationPet;

                UISprite icon = trans1.Find("Type").GetComponent<UISprite>();
                // The element icon name appends the pet Type to "ele_icon0", e.g. Type 3 gives
                // "ele_icon03".
                icon.spriteName = "ele_icon0" + petCfg.Type;

                QCommon.SetCommonPetSprite(trans1, petCfg, true);
            }
            // repositionNow makes the NGUI grid lay out the new children on its next update.
            grid1.repositionNow = true;

            // Guard pets get the same highest-quality-first sort and clone build as the formation
            // pets, in their own grid.
            otherPlayerInfo.guard_pet.Sort(delegate(PetDto dto1, PetDto dto2)
            {
                PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(dto1.cfg_id);
                PetCfg petCfg2 = CfgManager.GetConfigById<PetCfg>(dto2.cfg_id);
                return petCfg2.Quality - petCfg.Quality;
            });

            for (int i = 0; i < otherPlayerInfo.guard_pet.Count; i++)
            {
                PetDto petDto = otherPlayerInfo.guard_pet[i];
                PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);

                Transform trans1 = ((GameObject)GameObject.Instantiate(templeteItem.gameObject)).transform;
                trans1.name = "Pet_" + i;
                trans1.gameObject.SetActive(true);
                trans1.parent = grid2.transform;
                trans1.LocalNormalize();
                trans1.localScale = Vector3.one * 0.85f;

                UIEventListener.Get(trans1.gameObject).onClick = OnClick_OtherPlayerProtectPet;

                UISprite icon = trans1.Find("Type").GetComponent<UISprite>();
                icon.spriteName = "ele_icon0" + petCfg.Type;

                QCommon.SetCommonPetSprite(trans1, petCfg, true);
            }
            grid2.repositionNow = true;

            // Charm and title pages are filled last, which also returns the right panel to the
            // base page.
            this.InitCharmAndTitleInfo(otherPlayerInfo.public_info);
        }

        private void OnClick_OtherPlayerFormationPet(GameObject obj)
        {
            // Reads i from the clone name Pet_i and indexes the formation list sorted in
            // ShowOtherPlayerInfo.
            int index = QCommon.GetIntFromStringEnding(obj.name);
            QPetInfoTipsUIController.CreatePetTipsUi(otherPlayerInfo.formation_pet[index], OwnerType.Else, true);
        }

        private void OnClick_OtherPlayerProtectPet(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            QPetInfoTipsUIController.CreatePetTipsUi(otherPlayerInfo.guard_pet[index], OwnerType.Else, true);
        }

        /// <summary>
        /// 用于刷新背包物品发生改变的情况，如装备穿上、法宝穿上等
        /// </summary>
        private void UpdateBagData_Handler(object param)
        {
            // Re-enables the UI camera that PlayEquipAnimation disabled and removes any pending
            // equip timer.
            this._MainUICamera.enabled = true;
            QEventCenter.Instance.RemoveTimerEvent(QEventType.Timer_EuipEquipment);
            this.equipmentData.RefreshEquipmentOperationState();
            this.UpdateEquippedEquipments(this.equipmentData.EquippedEquipmentList);

            // Side-panel lists are rebuilt only while a side panel is open, and inside
            // UpdateSameEquipmentList only when needUpdateEquipmentList is set.
            if (this._state != ControlState.None)
            {
                this.UpdateSameEquipmentList();
            }

            bool hasNewEquipment = false;
            bool hasNewFashion = false;
            // Recomputes every slot's New marker and gathers two flags: any New among slots 0–5
            // for equipment and any among slots 8–10 for cosmetics.
            for (int i = 0; i < EQUIPMENT_NUM; i++)
            {
                // Slots 6 and 7 are forced off here, overriding what UpdateEquippedEquipments set
                // for them just before.
                if (i == 6 || i == 7)
                {
                    // 时装独立出来了
                    this.EquipmentNewList[i].gameObject.SetActive(false);
                    continue;
                }
                bool tag = this.equipmentData.CheckHasNewOperation(i);
                this.EquipmentNewList[i].gameObject.SetActive(tag);
                if (i < NORMAL_EQUIP_NUM)
                {
                    hasNewEquipment = hasNewEquipment || tag;
                }
                else
                {
                    hasNewFashion = hasNewFashion || tag;
                }
            }
            // Tab1 carries the cosmetic flag and Tab2 the equipment flag; UpdateFashionTabs shows
            // Tab1 only on the equipment page and Tab2 only on the cosmetic page, so each marker
            // points to the page not being shown.
            this.btnFashion.Find("Tab1/New").gameObject.SetActive(hasNewFashion);
            this.btnFashion.Find("Tab2/New").gameObject.SetActive(hasNewEquipment);
            // Operation New markers follow the currently selected slot.
            this.UpdateOperationNew(this.SelectedItemIndex);

            // 展示的是装备信息或者列表，则刷新
            if (!this.IsInFashionTab())
            {
                // On the equipment page the info panel is refilled whatever the current state.
                ShowEquipmentInfo();
            }
        }

        private void PlayerChangeClothes_Handler(object param)
        {
            if (this.otherPlayerInfo == null)
            {
                if (null != param)
                {
                    // (int)param unboxes, so the event must carry a boxed int: 1 switches to the
                    // equipment info panel, 2 flags the list for refresh and arms the combat
                    // popup, and any other value only rebuilds the model.
                    if ((int)param == 1)
                    {
                        // 换回装备，跳到装备界面
                        this.ChangeState(ControlState.EquipmentInfo);
                        this.ShowEquipmentInfo();
                    }
                    else if ((int)param == 2)
                    {
                        // The preview is cleared without passing true, unlike the clear button's
                        // call.
                        this.equipmentData.needUpdateEquipmentList = true;
                        mIsChangEquipment = true;
                        this._fashionList.ClearPerview(false);
                    }
                }

                // The hero is rebuilt in every case so the model shows the new clothes.
                this.CreateActor();
            }
        }

        private void PlayerChangePet_Handler(object param)
        {
            if (null == this.otherPlayerInfo)
            {
                // Only the pet is replaced on the existing hero, and the side list is flagged for
                // a rebuild on the next bag update.
                this.CreatePet(QYPlayerInfoData.Instance.PlayerInfo.public_info.auxiliary_pet_cfg, this._actorBase);
                this.equipmentData.needUpdateEquipmentList = true;
            }
        }

        private void PlayerChangeWing_Handler(object param)
        {
            if (null == this.otherPlayerInfo)
            {
                // Only the wing is replaced on the existing hero, using the wing id now stored in
                // the player's public info.
                this.CreateWing(QYPlayerInfoData.Instance.PlayerInfo.public_info.wing_cfg, this._actorBase);
                this.equipmentData.needUpdateEquipmentList = true;
            }
        }

        private void PlayerChangeMount_Handler(object param)
        {
            if (null == this.otherPlayerInfo)
            {
                // CreateMount releases the old mount as well, so the explicit release here has no
                // further effect on the result.
                this.ReleaseMount();
                this.CreateMount(QYPlayerInfoData.Instance.PlayerInfo.public_info.mount_cfg_id);
                this.equipmentData.needUpdateEquipmentList = true;
            }
        }

        private string GetPlayerTalent(int ProfessionCfgId)
        {
            string talentName = string.Empty;
            ProfessionCfg cfg = CfgManager.GetConfigById<ProfessionCfg>(ProfessionCfgId);
            // Chooses between two talent-name tables by the local player's Talent value (1 picks
            // the first, anything else the second) and looks up the entry keyed by the profession
            // config's Id.
            talentName = QLanguage.GetLang(QYPlayerInfoData.Instance.Talent == 1 ? LangConfig.PROFESSION_PROTALENTNAME1 : LangConfig.PROFESSION_PROTALENTNAME2, cfg.Id);
            return talentName;
        }
        #region Equipment
        /// <summary>
        /// Repaints all 11 slot icons from one equipment list plus the cosmetic ids: every slot it
        /// fills is marked in updated, and every unmarked slot is cleared to an empty icon and
        /// border afterwards.
        /// </summary>
        private void UpdateEquippedEquipments(List<EquipmentDto> equipments)
        {
            bool[] updated = new bool[EQUIPMENT_NUM];
            // 已装备的物品，根据其类型刷新对应图标状态
            if(null != equipments)
            {
                for (int i = 0; i < equipments.Count; i++)
                {
                    int id = equipments[i].config_id;
                    EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(id);
                    // EquipType is 1-based, so EquipType 1 fills slot 0; if two items share a
                    // type, the later one in the list is what remains shown.
                    QCommon.SetIconSprite(this.EquipmentIcons[cfg.EquipType - 1], (int)cfg.Icon, "atlas_equipment_icon");
                    QCommon.SetBorderSprite(this.EquipmentBorders[cfg.EquipType - 1], cfg.QualityIcon, null);
                    this.EquipmentIconBgs[cfg.EquipType - 1, 0].gameObject.SetActive(false);
                    this.EquipmentIconBgs[cfg.EquipType - 1, 1].gameObject.SetActive(true);
                    updated[cfg.EquipType - 1] = true;
                }
            }

            int fashionID = 0;
            if(otherPlayerInfo == null)
            {
                // The local player's stored fashion id goes through GetFashionItemIDFromBag first,
                // while another player's clothes_cfg_id is used as it stands; 0 means no fashion.
                if(QYPlayerInfoData.Instance.PlayerInfo.fashion_clothes_id != 0)
                {
                    fashionID = QCommon.GetFashionItemIDFromBag(QYPlayerInfoData.Instance.PlayerInfo.fashion_clothes_id);
                }
            }
            else
            {
                fashionID = otherPlayerInfo.clothes_cfg_id;
            }
            if (0 != fashionID)
            {
                EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(fashionID);
                // Only configs with IsFashion equal to 1 fill slot 7; any other clothes config
                // leaves the slot unmarked, so the final loop clears it.
                if (1 == cfg.IsFashion)
                {
                    QCommon.SetIconSprite(this.EquipmentIcons[7], (int)cfg.Icon, "atlas_equipment_icon");
                    QCommon.SetBorderSprite(this.EquipmentBorders[7], cfg.Quality, null);
                    updated[7] = true;
                    this.EquipmentIconBgs[7, 0].gameObject.SetActive(false);
                    this.EquipmentIconBgs[7, 1].gameObject.SetActive(true);
                }
            }

            int fashionID1 = 0;
            if (otherPlayerInfo == null)
            {
                if (QYPlayerInfoData.Instance.PlayerInfo.fashion_weapon_id != 0)
                {
                    fashionID1 = QCommon.GetFashionItemIDFromBag(QYPlayerInfoData.Instance.PlayerInfo.fashion_weapon_id);
                }
            }
            else
            {
                fashionID1 = otherPlayerInfo.weapon_cfg_id;
            }
            // The fashion weapon fills slot 6 under the same IsFashion rule; its backgrounds are
            // handled by the final loop only.
            if (0 != fashionID1)
            {
                EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(fashionID1);
                if (1 == cfg.IsFashion)
                {
                    QCommon.SetIconSprite(this.EquipmentIcons[6], (int)cfg.Icon, "atlas_equipment_icon");
                    QCommon.SetBorderSprite(this.EquipmentBorders[6], cfg.Quality, null);
                    updated[6] = true;
                }
            }

            // Wing, auxiliary pet and mount ids come from the local player's public info or the
            // snapshot's, and 0 leaves the slot empty.
            int wingID = otherPlayerInfo == null ? QYPlayerInfoData.Instance.PlayerInfo.public_info.wing_cfg : otherPlayerInfo.public_info.wing_cfg;
            if (0 != wingID)
            {
                WingCfg cfg = CfgManager.GetConfigById<WingCfg>(wingID);
                QCommon.SetIconSprite(this.EquipmentIcons[8], cfg.Icon, "atlas_equipment_icon");
                QCommon.SetBorderSprite(this.EquipmentBorders[8], cfg.Quality, null);
                updated[8] = true;
                this.EquipmentIconBgs[8, 0].gameObject.SetActive(false);
                this.EquipmentIconBgs[8, 1].gameObject.SetActive(true);
            }

            int petID = otherPlayerInfo == null ? QYPlayerInfoData.Instance.PlayerInfo.public_info.auxiliary_pet_cfg : otherPlayerInfo.public_info.auxiliary_pet_cfg;
            if (0 != petID)
            {
                AuxiliaryPetCfg cfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(petID);
                QCommon.SetIconSprite(this.EquipmentIcons[9], cfg.Icon, "atlas_equipment_icon");
                QCommon.SetBorderSprite(this.EquipmentBorders[9], cfg.Quality, null);
                updated[9] = true;
            }

            int mountID = otherPlayerInfo == null ? QYPlayerInfoData.Instance.PlayerInfo.public_info.mount_cfg_id : otherPlayerInfo.public_info.mount_cfg_id;
            if (0 != mountID)
            {
                MountCfg cfg = CfgManager.GetConfigById<MountCfg>(mountID);
                // The mount icon is taken from the role icon atlas, unlike the other slots.
                QCommon.SetIconSprite(this.EquipmentIcons[EQUIPMENT_NUM - 1], (int)cfg.Icon, "atlas_role_icon");
                QCommon.SetBorderSprite(this.EquipmentBorders[EQUIPMENT_NUM - 1], cfg.Quality, null);
                updated[EQUIPMENT_NUM - 1] = true;
            }

            // Clears every slot not filled above; Bg0 shows only for empty slots, while Bg shows
            // for filled slots and always for slots 6–10.
            for (int i = 0; i < EQUIPMENT_NUM; i++)
            {
                if (!updated[i])
                {
                    QCommon.SetBorderSprite(this.EquipmentBorders[i], 0, null);
                    QCommon.SetIconSprite(this.EquipmentIcons[i], 0, (string)null);
                }
                this.EquipmentIconBgs[i, 0].gameObject.SetActive(!updated[i]);
                this.EquipmentIconBgs[i, 1].gameObject.SetActive(i >= 6 || updated[i]);
            }

            // New markers are set only for the local player; for other players they keep their
            // earlier state.
            if (null == this.otherPlayerInfo)
            {
                for (int i = 0; i < EQUIPMENT_NUM; i++)
                {
                    this.EquipmentNewList[i].gameObject.SetActive(this.equipmentData.CheckHasNewOperation(i));
                }
            }
        }

        private void UpdateSameEquipmentList()
        {
            // Does nothing unless a change flagged needUpdateEquipmentList; the flag is cleared
            // only after the rebuild.
            if (this.equipmentData.needUpdateEquipmentList)
            {
                if (null != this.m_Ico_Backup)
                {
                    // A leftover flying-icon clone is removed before the panel is refilled.
                    UnityEngine.Object.Destroy(this.m_Ico_Backup.gameObject);
                    this.m_Ico_Backup = null;
                }

                // 只有换装操作会强制刷新
                switch (this._state)
                {
                    case ControlState.EquipmentInfo:
                        // When the selected slot no longer has an equipped item, the info panel
                        // gives way to the list for that slot.
                        if (!this.ShowEquipmentInfo())
                        {
                            this.DoShowEquipmentList();
                        }
                        break;
                    case ControlState.EquipmentList:
                        this.ShowEquipmentList();
                        break;
                    case ControlState.Fashion:
                        this.UpdateFashionList();
                        break;
                }
                this.equipmentData.needUpdateEquipmentList = false;
            }
        }

        /// <summary>
        /// Starts the equip animation: input is blocked, the icon is cloned onto Panel above other
        /// widgets, grows to 1.4× over 0.5 s, moves to the selected slot over 0.25 s, then shrinks
        /// back over 0.5 s.
        /// </summary>
        void PlayEquipAnimation(Transform ico)
        {
            // Disabling the NGUI UICamera stops it processing clicks; UpdateBagData_Handler or
            // EquipFashion_Handler turns it back on.
            this._MainUICamera.enabled = false;

            if (null != this.m_Ico_Backup)
            {
                UnityEngine.Object.Destroy(this.m_Ico_Backup.gameObject);
                this.m_Ico_Backup = null;
            }

            if (null != ico)
            {
                // The clone is parented to Panel with the source icon's world position and
                // rotation and unit scale, so it starts exactly over the list item.
                this.m_Ico_Backup = ((GameObject)GameObject.Instantiate(ico.gameObject)).transform;
                this.m_Ico_Backup.parent = this.Panel;
                this.m_Ico_Backup.position = ico.position;
                this.m_Ico_Backup.rotation = ico.rotation;
                this.m_Ico_Backup.localScale = Vector3.one;
                // Its own UIPanel at depth 20 makes the clone draw above the regular widgets while
                // it flies.
                UIPanel panel = this.m_Ico_Backup.gameObject.AddComponent<UIPanel>();
                panel.depth = 20;
                // The three tweens chain through AddOnFinished; their durations add up to 0.5 +
                // 0.25 + 0.5 = 1.25 s.
                TweenScale scale = TweenScale.Begin(m_Ico_Backup.gameObject, 0.5f, Vector3.one * 1.4f);
                scale.AddOnFinished(EquipmentIcoMovingFinished);
            }
        }

        void EquipmentIcoMovingFinished()
        {
            // The slot icon's world position is turned into Panel's local space because the clone
            // is a child of Panel.
            Vector3 pos = m_Ico_Backup.parent.InverseTransformPoint(this.EquipmentIcons[this.SelectedItemIndex].transform.position);
            TweenPosition tween = TweenPosition.Begin(m_Ico_Backup.gameObject, 0.25f, pos);
            tween.AddOnFinished(EquipmentIcoScaleSmall);
        }

        void EquipmentIcoScaleSmall()
        {
            QSoundManager.Instance.PlaySfx(11010);
            TweenScale scale = TweenScale.Begin(m_Ico_Backup.gameObject, 0.5f, Vector3.one);
        }

        private void EuipEquipment(int index, QPlayerInfoEquipmentList playerInfoEquipmentList)
        {
            // A player for whom CheckIsMarryPlayer holds gets a tip and nothing is equipped.
            if(QYGlobalData.Instance.CheckIsMarryPlayer(QYPlayerInfoData.Instance.PlayerId))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("MarryEquipOrUnEquipError"), 3, 1, 0);
                return;
            }
            PlayEquipAnimation(playerInfoEquipmentList.GetIcon(index));
            // The request waits 1.25 s, the length of the icon animation, before
            // EuipEquipment_Handler runs.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Timer_EuipEquipment, new QEventCenter.Event_Handler(this.EuipEquipment_Handler), null, 1.25f, 1);
        }

        void EuipEquipment_Handler(object param)
        {
            if (null != this.sameTypeEquipmentList)
            {
                // Uses SelectedItemIndex and EquipmentEquipIndex as they were stored when the
                // equip button was pressed.
                EquipmentDto dto = this.sameTypeEquipmentList[this.SelectedItemIndex][this.EquipmentEquipIndex];
                QYEquipmentData.Instance.RequestEquipEquipment(dto.id);
                this.equipmentData.needUpdateEquipmentList = true;
                mIsChangEquipment = true;
            }
        }

        void PlayRoleRamdonAct()
        {
            if (null != _actorBase)
            {
                // A pending return-to-idle is cancelled first, so rapid taps do not cut the new
                // action short with an earlier timer.
                QEventCenter.Instance.RemoveTimerEvent(QEventType.Timer_PlayIdleAct);

                // Actions play in order, not at random: with three actions the index runs 0, 1, 2,
                // 0, and so on.
                string act = this._showActions[showActIndex++ % this._showActions.Length];
                float len = QCommon.PlayAnimation(_actorBase, act, false);

                // Idle is scheduled once after the clip length that PlayAnimation returned.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Timer_PlayIdleAct, new QEventCenter.Event_Handler(this.PlayIdleAct), null, len, 1);
            }
        }

        /// <summary>
        /// The param argument is ignored; the signature matches the timer callback used by
        /// PlayRoleRamdonAct.
        /// </summary>
        void PlayIdleAct(object param)
        {
            if (null != _actorBase)
            {
                QCommon.PlayAnimation(_actorBase, "idle", false);
            }
            if (null != _petBase)
            {
                QCommon.PlayAnimation(_petBase, "idle", false);
            }
        }

        /// <summary>
        /// Counter that only grows; the modulo in PlayRoleRamdonAct turns it into an action index.
        /// </summary>
        int showActIndex = 0;
        /// <summary>
        /// Row of the selected slot's list chosen for equipping; EuipEquipment_Handler reads it
        /// after the delay.
        /// </summary>
        int EquipmentEquipIndex;


        /// <summary>
        /// Shows the first equipped item of the selected slot in the info panel and returns true;
        /// returns false when the index is out of range or no item in the slot is equipped.
        /// </summary>
        private bool ShowEquipmentInfo()
        {
            this.sameTypeEquipmentList = QYEquipmentData.Instance.SameTypeEquipmentList;
            if(this.SelectedItemIndex >= 0 && this.SelectedItemIndex <= this.sameTypeEquipmentList.Count - 1)
            {
                List<EquipmentDto> dtos = this.sameTypeEquipmentList[this.SelectedItemIndex];
                foreach (var dto in dtos)
                {
                    if (dto.equipped)
                    {
                        this._equipmentInfo.DisplayEquimpmentInfo(dto, null);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Fills the list panel with every item of the selected slot's type and marks the list as
        /// holding normal equipment; returns false for an out-of-range index.
        /// </summary>
        private bool ShowEquipmentList()
        {
            this.sameTypeEquipmentList = QYEquipmentData.Instance.SameTypeEquipmentList;

            if (this.SelectedItemIndex >= 0 && this.SelectedItemIndex <= this.sameTypeEquipmentList.Count - 1)
            {
                this._equipmentList.DisplayEquipmentList(this.sameTypeEquipmentList[this.SelectedItemIndex]);
                m_thisEquipType = EquipmentItemType.Equipment;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the selected cosmetic slot to the list category passed to ShowFashionList (7 → 2, 6
        /// → 1, 9 → 4, 8 → 3, 10 → 5), records the item kind, and shows the hero only or, for the
        /// mount, the mount only.
        /// </summary>
        private void ShowFashionList()
        {
            int fashionType = this.SelectedItemIndex;
            if (IsFashionClothes(fashionType))
            {
                this._fashionList.ShowFashionList(2, 0);
                m_thisEquipType = EquipmentItemType.Fashion_Clothes;
                ShowModel(true, false);
            }
            else if (IsFashionWeapon(fashionType))
            {
                this._fashionList.ShowFashionList(1, 0);
                m_thisEquipType = EquipmentItemType.Fashion_Weapon;
                ShowModel(true, false);
            }
            else if (IsAuxiliaryPet(this.SelectedItemIndex))
            {
                this._fashionList.ShowFashionList(4, 0);
                m_thisEquipType = EquipmentItemType.AuxPet;
                ShowModel(true, false);
            }
            else if (IsWing(this.SelectedItemIndex))
            {
                this._fashionList.ShowFashionList(3, 0);
                m_thisEquipType = EquipmentItemType.Wing;
                ShowModel(true, false);
            }
            else if (IsMount(this.SelectedItemIndex))
            {
                this._fashionList.ShowFashionList(5, 0);
                m_thisEquipType = EquipmentItemType.Mount;
                ShowModel(false, true);
            }
        }

        /// <summary>
        /// Same slot-to-kind mapping as ShowFashionList, but only refreshes the list already shown
        /// and leaves the models alone.
        /// </summary>
        private void UpdateFashionList()
        {
            int fashionType = this.SelectedItemIndex;
            if (IsFashionClothes(fashionType))
            {
                this._fashionList.RefreshFashionList();
                m_thisEquipType = EquipmentItemType.Fashion_Clothes;
            }
            else if (IsFashionWeapon(fashionType))
            {
                this._fashionList.RefreshFashionList();
                m_thisEquipType = EquipmentItemType.Fashion_Weapon;
            }
            else if (IsAuxiliaryPet(this.SelectedItemIndex))
            {
                this._fashionList.RefreshFashionList();
                m_thisEquipType = EquipmentItemType.AuxPet;
            }
            else if (IsWing(this.SelectedItemIndex))
            {
                this._fashionList.RefreshFashionList();
                m_thisEquipType = EquipmentItemType.Wing;
            }
            else if (IsMount(this.SelectedItemIndex))
            {
                this._fashionList.RefreshFashionList();
                m_thisEquipType = EquipmentItemType.Mount;
            }
        }

        private void OnClick_BtnTotalStar(GameObject obj)
        {
            // Opens the star-info view through the controller added in InitUI.
            this.starInfoUIController.ShowStarInfo(true);
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            // The snapshot reference and the hero, with its wing and pet, are dropped before the
            // UI is removed by name.
            otherPlayerInfo = null;
            this.ReleaseActor();
            this.RemoveCurrentUi();
        }

        private void RemoveCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName("UI_PlayerInfo");
        }

        private void OnClick_BtnChangeTalent(GameObject obj)
        {
            QYPlayerInfoData.Instance.RequestChangeTalentType(QYPlayerInfoData.Instance.Talent);
        }

        private void OnClick_BtnPropsHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(10101);
        }

        private void OnClick_BtnSignet(GameObject obj)
        {
            // This screen is removed before the signet UI is created.
            this.RemoveCurrentUi();
            QUIManager.Instance.CreateUI("UI_Signet");
        }

        private void OnClick_BtnEquipmentClose(GameObject obj)
        {
            this.ChangeState(ControlState.None);
        }

        private void OnClick_BtnEquipmentListClose(GameObject obj)
        {           
            // Returns to the info panel when the selected slot still has an equipped item,
            // otherwise to the base state.
            this.ChangeState(this.ShowEquipmentInfo() ? ControlState.EquipmentInfo : ControlState.None);
        }

        private void OnClick_EquipmentIcon(GameObject obj)
        {
            // The slot index is the trailing number of the icon name set in InitUI, e.g. Icon_3
            // gives 3.
            int index = QCommon.GetIntFromStringEnding(obj.name);
            if (otherPlayerInfo == null)
            {
                #region BelongToPlayer

                // Only the clicked slot stays highlighted.
                for (int i = 0; i < this.EquipmentHighLights.Length; i++)
                {
                    this.EquipmentHighLights[i].gameObject.SetActive(index == i);
                }
                this.SelectedItemIndex = index;

                // Normal slots open the info panel when the slot has items and one of them is
                // equipped, and the list panel otherwise.
                if (this.IsNormalEquipment(index))
                {
                    this._selectedEquipmentIndex = index;
                    if (QYEquipmentData.Instance.SameTypeEquipmentList[index].Count > 0)
                    {
                        if (this.ShowEquipmentInfo())
                        {
                            this.ChangeState(ControlState.EquipmentInfo);
                            UpdateOperationNew(index);
                        }
                        else
                        {
                            DoShowEquipmentList();
                        }
                    }
                    else
                    {
                        DoShowEquipmentList();
                    }
                    QNewbieGuideData.Instance.InformEvent("ET_UI_PlayerInfo_001");
                }
                else
                {
                    // Cosmetic slots remember the pick for the tab toggle and open the fashion
                    // list.
                    _selectedFashionIndex = index;
                    DoShowFashionList();

                    if (IsMount(index))
                    {
                        // The mount model is built after the fashion list has switched the view to
                        // mount only.
                        this.CreateMount(QYPlayerInfoData.Instance.PlayerInfo.public_info.mount_cfg_id);
                    }
                }
                #endregion
            }
            else
            {
                #region BelongToOthers
                // 展示其他玩家装备
                if (this.IsNormalEquipment(index))
                {
                    // Other players' equipment is looked up by 1-based type, so slot 0 asks for
                    // type 1; an empty slot does nothing.
                    EquipmentDto dto = QPlayerInfoData.Instance.GetOtherPlayerEquipmentByType(index + 1);
                    EquipmentSlotInfoDto slotInfoDto = QPlayerInfoData.Instance.GetOtherPlayerEquipmentSlotByType(index + 1);
                    if (null != dto)
                    {
                        for (int i = 0; i < this.EquipmentHighLights.Length; i++)
                        {
                            EquipmentHighLights[i].gameObject.SetActive(index == i);
                        }
                        this.SelectedItemIndex = index;
                        this._equipmentInfo.DisplayEquimpmentInfo(dto, slotInfoDto);
                        this.ChangeState(ControlState.EquipmentInfo);
                    }
                }
                // 其他玩家时装
                else if (IsFashionClothes(index) && 0 != this.otherPlayerInfo.clothes_cfg_id)
                {
                    // Fashion tips appear only when the config has IsFashion 1; wing, pet and
                    // mount tips need only a non-zero id.
                    EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(this.otherPlayerInfo.clothes_cfg_id);
                    if (1 == cfg.IsFashion)
                    {
                        QUIManager.Instance.CreateCommonGoodsTips(this.otherPlayerInfo.clothes_cfg_id, false, null, 0);
                    }
                }
                else if (IsFashionWeapon(index) && 0 != this.otherPlayerInfo.weapon_cfg_id)
                {
                    EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(this.otherPlayerInfo.weapon_cfg_id);
                    if (1 == cfg.IsFashion)
                    {
                        QUIManager.Instance.CreateCommonGoodsTips(this.otherPlayerInfo.weapon_cfg_id, false, null, 0);
                    }
                }
                else if (IsWing(index) && 0 != otherPlayerInfo.public_info.wing_cfg)
                {
                    QUIManager.Instance.CreateCommonGoodsTips(otherPlayerInfo.public_info.wing_cfg, false, null, 0);
                }
                else if (this.IsAuxiliaryPet(index) && 0 != this.otherPlayerInfo.public_info.auxiliary_pet_cfg)
                {
                    QUIManager.Instance.CreateCommonGoodsTips(this.otherPlayerInfo.public_info.auxiliary_pet_cfg, false, null, 0);
                }
                else if (this.IsMount(index) && 0 != this.otherPlayerInfo.public_info.mount_cfg_id)
                {
                    QUIManager.Instance.CreateCommonGoodsTips(this.otherPlayerInfo.public_info.mount_cfg_id, false, null, 0);
                }
                #endregion
            }
        }

        private void OnClick_BtnEquipmentEquip(GameObject obj)
        {
            if (null != this.sameTypeEquipmentList)
            {
                // SelectedID below 0 means no row is chosen in the list, and nothing happens.
                int index = this._equipmentList.SelectedID;
                if (index > -1)
                {
                    EquipmentDto dto = this.sameTypeEquipmentList[this.SelectedItemIndex][index];
                    // Clicking an already equipped row does nothing.
                    if (!dto.equipped)
                    {
                        EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(dto.config_id);
                        // Below the required level a tip shows the level in place of %1, e.g.
                        // RequiredLevel 50 produces the text with "50".
                        if (QYPlayerInfoData.Instance.Level >= cfg.RequiredLevel)
                        {
                            // The row is stored before the delayed handler reads it.
                            this.EquipmentEquipIndex = index;
                            this.EuipEquipment(index, this._equipmentList);
                            QNewbieGuideData.Instance.InformEvent("ET_UI_PlayerInfo_002");
                        }
                        else
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_Role_Level").Replace("%1", string.Empty + cfg.RequiredLevel), 3, 1, 0);
                        }
                    }
                }
            }
        }

        private void OnClick_TouchBg(GameObject obj)
        {
            this.PlayRoleRamdonAct();
        }

        private void OnDrag_MaskToDrag(GameObject obj, Vector2 delta)
        {
            // Each visible model's anchor turns by -delta.x degrees about Y, so dragging right by
            // 10 pixels turns it 10 degrees the other way; inactive or missing models are left as
            // they are.
            if (null != this._actorBase && null != this._actorBase.Instance && this._actorBase.Instance.activeSelf)
            {
                playerPosTrans.transform.Rotate(new Vector3(0, -delta.x, 0));
            }
            if(null != this._mountBase && null != this._mountBase.Instance && this._mountBase.Instance.activeSelf)
            {
                mountPosTrans.transform.Rotate(new Vector3(0, -delta.x, 0));
            }
        }

        private void OnClick_BtnEquipmentOperation(GameObject obj)
        {
            // Does nothing until the info panel holds an item.
            EquipmentDto dto = this._equipmentInfo.dto;
            if(dto != null)
            {
                // The operation type is the trailing number of the clicked object's name, from
                // BtnOperation_i or the renamed refine and gem touch areas.
                QEquipmentOperationType operationType = (QEquipmentOperationType)QCommon.GetIntFromStringEnding(obj.name);
                bool isOpen = this.equipmentData.EquipmentOperationOpenState[operationType];
                if(!isOpen)
                {
                    // Closed refine, rising-star, cuilian and gem operations show their condition
                    // tip; other closed types return silently.
                    switch(operationType)
                    {
                        case QEquipmentOperationType.REFINE:
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_RefineCondition"), 3, 1, 0);
                            break;
                        case QEquipmentOperationType.RISING_STAR:
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_RisingStarCondition"), 3, 1, 0);
                            break;
                        case QEquipmentOperationType.CUILIAN:
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_CuiLianCondition"), 3, 1, 0);
                            break;
                        case QEquipmentOperationType.EQUIP_GEM:
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_EquipGemCondition"), 3, 1, 0);
                            break;
                    }
                    return;
                }
                // 可操作时，根据类型跳转到不同界面
                switch(operationType)
                {
                    case QEquipmentOperationType.REFINE:
                        QEquipmentData.Instance.isEquipGem = false;
                        break;
                    case QEquipmentOperationType.RISING_STAR:
                        QEquipmentData.Instance.isEquipGem = false;
                        break;
                    case QEquipmentOperationType.CUILIAN:
                        QEquipmentData.Instance.isEquipGem = false;
                        break;
                    case QEquipmentOperationType.EQUIP_GEM:
                        // isEquipGem is true only for the gem operation, so the operation UI is
                        // told which mode to open in.
                        QEquipmentData.Instance.isEquipGem = true;
                        break;
                    case QEquipmentOperationType.STRENGTH:     
                        QNewbieGuideData.Instance.InformEvent("ET_UI_PlayerInfo_003");
                        QEquipmentData.Instance.isEquipGem = false;
                        break;
                    case QEquipmentOperationType.CHANGE_NEW:
                        // CHANGE_NEW stays on this screen and opens the list for the current slot
                        // instead of the operation UI.
                        this.DoShowEquipmentList();
                        QNewbieGuideData.Instance.InformEvent("ET_UI_PlayerInfo_004");
                        QEquipmentData.Instance.isEquipGem = false;
                        break;
                }

                if (operationType != QEquipmentOperationType.CHANGE_NEW)
                {
                    // 跳转前需要把装备的类型缓存至QEquipmentData以便下个界面使用
                    QEquipmentData.Instance.SetDefaultEquipmentIndex(dto.type);
                    QUIManager.UI_Instance instanceEquipmentOperation = QUIManager.Instance.CreateUI("UI_EquipmentOperation");
                    QEquipmentOperationUIController controller = instanceEquipmentOperation.objRoot.GetComponent<QEquipmentOperationUIController>();
                    controller.SetParam(operationType);
                }
            }
        }

        /// <summary>
        /// The list is filled before the state switch; DoShowFashionList switches first and fills
        /// afterwards.
        /// </summary>
        private void DoShowEquipmentList()
        {
            this.ShowEquipmentList();
            this.ChangeState(ControlState.EquipmentList);
        }

        private void DoShowFashionList()
        {
            this.ChangeState(ControlState.Fashion);
            this.ShowFashionList();
        }

        #endregion

        #region FashionEquip
        /// <summary>
        /// Page 1 of fashionTabIndex is the cosmetic page.
        /// </summary>
        private bool IsInFashionTab()
        {
            return fashionTabIndex == 1;
        }

        private void OnFashionTabClicked(GameObject g)
        {
            this.fashionTabIndex = 1 - this.fashionTabIndex;
            // In the other-player view the toggle only relabels and re-shows icons; it never opens
            // panels or rebuilds models.
            if (this.otherPlayerInfo == null)
            {
                // The remembered slot for the page being entered becomes the selection.
                int index = this.IsInFashionTab() ? this._selectedFashionIndex : this._selectedEquipmentIndex;
                this.SelectedItemIndex = index;

                // Leaving the cosmetic page rebuilds the default hero, and entering it resets any
                // preview to the worn items.
                if (!this.IsInFashionTab())
                {
                    this.CreateActor();
                }
                else
                {
                    this._fashionList.PreviewFashion(false, -1, -1, -1, -1, -1);
                }

                UpdateFashionTabs();

                // Replays a click on the remembered slot's icon to reopen its panel; an index
                // outside 0–10 returns to the base state.
                if (this.SelectedItemIndex > -1 && this.SelectedItemIndex < EquipmentIcons.Length)
                {
                    this.OnClick_EquipmentIcon(this.EquipmentIcons[this.SelectedItemIndex].gameObject);
                }
                else
                {
                    this.ChangeState(ControlState.None);
                }
            }
            else
            {
                UpdateFashionTabs();
            }
        }

        private void OnFashionClearClicked(GameObject g)
        {
            // Clearing a preview resets and rebuilds the hero, but is skipped while the mount slot
            // is selected.
            if (!IsMount(this.SelectedItemIndex))
            {
                this._fashionList.ClearPerview(true);
                this.CreateActor();
            }
        }

        private void UpdateFashionTabs()
        {
            bool isInFashion = this.IsInFashionTab();
            // The toggle's label names the page it leads to: the fashion text while the equipment
            // page is shown.
            this.btnFashion.Find("Label").GetComponent<UILabel>().text = !isInFashion ? QLanguage.GetLangCustom("Common_Fashion") : QLanguage.GetLangCustom("Common_Equip");
            if (otherPlayerInfo == null)
            {
                // The clear button exists only on the local player's cosmetic page; star and
                // signet buttons only on the equipment page.
                btnFashionClear.gameObject.SetActive(isInFashion);
                BtnTotalStar.gameObject.SetActive(!isInFashion);
                BtnSignet.gameObject.SetActive(!isInFashion);
                this.btnFashion.Find("Tab1").gameObject.SetActive(!this.IsInFashionTab());
                this.btnFashion.Find("Tab2").gameObject.SetActive(this.IsInFashionTab());
            }
            else
            {
                btnFashionClear.gameObject.SetActive(false);
                BtnTotalStar.gameObject.SetActive(!isInFashion);
                BtnSignet.gameObject.SetActive(!isInFashion);
            }
            // Slots 0–5 show on the equipment page and always for other players; slots 6–10 show
            // only on the cosmetic page.
            for (int i = 0; i < EQUIPMENT_NUM; i++)
            {
                if (i < 6)
                {
                    this.EquipmentIcons[i].gameObject.SetActive(!this.IsInFashionTab() || this.otherPlayerInfo != null);
                }
                else
                {
                    this.EquipmentIcons[i].gameObject.SetActive(this.IsInFashionTab());
                }
            }
        }

        /// <summary>
        /// Fills any id of 0 or less with what the local player currently has, then rebuilds the
        /// hero with those items, or builds only the mount when isMount is set.
        /// </summary>
        private void PreviewFashionCallBack(bool isMount, int clothes, int weapon, int pet, int wing, int mount)
        {
            if(!isMount)
            {
                // Clothes fall back first to the worn fashion, then to the equipped YIFU item's
                // config id, and finally to 0; weapons follow the same chain with WUQI.
                if (clothes <= 0)
                {
                    clothes = QCommon.GetFashionItemIDFromBag(QYPlayerInfoData.Instance.PlayerInfo.fashion_clothes_id);
                    if(clothes <= 0)
                    {
                        EquipmentDto dto = QYEquipmentData.Instance.GetEquippedEquipmentByType(QEquipmentType.YIFU);
                        clothes = dto != null ? dto.config_id : 0;
                    }
                }
                if (weapon <= 0)
                {
                    weapon = QCommon.GetFashionItemIDFromBag(QYPlayerInfoData.Instance.PlayerInfo.fashion_weapon_id);
                    if (weapon <= 0)
                    {
                        EquipmentDto dto = QYEquipmentData.Instance.GetEquippedEquipmentByType(QEquipmentType.WUQI);
                        weapon = dto != null ? dto.config_id : 0;
                    }
                }
                // Pet and wing fall back to the ids stored in the player's public info.
                if (pet <= 0)
                {
                    pet = QYPlayerInfoData.Instance.PlayerInfo.public_info.auxiliary_pet_cfg;
                }
                if (wing <= 0)
                {
                    wing = QYPlayerInfoData.Instance.PlayerInfo.public_info.wing_cfg;
                }

                // The hero is rebuilt with the player's own profession and never in battle mode,
                // then shown without the mount.
                this.CreateActor(QYPlayerInfoData.Instance.PlayerInfo.public_info.profession, clothes, weapon, pet, wing, 0);
                ShowModel(true, false);
            }
            else
            {
                // A mount id of 0 or less falls back to the worn mount.
                if(mount <= 0)
                {
                    mount = QYPlayerInfoData.Instance.PlayerInfo.public_info.mount_cfg_id;
                }
                this.CreateMount(mount);
                ShowModel(false, true);
            }
        }

        private void EquipFashionCallBack(QBagFashionItem fItem)
        {
            if (null != fItem)
            {
                int levelReq = 0;
                bool exist = false;
                // The recorded item kind chooses the config table and the equipped check; for any
                // other kind exist stays false and the level requirement stays 0.
                switch (this.m_thisEquipType)
                {
                    case EquipmentItemType.Fashion_Clothes:
                    case EquipmentItemType.Fashion_Weapon:
                        FashionCfg fCfg = fItem.GetFashionCfg();
                        // A missing fashion config gives a level requirement of 0.
                        exist = QYPlayerInfoData.Instance.IsFashionEquipped(fItem.id);                       
                        levelReq = fCfg != null ? fCfg.LevelLimit : 0;
                        break;
                    case EquipmentItemType.AuxPet:
                        AuxiliaryPetCfg cfg = CfgManager.GetConfigById<AuxiliaryPetCfg>(fItem.cfgId);
                        exist = QYPlayerInfoData.Instance.IsAuxiliaryPetEquipped(fItem.id);
                        levelReq = cfg != null ? cfg.EquipLvl : 0;
                        break;
                    case EquipmentItemType.Wing:
                        WingCfg wCfg = CfgManager.GetConfigById<WingCfg>(fItem.cfgId);
                        exist = QYPlayerInfoData.Instance.IsWingEquipped(fItem.id);
                        levelReq = wCfg != null ? wCfg.EquipLvl : 0;
                        break;
                    case EquipmentItemType.Mount:
                        MountCfg mCfg = CfgManager.GetConfigById<MountCfg>(fItem.cfgId);
                        exist = QYPlayerInfoData.Instance.IsMountEquipped(fItem.id);
                        levelReq = mCfg != null ? mCfg.EquipLvl : 0;
                        break;
                }

                // Only items not yet worn are checked for expiry; an expired one shows a tip and
                // is not equipped.
                if(!exist)
                {
                    if (QYEquipmentData.IsFashionTimeOut(fItem.expirationTime, fItem.expirationType))
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("SpecialEquipmentTimout"), 3, 1, 0);
                        return;
                    }
                }

                if(!exist)
                {
                    // Equipping needs the player's level to reach the item's requirement, e.g. a
                    // requirement of 50 at level 45 shows the tip with "50".
                    if (QYPlayerInfoData.Instance.Level >= levelReq)
                    {
                        this.EuipFashionEquipment(fItem.id, this._fashionList);
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Equipment_Role_Level").Replace("%1", string.Empty + levelReq), 3, 1, 0);
                    }
                }
                else
                {
                    // Clicking an item that is already worn takes it off instead.
                    this.UnEquipFashion(fItem.id);
                }
            }
        }

        private void EuipFashionEquipment(int itemID, QPlayerInfoFashionList fashionList)
        {
            // A player for whom CheckIsMarryPlayer holds can neither equip nor unequip fashion
            // here.
            if(QYGlobalData.Instance.CheckIsMarryPlayer(QYPlayerInfoData.Instance.PlayerId))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("MarryEquipOrUnEquipError"), 3, 1, 0);
                return;
            }

            // In the wedding scene, bag fashion whose fashion_id matches the item is checked, and
            // marriage clothes or weapons are refused with the same tip.
            if(QYGlobalData.Instance.IsInWeddingScene && !QYGlobalData.Instance.CheckIsMarryPlayer(QYPlayerInfoData.Instance.PlayerId))
            {
                List<QBagFashionItem> tmpList = QYBagData.Instance.BagGoods.FashionList;
                for(int i = 0; i < tmpList.Count; i++)
                {
                    if(((FashionDto)tmpList[i].dto).fashion_id == itemID)
                    {
                        if(QYGlobalData.Instance.CheckIsMarryCloth(tmpList[i].cfgId) || QYGlobalData.Instance.CheckIsMarryWeapon(tmpList[i].cfgId))
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("MarryEquipOrUnEquipError"), 3, 1, 0);
                            return;
                        }
                    }
                }
            }
            
            // Input is blocked before the animation starts; EquipFashion_Handler turns it back on
            // when the delayed request runs.
            this._MainUICamera.enabled = false;
            PlayEquipAnimation(fashionList.GetIcon());
            // 添加穿脱装备动画，这里延迟1.25秒穿戴衣服
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Timer_EuipEquipment, new QEventCenter.Event_Handler(this.EquipFashion_Handler), itemID, 1.25f, 1); // 这里需要让UI不能点击，动态修改时装对人物的模型会出错
        }

        private void EquipFashion_Handler(object param)
        {
            this._MainUICamera.enabled = true;
            // The item id arrives boxed through the timer event and is unboxed here.
            int itemID = (int)param;
            switch (this.m_thisEquipType)
            {
                case EquipmentItemType.Fashion_Clothes:
                case EquipmentItemType.Fashion_Weapon:
                    QYPlayerInfoData.Instance.RequestEquipFashion(itemID, true);
                    break;
                case EquipmentItemType.AuxPet:
                    QYPlayerInfoData.Instance.RequestEquipAuxiliaryPet(itemID);
                    break;
                case EquipmentItemType.Wing:
                    QYPlayerInfoData.Instance.RequestEquipWing(itemID);
                    break;
                case EquipmentItemType.Mount:
                    QYPlayerInfoData.Instance.RequestEquipMount(itemID, true);
                    break;
            }
            // Arms the combat popup for the next combat-effectiveness event that carries a
            // parameter.
            this.mIsChangEquipment = true;
        }

        private void UnEquipFashion(int itemID)
        {
            if(QYGlobalData.Instance.CheckIsMarryPlayer(QYPlayerInfoData.Instance.PlayerId))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("MarryEquipOrUnEquipError"), 3, 1, 0);
                return;
            }

            switch (this.m_thisEquipType)
            {
                case EquipmentItemType.Fashion_Clothes:
                case EquipmentItemType.Fashion_Weapon:
                    QYPlayerInfoData.Instance.RequestEquipFashion(itemID, false);
                    break;
                case EquipmentItemType.AuxPet:
                    // Pet and wing are taken off by requesting id 0; clothes, weapon and mount
                    // pass the item id with false.
                    QYPlayerInfoData.Instance.RequestEquipAuxiliaryPet(0);
                    break;
                case EquipmentItemType.Wing:
                    QYPlayerInfoData.Instance.RequestEquipWing(0);
                    break;
                case EquipmentItemType.Mount:
                    QYPlayerInfoData.Instance.RequestEquipMount(itemID, false);
                    break;
            }
            // The side list is flagged for a rebuild on the next bag update.
            this.equipmentData.needUpdateEquipmentList = true;
        }
        #endregion
        #region Tools
        /// <summary>
        /// Slot layout: 0–5 normal equipment, 6 fashion weapon, 7 fashion clothes, 8 wing, 9
        /// auxiliary pet, 10 mount.
        /// </summary>
        private bool IsNormalEquipment(int index)
        {
            return index < NORMAL_EQUIP_NUM;
        }

        private bool IsFashionClothes(int index)
        {
            return 7 == index;
        }

        private bool IsFashionWeapon(int index)
        {
            return 6 == index;
        }

        private bool IsWing(int index)
        {
            return 8 == index;
        }

        private bool IsAuxiliaryPet(int index)
        {
            return 9 == index;
        }

        private bool IsMount(int index)
        {
            return 10 == index;
        }
        #endregion


        /// <summary>
        /// Fills the title and charm pages for the given player and always ends with the base page
        /// shown and selected, whichever page was open before.
        /// </summary>
        private void InitCharmAndTitleInfo(PublicPlayerInfo playerPublicInfo)
        {
            this.spBasePropInfo.spriteName = "btn_39";
            this.spCharmInfo.spriteName = "btn_38";
            this.spTitleInfo.spriteName = "btn_38";
            this.titleInfo.Find("Button/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Player_Info_Change_Title");
            this.charmInfo.Find("Useful").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Player_Info_Usable_Charm");

            bool isCurTitleSelect = false;
            int selectId = 0;
            // Takes the first title id above 100 and stops; ids of 100 or less are skipped, and if
            // none qualifies the default title text is shown instead.
            foreach (int titleId in playerPublicInfo.titleIds)
            {
                if (titleId > 100)
                {
                    TitleStyleCfg cfg = CfgManager.GetConfigById<TitleStyleCfg>(titleId);

                    selectId = titleId;

                    UISprite bg = titleInfo.Find("Panel/Content/Bg").GetComponent<UISprite>();
                    // ResId is padded to two digits, so 7 gives "Title_07" and 12 gives
                    // "Title_12".
                    bg.spriteName = "Title_" + string.Format("{0:D2}", cfg.ResId);
                    // MakePixelPerfect gives the sprite its native size before it is scaled to
                    // 1.5.
                    bg.MakePixelPerfect();
                    bg.transform.localScale = Vector3.one * 1.5f;
                    if (!string.IsNullOrEmpty(cfg.FontStyle))
                    {
                        // FontStyle holds at least seven ';'-separated fields: font size, text
                        // prefix, effect offset, X spacing, and effect red, green and blue; fewer
                        // fields make the indexing below throw.
                        string[] style = cfg.FontStyle.Split(';');
                        this.titleContent.fontSize = int.Parse(style[0]);
                        // style[1] is placed before the title words and a trailing [-] closes it.
                        this.titleContent.text = style[1] + QLanguage.GetLang(LangConfig.TITLESTYLE_WORDS, cfg.Id) + "[-]";
                        float offset = float.Parse(style[2]);
                        // One offset value is used for both axes of the text effect.
                        this.titleContent.effectDistance = new Vector2(offset, offset);
                        this.titleContent.spacingX = int.Parse(style[3]);
                        // Colour channels are given in 0–255 and divided by 255, so 255;128;0
                        // gives (1, 0.502, 0).
                        this.titleContent.effectColor = new Color(float.Parse(style[4]) / 255, float.Parse(style[5]) / 255, float.Parse(style[6]) / 255);

                        // For title configs 301 and 302 a %1 in the text becomes a spouse name:
                        // the local player's SpouseInfo when the shown player is self, otherwise
                        // the shown player's spouse_info when present; without one, %1 stays in
                        // the text.
                        if (cfg.Id == 301 || cfg.Id == 302)
                        {
                            if (QYPlayerInfoData.Instance.IsSelf(playerPublicInfo.id))
                            {
                                this.titleContent.text = this.titleContent.text.Replace("%1", QYPlayerInfoData.Instance.SpouseInfo.player_name);
                            }
                            else
                            {
                                if (playerPublicInfo.spouse_info != null)
                                {
                                    // 设置为对方姓名
                                    this.titleContent.text = this.titleContent.text.Replace("%1", playerPublicInfo.spouse_info.player_name);
                                }
                            } 
                        }
                    }
                    else
                    {
                        this.titleContent.text = string.Empty;
                    }

                    // The title effect is created only while none exists; DoSleepUI destroys it so
                    // the next fill makes a new one.
                    if (null == this.transTitleFx)
                    {
                        if (cfg.Effect.Length > 0)
                        {
                            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(cfg.Effect, QFxType.UI, false);
                            if (null != fxInfo && null != fxInfo.fxObject)
                            {
                                fxInfo.fxObject.transform.parent = titleInfo;
                                // The effect is parented under titleInfo, so it shows and hides
                                // with the title page.
                                fxInfo.fxObject.transform.localPosition = new Vector3(201f, -100f, 0f);
                                fxInfo.fxObject.transform.localScale = new Vector3(400f, 400f, 400f);
                                this.transTitleFx = fxInfo.fxObject.transform;

                                // Render queue 3201 is one above the 3200 given to the base effect
                                // below.
                                QCommon.ChangeParticleRenderQueue(fxInfo.fxObject.transform, 3201);
                            }
                        }
                    }


                    isCurTitleSelect = true;
                    break;
                }
            }

            if (isCurTitleSelect)
            {
                this.titleContent.gameObject.SetActive(true);
                this.titleInfo.Find("Panel/Content2").gameObject.SetActive(false);

                // Title 101 keeps its background and effect but hides the text label.
                if (selectId == 101)
                {
                    this.titleContent.gameObject.SetActive(false);
                }
            }
            else
            {
                // Without a qualifying title the styled label is hidden and Content2 shows the
                // default title text.
                this.titleContent.gameObject.SetActive(false);
                this.titleInfo.Find("Panel/Content2").gameObject.SetActive(true);
                this.titleInfo.Find("Panel/Content2").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Default_Title_Display");
            }

            // The base effect is created once and is not destroyed in DoSleepUI, so later fills
            // keep it.
            if (null == this.transTitleFxBase)
            {
                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("UI_PlayerInfo_fx", QFxType.UI, false);
                if (null != fxInfo && null != fxInfo.fxObject)
                {
                    fxInfo.fxObject.transform.parent = titleInfo;
                    fxInfo.fxObject.transform.LocalNormalize();
                    this.transTitleFxBase = fxInfo.fxObject.transform;

                    QCommon.ChangeParticleRenderQueue(fxInfo.fxObject.transform, 3200);
                }
            }


            GlamourInfoDto dto = playerPublicInfo.glamour_info;
            this.totalCharmNum.text = dto.total_glamour.ToString();
            this.usableCharmNum.text = dto.can_use_glamour.ToString();

            UIGrid grid = charmInfo.Find("FlowerGrid").GetComponent<UIGrid>();
            // childCount of 1 or less means only TemplateItem is present, so flower items are
            // built once; later calls skip this block, including the per-flower counts.
            if (grid.transform.childCount <= 1)
            {
                Transform templateItem = grid.transform.Find("TemplateItem");
                templateItem.gameObject.SetActive(false);

                MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(700004);
                // Para1 is a ';'-separated list of material ids, one grid item per id; a
                // non-numeric entry makes int.Parse throw.
                string[] arrItem = cfg.Para1.Split(';');
                for (int i = 0; i < arrItem.Length; i++)
                {
                    int itemID = int.Parse(arrItem[i]);
                    MaterialCfg itemCfg = CfgManager.GetConfigById<MaterialCfg>(itemID);

                    Transform item = ((GameObject)GameObject.Instantiate(templateItem.gameObject)).transform;
                    item.gameObject.SetActive(true);
                    item.parent = grid.transform;
                    item.LocalNormalize();

                    UISprite icon = item.Find("Icon").GetComponent<UISprite>();
                    UILabel count = item.Find("Count").GetComponent<UILabel>();
                    // The atlas is chosen from the material's icon number and the sprite is "icon"
                    // followed by that number.
                    icon.atlas = QUIManager.Instance.GetUIAtlas(QCommon.GetMaterialIconAtlasName(itemCfg.Icon));
                    icon.spriteName = "icon" + itemCfg.Icon;
                    count.text = "0";
                    // Each count starts at "0" and takes the count of the first send_flower entry
                    // whose flower_id matches.
                    foreach (SendFlowerInfoDto info in dto.send_flower)
                    {
                        if (info.flower_id == itemID)
                        {
                            count.text = info.count.ToString();
                            break;
                        }
                    }
                }
                grid.repositionNow = true;
            }


            // Ends on the base page, with the other-player props block shown when it exists, and
            // the charm and title pages hidden.
            this.basePropInfo.gameObject.SetActive(true);
            if (null != this.otherPropInfo)
            {
                this.otherPropInfo.gameObject.SetActive(true);
            }
            this.charmInfo.gameObject.SetActive(false);
            this.titleInfo.gameObject.SetActive(false);
        }

        private void OnClick_BtnChangeTitle(GameObject obj)
        {
            // With a new title pending, the flag is cleared and the title and player-info
            // reminders are recomputed before the title UI opens.
            if (QYGlobalData.Instance.isGetNewTitle)
            {
                QYGlobalData.Instance.isGetNewTitle = false;
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.GET_NEW_TITLE, hasNew = QYPlayerInfoData.Instance.IsShowTitleRemind() });
                bool remind = QNewEventRemindManager.Instance.PlayerInfoRemindUpdate();
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam { type = QRemindType.PLAYER_INFO, hasNew = remind });

                QUIManager.Instance.CreateUI("UI_Title");
                // The new title id travels in a timer event fired 0.5 s after the title UI is
                // created.
                QEventCenter.Instance.SendTimerEvent(QEventType.Timer_Title_ShowNewTitle, QYGlobalData.Instance.getNewTitleId, 0.5f);
            }
            else
            {
                QUIManager.Instance.CreateUI("UI_Title");
            }
        }

        private void UpdateTitleRemind_Hanlder(object param)
        {
            // The title tab's red point follows IsShowTitleRemind on each Refresh_Remind event and
            // once in PostInit.
            this.transTitleRedPoint.gameObject.SetActive(QYPlayerInfoData.Instance.IsShowTitleRemind());
        }
    }
}
