/*
 * Shows a pop-up menu of actions the local player can take on another player, such as team, guild,
 * chat, sparring, friend, report, flowers, personal zone and wedding invites. One of the SetParam
 * overloads fills the shared playerInfo record from a friend entry, a private-chat entry, an
 * in-scene actor or raw values, then calls ShowUI. ShowUI calls SetInteractiveList to choose the
 * actions, then ResetUI to build one button per action and size the frame, then fills in the
 * header. Each button is named after its action's enum value so that OnClick_Item can send the
 * click to the right request, and most branches then close the menu through CloseUI.
 */
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using UnityEngine;
using Object = UnityEngine.Object;

namespace MELVERIX
{
    public class QInteractiveUIController : QBaseController
    {
        /// <summary>
        /// Label alpha used for a button that is shown but disabled; enabled buttons use
        /// ALPHA_FULL.
        /// </summary>
        private const float ALPHA_DARK = 0.6f;
        private const float ALPHA_FULL = 1f;
        private UISprite BgFrame;
        private Transform Top;
        private UISprite Icon;
        private UILabel NameLabel;
        private UILabel LevelLabel;
        private UILabel Profession;
        private UIGrid Grid;
        private Transform ItemTemplate;
        private Transform TouchBg;
        
        private QFriendData data;
        private bool m_IsInFriendList;
        private bool m_IsInBlackList;
        
        /// <summary>
        /// Pixel height of the header widget, read once in InitUI and used by ResetUI to size the
        /// background frame.
        /// </summary>
        private int TopHeight;

        /// <summary>
        /// Details of the player the menu acts on; filled by SetParam and read by every later step.
        /// </summary>
        public struct PlayerInfoStruct
        {
            public int id;
            public string name;
            public int level;
            public int profession;
            public int clothId;
            public PlayerState playerState;
            public int guildId;
            public bool isInTeam;
            public bool isOnline;

            /// <summary>
            /// Resets id, name, level, profession, guildId and state only; clothId, isInTeam and
            /// isOnline keep their earlier values until a SetParam overload writes them.
            /// </summary>
            public void Clear()
            {
                id = 0;
                name = string.Empty;
                level = 0;
                profession = 0;
                guildId = 0;
                playerState = PlayerState.PLAYER_STATE_FREE;
            }
        }
        private PlayerInfoStruct playerInfo = new PlayerInfoStruct();
        
        /// <summary>
        /// Localization keys indexed by the QInteractiveType value, so the order must match the
        /// enum's numbering (for example TYPE_FRIEND = 5 gives "Common_Friend_Add").
        /// </summary>
        private readonly string[] LABEL_NAME = {
            "Interactive_Team", //邀请水友加入队伍
            "Chat_UI_Btn_JoinTeam",  //申请加入队伍
            "Interactive_In_Guild", //查看公会
            "Common_Chat_Private", //私聊
            "Interactive_CompareNotes", //切磋
            "Common_Friend_Add", //添加好友
            "Interactive_Report", //举报
            "Interactive_Check", //查看信息
            "Interactive_SendFlowers", //赠送花
            "Interactive_View_Zone", //查看空间   
            "Interactive_Invite_Guild", //邀请加入公会
            "Interactive_WatchCombat", //围观战斗
            "Interactive_Invite_Wedding", //邀请参加婚礼
        };

        private enum QInteractiveType
        {
            TYPE_INVITE_TEAM = 0,
            TYPE_APPLY_TEAM = 1,
            TYPE_IN_GUILD = 2,
            TYPE_CHAT = 3,
            TYPE_COMPARE_NOTES = 4,
            TYPE_FRIEND = 5,
            TYPE_REPORT = 6,
            TYPE_CHECK = 7,
            TYPE_SENDFLOWERS = 8,
            TYPE_VIEW_ZONE = 9,
            TYPE_INVITE_GUILD = 10,
            TYPE_WATCH_COMBAT = 11,
            TYPE_INVITE_WEDDING = 12,
        }
        
