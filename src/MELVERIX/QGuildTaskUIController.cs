/*
 * Drives the guild task window: it builds a fixed layout (five combo boxes, five stars, four
 * reward slots, a pet model) from the prefab hierarchy once, then asks QGuildData for the current
 * task. Each redraw reads the task id, star, difficulty and weekly counters from that shared
 * QGuildData instance plus config tables, and updates counters, stars, costs, rewards, boxes,
 * buttons and the panel for the task type. Button handlers check completion or currency locally,
 * then send requests through data.internalData, which exists only between PreInit and DoDestroy. A
 * pet chosen in the pet list is kept in petDict until it is turned in or the view redraws.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
namespace MELVERIX{  
    public class QGuildTaskUIController:QBaseController{
        /// <summary>
        /// Number of combo reward boxes cloned from the template in InitUI; it also sizes boxTrans,
        /// boxGoalLabel and boxFxInfo, so every box index used in InitBoxValue must stay below it.
        /// </summary>
        private const int MAX_BOX_COUNT = 5;
        /// <summary>
        /// Highest star level; it sizes starSprite and is the bound that disables the star-up
        /// button once the task star reaches it.
        /// </summary>
        private const int MAX_STAR_COUNT = 5;
        private Transform noTaskTransform;
        /// <summary>
        /// Shared guild state read on every redraw (taskId, guildTaskStar, guildTaskDifficult,
        /// guildTaskStatus, refreshCount, weekly_finishedTaskCount, comboMax, hasClaimReward); this
        /// controller only reads it and sends requests through it.
        /// </summary>
        private QGuildData data;
        private Transform btnComplete;    
        private Transform btnGo;        
        private Transform transCollectItem;
        private Transform transBattle;
        private Transform transCollectPet;
        /// <summary>
        /// Item icon inside the collect-item target; its click opens goods tips for the task item
        /// and InitCollectItemUI writes the owned/required count into its Count child.
        /// </summary>
        private Transform rewardIcon;      
        private Transform btnShowPet;
        private UISprite petIcon;
        private UISprite petBorderIcon;

        private UILabel labelPetCount;        
        private UILabel labelTaskTitle;
        private UILabel labelTaskGoal;
        private UILabel labelTaskDesc;
        private UILabel labelCollectTaskDesc;
        private UILabel labelDialogTaskDesc;
        
        private UILabel leftTaskCount;
        private UILabel commiteTaskCount;
        private UILabel blueDiamondLabel;
      
        private Transform upStarBtn;
       
        private UILabel goldLabel;
        private Transform refreshTaskBtn;
        private Transform helpBtn;
        private UISprite[] starSprite;
        private Transform[] rewardTrans;
        private UISprite[] rewardMultipeTrans;
        private UISprite[] boxTrans;
        private UILabel[] boxGoalLabel;
        private ActorBase actorModel;
        /// <summary>
        /// Pet chosen for a pet task, keyed 0; null or empty means nothing chosen, which makes
        /// CheckCollectPetComplete report false.
        /// </summary>
        private Dictionary<int,PetDto> petDict;
        private Transform skillFxTrans;
        /// <summary>
        /// Effect shown on each unclaimed but reached combo box, indexed like boxTrans; a null slot
        /// means no effect exists, which keeps InitBoxValue from creating a second one or
        /// destroying twice.
        /// </summary>
        private QFxManager.FxInfo[] boxFxInfo = new QFxManager.FxInfo[MAX_BOX_COUNT];
        private Transform OneKeyCompeleteTask;
        public QGuildTaskUIController() { }

        protected override void PreInit()
        {
            // The singleton must be stored and its internal data created before InitUI, because
            // InitUI already reads guildTaskDifficult for the difficulty label and quick-complete
            // cost.
            data = QGuildData.Instance;
            data.CreateInternalData();
            InitUI();
        }

        protected override void PostInit()
        {
            // Runs after the UI exists, so whatever the request brings back can be drawn into
            // widgets that are already resolved.
            data.RequestGuildTaskInfo();
        }

        protected override void DoDestroy()
        {
            // actorModel is only set by InitModel; the check keeps teardown from passing null to
            // ReleaseActor if building the UI stopped early.
            if (actorModel != null)
            {
                QActorManager.Instance.ReleaseActor(actorModel,false);
            }
            // Paired with CreateInternalData in PreInit; after this the request methods on
            // internalData are not available to the handlers.
            data.DestroyInternalData();
        }

        protected override void RegisterEvent()
        {
            // Each registration here has a matching unregister below with the same handler;
            // changing one list without the other leaves a stale callback on this controller.
            QEventCenter.Instance.RegisterEvent(QEventType.UI_UPDATE_GUILD_MAIN,InitTaskValue);
            QEventCenter.Instance.RegisterEvent(QEventType.QEVENT_CHOOSE_PET_FROM_LIST,OnChoicePetDone);
            QEventCenter.Instance.RegisterEvent(QEventType.REFRESH_LOOP_REWARD_STATUS,InitBoxValue);
            // Completion is detected from this list-refresh event: the handler only plays the
            // effect and shows a tip, while the redraw itself comes from UI_UPDATE_GUILD_MAIN.
            QEventCenter.Instance.RegisterEvent(QEventType.UI_REFRESH_GUILD_LIST,OnTaskComplete_Handler);  
        }
        
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.UI_UPDATE_GUILD_MAIN,InitTaskValue);
            QEventCenter.Instance.UnregisterEvent(QEventType.QEVENT_CHOOSE_PET_FROM_LIST,OnChoicePetDone);
            QEventCenter.Instance.UnregisterEvent(QEventType.REFRESH_LOOP_REWARD_STATUS,InitBoxValue);
            QEventCenter.Instance.UnregisterEvent(QEventType.UI_REFRESH_GUILD_LIST,OnTaskComplete_Handler);  
        }

        protected override void DoAwakeUI()
        {
            // A full redraw from whatever QGuildData holds right now, before any reply to the
            // PostInit request; the idle animation is restarted each time the window wakes.
            InitTaskValue(null);
            QCommon.PlayAnimation(actorModel,"idle",false);           
        }
        
        /// <summary>
        /// Resolves every widget by path under Root/Panel, sets fixed texts and wires click
        /// handlers; a renamed node in the prefab makes Find return null and the following
        /// GetComponent or listener call throws.
        /// </summary>
        private void InitUI()
        {
            var panelTransform = transform.Find("Root/Panel");
          
            noTaskTransform = panelTransform.Find("finalTask");
            var btnClose = panelTransform.Find("Button_Close");
            UIEventListener.Get(btnClose.gameObject).onClick = OnClick_BtnExit;
            var rightTransform = panelTransform.Find("TaskRight");
            var topTransform = panelTransform.Find("TaskTop");
            var leftTransform = panelTransform.Find("TaskLeft");
 
           
            var taskTargetTransform = rightTransform.Find("TaskTarget");
            btnComplete = taskTargetTransform.Find("BtnComplete");
            btnGo = taskTargetTransform.Find("BtnGo");
          
            //--------top---
            labelTaskTitle = topTransform.Find("TaskTitle/title").GetComponent<UILabel>();
            
            labelTaskGoal = rightTransform.Find("TaskDesc/Label_Desc").GetComponent<UILabel>();
            transCollectItem = rightTransform.Find("TaskTarget/TargetCollectItem");
            transBattle = rightTransform.Find("TaskTarget/TargetBattle");
            transCollectPet = rightTransform.Find("TaskTarget/TargetCollectPet");

            btnShowPet = transCollectPet.Find("btnCollectPet");
            petIcon = transCollectPet.Find("Icon").GetComponent<UISprite>();
            petBorderIcon = transCollectPet.Find("Icon/Border").GetComponent<UISprite>();
            labelPetCount = transCollectPet.Find("Icon/Count").GetComponent<UILabel>();
            rewardIcon = rightTransform.Find("TaskTarget/TargetCollectItem/Icon_Item");
           
            labelTaskDesc = rightTransform.Find("TaskTarget/TaskDesc").GetComponent<UILabel>();
            labelCollectTaskDesc = rightTransform.Find("TaskTarget/TaskCollectDesc").GetComponent<UILabel>();          
            labelDialogTaskDesc = rightTransform.Find("TaskTarget/TaskDialogDesc").GetComponent<UILabel>();
            leftTaskCount = leftTransform.Find("Img_Bg/Label_Count").GetComponent<UILabel>();
            commiteTaskCount = leftTransform.Find("Label").GetComponent<UILabel>();
            //------------Task Top------------------
            var difficultTransform = topTransform.Find("Difficult");
            var difficultLabel = difficultTransform.Find("Icon/Label").GetComponent<UILabel>();
            // Difficulty text and the quick-complete cost below are written only here, so a
            // difficulty change while the window is open is not reflected until it is rebuilt.
            difficultLabel.text = data.guildTaskDifficult.ToString();
            var difficultNameLabel = difficultTransform.Find("Name").GetComponent<UILabel>();
            // The name entry is picked by offset from the difficulty, e.g. difficulty 2 reads
            // entry 230302, and only the part before the first '#' is shown.
            var text =  QLanguage.GetLang(LangConfig.MISC_DESC1,230300+data.guildTaskDifficult);
            difficultNameLabel.text = text.Split('#')[0];
            var helpTransform = difficultTransform.Find("BtnHelp");
            
            var boxChageTransform = topTransform.Find("TaskChange");
            blueDiamondLabel = boxChageTransform.Find("Img_StarBg/Label").GetComponent<UILabel>();
            upStarBtn = boxChageTransform.Find("ButtonStarUp");
            goldLabel = boxChageTransform.Find("Img_MoneyBg/Label").GetComponent<UILabel>();
            refreshTaskBtn = boxChageTransform.Find("ButtonMoney");
            helpBtn = boxChageTransform.Find("helpInfo");
            OneKeyCompeleteTask = boxChageTransform.Find("ButtonQuickTask");
            var quickImageTransform = boxChageTransform.Find("Img_QuickBg");
            var quickLabel = quickImageTransform.Find("Label").GetComponent<UILabel>();
            // Quick-complete cost comes from the row keyed by difficulty, the same row later read
            // for the star-up cost.
            var quickCof = CfgManager.GetConfigById<GuildTaskStarQuickDownCfg>(data.guildTaskDifficult);
            quickLabel.text = quickCof.QuickDownCost.ToString();
            //----starbg-------
            var starBgTransform = topTransform.Find("StarBg");
            starSprite = new UISprite[MAX_STAR_COUNT];
            for (int i = 0; i < starSprite.Length; i++)
            {
                // Children are named star1..star5, so index i maps to "star" + (i + 1).
                starSprite[i] = starBgTransform.Find("star" + (i + 1)).GetComponent<UISprite>();
            }

            //----RewordTransform-------
            var rewardTransform = rightTransform.Find("TaskAward");
            // Four reward slots: 0 and 1 take the two Reward1 entries, 2 takes Reward2 and 3 takes
            // the star bonus in InitRewardValue.
            rewardTrans = new Transform[4];
            for (int i = 0; i < rewardTrans.Length; i++)
            {
                rewardTrans[i] = rewardTransform.Find("Icon" + (i + 1));
            }

            rewardMultipeTrans = new UISprite[4];
            for (int i = 0; i < rewardMultipeTrans.Length; i++)
            {
                // The multiplier badges double1..double4 sit beside the matching Icon1..Icon4 slot
                // and share its index.
                rewardMultipeTrans[i] = rewardTransform.Find("double" + (i + 1)).GetComponent<UISprite>();
            }

            var grideBoxTransform = leftTransform.Find("Box");
            boxTrans = new UISprite[MAX_BOX_COUNT];
            boxGoalLabel= new UILabel[MAX_BOX_COUNT];
            var grid = grideBoxTransform.Find("Grid").GetComponent<UIGrid>();
            var boxTemplateTransform = grideBoxTransform.Find("RewardItem");          
            // The template is hidden so only the five clones appear in the grid; clones are
            // activated explicitly because they copy its inactive state.
            boxTemplateTransform.gameObject.SetActive(false);
            for (int i = 0; i < boxTrans.Length; i++)
            {
                // Each clone is parented to the grid and its local transform reset; the listener
                // sits on the clone root, whose name InitBoxValue later sets to the box number
                // that OnClickBox parses.
                var boxTransform = ((GameObject)Instantiate(boxTemplateTransform.gameObject)).transform;
                boxTransform.parent = grid.transform;
                boxTransform.LocalNormalize();
                boxTransform.gameObject.SetActive(true);
                boxTrans[i] = boxTransform.Find("Img_Item").GetComponent<UISprite>();
                boxGoalLabel[i] = boxTransform.Find("Label").GetComponent<UILabel>();
                UIEventListener.Get(boxTransform.gameObject).onClick = OnClickBox;
            }
            // Asks the grid to lay out the newly added clones.
            grid.repositionNow = true;


            skillFxTrans = panelTransform.Find("fxPos");

            UIEventListener.Get(btnComplete.gameObject).onClick = OnClick_BtnComplete;
            UIEventListener.Get(OneKeyCompeleteTask.gameObject).onClick = OnClcickOneKey_BtnComplete;
            UIEventListener.Get(btnGo.gameObject).onClick = OnClick_BtnFindPath;
            UIEventListener.Get(upStarBtn.gameObject).onClick = OnClickUpStarBtn;
            UIEventListener.Get(refreshTaskBtn.gameObject).onClick = OnClick_BtnRefreshGold;
            UIEventListener.Get(btnShowPet.gameObject).onClick = OnClick_BtnShowPet;
            UIEventListener.Get(helpBtn.gameObject).onClick = OnClickHelpBtn;
            UIEventListener.Get(rewardIcon.gameObject).onClick = OnClick_RewardTips;
            UIEventListener.Get(petIcon.gameObject).onClick = OnClick_PetIcon;
            UIEventListener.Get(helpTransform.gameObject).onClick = OnClick_BtnDifficultHelp;
            
            // The model is created after all widgets are resolved so it can be parented under
            // Img_BG/place in the same panel.
            InitModel();
            var titlelLabel = panelTransform.Find("Img_BG/Label_Title").GetComponent<UILabel>();
            titlelLabel.text = QLanguage.GetLangCustom("TaskTips_GuildInfo_NO_TASK");//"已无更多任务可以接取";
            
            var refreshLabel = refreshTaskBtn.Find("Label").GetComponent<UILabel>();
            refreshLabel.text = QLanguage.GetLangCustom("Guild_ChangeTask");//"换任务";
           
            var upStarLabel = upStarBtn.Find("Label").GetComponent<UILabel>();
            upStarLabel.text = QLanguage.GetLangCustom("Guild_TaskStar");//"提升星级";
            var oneKeyLabel = OneKeyCompeleteTask.Find("Label").GetComponent<UILabel>();
            oneKeyLabel.text = QLanguage.GetLangCustom("Guild_OneBtnComplete");
            var conditionLabel = taskTargetTransform.Find("TaskConditions").GetComponent<UILabel>();
            conditionLabel.text = QLanguage.GetLangWithSpace("Guild_Conditions",1);

            var btnCompleteLabel = btnComplete.Find("Label").GetComponent<UILabel>();
            btnCompleteLabel.text = QLanguage.GetLangCustom("Guild_CompleteTask");//"完成任务";
           
            var btnGoLabel = btnGo.Find("Label").GetComponent<UILabel>();
            btnGoLabel.text = QLanguage.GetLangWithSpace("Quick_Buy_Btn_Goto",1);//"去完成";

            var rewardLabel = rewardTransform.Find("Desc_JiangLi").GetComponent<UILabel>();
            rewardLabel.text = QLanguage.GetLangWithSpace("PVP_UI_Ladder_Tab_2",1);

            var noTaskLabel = noTaskTransform.Find("Label").GetComponent<UILabel>();
            noTaskLabel.text = QLanguage.GetLangCustom("GuildTask_AllComplete");
        }
        
        private void InitModel()
        {
            // Misc row 230031 holds, in Para1, the id of the AnimationCfg used to create the pet;
            // a non-numeric Para1 makes int.Parse throw.
            var misc = CfgManager.GetConfigById<MiscCfg>(230031);
            var camara = CfgManager.GetConfigById<AnimationCfg>(int.Parse(misc.Para1));
            actorModel = QActorManager.Instance.CreatePet(null, camara, false, false);
            var actorTransform = actorModel.Instance.transform;
            actorTransform.parent = transform.Find("Root/Panel/Img_BG/place");
            // Lowers the model by the config's HeightOffset, turns it 180 degrees to face the
            // camera side, and scales it together with its effects.
            actorTransform.localPosition = new Vector3(0, -camara.HeightOffset, 0);
            actorTransform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            float modelScale = 160f;
            QActorManager.Instance.ScaleActorWithFx(actorModel,modelScale);
            QCommon.PlayAnimation(actorModel,"idle",false);
            var animation = actorModel.Instance.GetComponent<Animation>();
            // Lets the Animation component resume its default clip on its own when the object is
            // re-enabled.
            animation.playAutomatically = true;
        }
        private void OnClick_BtnFindPath(GameObject obj)
        {
            data.GuildTaskMove();
        }

        private void OnClick_BtnExit(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName(QUIConfig.UI_GuildTask);
        }

        private void OnClick_BtnRefreshGold(GameObject obj)
        {
            // Refresh costs come in blocks of 20 rows per difficulty; the row advances with each
            // refresh and stops at the block's last row, e.g. difficulty 2 with refreshCount 3
            // gives id 21 and row 24, while refreshCount 25 is capped at row 40.
            int id = (data.guildTaskDifficult-1)*20+1;
            int realId = Mathf.Min(id+data.refreshCount,id+20-1);
            var refreshCreningCost = CfgManager.GetConfigById<GuildTaskRefreshCfg>(realId);
            
            // Only sends the refresh request when the player can pay; otherwise opens the buy-gold
            // flow instead.
            if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, refreshCreningCost.NeedGold))
            {
                data.internalData.RequestRefreshGuildTask();
            }
            else
            {
                QCommon.CreateBuyGold();
            }  
        }

        private void OnClickUpStarBtn(GameObject obj)
        {
           
            // Star-up cost is RisingStarCost from the row keyed by difficulty; the same value is
            // shown on blueDiamondLabel in InitTaskValue.
            var quickCof = CfgManager.GetConfigById<GuildTaskStarQuickDownCfg>(data.guildTaskDifficult);
            
            bool rmbEnough = QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, quickCof.RisingStarCost);
            if (rmbEnough)
            {
                // The cost is confirmed first; the request is sent only from DoAfterRemind once
                // the player accepts.
                QCommon.ShowCostRemind(quickCof.RisingStarCost,DoAfterRemind,(int)QAttributeType.CFG_ID_BLUE_DIAMOND);
            }
            else
            {
                // Not enough blue diamonds opens the quick recharge window instead of any request.
                QCommon.CreateQuickRechargeUI(string.Empty);
            } 
        }
        
        private void DoAfterRemind()
        {
            var quickCof = CfgManager.GetConfigById<GuildTaskStarQuickDownCfg>(data.guildTaskDifficult);
            data.internalData.RequestLevelUpTaskStar();
            // Reports the spend to the SDK with the same RisingStarCost that was confirmed.
            SDKManager.Instance.SDKOnPurchase(12,quickCof.RisingStarCost,1);
            
        }
        private void OnClickHelpBtn(GameObject obj)
        {
            QUIManager.Instance.CreateUI(QUIConfig.UI_GuildTaskStarUp);
        }

        private void OnClick_BtnDifficultHelp(GameObject obj)
        {
            QUIManager.Instance.CreateUI(QUIConfig.UI_GuildTaskAdvanceHelp);
        }
        
        private void OnClick_BtnShowPet(GameObject obj)
        {
            // Picking a pet is allowed only while the task is in the UNFINISHED state; any other
            // status shows an error tip.
            if (data.guildTaskStatus == (int)GuildTaskStatus.UNFINISHED_GUILD_TASK)
            {
                var go =QUIManager.Instance.CreateUI("UI_PetList");
               
                var controll = go.objRoot.GetComponent<QPetListUIController>();

                // For pet tasks Para1 is a semicolon list whose first value is a pet config id;
                // its quality and name tell the list which pet is required, and OnFifterPetist
                // narrows the choices.
                var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
                var petParams = cof.Para1.Split(';');
                int petId =  int.Parse(petParams[0]);
               var cof2 = CfgManager.GetConfigById<PetCfg>(petId);
                controll.RequiredPetQuality = cof2.Quality;
                controll.RequiredPetName = QLanguage.GetLang(LangConfig.PETDESC_NAME, cof2.PetDescId); 
                
                controll.filterFunc = OnFifterPetist;
            }
            else
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guild_Task_PET_CLICK_ERROR"));
            }
        }

        private void ShowGoodTips(GameObject obj)
        {
          
            // The clicked object's name was set to the goods config id by setRewardIcon, which is
            // what makes parsing it here yield the right item.
            QUIManager.Instance.CreateCommonGoodsTips(int.Parse(obj.name));
        }

        private void OnClick_RewardTips(GameObject obj)
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            // For item tasks Para1 is the goods id to collect, so this shows tips for the required
            // item rather than a reward.
            QUIManager.Instance.CreateCommonGoodsTips(int.Parse(cof.Para1),showType:1);
        }

        private void OnClick_PetIcon(GameObject obj)
        {
            // Clicking the pet icon while a selection is complete clears it: the icon goes black
            // and OnChoicePetDone(null) resets petDict to empty and redraws the count and buttons.
            if(CheckCollectPetComplete())
            {
                petIcon.color = Color.black;
                OnChoicePetDone(null);
            }
        }
        private bool CheckCollectItemComplete()
        {
           
            // Compares the bag count of goods Para1 with the required Para2, e.g. 3 owned with
            // Para2 5 is not complete.
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            int haveItemCount = QYBagData.Instance.GetGoodsCountInBag(int.Parse(cof.Para1));
            if (haveItemCount >= cof.Para2)
            {
                return true;
            }
            return false;
        }
        private bool CheckCollectPetComplete()
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            // A null petDict, set after turning pets in, or one smaller than Para2 reports
            // incomplete.
            if(petDict != null && petDict.Count >= cof.Para2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Battle and dialog tasks have no local progress to count; completeness here is read only
        /// from guildTaskStatus being UNFINISHED.
        /// </summary>
        private bool CheckBattleComplete()
        {
            if(data.guildTaskStatus != (int) GuildTaskStatus.UNFINISHED_GUILD_TASK)
            {
                return false;
            }       
            return true;
        }
        private bool CheckCollectNpcComplete()
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);    
            // NPC-location tasks complete when taskProgress from QGuildData reaches Para2.
            if(data.taskProgress >= cof.Para2)
            {
                return true;
            }
            return false;
        }
        private bool CheckNpcDialogComplete()
        {
            if(data.guildTaskStatus != (int) GuildTaskStatus.UNFINISHED_GUILD_TASK)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Dispatches on the task type from config to the matching check; any type without a case
        /// here, such as ANSWER, reports not complete.
        /// </summary>
        private bool CheckTaskComplete()
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            switch((QGuildData.SubTaskType)cof.Type)
            {
                case QGuildData.SubTaskType.ITEM:
                    return  CheckCollectItemComplete();
                    
                case QGuildData.SubTaskType.PET:
                    return CheckCollectPetComplete(); 
                case QGuildData.SubTaskType.SINGLE_BATTLE:
                    return CheckBattleComplete();
                case QGuildData.SubTaskType.DOUBLE_BATTLE:
                    return CheckBattleComplete();
                case QGuildData.SubTaskType.NPC_LOC:
                    return CheckCollectNpcComplete();
                case QGuildData.SubTaskType.DIALOG:
                    return CheckNpcDialogComplete();
            }
            return false;
        }

       

        /// <summary>
        /// CompleteString is a semicolon list of task type numbers allowed for one-key completion;
        /// a null string allows none, and a non-numeric entry makes int.Parse throw.
        /// </summary>
        private bool IsOneKeyComplete(string CompleteString,int taskType)
        {
            if(CompleteString!=null)
            {
                string[] cof= CompleteString.Split(';');
                for(int i = 0;i<cof.Length;i++)
                {
                    int type = int.Parse(cof[i]);
                    if(taskType == type)
                    {
                        return true;
                    }
                }

                return false;
            }
            return false;
        }
        private void OnClcickOneKey_BtnComplete(GameObject obj)
        {
           
            
            // Quick-complete cost is keyed by difficulty and misc row 230032 holds the allowed
            // type list in Para1.
            var quickCof = CfgManager.GetConfigById<GuildTaskStarQuickDownCfg>(data.guildTaskDifficult);
            var miscCof = CfgManager.GetConfigById<MiscCfg>(230032);
            // If either config row is missing or the blue diamond balance is short, the purchase
            // prompt below is shown instead of completing.
            if (miscCof!= null && quickCof!= null && QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, quickCof.QuickDownCost))
            {
                var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
                // A task type not in the allowed list gets a tip and no charge.
                if (IsOneKeyComplete(miscCof.Para1, cof.Type))
                {
                   
                    QCommon.ShowCostRemind(quickCof.QuickDownCost,DoOneKeyAfterRemind,(int)QAttributeType.CFG_ID_BLUE_DIAMOND);
                }
                else
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("NO_OneKet_Complete"));
                }
            }
            else
            {
                
                // Labels and callbacks pair by index: Cancel has no callback, OK opens the
                // recharge window.
                List<string> btnLabels = new List<string>
                {
                    QLanguage.GetLangCustom("Common_Cancel"),
                    QLanguage.GetLangCustom("Common_OK")
                };
                List<QCommonPopupUIController.Callback> btnCallbacks = new List<QCommonPopupUIController.Callback>
                {
                    null,
                    OpenRechargeUi
                };
                QCommon.CreateCommonPopup(QLanguage.GetLangCustom("Common_Confirm_To_Purchase"), btnLabels, btnCallbacks);
            }
        }

        private void DoOneKeyAfterRemind()
        {                  
            // Completes without pets, passing true as the second argument, which the normal
            // complete path does not pass.
            data.internalData.RequestCompleteGuildTask(null,true);
        }
         
        private static void OpenRechargeUi()
        {
            QCommon.OpenRechargeUi();
        }

        private void OnClick_BtnComplete(GameObject obj)
        {
           
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            // Every branch rechecks completion before sending, so a stale Complete button only
            // produces the not-finished tip.
            switch((QGuildData.SubTaskType)cof.Type)
            {
                case QGuildData.SubTaskType.ITEM:
                    if(CheckCollectItemComplete())
                    {
                        data.internalData.RequestCompleteGuildTask();
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_GuildInfo_NOT_Finish"));
                    }      
                    break;
                case QGuildData.SubTaskType.PET:
                    if(CheckCollectPetComplete())
                    {
                        var petid=new List<int>();
                        // Sends the pet_id of every chosen pet with the completion request.
                        foreach(var c in petDict)
                        {
                            petid.Add(c.Value.pet_id);
                        }
                        data.internalData.RequestCompleteGuildTask(petid);
                        // Dropping the selection right after the request makes a second click fail
                        // the pet check until a new pet is picked.
                        petDict = null;
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_GuildInfo_NOT_Finish"));
                    }  
                    break;
		        case QGuildData.SubTaskType.SINGLE_BATTLE:
                    if(CheckBattleComplete())
                    {
                        data.internalData.RequestCompleteGuildTask();
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_GuildInfo_NOT_Finish"));
                    }
                       
                    break;
                case QGuildData.SubTaskType.DOUBLE_BATTLE:
                    if(CheckBattleComplete())
                    {
                        data.internalData.RequestCompleteGuildTask();
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_GuildInfo_NOT_Finish"));
                    }
                   break;
                case QGuildData.SubTaskType.NPC_LOC:
                    if(CheckCollectNpcComplete())
                    {
                        data.internalData.RequestCompleteGuildTask();
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_GuildInfo_NOT_Finish"));
                    }
                    break;
                case QGuildData.SubTaskType.DIALOG:
                    if(CheckNpcDialogComplete())
                    {
                        data.internalData.RequestCompleteGuildTask();
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("TaskTips_GuildInfo_NOT_Finish"));
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows only the item target; the visible count is capped at the requirement, e.g. 7 owned
        /// with Para2 5 shows 5/5.
        /// </summary>
        private void InitCollectItemUI()
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            transBattle.gameObject.SetActive(false);
            transCollectItem.gameObject.SetActive(true);
            transCollectPet.gameObject.SetActive(false);
            labelCollectTaskDesc.gameObject.SetActive(false);
            labelDialogTaskDesc.gameObject.SetActive(false);

            setTaskInfoIcon(int.Parse(cof.Para1),rewardIcon);
            var rewardCount = rewardIcon.Find("Count").GetComponent<UILabel>();
            var haveItemCount = QYBagData.Instance.GetGoodsCountInBag(int.Parse(cof.Para1));
            if (haveItemCount > cof.Para2)
            {
                haveItemCount = cof.Para2;
            }
            rewardCount.text = haveItemCount + "/" + cof.Para2;
            labelTaskDesc.text = QLanguage.GetLang(LangConfig.GUILDTASKDESC_GOAL,cof.GulidTaskDesc);
        }
        private void InitCollectUI()
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            transBattle.gameObject.SetActive(true);
            transCollectItem.gameObject.SetActive(false);
            transCollectPet.gameObject.SetActive(false);
            labelDialogTaskDesc.gameObject.SetActive(false);
            labelCollectTaskDesc.gameObject.SetActive(false);
            // When the status is UNFINISHED, the state CheckBattleComplete counts as done, the
            // text reads the task-complete string; otherwise it shows the goal description.
            labelTaskDesc.text = data.guildTaskStatus == (int)GuildTaskStatus.UNFINISHED_GUILD_TASK ? QLanguage.GetLangCustom("Guild_Task_Complete") : QLanguage.GetLang(LangConfig.GUILDTASKDESC_GOAL,cof.GulidTaskDesc);
        }

        private void InitDialogUI()
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            transBattle.gameObject.SetActive(true);
            transCollectItem.gameObject.SetActive(false);
            transCollectPet.gameObject.SetActive(false);
            labelDialogTaskDesc.gameObject.SetActive(false);
            labelCollectTaskDesc.gameObject.SetActive(false);
            // Uses the same status rule and the same battle panel as the battle and NPC tasks.
            labelTaskDesc.text = data.guildTaskStatus == (int)GuildTaskStatus.UNFINISHED_GUILD_TASK ? QLanguage.GetLangCustom("Guild_Task_Complete") : QLanguage.GetLang(LangConfig.GUILDTASKDESC_GOAL,cof.GulidTaskDesc);
        }
        private void InitBattleUI()
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            transBattle.gameObject.SetActive(true);
            transCollectItem.gameObject.SetActive(false);
            transCollectPet.gameObject.SetActive(false);
            labelCollectTaskDesc.gameObject.SetActive(false);
            labelDialogTaskDesc.gameObject.SetActive(false);
            // Single and double battle tasks share this layout.
            labelTaskDesc.text = data.guildTaskStatus == (int)GuildTaskStatus.UNFINISHED_GUILD_TASK ? QLanguage.GetLangCustom("Guild_Task_Complete") : QLanguage.GetLang(LangConfig.GUILDTASKDESC_GOAL,cof.GulidTaskDesc);     
        }
        private void InitCollectPetUI()
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            transBattle.gameObject.SetActive(false);
            transCollectItem.gameObject.SetActive(false);
            transCollectPet.gameObject.SetActive(true);
            labelCollectTaskDesc.gameObject.SetActive(false);
            labelDialogTaskDesc.gameObject.SetActive(false);
            // For pet tasks Para1 is split into ints; the first value supplies the icon and
            // border, and the count starts at 0 because a redraw has just cleared petDict.
            var petParams = QCommon.SplitIntsBySemicolon(cof.Para1);
            if (petParams.Length > 0)
            {
                var petCof = CfgManager.GetConfigById<PetCfg>(petParams[0]);
                if (petCof != null)
                {
                    QCommon.SetIconSprite(petIcon, (int) petCof.Icon, QIconAtlasConfig.ATLAS_PET_ICON);
                    QCommon.SetBorderSprite(petBorderIcon, petCof.Quality);
                }
        
            } 
            labelTaskDesc.text = QLanguage.GetLang(LangConfig.GUILDTASKDESC_GOAL,cof.GulidTaskDesc);
            labelPetCount.text ="0/"+cof.Para2;
        }
        
        private void InitButtonState()
        {
            // The pet icon starts black on every pass and turns white only in the complete branch.
            petIcon.color = Color.black;        
            var  cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            // The refresh button is re-enabled each pass; only the complete branch for non-item,
            // non-pet tasks disables it again.
            QCommon.SetBtnEnabled(refreshTaskBtn,true);
            // A NEW task hides both action buttons and disables one-key completion.
            if(data.guildTaskStatus == (int) GuildTaskStatus.NEW_GUILD_TASK)
            {
                btnComplete.gameObject.SetActive(false);
                btnGo.gameObject.SetActive(false);
                QCommon.SetBtnEnabled(OneKeyCompeleteTask,false);
            }
            else if(CheckTaskComplete())
            {
                btnComplete.gameObject.SetActive(true);
                btnGo.gameObject.SetActive(false);
                petIcon.color = Color.white;
                // Item and pet tasks keep the change-task button usable even when ready to turn
                // in; other completed types disable it.
                if(cof.Type == (int)QGuildData.SubTaskType.ITEM || cof.Type == (int)QGuildData.SubTaskType.PET)
                {
                    refreshTaskBtn.gameObject.SetActive(true);
                }
                else
                {
                    QCommon.SetBtnEnabled(refreshTaskBtn,false);
                }
                
                QCommon.SetBtnEnabled(OneKeyCompeleteTask,false);
            }
            else
            {
                btnComplete.gameObject.SetActive(false);
                // Battle, NPC-location and dialog tasks are done elsewhere in the game, so the Go
                // button starts pathing via GuildTaskMove.
                if(cof.Type == (int) QGuildData.SubTaskType.SINGLE_BATTLE || cof.Type == (int) QGuildData.SubTaskType.DOUBLE_BATTLE
                    || cof.Type == (int) QGuildData.SubTaskType.NPC_LOC ||  cof.Type == (int) QGuildData.SubTaskType.DIALOG)//战斗和传送
                {
                    btnGo.gameObject.SetActive(true);
                }
                else
                {
                    btnGo.gameObject.SetActive(false);
                }

                // One-key completion is offered for these unfinished types, including ANSWER;
                // OnClcickOneKey_BtnComplete still checks the type against the misc list before
                // charging.
                if(cof.Type == (int) QGuildData.SubTaskType.SINGLE_BATTLE || cof.Type == (int) QGuildData.SubTaskType.DOUBLE_BATTLE
                    || cof.Type == (int) QGuildData.SubTaskType.DIALOG || cof.Type == (int) QGuildData.SubTaskType.NPC_LOC || cof.Type == (int) QGuildData.SubTaskType.ANSWER)
                {
                    QCommon.SetBtnEnabled(OneKeyCompeleteTask,true);
                }
                else
                {
                    QCommon.SetBtnEnabled(OneKeyCompeleteTask,false);
                }
              
            }
        }
        
        /// <summary>
        /// The full redraw; runs on wake and on UI_UPDATE_GUILD_MAIN, and its param is not used.
        /// </summary>
        private void InitTaskValue(object param)
        {
            // The all-done panel is hidden first so a new week's counts can bring the task view
            // back.
            noTaskTransform.gameObject.SetActive(false);
            if(petDict!=null)
            {
                // Any pet picked for the previous task is dropped, so pet tasks redraw as not
                // complete.
                petDict.Clear();
            }
            // Remaining tasks are comboMax minus this week's finished count, put into the "%1"
            // placeholder.
            int left = data.comboMax - data.weekly_finishedTaskCount;
            leftTaskCount.text = QLanguage.GetLangCustom("Guild_Task_Desc").Replace("%1",left.ToString());
            commiteTaskCount.text = QLanguage.GetLangCustom("GuildTaskCommit").Replace("%1",data.weekly_finishedTaskCount.ToString());
            if(data.weekly_finishedTaskCount>=data.comboMax)
            {
                noTaskTransform.gameObject.SetActive(true);
            }
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            labelTaskTitle.text = QLanguage.GetLang(LangConfig.GUILDTASKDESC_TITLE,cof.GulidTaskDesc);
            labelTaskGoal.text = QLanguage.GetLang(LangConfig.GUILDTASKDESC_DESC,cof.GulidTaskDesc);

            for (int i = 0; i < MAX_STAR_COUNT; i++)
            {
                // All stars get the first sprite, then indices from guildTaskStar up get the
                // second, e.g. star 3 leaves 0..2 on ele_icon011 and 3..4 on ele_icon012; star 5
                // leaves all five on the first.
                starSprite[i].spriteName = "ele_icon011";
            }
            for (int i = data.guildTaskStar; i < MAX_STAR_COUNT; i++)
            {
                starSprite[i].spriteName = "ele_icon012";
            }

            QCommon.SetBtnEnabled(upStarBtn,data.guildTaskStar<MAX_STAR_COUNT);
            // Same row choice as OnClick_BtnRefreshGold, so the shown gold matches what the click
            // checks.
            int id = (data.guildTaskDifficult-1)*20+1;
            int realId = Mathf.Min(id+data.refreshCount,id+20-1);
            var refreshCreningCost = CfgManager.GetConfigById<GuildTaskRefreshCfg>(realId);
            goldLabel.text = refreshCreningCost.NeedGold.ToString();

            var quickCof = CfgManager.GetConfigById<GuildTaskStarQuickDownCfg>(data.guildTaskDifficult);
            blueDiamondLabel.text = quickCof.RisingStarCost.ToString();

            
            // Buttons are set before the type-specific panels; InitButtonState reads petDict,
            // which was just cleared above.
            InitButtonState();
            InitRewardValue();
            InitBoxValue(null);

            switch((QGuildData.SubTaskType)cof.Type)
            {
                case QGuildData.SubTaskType.ITEM:
                    InitCollectItemUI();
                break;
                case QGuildData.SubTaskType.PET:
                    InitCollectPetUI();
                break;
		        case QGuildData.SubTaskType.SINGLE_BATTLE:
                    InitBattleUI();
                break;
                case QGuildData.SubTaskType.DOUBLE_BATTLE:
                    InitBattleUI();
                break;
                case QGuildData.SubTaskType.NPC_LOC:
                    InitCollectUI();
	            break;
                case QGuildData.SubTaskType.DIALOG:
                    InitDialogUI();
                break;
            }
        }

        private void InitRewardValue()
        {
            // Star rows come five per difficulty, e.g. difficulty 3 at star 2 reads row 12.
            var starCof = CfgManager.GetConfigById<GuildTaskStarCfg>(5*(data.guildTaskDifficult-1)+data.guildTaskStar);
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            // Reward1 is "id;count;id;count"; both counts are multiplied by Multiple1, e.g.
            // "1;100;2;50" with Multiple1 2 shows 200 and 100.
            var gold = cof.Reward1.Split(';');
            int goldCount = int.Parse(gold[1])*starCof.Multiple1;//金币或金钱
            int exp = int.Parse(gold[3])*starCof.Multiple1;

            setRewardIcon(int.Parse(gold[0]),rewardTrans[0], goldCount);
            setRewardIcon(int.Parse(gold[2]), rewardTrans[1], exp);

            // A multiplier above 1 shows badges named by it, e.g. 3 selects "guild_Multiple3"; 1
            // hides them.
            if(starCof.Multiple1>1)
            {
                rewardMultipeTrans[0].gameObject.SetActive(true);
                rewardMultipeTrans[1].gameObject.SetActive(true);
                rewardMultipeTrans[0].spriteName = "guild_Multiple"+starCof.Multiple1;
                rewardMultipeTrans[1].spriteName = "guild_Multiple"+starCof.Multiple1;
            }
            else
            {
                rewardMultipeTrans[0].gameObject.SetActive(false);
                rewardMultipeTrans[1].gameObject.SetActive(false);
            }
            // Reward2 shorter than two characters counts as no extra item and hides slot 2;
            // otherwise it is "id;count" scaled by Multiple2.
            if(cof.Reward2.Length>=2)
            {
                rewardTrans[2].gameObject.SetActive(true);
                var getItem = cof.Reward2.Split(';');
                int itemCount=  int.Parse(getItem[1])*starCof.Multiple2;
                
                setRewardIcon(int.Parse(getItem[0]),rewardTrans[2], itemCount);
                if(starCof.Multiple2 > 1)
                {
                    rewardMultipeTrans[2].gameObject.SetActive(true);
                    rewardMultipeTrans[2].spriteName = "guild_Multiple"+starCof.Multiple2;
                }
                else
                {
                    rewardMultipeTrans[2].gameObject.SetActive(false);
                }
            }
            else
            {
                rewardTrans[2].gameObject.SetActive(false);
                rewardMultipeTrans[2].gameObject.SetActive(false);
            }
            // The star bonus is "id,count" and is shown only when it splits into exactly two
            // parts; its count is not multiplied and its badge is named by the current star.
            if(starCof.StarReward.Contains(","))
            {
                string[] starReward = starCof.StarReward.Split(',');
                if(starReward!= null && starReward.Length ==2)
                {
                    int iconId = int.Parse(starReward[0]);
                    int exCount = int.Parse(starReward[1]);
                    rewardTrans[3].gameObject.SetActive(true);
                    rewardMultipeTrans[3].gameObject.SetActive(true);
                    rewardMultipeTrans[3].spriteName = "guild_star"+data.guildTaskStar;
                    setRewardIcon(iconId, rewardTrans[3],exCount);
                }           
            }
            else
            {
                rewardTrans[3].gameObject.SetActive(false);
                rewardMultipeTrans[3].gameObject.SetActive(false);
            }
        }
        private void setRewardIcon(int rewardId,Transform trans,int itemCount)
        {
            // Renames the slot to the goods config id so ShowGoodTips can parse it back from the
            // clicked object.
            var iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId);
            trans.name = iconParam.ConfigId.ToString();
            QCommon.SetCommonItemSprite(trans, iconParam, itemCount);         
            UIEventListener.Get(trans.gameObject).onClick = ShowGoodTips;        
        }

        private void OnTaskComplete_Handler(object param)
        {
            
            // Plays the effect under fxPos at UI scale and layer, then hands it to a timer event
            // that calls DestroyGameObject one second later.
            QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx("8_UI_SkillUpgrade", 3);
            GameObject go = fxInfo.fxObject;
      
            go.transform.parent = skillFxTrans;
            go.transform.LocalNormalize();
            go.transform.localScale = Vector3.one *100f;
            go.transform.ChangeLayerRecursively(GameConfig.LAYER_UI);
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.QEVENT_COMMON_DESSTROY_FX_BY_UIOBJECT, DestroyGameObject, go, 1f);
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Guild_Task_Complete"));

        }

        private void InitBoxValue(object param)
        {
            // Keeps only combo reward rows for the current difficulty, in config order; they fill
            // boxes 0, 1, 2... in that order.
            var cofs = CfgManager.GetConfig<GuildTaskComboRewardCfg>();     
            
            List<GuildTaskComboRewardCfg> temlist = new List<GuildTaskComboRewardCfg>();
            for(int i = 0;i<cofs.Count;i++)
            {
                var com = (GuildTaskComboRewardCfg)cofs[i];
                if(com.Difficulty == data.guildTaskDifficult)
                {
                    temlist.Add(com);
                }

            }
            int count = 0;
            for(int i = 0;i<temlist.Count;i++)
            {
               
                var com = temlist[i];
                if(com.Difficulty == data.guildTaskDifficult)
                {
                    boxGoalLabel[count].text = com.ComboGoal.ToString();
                    // A box is reached once this week's finished count meets its goal, e.g. 6
                    // finished reaches goals 3 and 5 but not 8.
                    if(com.ComboGoal<=data.weekly_finishedTaskCount)
                    {
                        boxTrans[count].color = Color.white;

                        // hasClaimReward is indexed by box position; claimed boxes get the open
                        // sprite and lose their effect.
                        if(data.hasClaimReward[count])
                        {
                            boxTrans[count].spriteName = "ele_001";
                           //pick done
                            if(count< boxFxInfo.Length && boxFxInfo[count]!= null)
                            {
                                Destroy(boxFxInfo[count].fxObject);
                                boxFxInfo[count] = null;
                            }
                           
                        }
                        else
                        {
                            // Reached but unclaimed boxes get the closed sprite and an effect,
                            // created only if the slot is empty so redraws do not stack effects.
                            boxTrans[count].spriteName = "ele_002";
                             //show fx
                            if(count< boxFxInfo.Length && boxFxInfo[count] == null)
                            {
                                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFxWithPool("8_CW_fushi_01", 3, boxTrans[i].transform);
                                boxFxInfo[count] = fxInfo;
                            }
                           
                        }
                       
                    }
                    else
                    {
                        // Unreached boxes are darkened and any leftover effect is removed.
                        boxTrans[count].color = Color.black;
                        boxTrans[count].spriteName = "ele_002";
                         //destroy fx
                        if(count< boxFxInfo.Length && boxFxInfo[count] != null)
                        {
                            Destroy(boxFxInfo[count].fxObject);
                            boxFxInfo[count] = null;
                        }
                    }
                    // Naming the clone root "1".."5" is what OnClickBox parses to find the box.
                    boxTrans[count].parent.name = (count+1).ToString();
                    boxTrans[count].name = (count+1).ToString();
                    count++;
                }
            }
         
        }

        private void OnClickBox(GameObject obj)
        {
            var id = int.Parse(obj.name);
            // Combo rows come five per difficulty, e.g. difficulty 2 and box 3 read row 8.
            var cof = CfgManager.GetConfigById<GuildTaskComboRewardCfg>((data.guildTaskDifficult-1)*5+id);
            var uiForm = QUIManager.Instance.CreateUI("UI_GuildTaskTips");
            var tipsControl = uiForm.objRoot.GetComponent<QGuildTaskComboTipsUIController>();
            // Claiming is offered only for an unclaimed box whose goal this week's count has
            // reached; the tips window receives the box number.
            tipsControl.canClaim = !data.hasClaimReward[id-1] && cof.ComboGoal <= data.weekly_finishedTaskCount;
            tipsControl.comboRewardCfgid = id;
        }

        private void setTaskInfoIcon(int rewardId,Transform transForm)
        {
            var iconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId);
            // Task item icons always show a count of 1; the real owned/required count is written
            // by InitCollectItemUI.
            QCommon.SetCommonItemSprite(transForm, iconParam, 1);         
         }
        private void OnChoicePetDone(object param)
        {
            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            // Replaced rather than cleared, so after turning pets in (petDict null) a new pick
            // still works; one chosen pet is stored under key 0, so the count is 0 or 1.
            petDict = new Dictionary<int,PetDto>();
            if(param != null)
            {
                petDict.Add(0,(PetDto)param);
            }
            labelTaskDesc.text = CheckCollectPetComplete() ? QLanguage.GetLangCustom("Guild_Task_Complete") : QLanguage.GetLang(LangConfig.GUILDTASKDESC_GOAL,cof.GulidTaskDesc) ;
            labelPetCount.text =  petDict.Count +"/"+cof.Para2;
            // Re-evaluates the buttons so Complete appears once the pick meets Para2.
            InitButtonState();
        }

        private List<PetDto> OnFifterPetist(List<PetDto> petList)
        {

            var cof = CfgManager.GetConfigById<GuildTaskCfg>(data.taskId);
            // Para1 for pet tasks holds an inclusive config id range in its first two values, e.g.
            // "1001;1005" keeps a pet with cfg_id 1003; the pet must also pass AllowShowInList.
            var petParams = QCommon.SplitIntsBySemicolon(cof.Para1);
            List<PetDto> CompletePetList = new List<PetDto>();
            for (int i = 0; i < petList.Count; i++)
            {
                PetDto pet = petList[i];
                if (pet.cfg_id >= petParams[0] && pet.cfg_id <= petParams[1]
                    && QPetData.Instance.AllowShowInList(pet))
                {
                    CompletePetList.Add(pet);
                }
            }

            return CompletePetList;
        }
    }
}
