/*
 * Builds and maintains the floating UI block above an actor's head: the name label, a guild line,
 * a state icon or effect, up to six stacked titles and, in city-ruins or guild-fight scenes, a PK
 * button with key count and health bar. Create runs Init, which clones the "HeadInfo" template
 * into a shared UIPanel chosen by actor type, styles the name, adds the scene-specific parts,
 * calls UpdateHeadInfo and attaches a UIFollowTarget so the block tracks the actor. UpdateHeadInfo
 * rebuilds the guild text and titles from the controller and global data, and ChangeState swaps
 * the state sprite or effect. Instances coordinate PK buttons through EVENT_HEADINFO_SHOW_PK:
 * showing one broadcasts the actor ID and every other registered instance hides its own. Destory
 * releases the state effect, destroys the UI object and unregisters that handler.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLuaAttribute]
    public class QActorHeadInfo
    {
        /// <summary>
        /// None is explicitly 1, so each later member is one higher and the default value 0 matches
        /// no named member; CurrentState is therefore initialized to None explicitly.
        /// </summary>
        public enum ActorState
        {
            None = 1,
            COLLECTION,
            HUNT,
            GUARDIAN,
            GUILD,
            ACTIVITY,
            TASK,
            COMBAT,
            FULL_SCREEN,
            RARE_MONSTER_FREE,
            RARE_MONSTER_BATTLE,
            WIN,
            OBSERVER,
            EXPLORATION,
            SOUL_EXCHANGE,
            DEPOSIT,
            MARRY,
            CityRuins_failure
        }

        /// <summary>
        /// Length of imgTitleState, so at most six title slots exist; titles past the sixth in
        /// sorted order are not drawn.
        /// </summary>
        private const int Title_Count = 6;
        /// <summary>
        /// Sprite name written to imgState whenever no state icon should show; both ChangeState and
        /// UpdateHeadInfo fall back to it.
        /// </summary>
        private const string STATE_NONE = "__";

        /// <summary>
        /// Root of this actor's cloned head-info object; IsActive, SetActive and Destory check it
        /// for null before use.
        /// </summary>
        public Transform cachedTransform;
        private UILabel lblName;
        private UILabel lblGuild;
        private UISprite imgState;

        private UIProgressBar HpBar;
        private Transform BtnPk;
        private Transform perfab_title;
        /// <summary>
        /// One slot per title row, filled lazily by ShowTitleTrans and emptied by RemoveTitleTrans;
        /// a null entry means that row has no object.
        /// </summary>
        private Transform[] imgTitleState;

        /// <summary>
        /// Last state applied by ChangeState; ChangeState returns early when asked for it again,
        /// and the SetActorStateBy methods return it unchanged for inputs they do not map.
        /// </summary>
        private ActorState CurrentState = ActorState.None;
        /// <summary>
        /// Effects created for titles; ClearTitleFx releases all of them before titles are redrawn
        /// so old effects do not pile up.
        /// </summary>
        private List<QFxManager.FxInfo> titleFxList = new List<QFxManager.FxInfo>();
        /// <summary>
        /// Effect shown instead of the state sprite for COMBAT and FULL_SCREEN; while it has an
        /// object, SetStateActive toggles it rather than imgState.
        /// </summary>
        private QFxManager.FxInfo fxPlayerState;

        /// <summary>
        /// Set once in Init from the current scene; they choose which sub-blocks exist, what
        /// OnClick_BtnPk does and whether titles are shown.
        /// </summary>
        private bool IsInCityRuins = false;
        private bool IsInGuildFight = false;
        /// <summary>
        /// Records whether ShowBtnPk last showed the button; Update counts time only while it is
        /// true.
        /// </summary>
        private bool IsShowBtnPk = false;
        /// <summary>
        /// Panel number chosen by GetHeadInfoPanel: 1 for the fairy, yuemo and fallen types, 2 for
        /// NPCs, otherwise a value searched among 3 to 6.
        /// </summary>
        private int headInfoPanelIndex;
        private QActorController actorController;
        /// <summary>
        /// Static, so every instance shares the template container from the most recent Init;
        /// SetWeddingVipSprite clones its "Wedding" child from here.
        /// </summary>
        private static Transform _transComponent;
        /// <summary>
        /// While true, SetActive ignores requests, so even ChangeState's SetActive(true) cannot
        /// reveal the block.
        /// </summary>
        private bool hideForever = false;

        [ExportToLuaAttribute]
        public int KeyNum;

        public struct HeadInfoStuct
        {
            public int playerId;
            public string guildName;
            public int guildPosition;
            public string guildTitle;
        }

        /// <summary>
        /// Constructs the instance and runs Init at once; the actor's GameObject name becomes the
        /// name of the cloned head-info node.
        /// </summary>
        public static QActorHeadInfo Create(
            Transform transHeadInfoRoot, 
            Transform transComponent, 
            Transform transRoot,
            QActorController actorController)
        {
            QActorHeadInfo headInfo = new QActorHeadInfo();
            headInfo.Init(transHeadInfoRoot, transComponent, actorController.gameObject.name, transRoot, actorController);
            return headInfo;
        }
        /// <summary>
        /// Groups head infos under shared panels: fixed panels 1 and 2 for the listed types, and
        /// panels 3 to 6 for all others, filled about ten at a time. The check below reads the
        /// field, which is still 0 on a fresh instance when the switch matched nothing.
        /// </summary>
        private Transform GetHeadInfoPanel(Transform headInfoRootTrans, int actorType)
        {
            Transform child = null;
            switch (actorType)
            {
                case (int)QActorType.FAIRY:
                case (int)QActorType.YUEMO_MONSTER:
                case (int)QActorType.FALLEN_WALFARE_FAIRY:
                case (int)QActorType.FALLEN_WALFARE_MONSTER:
                    headInfoPanelIndex = 1;
                    break;
                case (int)QActorType.NPC:
                    headInfoPanelIndex = 2;
                    break;
            }

            if (headInfoPanelIndex != 0)
            {
                // Reuses the fixed panel if it already exists under the root, otherwise creates
                // it.
                child = headInfoRootTrans.Find("Panel" + headInfoPanelIndex);
                if (child == null)
                {
                    child = CreateNewHeadInfoPanel(headInfoRootTrans, headInfoPanelIndex);
                }
            }
            else
            {
                // Scans Panel3 to Panel6: the first missing panel is created and used; an existing
                // one with fewer than ten children is reused. Example: Panel3 holds 10 and Panel4
                // holds 4, so Panel4 is used.
                int max = 6;
                for (int i = 3; i <= max; i++)
                {
                    child = headInfoRootTrans.Find("Panel" + i);

                    if (child == null)
                    {
                        child = CreateNewHeadInfoPanel(headInfoRootTrans, i);
                        headInfoPanelIndex = i;
                        break;
                    }
                    else
                    {
                        // Panel6 is the last candidate, so it is reused even when it already has
                        // ten or more children.
                        if (i < max && child.childCount >= 10)
                        {
                            //如果数量超过10，则尝试创建一个新的panel
                            continue;
                        }
                        //如果还没到最大创建值，资源又不足，就直接拿这个panel来用吧
                        break;
                    }
                }
            }
            return child;
        }

        /// <summary>
        /// Creates an empty UIPanel whose widgets are drawn from the fixed starting render queue
        /// given here, then names it "Panel"+index, parents it, resets its local transform and
        /// moves it to the UI layer.
        /// </summary>
        private Transform CreateNewHeadInfoPanel(Transform parent, int index)
        {
            GameObject tempObj = new GameObject();
            UIPanel go = tempObj.AddComponent<UIPanel>();
            go.depth = 0;
            go.renderQueue = UIPanel.RenderQueue.StartAt;
            go.startingRenderQueue = 2450;

            go.transform.name = "Panel" + index;
            go.transform.parent = parent;
            go.transform.LocalNormalize();
            go.transform.ChangeLayerRecursively(GameConfig.LAYER_UI);
            return go.transform;
        }

        /// <summary>
        /// Order matters: the labels and imgState are looked up, and imgTitleState and perfab_title
        /// are set, before UpdateHeadInfo runs, because it and UpdataHeadTitleState read all of
        /// them.
        /// </summary>
        private void Init(Transform transHeadInfoRoot, Transform transComponent, string nodeName, Transform target, QActorController actor_controller)
        {
            actorController = actor_controller;
            _transComponent = transComponent;

            // The "HeadInfo" template is cloned with NGUITools.AddChild into the chosen panel; the
            // template itself stays in transComponent for later clones.
            Transform headInfoTrans = transComponent.Find("HeadInfo");
            Transform headInfoPanelTrans = GetHeadInfoPanel(transHeadInfoRoot, (int)actorController.ActorType);
            GameObject headInfoGameObj = NGUITools.AddChild(headInfoPanelTrans.gameObject, headInfoTrans.gameObject);
            cachedTransform = headInfoGameObj.transform; ;
            cachedTransform.ChangeLayerRecursively(GameConfig.LAYER_UI);
            cachedTransform.localScale = Vector3.one;
            headInfoGameObj.name = nodeName;

            Transform basicInfoTrans = cachedTransform.Find("Basic");
            lblName = basicInfoTrans.Find("Name").GetComponent<UILabel>();
            // Name colour and outline depend on the actor type; any type not listed takes the
            // default branch.
            switch(actor_controller.ActorType)
            {
                case QActorType.NPC:
                case QActorType.PATROLNPC:              // NPC状态下字色为绿色，添加阴影
                    lblName.color = new Color(0.152941176f, 1, 0.011764706f);  
                    lblName.effectDistance = new Vector2(1, 1);
                    lblName.effectColor = new Color(0.003921569f, 0.082352941f, 0.003921569f);
                    break;
                case QActorType.PLAYER:
                    lblName.color = new Color(1, 0.76078431f, 0.38039216f);
                    lblName.effectDistance = new Vector2(1, 1);
                    lblName.effectColor = new Color(0.003921569f, 0.082352941f, 0.003921569f);
                    break;
                case QActorType.OTHER_PLAYER:
                    lblName.color = new Color(1, 0.99215686f, 0.7882353f);
                    lblName.effectDistance = new Vector2(1, 1);
                    lblName.effectColor = new Color(0.10980392f, 0.05490196f, 0);
                    break;


                default:
                    lblName.color = new Color(8.79607843f, 2.06666667f, 0.003921569f);
                    lblName.effectDistance = new Vector2(1, 1);
                    lblName.effectColor = new Color(0.219607843f, 0.011764706f, 0.011764706f);
                    break;
            }
            lblName.text = actor_controller.Name;
            lblName.fontSize = 18;

            lblGuild = basicInfoTrans.Find("Guild").GetComponent<UILabel>();
            // Guild label height is kept only for actors with a GuildId above 0; it is used solely
            // to raise the city-ruins HP bar above the guild line.
            int offsetGuild = lblGuild.height;
            if (actor_controller.GuildId <= 0)
            {
                offsetGuild = 0;
            }

            imgState = basicInfoTrans.Find("State").GetComponent<UISprite>();
            imgState.gameObject.SetActive(true);

            // City-ruins scene: listens for other PK buttons, clones the "CityRuins" template
            // under this block and hides its PK button through alpha 0 rather than deactivation;
            // ShowBtnPk later toggles the same alpha.
            if (QYGlobalData.Instance.IsInCityRuinsScene)
            {
                IsInCityRuins = true;
                QEventCenter.Instance.RegisterEvent(QEventType.EVENT_HEADINFO_SHOW_PK, ShowPKBtn_Handler); 
                Transform cityRuinsTrans = transComponent.Find("CityRuins");
                Transform cityRuinsRoot = NGUITools.AddChild(cachedTransform.gameObject, cityRuinsTrans.gameObject).transform;
                cityRuinsRoot.name = "CityRuins";
                cityRuinsRoot.gameObject.SetActive(true);
                BtnPk = cityRuinsRoot.Find("BtnPk");
                BtnPk.GetComponent<UIWidget>().alpha = 0;      
                UIEventListener.Get(BtnPk.gameObject).onClick = OnClick_BtnPk;

                UILabel lblKey = cityRuinsRoot.Find("Key").GetComponent<UILabel>();
                Transform HpBarTrans = cityRuinsRoot.Find("HpBar");
                HpBar = HpBarTrans.GetComponent<UIProgressBar>();
                UISprite spriteBgHpBar = HpBarTrans.Find("bg").GetComponent<UISprite>();
                // Players get both key label and HP bar stacked above the guild line; ruins
                // monsters and boxes get only the key label, raised by 25; all other types get
                // neither.
                switch (actor_controller.ActorType)
                {
                    case QActorType.PLAYER:
                    case QActorType.OTHER_PLAYER:
                        float posYHpBar = HpBarTrans.localPosition.y + 25f + offsetGuild + spriteBgHpBar.height;
                        float posYKeyNum = posYHpBar + lblKey.height;
                        lblKey.transform.localPosition = new Vector3(lblKey.transform.localPosition.x, posYKeyNum, 0);
                        lblKey.gameObject.SetActive(true);
                        HpBarTrans.localPosition = new Vector3(HpBarTrans.localPosition.x, posYHpBar, 0);
                        HpBarTrans.gameObject.SetActive(true);
                        break;
                    case QActorType.CITY_RUINS_MONSTER:
                    case QActorType.CITY_RUINS_BOX:
                        lblKey.transform.localPosition = new Vector3(lblKey.transform.localPosition.x, lblKey.transform.localPosition.y + 25f, 0);
                        lblKey.gameObject.SetActive(true);
                        HpBarTrans.gameObject.SetActive(false);
                        break;
                    default:
                        lblKey.gameObject.SetActive(false);
                        HpBarTrans.gameObject.SetActive(false);
                        break;
                }
            }

            // Guild-fight scene: only actors other than the local player get a PK button, and
            // their name turns red when they are not in the local player's guild, overriding the
            // colour set above.
            if (QYGlobalData.Instance.IsInGuildFightScene)
            {
                IsInGuildFight = true;
                if (!actorController.IsPlayer)
                {
                    QEventCenter.Instance.RegisterEvent(QEventType.EVENT_HEADINFO_SHOW_PK, ShowPKBtn_Handler); 
                    Transform guildFightTrans = transComponent.Find("GuildFightHead");
                    Transform root = NGUITools.AddChild(cachedTransform.gameObject, guildFightTrans.gameObject).transform;
                    root.gameObject.SetActive(true);
                    BtnPk = root.Find("BtnPk");
                    BtnPk.GetComponent<UIWidget>().alpha = 0;
                    UIEventListener.Get(BtnPk.gameObject).onClick = OnClick_BtnPk;

                    if (!QGuildData.Instance.IsInSameGuild(actor_controller.GuildId))
                    {
                        lblName.color = Color.red;
                    }
                }
            }

            // Title slots start empty and the title template is hidden; ShowTitleTrans clones it
            // on demand.
            imgTitleState = new Transform[Title_Count];
            perfab_title = transComponent.Find("HeadTitle");
            perfab_title.gameObject.SetActive(false);

            UpdateHeadInfo();

            // The UI camera is looked up as a "Camera" child of the root's parent; the follow
            // offset of the actor's Height places the block above the target.
            Camera uiCamera = transHeadInfoRoot.parent.Find("Camera").GetComponent<Camera>();
            UIFollowTarget uitarget = headInfoGameObj.AddComponent<UIFollowTarget>();
            uitarget.target = target;
            uitarget.uiCamera = uiCamera;
            uitarget.offset = new Vector3(0, actor_controller.Height, 0);
        }
        
        /// <summary>
        /// False before Init has produced a transform or once it is gone, and also whenever the
        /// object is inactive.
        /// </summary>
        public bool IsActive { get { return cachedTransform != null && cachedTransform.gameObject.activeSelf; } }

        /// <summary>
        /// Sets the lock and applies visibility at once; HideForever(false) shows the block again
        /// and lifts the lock.
        /// </summary>
        public void HideForever(bool b = true)
        {
            hideForever = b;
            cachedTransform.gameObject.SetActive(!b);
        }

        /// <summary>
        /// Does nothing while hideForever is set or before the transform exists.
        /// </summary>
        public void SetActive( bool visible )
        {
            if(null != cachedTransform && !hideForever)
            {
                cachedTransform.gameObject.SetActive( visible );
            }
        }

        /// <summary>
        /// Toggles whichever indicator is current: the state effect when one exists with a live
        /// object, otherwise the state sprite.
        /// </summary>
        public void SetStateActive(bool visible)
        {
            if (fxPlayerState != null && fxPlayerState.fxObject != null)
            {
                fxPlayerState.fxObject.SetActive(visible);
            }
            else
            {
                imgState.gameObject.SetActive(visible);
            }
        }

        /// <summary>
        /// Releases the state effect, destroys the cloned UI and removes the PK event handler, so a
        /// later broadcast no longer reaches this instance.
        /// </summary>
        public void Destory()
        {
            if (fxPlayerState != null)
            {
                QFxManager.Instance.ReleaseFx(fxPlayerState);
            }
            if (cachedTransform != null)
            {
                UnityEngine.Object.Destroy(cachedTransform.gameObject);
            }           

            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_HEADINFO_SHOW_PK, ShowPKBtn_Handler);            
        }

        /// <summary>
        /// Refreshes the name, guild line, titles and state icon position. Guild text is built only
        /// when GuildStatus is above 1 and the actor is the local or another player; the local
        /// player reads QYPlayerInfoData, others read the controller.
        /// </summary>
        [ExportToLuaAttribute]
        public void UpdateHeadInfo()
        {
            lblName.text = actorController.Name;
            Vector3 lablePosition = lblName.transform.localPosition;
            string guildName = string.Empty;
            string guildPosition = string.Empty;
            string guildTitle = string.Empty;
            bool hasGuildFeature = actorController.GuildStatus > 1;

            if (actorController.IsPlayer && hasGuildFeature)
            {
                PlayerDto playerDto = QYPlayerInfoData.Instance.PlayerInfo;
                guildName = playerDto.public_info.guild_name;
                guildTitle = playerDto.public_info.guild_title;

                // A custom guild title replaces the position text; otherwise the position number
                // picks a language key, e.g. position 3 reads "Guild_PositionHead_3".
                if (string.IsNullOrEmpty(guildTitle))
                {
                    guildPosition = QLanguage.GetLangCustom("Guild_PositionHead_" + playerDto.public_info.guild_position);
                }
                else
                {
                    guildPosition = guildTitle;
                }
            }
            else if (actorController.IsOtherPlayer && hasGuildFeature)
            {
                guildName = actorController.GuildName;
                guildTitle = actorController.GuildTitle;

                if (string.IsNullOrEmpty(guildTitle))
                {
                    guildPosition = QLanguage.GetLangCustom("Guild_PositionHead_" + actorController.GuildPosition);
                }
                else
                {
                    guildPosition = guildTitle;
                }
            }

            // Guild label sits 20 above the name. The top guild from QGuildFightData gets its
            // background and a fixed colour; other guilds get the text coloured through
            // QCommon.GetColorString.
            if (!string.IsNullOrEmpty(guildName) && hasGuildFeature)
            {
                lblGuild.gameObject.SetActive(true);
                lablePosition.y = lblName.transform.localPosition.y + 20f;
                lblGuild.transform.localPosition = new Vector3(lblGuild.transform.localPosition.x,lablePosition.y,lblGuild.transform.localPosition.z);

                Transform transBg = lblGuild.transform.Find("Bg");
                if (QGuildFightData.Instance.Top1GuildId == actorController.GuildId)
                {
                    transBg.gameObject.SetActive(true);
                    lblGuild.text = QLanguage.GetLangCustom("Square_Brackets_Left") + guildName + "-" + guildPosition + QLanguage.GetLangCustom("Square_Brackets_Right");
                    lblGuild.color = new Color(1,0.92156863f,0.13725491f);
                    transBg.gameObject.SetActive(true);
                }
                else
                {
                    transBg.gameObject.SetActive(false);
                    lblGuild.text = QCommon.GetColorString(QLanguage.GetLangCustom("Square_Brackets_Left") + guildName + "-" + guildPosition + QLanguage.GetLangCustom("Square_Brackets_Right"),new Color(0.39607844f,0.62352943f,0.99607843f));
                }
            }
            else
            {
                lblGuild.gameObject.SetActive(false);
                lblGuild.text = string.Empty;
            }

            UpdataHeadTitleState();

            // The sprite is cleared without touching CurrentState or fxPlayerState. The icon ends
            // 20 above the highest line: name.y + 40 with a guild line, name.y + 20 without.
            imgState.spriteName = STATE_NONE;
            lablePosition.y += 20f;
            imgState.transform.localPosition = new Vector3(imgState.transform.localPosition.x,lablePosition.y,imgState.transform.localPosition.z);
        }

        /// <summary>
        /// On first show the "Wedding" child is cloned from the shared template and named so the
        /// next Find reuses it; hiding only deactivates it.
        /// </summary>
        public void SetWeddingVipSprite(bool show)
        {
            Transform weddingVip = cachedTransform.Find("Wedding");
            if (show)
            {
                if (weddingVip == null)
                {
                    Transform weddingVipTemp = _transComponent.Find("Wedding");
                    weddingVip = NGUITools.AddChild(cachedTransform.gameObject, weddingVipTemp.gameObject).transform;
                    weddingVip.name = "Wedding";
                }
                weddingVip.gameObject.SetActive(true);
            }
            else
            {
                if (weddingVip != null)
                {
                    weddingVip.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Only computes a state and changes nothing; free maps to None, and unmapped player states
        /// return CurrentState, which ChangeState would then ignore.
        /// </summary>
        public ActorState SetActorStateByPlayerState(PlayerState state)
        {
            ActorState newState = CurrentState;
            switch (state)
            {
                case PlayerState.PLAYER_STATE_FREE:
                    newState = ActorState.None;
                    break;
                case PlayerState.PLAYER_STATE_COMBAT:
                    newState = ActorState.COMBAT;
                    break;
                case PlayerState.PLAYER_STATE_OBSERVER:
                    newState = ActorState.OBSERVER;
                    break;
                case PlayerState.PLAYER_STATE_EXPLORATION:
                    newState = ActorState.EXPLORATION;
                    break;
            }
            return newState;
        }

        /// <summary>
        /// Free and dead both map to None and combat to COMBAT; other monster states return
        /// CurrentState.
        /// </summary>
        public ActorState SetActorStateByMonsterState(MonsterState state)
        {
            ActorState newState = CurrentState;
            switch (state)
            {
                case MonsterState.LM_STATE_FREE:
                case MonsterState.LM_STATE_DEAD:
                    newState = ActorState.None;
                    break;
                case MonsterState.LM_STATE_COMBAT:
                    newState = ActorState.COMBAT;
                    break;
            }
            return newState;
        }

        [ExportToLuaAttribute]
        public ActorState getActorState()
        {
            return CurrentState;
        }       
        
        [ExportToLuaAttribute]
        public void ChangeState(ActorState state)
        {            
            if (state == CurrentState)
            {
                return;
            }

            if (state != ActorState.None)
            {
                SetActive(true);
            }

            // The previous state effect is released before a new one may be created. fxPlayerState
            // is cleared, so a state without an effect keeps no reference to the released one.
            QFxManager.Instance.ReleaseFx(fxPlayerState);
            fxPlayerState = null;
            string fxName = null;

            string spriteName = STATE_NONE;
            switch (state)
            {
                case ActorState.TASK:
                    spriteName = "state_task";
                    break;
                case ActorState.COMBAT:
                    fxName = "8_BJ_daoren_01";
                    spriteName = STATE_NONE;
                    break;
                case ActorState.OBSERVER:
                    spriteName = "state_witness";
                    break;
                case ActorState.EXPLORATION:
                    spriteName = "state_exploration";
                    break;
                case ActorState.COLLECTION:
                    spriteName = "state_collection";
                    break;
                case ActorState.HUNT:
                    spriteName = "state_hunt";
                    break;
                case ActorState.GUARDIAN:
                    spriteName = "state_guardian";
                    break;
                case ActorState.GUILD:
                    spriteName = "state_guild";
                    break;
                case ActorState.ACTIVITY:
                    spriteName = "state_activity";
                    break;
                case ActorState.FULL_SCREEN:
                    fxName = "8_BJ_shijian_01";
                    spriteName = STATE_NONE;
                    break;
                case ActorState.RARE_MONSTER_FREE:
                    // The rare-monster icons are sized to 40 by 40 before their sprite is applied
                    // below.
                    imgState.width = 40;
                    imgState.height = 40;
                    spriteName = "state_monster_free";
                    break;
                case ActorState.RARE_MONSTER_BATTLE:
                    imgState.width = 40;
                    imgState.height = 40;
                    spriteName = "state_monster_battle";
                    break;
                case ActorState.WIN:
                    spriteName = "state_win";
                    break;
                case ActorState.SOUL_EXCHANGE:
                    spriteName = "state_jiaohuan";
                    break;
                case ActorState.DEPOSIT:
                    spriteName = "state_petDeposit";
                    break;
                case ActorState.MARRY:
                    spriteName = "state_marry";
                    break;
                default:
                    imgState.spriteName = STATE_NONE;
                    break;
            }

            if (fxName != null)
            {
                // The effect is created on the UI layer under the head-info root, 59 units up,
                // with its scale reset to one.
                fxPlayerState = QFxManager.Instance.CreateFx(fxName, QFxType.UI, cachedTransform, new Vector3(0, 59, 0), Quaternion.identity, false, 0);
                if (fxPlayerState != null && fxPlayerState.fxObject != null)
                {
                    Transform fxTrans = fxPlayerState.fxObject.transform;
                    fxTrans.localScale = Vector3.one;
                }
            }

            // The sprite is applied after the switch, sized to its native pixels and then shown at
            // 80 percent of that size.
            imgState.gameObject.SetActive(true);
            imgState.spriteName = spriteName;
            imgState.MakePixelPerfect();
            imgState.transform.localScale = Vector3.one * 0.8f;

            // Shows the effect when one was just made, otherwise the sprite.
            SetStateActive(true);

            // Recorded last, so the early return above compares against the state actually
            // applied.
            CurrentState = state;
        }

        /// <summary>
        /// Static priority chain where the first match wins: the current task target point gives
        /// TASK, then an active hunt target gives COMBAT, then the NPC type decides. A collection
        /// NPC is COLLECTION only when it is the current task's collect target, the
        /// CollectionNpcCfg for TaskTypePara1 names this NPC and its TaskId contains the current
        /// task ID; otherwise None.
        /// </summary>
        public static ActorState GetNpcState(int pointId, NpcCfg npcCfg)
        {
            QCommon.NpcInfoStruct npcInfoStruct = QTaskDataNew.Instance.GetTargetPointInfo();

            if (npcCfg.Id == npcInfoStruct.NpcId && pointId == npcInfoStruct.PointId)
            {
                return ActorState.TASK;
            }
            else if (QHuntData.Instance.HasTask() && npcCfg.Id == QHuntData.Instance.m_stHuntVar.NpcId && pointId == QHuntData.Instance.m_stHuntVar.PointId)
            {
                return ActorState.COMBAT;
            }
            else if (npcCfg.Type == (int)QNpcType.HUNT)
            {
                return ActorState.HUNT;
            }
            else if (npcCfg.Type == (int)QNpcType.MAP_GUARDIAN)
            {
                return ActorState.GUARDIAN;
            }
            else if (npcCfg.Type ==(int)QNpcType.PET_SOUL_EXCHANGE)
            {
                return  ActorState.SOUL_EXCHANGE;
            }
            else if (npcCfg.Type ==(int)QNpcType.PET_DEPOSIT)
            {
                return  ActorState.DEPOSIT;
            }
            else if (npcCfg.Type ==(int)QNpcType.ATTEND)
            {
                return ActorState.MARRY;            
            }
            else if (npcCfg.Type == (int)QNpcType.COLLECTION)
            {

                if (QTaskDataNew.Instance.IsTaskCollectNpc(pointId, npcCfg.Id))
                {
                    int taskCFGId = QTaskDataNew.Instance.TaskTypePara1;
                    CollectionNpcCfg collectNpcCfg = CfgManager.GetConfigById<CollectionNpcCfg>(taskCFGId);
                    if (collectNpcCfg.NpcId == npcCfg.Id)
                    {
                        if (collectNpcCfg.TaskId.Contains(QTaskDataNew.Instance.TaskId.ToString()))
                        {
                            return ActorState.COLLECTION;
                        }
                    }
                }

                return ActorState.None;
            }
            else if(npcCfg.Type == (int)QNpcType.GUILD)
            {
                return ActorState.GUILD;
            }
            return ActorState.None;
        }
    
        /// <summary>
        /// Hides the button first, then acts by scene, checking city ruins before guild fight: the
        /// ruins request sends 1 for another player and 0 otherwise, with the actor ID; guild fight
        /// broadcasts the actor ID.
        /// </summary>
        private void OnClick_BtnPk(GameObject obj)
        {
            ShowBtnPk(false);
            if (IsInCityRuins)
            {
                QCityRuinsData.Instance.RequestChallengeCityRuins((actorController.ActorType == QActorType.OTHER_PLAYER ? 1 : 0), actorController.ID);
            }
            else if (IsInGuildFight)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_GUILD_FIGHT_CLICK_OPP, actorController.ID);
            }
        }

        [ExportToLuaAttribute]
        public void UpdateKey(int keyNum)
        {
            UILabel lblKeyNum = cachedTransform.Find("CityRuins/Key").GetComponent<UILabel>();
            KeyNum = keyNum;
            if (null != lblKeyNum)
            {
                lblKeyNum.text = keyNum.ToString();
            }
        }

        [ExportToLuaAttribute]
        public void UpdateHpRate(int rate, bool show_effect = false)
        {
            if (null != HpBar)
            {
                rate = Mathf.Min(rate, 100);
                HpBar.ForceSetValue(rate / 100f);

                if (actorController.IsPlayer && show_effect)
                {
                    QFxManager.Instance.CreateFxWithPool("6_huixue_01_fx", QFxType.SCENE, actorController.transform, Vector3.zero, Quaternion.identity, true, 0);
                }
            }
        }

        [ExportToLuaAttribute]
        public void ShowBtnPk(bool show)
        {
            if (BtnPk != null)
            {
                BtnPk.GetComponent<UIWidget>().alpha = show ? 1 : 0;
            }
            IsShowBtnPk = show;
            if (show)
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_HEADINFO_SHOW_PK, actorController.ID);
                QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, (newValue) =>
                {
                    Transform trans = (Transform)newValue;
                    trans.GetComponent<UIWidget>().alpha = 0;
                }, BtnPk, 3);
            }
        }

        /// <summary>
        /// Parses the broadcast ID from its string form; an instance ignores its own broadcast
        /// because the IDs match, so only the others hide.
        /// </summary>
        private void ShowPKBtn_Handler(object param)
        {
            int id = int.Parse(param.ToString());
            if (actorController.ID != id)
            {
                ShowBtnPk(false);
            }
        }


        /// <summary>
        /// Releases every title effect and empties the list; the redraw loops call it before
        /// ShowTitleTrans adds new ones.
        /// </summary>
        private void ClearTitleFx()
        {
            for (int i = 0; i < titleFxList.Count; i++)
            {
                QFxManager.Instance.ReleaseFx(titleFxList[i]);
            }
            titleFxList.Clear();
        }

        /// <summary>
        /// Draws title row typeID, cloning the hidden template on first use. Rows sit 40 + 35 *
        /// typeID up, or 65 + 35 * typeID for guild members; row 2 of a guild member is at 65 + 70
        /// = 135.
        /// </summary>
        private void ShowTitleTrans(int typeID, TitleStyleCfg titleCfg)
        {
            if (titleCfg == null)
            {
                return;
            }

            Transform titleTrans = imgTitleState[typeID];
            if (titleTrans == null)
            {
                GameObject clone = (GameObject)GameObject.Instantiate(perfab_title.gameObject);
                titleTrans = clone.transform;
                imgTitleState[typeID] = titleTrans;
                titleTrans.parent = cachedTransform;
                titleTrans.localPosition = new Vector3(0, 40 + typeID * 35, 0);
                if (actorController.GuildId > 0)
                {
                    titleTrans.localPosition = new Vector3(0, 65 + typeID * 35, 0);
                }
                titleTrans.localScale = Vector3.one;
                clone.name = "Title_" + typeID;
                clone.SetActive(true);
            }

            UISprite titleBg = titleTrans.Find("Bg").GetComponent<UISprite>();
            // The background sprite takes the resource ID as two digits: ResId 7 gives "Title_07".
            titleBg.spriteName = "Title_" + string.Format("{0:D2}", titleCfg.ResId);
            titleBg.MakePixelPerfect();
            UILabel titleName = titleTrans.Find("Name").GetComponent<UILabel>();
            // Text is shown only for IDs above 100 with a FontStyle. Its ';' fields are read as:
            // [1] prefix before the text, [2] outline distance, [3] letter spacing, [4] to [6]
            // outline RGB on a 0 to 255 scale; field 0 is not read. Font size comes from MiscCfg
            // 710001.
            if (titleCfg.Id > 100 && titleCfg.FontStyle != string.Empty)
            {
                string[] fontStyle = titleCfg.FontStyle.Split(';');
                MiscCfg titileWdCfg = CfgManager.GetConfigById<MiscCfg>(710001);
                titleName.fontSize = int.Parse(titileWdCfg.Para1);
                titleName.text = fontStyle[1] + QLanguage.GetLang(LangConfig.TITLESTYLE_WORDS, titleCfg.Id) + "[-]";
                float effectDis = float.Parse(fontStyle[2]);
                titleName.effectDistance = new Vector2(effectDis, effectDis);
                titleName.spacingX = int.Parse(fontStyle[3]);
                // Each channel is divided by 255, so fields 255, 128 and 0 give a colour of about
                // (1, 0.5, 0).
                titleName.effectColor = new Color(float.Parse(fontStyle[4]) / 255, float.Parse(fontStyle[5]) / 255, float.Parse(fontStyle[6]) / 255);
                //角色头顶称号显示情侣名
                if (IsMarryTitle(titleCfg.Id))
                {
                    string cupleName = string.Empty;
                    bool coupleNameSet = false;
                    MarryOrderDto marryOrder = QYGlobalData.Instance.ComingMarryOrder;
                    if (QYGlobalData.Instance.IsInWeddingScene && marryOrder != null)
                    {
                        //在婚礼场景中
                        if (actorController.ID == marryOrder.main_player_info.player_id || actorController.ID == marryOrder.other_player_info.player_id)
                        {
                            // Title 301 takes the other player's name when the main player's
                            // profession is below 10, otherwise the main player's; title 302 takes
                            // the reverse. The chosen name replaces "%1".
                            if (titleCfg.Id == 301)
                            {
                                cupleName = (marryOrder.main_player_info.profession < 10) ? marryOrder.other_player_info.player_name : marryOrder.main_player_info.player_name;
                            }
                            else
                            {
                                cupleName = (marryOrder.main_player_info.profession < 10) ? marryOrder.main_player_info.player_name : marryOrder.other_player_info.player_name;
                            }
                            titleName.text = titleName.text.Replace("%1", cupleName);
                            coupleNameSet = true;
                        }
                    }
                    // Outside that case the local player uses its spouse from player data; anyone
                    // else uses the controller's spouse, or the literal "Error" when none is set.
                    if (!coupleNameSet)
                    {
                        //不在婚礼场景中
                        if (actorController.IsPlayer && QYPlayerInfoData.Instance.SpouseInfo != null)
                        {
                            cupleName = QYPlayerInfoData.Instance.SpouseInfo.player_name;
                        }
                        else//其他玩家用controller
                        {
                            cupleName = actorController.SpouseInfo != null ? actorController.SpouseInfo.player_name : "Error";
                        }
                        titleName.text = titleName.text.Replace("%1", cupleName);
                    }
                }
            }
            else
            {
                titleName.text = string.Empty;
            }

            // The effect is parented beside the title rather than under it, moved to the title's
            // position and tracked in titleFxList so ClearTitleFx can release it.
            if (titleCfg.Effect.Length > 0)
            {
                QFxManager.FxInfo fxInfo = QFxManager.Instance.CreateFx(titleCfg.Effect, QFxType.UI, titleTrans.parent, Vector3.zero, Quaternion.identity);
                if (fxInfo != null && fxInfo.fxObject != null)
                {
                    Transform trans = fxInfo.fxObject.transform;
                    trans.localPosition = titleTrans.localPosition;
                    trans.localScale = Vector3.one;

                    QCommon.ChangeParticleRenderQueue(fxInfo.fxObject.transform, 2600); 
                    titleFxList.Add(fxInfo);
                }
            }            
        }

        /// <summary>
        /// Destroys the row's object and empties the slot, so a later ShowTitleTrans clones it
        /// afresh.
        /// </summary>
        private void RemoveTitleTrans(int typeID)
        {
            Transform trans = imgTitleState[typeID];
            if (trans != null)
            {
                GameObject.Destroy(trans.gameObject);
                imgTitleState[typeID] = null;
            }
        }

        /// <summary>
        /// Two paths. Actors who are not a marry player show their own titles, sorted by weight
        /// into the six slots. Marry players show only their profession's marry title in slot 0
        /// while the marry order lists them; otherwise their rows are left as they are.
        /// </summary>
        public void UpdataHeadTitleState()
        {
            if (!QYGlobalData.Instance.CheckIsMarryPlayer(actorController.ID))
            {
                // 非情侣玩家
                if (actorController.TitleList == null || IsInCityRuins || IsInGuildFight)
                {
                    // Without a title list, or in city ruins or guild fight, every row is removed.
                    for (int i = 0; i < imgTitleState.Length; i++)
                    {
                        RemoveTitleTrans(i);
                    }
                    return;
                }

                List<TitleStyleCfg> titleList = new List<TitleStyleCfg>();
                for (int i = 0; i < actorController.TitleList.Count; i++)
                {
                    TitleStyleCfg titleCfg = CfgManager.GetConfigById<TitleStyleCfg>(actorController.TitleList[i]);
                    titleList.Add(titleCfg);
                }
                // Ascending weight puts the lowest weight in slot 0, the row nearest the name.
                // With eight titles, slots 0 to 5 are shown and two are dropped; with two, slots 2
                // to 5 are removed.
                titleList.Sort(CompareFunc);

                ClearTitleFx();
                for (int i = 0; i < imgTitleState.Length; i++)
                {
                    if (i < titleList.Count)
                    {
                        ShowTitleTrans(i, titleList[i]);
                    }
                    else
                    {
                        RemoveTitleTrans(i);
                    }
                }
            }
            else
            {
                //情侣玩家
                int playerId = actorController.ID;
                MarryOrderDto marryInfo = QYGlobalData.Instance.ComingMarryOrder;
                if (marryInfo != null)
                {
                    int profession = -1;
                    if (marryInfo.main_player_info.player_id == playerId)
                    {
                        profession = marryInfo.main_player_info.profession;
                    }
                    else if (marryInfo.other_player_info.player_id == playerId)
                    {
                        profession = marryInfo.other_player_info.profession;
                    }

                    // Profession stays -1 when the actor is neither party of the order, so nothing
                    // is redrawn.
                    if (profession > 0)
                    {
                        List<TitleStyleCfg> titleList = new List<TitleStyleCfg>();
                        ProfessionCfg proCfg = CfgManager.GetConfigById<ProfessionCfg>(profession);
                        TitleStyleCfg titleCfg = CfgManager.GetConfigById<TitleStyleCfg>(proCfg.MarryTitle);
                        titleList.Add(titleCfg);
                        ClearTitleFx();
                        for (int i = 0; i < imgTitleState.Length; i++)
                        {
                            if (i < titleList.Count)
                            {
                                ShowTitleTrans(i, titleList[i]);
                            }
                            else
                            {
                                RemoveTitleTrans(i);
                            }
                        }
                    }
                }
            }
        }

        private bool IsMarryTitle(int title_id)
        {
            return title_id == 301 || title_id == 302;
        }

        /// <summary>
        /// Orders titles by ascending Weight for List.Sort.
        /// </summary>
        private int CompareFunc(TitleStyleCfg a, TitleStyleCfg b)
        {
            if (a.Weight < b.Weight)
                return -1;
            else if (a.Weight > b.Weight)
                return 1;
            return 1;
        }

        private static System.Action<object> me;

        /// <summary>
        /// While the button is shown in either special scene, each call adds Time.deltaTime to the
        /// counter; once it reaches 3 the counter resets and the button is hidden through
        /// ShowBtnPk(false).
        /// </summary>
        private void Update()
        {
            if (IsInCityRuins || IsInGuildFight)
            {
                if (IsShowBtnPk)
                {
                    show_btn_pk_countdown += UnityEngine.Time.deltaTime;
                    if (show_btn_pk_countdown >= 3)
                    {
                        show_btn_pk_countdown = 0;
                        ShowBtnPk(false);
                    }
                }
            }
        }
        /// <summary>
        /// Time counted toward hiding the PK button; only Update resets it, when it reaches 3.
        /// </summary>
        float show_btn_pk_countdown = 0;
    }
}