        /// <summary>
        /// SetInteractiveList always puts either the guild-view or the guild-invite entry at list
        /// position 2, so this index finds that button whichever of the two was added.
        /// </summary>
        private readonly int Guild_Type = (int) QInteractiveType.TYPE_IN_GUILD;
        /// <summary>
        /// Actions in display order; rebuilt on each ShowUI. A list position is not always the same
        /// as the enum value.
        /// </summary>
        private readonly List<QInteractiveType> interactiveList = new List<QInteractiveType>();
        /// <summary>
        /// Buttons in the same order as interactiveList, filled by ResetUI and read by
        /// SetSpecialInterface.
        /// </summary>
        private readonly List<UIImageButton> itemImgBtnList = new List<UIImageButton>();

        protected override void PreInit()
        {
            // The friend data singleton is cached before InitUI and later used for the friend-list
            // and blacklist lookups.
            data = QFriendData.Instance;
            InitUI();
        }

        private void InitUI()
        {
            // A click on the mask around the panel closes the menu.
            TouchBg = transform.Find("Root/MaskBg");
            UIEventListener.Get(TouchBg.gameObject).onClick = OnClick_TouchBg;

            Transform panel = transform.Find("Root/Panel");
            BgFrame = panel.GetComponent<UISprite>();
            Top = panel.Find("Top");
            TopHeight = Top.GetComponent<UIWidget>().height;

            Transform info = Top.Find("Info");
            Icon = info.Find("Icon").GetComponent<UISprite>();
            NameLabel = info.Find("Name").GetComponent<UILabel>();
            LevelLabel = info.Find("Level").GetComponent<UILabel>();
            Profession = info.Find("Profession").GetComponent<UILabel>();
            
            Grid = panel.Find("Grid").GetComponent<UIGrid>();
            ItemTemplate = Grid.transform.Find("ItemTemplate");
            // The template stays hidden; ResetUI clones it and turns on each clone.
            ItemTemplate.gameObject.SetActive(false);
            
            QFriendData.Instance.GetFriendInfoFromNull();
        }


        /// <summary>
        /// Builds 9 to 11 entries: the team pair, one guild entry, chat, at most one state entry,
        /// five fixed entries, and an optional wedding invite.
        /// </summary>
        private void SetInteractiveList()
        {
            interactiveList.Clear();
            
            interactiveList.Add(QInteractiveType.TYPE_INVITE_TEAM);
            interactiveList.Add(QInteractiveType.TYPE_APPLY_TEAM);

            // If the local player has a guild and the target has none, the slot offers an invite;
            // otherwise it offers to view the target's guild, and SetSpecialInterface disables it
            // when neither player has a guild.
            if (QYPlayerInfoData.Instance.PlayerInfo.public_info.guild_id > 0 && playerInfo.guildId <= 0)
            {
                interactiveList.Add(QInteractiveType.TYPE_INVITE_GUILD);//邀请加入公会
            }
            else
            {
                interactiveList.Add(QInteractiveType.TYPE_IN_GUILD);
            }
            interactiveList.Add(QInteractiveType.TYPE_CHAT);
            
            // A target in combat or observing gets a watch option, a free target gets a sparring
            // option, and any other state adds neither, which moves all later entries up one
            // position.
            switch (playerInfo.playerState)
            {
                case PlayerState.PLAYER_STATE_COMBAT:
                case PlayerState.PLAYER_STATE_OBSERVER:
                    interactiveList.Add(QInteractiveType.TYPE_WATCH_COMBAT);
                    break;
                case PlayerState.PLAYER_STATE_FREE:
                    interactiveList.Add(QInteractiveType.TYPE_COMPARE_NOTES);
                    break;
            }
           
            
            interactiveList.Add(QInteractiveType.TYPE_FRIEND);
            interactiveList.Add(QInteractiveType.TYPE_REPORT);
            interactiveList.Add(QInteractiveType.TYPE_CHECK);
            interactiveList.Add(QInteractiveType.TYPE_SENDFLOWERS);
            interactiveList.Add(QInteractiveType.TYPE_VIEW_ZONE);

            // The wedding invite is offered only when the marry state is 2, a spouse record exists
            // and the target is not that spouse, the bag holds at least one invitation item from
            // the MarryCfg of the current scope, and IsMainPlayer is set.
            if (QYPlayerInfoData.Instance.MyMarryState == 2 &&
                QYPlayerInfoData.Instance.SpouseInfo != null &&
                QYPlayerInfoData.Instance.SpouseInfo.player_id != playerInfo.id)
            {
                MarryCfg mcfg = CfgManager.GetConfigById<MarryCfg>(QYPlayerInfoData.Instance.MyMarryScope, false);
                int count = QYBagData.Instance.GetGoodsCountInBag(mcfg.InvitationId);

                if (count > 0 && QYPlayerInfoData.Instance.IsMainPlayer)
                {
                    interactiveList.Add(QInteractiveType.TYPE_INVITE_WEDDING);
                }
            }        
        }
        
