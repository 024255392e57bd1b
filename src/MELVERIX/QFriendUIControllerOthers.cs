/*
 * Shows another player's card (name, level, and a portrait picked from profession and clothes) and
 * lets the local player add or remove a friend, block or unblock, team up or close the card. The
 * player data arrives through the EVENT_LOGIC_OTHER_PLAYER_INFO event. Its handler stores a
 * FriendDto and a team flag, then redraws. At that point the friend and black-list flags are read
 * from QFriendData, and afterwards the four friend and black response events keep them in step.
 * The friend and black buttons only open a confirm popup, and the confirm callback reads the
 * current flag to choose between an add request and a remove request. Every click handler that
 * uses the player depends on the info event having arrived first.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QFriendUIControllerOthers : QBaseController
    {
        private UILabel m_nameLabel;
        private UILabel m_levelLabel;
        private UISprite m_portraitIcon;
        private UILabel m_friend;
        private UILabel m_black;
        private Transform m_BtnTeamUp;

        /// <summary>
        /// Set only by the info event handler. The confirm callbacks and the team button read
        /// player_id and online from it.
        /// </summary>
        private FriendDto m_PlayerInfo;
        /// <summary>
        /// Mirrors the other player's friend status. It chooses both the button text and whether
        /// confirming sends an add request or a remove request.
        /// </summary>
        private bool m_IsInFriendList;
        private bool m_IsInBlackList;
        /// <summary>
        /// Whether the other player is already in a team, as reported with the player info. It
        /// switches the team button between applying to join and inviting.
        /// </summary>
        private bool m_IsInTeam;

        public QFriendUIControllerOthers()
        {
        }
        protected override void PreInit()
        {
            InitUI();
        }
        protected override void PostInit()
        {
        }
        /// <summary>
        /// Unregistration builds new delegates over the same instance methods, and under C#
        /// delegate equality those compare equal to the ones registered here.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_INFO, new QEventCenter.Event_Handler(UpdateOtherPlayerInfo_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FRIEND_ADD_FRIEND, new QEventCenter.Event_Handler(AddFriendResponse_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FRIEND_ADD_BLACK, new QEventCenter.Event_Handler(AddBlackResponse_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FRIEND_REMOVE_FRIEND, new QEventCenter.Event_Handler(RemoveFriendResponse_Handler));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FRIEND_REMOVE_BLACK, new QEventCenter.Event_Handler(RemoveBlackResponse_Handler));
        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_LOGIC_OTHER_PLAYER_INFO, new QEventCenter.Event_Handler(UpdateOtherPlayerInfo_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FRIEND_ADD_FRIEND, new QEventCenter.Event_Handler(AddFriendResponse_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FRIEND_ADD_BLACK, new QEventCenter.Event_Handler(AddBlackResponse_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FRIEND_REMOVE_FRIEND, new QEventCenter.Event_Handler(RemoveFriendResponse_Handler));
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_FRIEND_REMOVE_BLACK, new QEventCenter.Event_Handler(RemoveBlackResponse_Handler));
        }
        protected override void DoDestroy()
        {

        }

        /// <summary>
        /// Looks up the child widgets under Root/Panel once. The handlers later rewrite the stored
        /// labels without looking them up again.
        /// </summary>
        private void InitUI()
        {
            Transform Panel = transform.Find("Root/Panel");

            m_nameLabel = Panel.Find("Name").GetComponent<UILabel>();
            m_levelLabel = Panel.Find("Level").GetComponent<UILabel>();
            m_portraitIcon = Panel.Find("Portrail").GetComponent<UISprite>();

            Transform friend = Panel.Find("BtnMakeFriend");
            m_friend = friend.transform.Find("Label").GetComponent<UILabel>();
            m_BtnTeamUp = Panel.Find("BtnTeamUp");
            Transform forbid = Panel.Find("BtnForbid");
            m_black = forbid.transform.Find("Label").GetComponent<UILabel>();
            Transform privateChat = Panel.Find("BtnPrivateChat");
            Transform close = Panel.Find("BtnClose");

            m_portraitIcon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");

            UIEventListener.Get(friend.gameObject).onClick = OnClick_BtnFriend;
            UIEventListener.Get(m_BtnTeamUp.gameObject).onClick = OnClick_BtnTeamUp;
            UIEventListener.Get(forbid.gameObject).onClick = OnClick_BtnBlack;
            UIEventListener.Get(privateChat.gameObject).onClick = OnClick_BtnPrivateChat;
            UIEventListener.Get(close.gameObject).onClick = OnClick_BtnClose;

            UILabel btnPrivateChatLbl = privateChat.Find("Label").GetComponent<UILabel>();

            btnPrivateChatLbl.text = QLanguage.GetLangWithSpace("Common_Chat_Private");
        }

        /// <summary>
        /// Casts the payload to GetOtherPlayerBasicInfoResponse and copies the fields the card
        /// needs into a fresh FriendDto, mapping is_online to online and clothes_id to
        /// clothes_cfg_id. It then records the team flag and redraws.
        /// </summary>
        void UpdateOtherPlayerInfo_Handler(object obj)
        {
            ProtoBuf.GetOtherPlayerBasicInfoResponse data = (ProtoBuf.GetOtherPlayerBasicInfoResponse)obj;
            m_PlayerInfo = new FriendDto
            {
                name = data.name,
                player_id = data.player_id,
                level = data.level,
                profession = data.profession,
                online = data.is_online,
                clothes_cfg_id = data.clothes_id
            };

            m_IsInTeam = data.is_in_team;

            UpdateOtherPlayerInfo();
        }

        void UpdateOtherPlayerInfo()
        {
            // The friend and black flags are re-read from QFriendData on each info event rather
            // than carried over from an earlier card.
            m_IsInFriendList = QFriendData.Instance.IsInFriendList(m_PlayerInfo.player_id);
            m_friend.text = QLanguage.GetLangCustom(m_IsInFriendList ? "Common_Friend_Remove" : "Common_Friend_Add");
            m_IsInBlackList = QFriendData.Instance.IsInBlackList(m_PlayerInfo.player_id);
            m_black.text = QLanguage.GetLangCustom(m_IsInBlackList ? "Chat_RemoveBlackCH" : "Common_AddBlacklist");

            m_nameLabel.text = m_PlayerInfo.name;
            // The level is appended as plain text to the localized prefix, with no formatting.
            m_levelLabel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Point") + m_PlayerInfo.level;
            var proConf = CfgManager.GetConfigById<ProfessionCfg>(m_PlayerInfo.profession);
            // If no ProfessionCfg exists for the profession id, the atlas and sprite stay as they
            // were.
            if (proConf != null)
            {
                m_portraitIcon.atlas = QUIManager.Instance.GetUIAtlas("atlas_role_icon");
                // The profession config picks the icon from the clothes id, and the result is
                // turned into a string to serve as the sprite name.
                m_portraitIcon.spriteName = proConf.GetIconByEquip(m_PlayerInfo.clothes_cfg_id).ToString();
            }

            UILabel teamUpLabel = m_BtnTeamUp.Find("Label").GetComponent<UILabel>();
            teamUpLabel.text = QLanguage.GetLangCustom(m_IsInTeam ? "Chat_UI_Btn_JoinTeam" : "Interactive_Team");
        }


        /// <summary>
        /// Adding a friend also clears the black-list flag, so the two flags are not both true
        /// after this handler. The payload is not inspected.
        /// </summary>
        void AddFriendResponse_Handler(object obj)
        {
            m_IsInFriendList = true;
            m_friend.text = QLanguage.GetLangCustom("Common_Friend_Remove");

            m_IsInBlackList = false;
            m_black.text = QLanguage.GetLangCustom("Common_AddBlacklist");
        }

        /// <summary>
        /// Mirror of the add-friend case: blocking clears friend status, so the friend button goes
        /// back to its add text.
        /// </summary>
        void AddBlackResponse_Handler(object obj)
        {
            m_IsInFriendList = false;
            m_friend.text = QLanguage.GetLangCustom("Common_Friend_Add");

            m_IsInBlackList = true;
            m_black.text = QLanguage.GetLangCustom("Chat_RemoveBlackCH");
        }

        /// <summary>
        /// Removing a friend touches only the friend flag and leaves the black-list state
        /// unchanged.
        /// </summary>
        void RemoveFriendResponse_Handler(object obj)
        {
            m_IsInFriendList = false;
            m_friend.text = QLanguage.GetLangCustom("Common_Friend_Add");
        }

        /// <summary>
        /// Removing a block touches only the black-list flag and leaves the friend state unchanged.
        /// </summary>
        void RemoveBlackResponse_Handler(object obj)
        {
            m_IsInBlackList = false;
            m_black.text = QLanguage.GetLangCustom("Common_AddBlacklist");
        }

        /// <summary>
        /// Popup buttons and callbacks pair by index. Cancel has a null callback, and OK runs
        /// callback_AddOrRemoveFriend.
        /// </summary>
        void OnClick_BtnFriend(GameObject g)
        {
            string content = QLanguage.GetLangCustom(m_IsInFriendList ? "Friend_Ask_Remove_Friend" : "Friend_Ask_Add_Friend");
            List<string> args = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
            List<QCommonPopupUIController.Callback> cbs = new List<QCommonPopupUIController.Callback>() { null, callback_AddOrRemoveFriend };

            QCommon.CreateCommonPopup(content, args, cbs);
        }

        /// <summary>
        /// Reads m_IsInFriendList when the player confirms, not when the button was clicked. The
        /// flag itself changes only when the response event comes back, not here.
        /// </summary>
        void callback_AddOrRemoveFriend()
        {
            if (m_IsInFriendList)
            {
                QFriendData.Instance.RequestRemoveFriend(m_PlayerInfo.player_id);
            }
            else
            {
                QFriendData.Instance.RequestAddFriend(m_PlayerInfo.player_id);
            }
        }

        void OnClick_BtnBlack(GameObject g)
        {
            string content = QLanguage.GetLangCustom(m_IsInBlackList ? "Friend_Ask_Remove_Black" : "Friend_Ask_Add_Black");
            List<string> args = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
            List<QCommonPopupUIController.Callback> cbs = new List<QCommonPopupUIController.Callback>() { null, callback_AddOrRemoveBlack };

            QCommon.CreateCommonPopup(content, args, cbs);
        }

        void callback_AddOrRemoveBlack()
        {
            if (m_IsInBlackList)
            {
                QFriendData.Instance.RequestRemoveBlack(m_PlayerInfo.player_id);
            }
            else
            {
                QFriendData.Instance.RequestAddBlack(m_PlayerInfo.player_id);
            }
        }

        /// <summary>
        /// For an offline player the card stays open and only a tip is shown. Otherwise the card
        /// closes before the team request is sent.
        /// </summary>
        void OnClick_BtnTeamUp(GameObject g)
        {
            if (!m_PlayerInfo.online)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Friend_Player_Offline"), 3);
                return;
            }

            CloseCurrentUi();
            // If the target already has a team, the local player applies to join it. Otherwise
            // InviteJoinTeam is sent for the target.
            if (m_IsInTeam)
            {
                QTeamData.Instance.ApplyJoinTeam(m_PlayerInfo.player_id);
            }
            else
            {
                QTeamData.Instance.InviteJoinTeam(m_PlayerInfo.player_id);
            }
        }

        /// <summary>
        /// In this code the button only closes the card. Nothing here opens a chat.
        /// </summary>
        void OnClick_BtnPrivateChat(GameObject g)
        {
            CloseCurrentUi();
        }

        void OnClick_BtnClose(GameObject g)
        {
            CloseCurrentUi();
        }

        /// <summary>
        /// Closing goes through QUIManager by UI name, not through this component.
        /// </summary>
        void CloseCurrentUi()
        {
            QUIManager.Instance.RemoveUIByName("UI_OtherPlayerInfo");
        }
    }
}
