/*
 * Runs a pet protection panel with three slots: it fills the slots from a list of front pets and
 * shows player and pet stat bonuses derived from the pets' summed combat effect. PreInit caches
 * the two pet data singletons, binds widgets and click handlers, then reads each slot's unlock
 * level from a config entry. The static OpenPetProtectUi overloads create the UI and pass pets to
 * SetFrontPetList, which asks qyData for the protect list and redraws. A registered event delivers
 * pet ids that are resolved through petData and follow the same redraw path.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace MELVERIX
{
    class QPetProtectUIController : QBaseController
    {
        #region
        /// <summary>
        /// Sizes both PetProtectTrans and ProtectOpenLevel, and every slot loop runs up to it.
        /// </summary>
        private const int MAX_PROTECT_COUNT = 3;
        private Transform PetPrefab;
        private Transform[] PetProtectTrans = new Transform[MAX_PROTECT_COUNT];
        /// <summary>
        /// Entry i is drawn in slot i, so OnClick_BtnPetInfo relies on this list staying the same
        /// between a redraw and a click.
        /// </summary>
        private List<ProtoBuf.PetDto> PetProtectList = new List<ProtoBuf.PetDto>();
        private Transform HelpDesc;
        /// <summary>
        /// Entry i is the level shown as the unlock condition for locked slot i.
        /// </summary>
        private int[] ProtectOpenLevel = new int[MAX_PROTECT_COUNT];
        private UILabel lblTotalCombatEffect;
        private UILabel lblAddPlayerAtt;
        private UILabel lblAddPlayerDef;
        private UILabel lblAddPlayerHp;
        private UILabel lblAddPetAtt;
        private UILabel lblAddPetDef;
        private UILabel lblAddPetHp;
        private Transform NoPetProtect;
        #endregion 

        private QPetData petData;
        private QYPetData qyData;

        /// <summary>
        /// InitUI must run before any redraw, because UpdateProtectPetUi reads the widget fields it
        /// sets and ProtectOpenLevel, which InitData fills.
        /// </summary>
        protected override void PreInit()
        {
            petData = QPetData.Instance;
            qyData = QYPetData.Instance;
            InitUI();
            InitData();
        }

        private void InitData()
        {
            // Para1 holds semicolon-separated integers; at most MAX_PROTECT_COUNT entries fit, and
            // with fewer entries the remaining slots keep an unlock level of zero.
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(960001);
            string[] dataTemp = cfg.Para1.Split(';');
            for (int i = 0; i < dataTemp.Length; ++i)
            {
                int num = int.Parse(dataTemp[i]);
                ProtectOpenLevel[i] = num;
            }
        }

        private void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");

            //遮罩关闭
            Transform maskBg = transform.Find("Root/MaskBg");
            // Tapping the mask behind the panel closes the whole UI.
            UIEventListener.Get(maskBg.gameObject).onClick = OnClick_BtnClose;

            //帮助
            Transform btnHelp = panel.Find("Title/BtnHelp");
            UIEventListener.Get(btnHelp.gameObject).onClick = OnClick_BtnHelp;
            // Starts hidden; the help button shows it and tapping its bg hides it again.
            HelpDesc = panel.Find("HelpDesc");
            HelpDesc.gameObject.SetActive(false);
            UILabel lblDesc = HelpDesc.Find("Label").GetComponent<UILabel>();
            lblDesc.text = QLanguage.GetLangCustom("Pet_ProtectTips");
            Transform helpClose = HelpDesc.Find("bg");
            UIEventListener.Get(helpClose.gameObject).onClick = OnClick_BtnCloseHelp;

            //#左侧
            Transform left = panel.Find("Left");
            Transform protectPet = left.Find("ProtectPet");
            PetPrefab = protectPet.Find("PetPrefab");
            // The template stays hidden, so only the clones made below are visible.
            PetPrefab.gameObject.SetActive(false);
            // Each slot gets its own clone of PetPrefab, parented under the matching Pet_i anchor
            // (Pet_0 to Pet_2).
            for (int i = 0; i < PetProtectTrans.Length; ++i)
            {
                Transform petTemp_ = protectPet.Find("Pet_" + i);
                Transform petProtect = (GameObject.Instantiate(PetPrefab.gameObject) as GameObject).transform;
                petProtect.parent = petTemp_;
                petProtect.LocalNormalize();
                PetProtectTrans[i] = petProtect;
            }
            NoPetProtect = left.Find("NoPetProtect");
            NoPetProtect.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Protect_NoPet");
            NoPetProtect.gameObject.SetActive(false);
            Transform btnGetPet = NoPetProtect.Find("BtnGetPet");
            UIEventListener.Get(btnGetPet.gameObject).onClick = OnClick_BtnGetPet;
            lblTotalCombatEffect = left.Find("TotalCombatEffect").GetComponent<UILabel>();
            lblTotalCombatEffect.transform.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_FightPoint");
            // Shows zero until the first redraw replaces it.
            lblTotalCombatEffect.text = "0";
            //#右侧
            Transform right = panel.Find("Right");
            Transform player = right.Find("Player");
            player.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Protect_Player");
            lblAddPlayerAtt = player.Find("Att").GetComponent<UILabel>();
            lblAddPlayerDef = player.Find("Def").GetComponent<UILabel>();
            lblAddPlayerHp = player.Find("Hp").GetComponent<UILabel>();
            player.Find("Att/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Attack");
            player.Find("Def/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Defence");
            player.Find("Hp/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Hp");
            Transform pet = right.Find("Pet");
            pet.GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Protect_Pet");
            lblAddPetAtt = pet.Find("Att").GetComponent<UILabel>();
            lblAddPetDef = pet.Find("Def").GetComponent<UILabel>();
            lblAddPetHp = pet.Find("Hp").GetComponent<UILabel>();
            pet.Find("Att/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Attack");
            pet.Find("Def/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Defence");
            pet.Find("Hp/Label").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Hp");
            panel.Find("Title").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Pet_Protect_Title");
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_UPDATE_PET_PROTECT_FROM_LUA, UpdatePetProtectFromLua_Handler);
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_UPDATE_PET_PROTECT_FROM_LUA, UpdatePetProtectFromLua_Handler);
        }

        private void SetFrontPetList(List<ProtoBuf.PetDto> frontPetList)
        {
            PetProtectList = qyData.GetPetProtectList(frontPetList);
            UpdateProtectPetUi();
        }

        /// <summary>
        /// Sets each slot to one of three states (opened with a pet, opened but empty, or locked)
        /// and sums the combat effect of the pets shown, which drives all the bonus labels.
        /// </summary>
        private void UpdateProtectPetUi()
        {
            float combatEffect = 0;
            for (int i = 0; i < MAX_PROTECT_COUNT; ++i)
            {
                Transform petTemp = PetProtectTrans[i].Find("Pet");
                Transform condition = PetProtectTrans[i].Find("Condition");

                //是否开启
                if (i < qyData.ProtectOpenedCount)
                {
                    // An open slot has a pet only while the protect list is long enough, so a list
                    // of one pet fills slot 0 and leaves slot 1 empty.
                    if (i < PetProtectList.Count)
                    {
                        // The slot index is stored in the object name so the click handler can
                        // find the pet; slot 2 becomes "2".
                        petTemp.name = i.ToString();
                        ProtoBuf.PetDto petDto = PetProtectList[i];
                        PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(petDto.cfg_id);
                        QCommon.SetCommonPetSprite(petTemp, petCfg);

                        // Only pets in opened slots add to the total, so a pet listed past
                        // ProtectOpenedCount adds nothing.
                        combatEffect += qyData.GetPetCombatEffectById(petDto.pet_id);
                        UIEventListener.Get(petTemp.gameObject).onClick = OnClick_BtnPetInfo;
                        petTemp.gameObject.SetActive(true);
                        condition.gameObject.SetActive(false);
                    }
                    else
                    {
                        petTemp.gameObject.SetActive(false);
                        condition.gameObject.SetActive(true);
                        Transform stateTemp = condition.Find("Status");
                        // Resets the status icon's rotation and sprite each time, and hides the
                        // label that the locked state may have filled earlier.
                        stateTemp.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                        stateTemp.GetComponent<UISprite>().spriteName = "ele_jh";
                        condition.Find("Label").gameObject.SetActive(false);
                    }
                }
                else
                {
                    string lang = QLanguage.GetLangCustom("Pet_Protect_Open_Level");
                    // Fills the %1 placeholder with this slot's unlock level from InitData.
                    lang = lang.Replace("%1", ProtectOpenLevel[i].ToString());
                    condition.Find("Label").GetComponent<UILabel>().text = lang;

                    petTemp.gameObject.SetActive(false);
                    condition.gameObject.SetActive(true);
                }
                PetProtectTrans[i].gameObject.SetActive(true);
            }

            // The guardian config is chosen by PetProtectLevel. Each bonus is combatEffect times a
            // rate, rounded up: 1000 times 0.05 gives +50, and 1001 times 0.05 is 50.05, which
            // gives +51.
            PetGuardianCfg guardianCfg = CfgManager.GetConfigById<PetGuardianCfg>(qyData.PetProtectLevel);
            lblAddPlayerAtt.text = "+" + Math.Ceiling(combatEffect * guardianCfg.PlayerAttackImprove).ToString();
            lblAddPlayerDef.text = "+" + Math.Ceiling(combatEffect * guardianCfg.PlayerDefenseImprove).ToString();
            lblAddPlayerHp.text = "+" + Math.Ceiling(combatEffect * guardianCfg.PlayerHpImprove).ToString();
            lblAddPetAtt.text = "+" + Math.Ceiling(combatEffect * guardianCfg.PetAttackImprove).ToString();
            lblAddPetDef.text = "+" + Math.Ceiling(combatEffect * guardianCfg.PetDefenseImprove).ToString();
            lblAddPetHp.text = "+" + Math.Ceiling(combatEffect * guardianCfg.PetHpImprove).ToString();

            float unit = 0.0001f;
            // Treats any total within 0.0001 of zero as zero, instead of testing float equality.
            bool isNotShow = combatEffect <= unit && combatEffect >= -1 * unit;
            // If at least one slot is open but no pet adds any effect, the get-pet prompt replaces
            // the total. If no slot is open, the total shows instead.
            if(qyData.ProtectOpenedCount > 0 && isNotShow)
            {
                lblTotalCombatEffect.transform.gameObject.SetActive(false);
                NoPetProtect.gameObject.SetActive(true);
            }
            else
            {
                NoPetProtect.gameObject.SetActive(false);
                lblTotalCombatEffect.transform.gameObject.SetActive(true);
                // The cast truncates, so 123.9 shows as 123, unlike the bonus labels, which round
                // up.
                lblTotalCombatEffect.text = ((int)combatEffect).ToString();
            }
        }

        private void OnClick_BtnPetInfo(GameObject obj)
        {
            // Reads back the index written into the name during the redraw.
            int idx = int.Parse(obj.name);
            ProtoBuf.PetDto petDto = PetProtectList[idx];
            QPetInfoTipsUIController.CreatePetTipsUi(petDto, OwnerType.Else, false);
        }

        /// <summary>
        /// Both overloads find the controller on the new UI root and pass it the pet list; the
        /// single-pet overload wraps one pet in a list.
        /// </summary>
        public static void OpenPetProtectUi(List<ProtoBuf.PetDto> frontPetList)
        {
            QUIManager.UI_Instance ui_Instance = QUIManager.Instance.CreateUI("UI_PetProtect");
            QPetProtectUIController petProtectUi = ui_Instance.objRoot.GetComponent<QPetProtectUIController>();
            petProtectUi.SetFrontPetList(frontPetList);
        }
        public static void OpenPetProtectUi(ProtoBuf.PetDto frontPetDto)
        {
            QUIManager.UI_Instance ui_Instance = QUIManager.Instance.CreateUI("UI_PetProtect");
            QPetProtectUIController petProtectUi = ui_Instance.objRoot.GetComponent<QPetProtectUIController>();
            List<ProtoBuf.PetDto> frontPetList = new List<ProtoBuf.PetDto>();
            frontPetList.Add(frontPetDto);
            petProtectUi.SetFrontPetList(frontPetList);
        }

        private void UpdatePetProtectFromLua_Handler(System.Object param)
        {
            // The param must be a List<int> of pet ids. Ids with no PetDto in petData are dropped,
            // so three ids with one unknown give a two-pet list.
            List<int> protectIdList = (List<int>)param;
            List<ProtoBuf.PetDto> frontPetList = new List<ProtoBuf.PetDto>();
            for (int i = 0; i < protectIdList.Count; ++i)
            {
                ProtoBuf.PetDto petDto = petData.GetPetDtoByPetId(protectIdList[i]);
                if (petDto != null)
                {
                    frontPetList.Add(petDto);
                }
            }
            SetFrontPetList(frontPetList);
        }

        private void OnClick_BtnGetPet(GameObject obj)
        {
            QTaskFunctionData.Instance.FunctionMethodById(210027);
        }

        private void OnClick_BtnHelp(GameObject obj)
        {
            HelpDesc.gameObject.SetActive(true);
        }

        private void OnClick_BtnCloseHelp(GameObject obj)
        {
            HelpDesc.gameObject.SetActive(false);
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            // Removes the panel by the same name used to create it in OpenPetProtectUi.
            QUIManager.Instance.RemoveUIByName("UI_PetProtect");
        }
    }
}