        private void ResetUI()
        {
            // Two buttons per row, rounded up. For example, 11 actions give (11 + 1) / 2 = 6 rows
            // and a height of TopHeight + 6 * cellHeight + 6.
            int rows = (interactiveList.Count + 1)/2;
            int height = (int)(TopHeight + rows*Grid.cellHeight + 6);
            BgFrame.height = height;
            // Moves the frame up by half its height, so the frame grows upward as rows are added.
            BgFrame.transform.localPosition = new Vector3(0, height/2f, 0);
            
            // Only the button list is cleared here; earlier clones are not removed under Grid in
            // this method.
            itemImgBtnList.Clear();

            for (int i = 0; i < interactiveList.Count; i++)
            {
                Transform child = ((GameObject) Object.Instantiate(ItemTemplate.gameObject)).transform;
                child.gameObject.SetActive(true);
                child.parent = Grid.transform;
                child.LocalNormalize();

                // The action's enum value goes at the end of the name (for example "Icon_5" for
                // the friend entry), and OnClick_Item reads it back to pick the action.
                child.name = "Icon_" + (int) interactiveList[i];
                UIEventListener.Get(child.gameObject).onClick = OnClick_Item;

                UILabel label = child.Find("Label").GetComponent<UILabel>();
                label.text = QLanguage.GetLangCustom(LABEL_NAME[(int)interactiveList[i]]);

                UIImageButton imgBtn = child.GetComponent<UIImageButton>();
                itemImgBtnList.Add(imgBtn);
              
                Transform effectTrans = child.Find("WeddingBg");
                // The wedding background decoration is shown only on the wedding-invite button.
                effectTrans.gameObject.SetActive(interactiveList[i] == QInteractiveType.TYPE_INVITE_WEDDING);
            }
            SetSpecialInterface();
            // Asks the grid to lay out the new children in its next update.
            Grid.repositionNow = true;
        }

        /// <summary>
        /// Sets enabled state and label dimming for the team, guild, friend and flower buttons
        /// after ResetUI has created them, so it depends on itemImgBtnList already being filled.
        /// </summary>
        private void SetSpecialInterface()
        {
            //邀请加入队伍和申请加入队伍条件判断
            UILabel inviteTeamLabel = itemImgBtnList[(int) QInteractiveType.TYPE_INVITE_TEAM].transform.Find("Label").GetComponent<UILabel>();
            // Positions 0 and 1 are always the invite-team and apply-team buttons, because
            // SetInteractiveList adds them first.
            UILabel applyTeamLabel = itemImgBtnList[(int)QInteractiveType.TYPE_APPLY_TEAM].transform.Find("Label").GetComponent<UILabel>();
            UIImageButton inviteTeamBtn = itemImgBtnList[(int)QInteractiveType.TYPE_INVITE_TEAM];
            UIImageButton applyTeamBtn = itemImgBtnList[(int)QInteractiveType.TYPE_APPLY_TEAM];
            // An invite is possible only while the target is not in a team.
            if (!playerInfo.isInTeam)
            {
                inviteTeamBtn.isEnabled = true;
                inviteTeamLabel.alpha = ALPHA_FULL;
            }
            else
            {
                inviteTeamBtn.isEnabled = false;
                inviteTeamLabel.alpha = ALPHA_DARK;
            }
            
            // Applying to join is possible only while the local player is not in a team.
            if (!QTeamData.Instance.IsInTeam())
            {
                applyTeamBtn.isEnabled = true;
                applyTeamLabel.alpha = ALPHA_FULL;
            }
            else
            {
                applyTeamBtn.isEnabled = false;
                applyTeamLabel.alpha = ALPHA_DARK;
            }
         
            //查看公会设置
            if (playerInfo.guildId > 0)
            {
                UIImageButton checkGuildBtn = itemImgBtnList[Guild_Type];
                UILabel label = itemImgBtnList[Guild_Type].transform.Find("Label").GetComponent<UILabel>();
                checkGuildBtn.isEnabled = true;
                label.alpha = ALPHA_FULL;
            }else if (QYPlayerInfoData.Instance.PlayerInfo.public_info.guild_id > 0 && playerInfo.guildId <= 0)
            {
                UIImageButton checkGuildBtn = itemImgBtnList[Guild_Type];
                UILabel label = itemImgBtnList[Guild_Type].transform.Find("Label").GetComponent<UILabel>();
                checkGuildBtn.isEnabled = true;
                label.alpha = ALPHA_FULL;
            } else
            {
                UIImageButton checkGuildBtn = itemImgBtnList[(int)QInteractiveType.TYPE_IN_GUILD];
                UILabel label = itemImgBtnList[(int)QInteractiveType.TYPE_IN_GUILD].transform.Find("Label").GetComponent<UILabel>();
                checkGuildBtn.isEnabled = false;
                label.alpha = ALPHA_DARK;
            }
            
            //判断是否在好友
            m_IsInFriendList = data.IsInFriendList(playerInfo.id);
            // The friend button's position is looked up with IndexOf because the optional state
            // entry before it can shift it; its text then switches between add and remove.
            UILabel label1 = itemImgBtnList[interactiveList.IndexOf(QInteractiveType.TYPE_FRIEND)].transform.Find("Label").GetComponent<UILabel>();
            // OnClick_Item uses the same flag to decide between adding directly and asking before
            // removal.
            label1.text = QLanguage.GetLangCustom(m_IsInFriendList ? "Common_Friend_Remove" : "Common_Friend_Add");
            
            //是否在黑名单
            m_IsInBlackList = data.IsInBlackList(playerInfo.id);

            
            //判断送花
            UIImageButton sendFlower = itemImgBtnList[(int) QInteractiveType.TYPE_SENDFLOWERS];
            UILabel label2 =  itemImgBtnList[(int) QInteractiveType.TYPE_SENDFLOWERS].transform.Find("Label").GetComponent<UILabel>();
            sendFlower.isEnabled = true;
            label2.alpha = ALPHA_FULL;
        }

        


        /// <summary>
        /// Fills playerInfo from a friend entry. The team flag comes from the local team data, not
        /// from the entry itself.
        /// </summary>
        public void SetParam(FriendDto dto)
        {
            playerInfo.Clear();

            playerInfo.id = dto.player_id;
            playerInfo.name = dto.name;
            playerInfo.level = dto.level;
            playerInfo.profession = dto.profession;
            playerInfo.clothId = dto.clothes_cfg_id;
            playerInfo.guildId = dto.guild_id;
            playerInfo.isOnline = dto.online;
            playerInfo.isInTeam = QTeamData.Instance.IsPlayerInTeam(playerInfo.id);
            
            ShowUI();
        }

        /// <summary>
        /// Fills playerInfo from a private-chat entry. This overload does not set guildId, isOnline
        /// or playerState, so guildId and state stay at their Clear values.
        /// </summary>
        public void SetParam(PrivateChatPlayerInfoDto dto)
        {
            playerInfo.Clear();

            playerInfo.id = dto.player_id;
            playerInfo.name = dto.player_name;
            playerInfo.profession = dto.profession_id;
            playerInfo.clothId = dto.cloth_cfg_id;
            playerInfo.level = dto.level;
            playerInfo.isInTeam = QTeamData.Instance.IsPlayerInTeam(playerInfo.id);
            playerInfo.level = dto.level;

            ShowUI();
        }

        /// <summary>
        /// Fills playerInfo from an actor in the scene. The actor being present is why isOnline is
        /// set to true, and its playerState also decides the watch or sparring option.
        /// </summary>
        public void SetParam(QActorController actor)
        {
            playerInfo.Clear();

            playerInfo.id = actor.ID;
            playerInfo.name = actor.Name;
            playerInfo.level = actor.Level;

            bool isTransfered = QYGlobalData.Instance.IsAllowTranfer;
            // When transfer is allowed and the actor has a transfer config, the profession before
            // the transfer is shown; otherwise the actor's ConfigId is used as the profession.
            if(isTransfered && actor.ActorTransferCfgId > 0)
            {
                playerInfo.profession = actor.TransferBeforeProfessionId;
            }
            else
            {
                playerInfo.profession = actor.ConfigId;
            }

            // Uses 0 when the actor has no clothes config.
            playerInfo.clothId = actor.clothesConfig != null ? actor.clothesConfig.Id : 0;
            playerInfo.playerState = (PlayerState)actor.playerState;
            playerInfo.guildId = actor.GuildId;
            playerInfo.isOnline = true;
            playerInfo.isInTeam = QTeamData.Instance.IsPlayerInTeam(playerInfo.id);
    
            ShowUI();

        }

        /// <summary>
        /// Fills playerInfo from values given directly by the caller, including the team and online
        /// flags; playerState keeps its Clear value.
        /// </summary>
        public void SetParam(int id, string strName, int level, int profession, int clothId, int guildId, bool isOnline, bool isInTeam)
        {
            playerInfo.Clear();

            playerInfo.id = id;
            playerInfo.name = strName;
            playerInfo.level = level;
            playerInfo.profession = profession;
            playerInfo.clothId = clothId;
            playerInfo.guildId = guildId;
            playerInfo.isOnline = isOnline;
            playerInfo.isInTeam = isInTeam;

            ShowUI();
        }


        /// <summary>
        /// Builds the button list before the header; the header is filled from playerInfo after the
        /// buttons exist.
        /// </summary>
        private void ShowUI()
        {
            SetInteractiveList();
            ResetUI();
         
             ProfessionCfg cfg = CfgManager.GetConfigById<ProfessionCfg>(playerInfo.profession, false);
            // If no profession config is found, the icon keeps whatever sprite it had before.
            if (cfg != null)
            {
                Icon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                Icon.spriteName = cfg.GetIconByEquip(playerInfo.clothId).ToString();
            }

            // A level of 0 or below (for example an unset value) shows an empty level label
            // instead of a number.
            if (playerInfo.level > 0)
            {
                LevelLabel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + playerInfo.level;
            }
            else
            {
                LevelLabel.text = string.Empty;
            }
            NameLabel.text = playerInfo.name;
            Profession.text = QLanguage.GetLang(LangConfig.PROFESSION_PRONAME, playerInfo.profession);
        }
        


        /// <summary>
        /// Dispatches a button click by the enum value parsed from the button's name. Some branches
        /// keep the menu open when their condition fails, so the player can pick again.
        /// </summary>
        private void OnClick_Item(GameObject obj)
        {

            List<string> header = new List<string>();
            List<QCommonPopupUIController.Callback> callbacks = new List<QCommonPopupUIController.Callback>();

            int iType = QCommon.GetIntFromStringEnding(obj.name);
            // 0 means the local player has no team, 1 means a team of fewer than 3 members, and 2
            // means 3 or more. For example, a 3-member team gives 2, so the invite below is not
            // sent and the menu stays open.
            int countTeam = QTeamData.Instance.IsInTeam()?(QTeamData.Instance.GetTeamMemberCount() >= 3?2:1):0;
            int isInTeam = playerInfo.isInTeam?1:0;

            switch ((QInteractiveType) iType)
            {
                case QInteractiveType.TYPE_INVITE_TEAM:
                    if (countTeam < 2 && isInTeam == 0)
                    {
                        QTeamData.Instance.InviteJoinTeam(playerInfo.id);
                        CloseUI();
                    }
                    break;

                case QInteractiveType.TYPE_APPLY_TEAM:
                    // Applying is allowed only while the local player has no team.
                    if (countTeam == 0)
                    {
                        QTeamData.Instance.ApplyJoinTeam(playerInfo.id);
                        CloseUI();
                    }
                    break;

                case QInteractiveType.TYPE_IN_GUILD:
                    if (playerInfo.guildId > 0)
                    {
                        QGuildData.Instance.RequestGetGuildBasicInfo(playerInfo.guildId, playerInfo.id);
                        CloseUI();
                    }
                    break;

                case QInteractiveType.TYPE_INVITE_GUILD:
                    // The same condition that made SetInteractiveList offer the invite. If the
                    // guild check fails, a tip is shown instead of sending the request, and the
                    // menu closes either way.
                    if (QYPlayerInfoData.Instance.PlayerInfo.public_info.guild_id > 0 && playerInfo.guildId <= 0)
                    {
                        if (QGuildData.Instance.CheckCanInviteJoinGuild())
                        {
                            QGuildData.Instance.RequestInviteJoinGuild(QYPlayerInfoData.Instance.GuildId,
                                playerInfo.id);
                        }
                        else
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("InviteGuild_Error"), QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                        }

                        CloseUI();
                    }
                    break;

                case QInteractiveType.TYPE_FRIEND:
                    string strTip = QLanguage.GetLangCustom(m_IsInFriendList?"Friend_Ask_Remove_Friend" :"Friend_Ask_Add_Friend");
                    // Removing a friend first asks for confirmation: Cancel has no callback and OK
                    // runs callback_AddOrRemoveFriend. Adding sends the request at once and closes
                    // the menu.
                    if (m_IsInFriendList)
                    {
                        // Only the removal text gets the target's name in place of "%1".
                        strTip = strTip.Replace("%1", playerInfo.name);

                        header = new List<string>{QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK")};
                        callbacks.Add(null);
                        callbacks.Add(callback_AddOrRemoveFriend);

                        QCommon.CreateCommonPopup(strTip, header, callbacks);
                    }
                    else
                    {
                        QFriendData.Instance.RequestAddFriend(playerInfo.id);
                        // The flag is set locally right after the request, without waiting for a
                        // reply.
                        m_IsInFriendList = true;
                        CloseUI();
                    }
                    break;

                case QInteractiveType.TYPE_CHAT:
                    QUIManager.Instance.CreateUI("UI_PrivateChat");
                    QFriendData.Instance.AddPlayerToContract(playerInfo);
                    CloseUI();
                    break;

                case QInteractiveType.TYPE_COMPARE_NOTES:
                    // Checked in order: the local combat flag, the game mode's sparring
                    // permission, then same-team membership and the guild-fight area. Only if all
                    // pass is the sparring request sent, and the menu closes in every case.
                    if (QYGlobalData.Instance.encounteredBattle)
                        QGameModeManager.Instance.ShowForbidInCombatTips();
                    else if (QGameModeManager.Instance.CanCompareNotes)
                    {
                        if (QTeamData.Instance.IsTeamMember(playerInfo.id))
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("CompareNotes_CanNotInSameTeam"), QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                        }
                        else if (QYGlobalData.Instance.IsInGuildFightScene && QYGlobalData.Instance.GuildFightController.IsInFightArea())
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("GuildFight_Cant_CompareNotes"), QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                        }
                        else
                            QCommonData.Instance.LaunchCompareNotes(playerInfo.id);
                    }
                    else
                        QGameModeManager.Instance.ShowForbiddenTips();
                    CloseUI();
                    break;

                case QInteractiveType.TYPE_WATCH_COMBAT:
                    // The game-mode permission is checked first, then the guild-fight area; the
                    // menu closes whether or not the request was sent.
                    if (QGameModeManager.Instance.CanWatchCombat)
                    {
                        if (QYGlobalData.Instance.IsInGuildFightScene && QYGlobalData.Instance.GuildFightController.IsInFightArea())
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("GuildFight_Cant_Watch_Cambat"), QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                        }
                        else
                        {
                            QMapData.Instance.RequestWatchCombat(playerInfo.id, WatchCombatType.WATCH_NORMAL_COMBAT);
                        }
                    }
                    else
                    {
                        QGameModeManager.Instance.ShowForbiddenTips();
                    }
                    CloseUI();
                    break;

                case QInteractiveType.TYPE_CHECK:
                    QPlayerInfoData.Instance.RequestQueryOtherPlayerInfo(playerInfo.id);
                    CloseUI();
                    break;

                case QInteractiveType.TYPE_REPORT:
                    QUIManager.Instance.CreateUI("UI_RePort");

                    StringBuilder sb = new StringBuilder();
                    // Sends the report screen a semicolon-separated text of name, id and the
                    // blacklist flag, where the flag is written as "True" or "False", for example
                    // "name;1001;False".
                    sb.Append(playerInfo.name).Append(";").Append(playerInfo.id).Append(";").Append(m_IsInBlackList.ToString());
                    QEventCenter.Instance.SendEvent(QEventType.eGameEvent_ShowReportUI, sb.ToString());
                    CloseUI();
                    break;

                case QInteractiveType.TYPE_SENDFLOWERS:
                    QCommon.CreateCommonSendFlower(playerInfo.id, playerInfo.name);
                    CloseUI();
                    break;
                case QInteractiveType.TYPE_INVITE_WEDDING:
                    // Checked in order: target online, target is not the spouse, not already
                    // invited, and the guest list below the InvitationNum of the current MarryCfg.
                    // Only then is a confirmation tip shown and the invite sent; the menu closes
                    // in every case.
                    if (!playerInfo.isOnline)
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Marry_Invite_Guest_Error_Offline"),
                            QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                    }
                    else if (QYPlayerInfoData.Instance.SpouseInfo.player_id == playerInfo.id)
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Marry_Invite_Guest_Error_Invite_Spouse"),
                            QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                    }
                    else if (QYPlayerInfoData.Instance.IsInInviteList(playerInfo.id))
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Marry_Invite_Guest_Error_Already_Invite"),
                            QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                    }
                    else if (QYPlayerInfoData.Instance.InvitationGuestList.Count >=
                             CfgManager.GetConfigById<MarryCfg>(
                                 QYPlayerInfoData.Instance.MyMarryScope, false).InvitationNum)
                    {
                        QCommon.CreateAutoTips(
                            QLanguage.GetLangCustom("Marry_Invite_Guest_Error_Max_Count"),
                            QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                    }
                    else
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Marry_Invite_Guest_Tips"),
                            QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                        QYPlayerInfoData.Instance.RequestInviteWedding(playerInfo.id);
                    }
                    CloseUI();
                    break;
                case QInteractiveType.TYPE_VIEW_ZONE:
                    // Para1 of the misc config entry 950001 is parsed as a level threshold. Both
                    // the local player and the target must reach it, and the menu closes only when
                    // the zone opens.
                    MiscCfg misc = CfgManager.GetConfigById<MiscCfg>(950001, false);
                    int lv = int.Parse(misc.Para1);
                    if (QYPlayerInfoData.Instance.Level < lv)
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("Moments_Other_Zone_Lv_Limit"), QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                    }
                    else if (playerInfo.level < lv)
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("PersonalZone_Notopen"), QAutoTips.QMessageType.QNormal, QAutoTips.QMessageLevel.QImportant);
                    }
                    else
                    {
                        QCommon.CreatePersonalZoneUI(playerInfo.id);
                        CloseUI();
                    }
                    break;
            }
        }

        private void OnClick_TouchBg(GameObject obj)
        {
            CloseUI();
        }

        /// <summary>
        /// Every action and the background click close the menu by removing the UI registered as
        /// "UI_Interactive".
        /// </summary>
        private void CloseUI()
        {
            QUIManager.Instance.RemoveUIByName("UI_Interactive");
        }

      

        #region   callback

        /// <summary>
        /// OK handler of the remove-friend confirmation: clears the local flag, closes the menu,
        /// then sends the removal request.
        /// </summary>
        private void callback_AddOrRemoveFriend()
        {
            m_IsInFriendList = false;
            CloseUI();
            QFriendData.Instance.RequestRemoveFriend(playerInfo.id);
        }
        #endregion 
    }
}
