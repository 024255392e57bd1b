using System;
using System.Linq;
using MELVERIX;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Chat, friends and other players, mail, from the map's HUD as the program runs them, against the
    /// server stand-in in this process; a second player is a plain client of the protocol.</summary>
    public class ChatTests
    {
        const string Chat = "UI/UI_Chat/Root/Panel/";
        const string Pieces = Chat + "Right/ChatScroll/Txt_Chat/ChatItemPerfab(Clone)/ChatLabelPerfab(Clone)";
        const string Mail = "UI/UI_Mail/Root/Panel/";

        static void OpenChat(Play play)
        {
            play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BL/ChatFlex");
            play.WaitFor(Chat + "Bottom/Input");
        }

        static void Say(Play play, string line)
        {
            play.Do("type " + Chat + "Bottom/Input " + line);
            play.Do("click " + Chat + "Bottom/Button_Send");
            // The code refuses a second line within a second.
            play.Do("wait 1.1");
        }

        /// <summary>The n-th text piece of the chat window that reads text (colour marks aside), or 0.</summary>
        static int Piece(Play play, string text)
        {
            var pieces = play.Dump().Split('\n').Where(l => l.StartsWith(Pieces + " = ")).ToList();
            return pieces.FindIndex(l => l.Contains("]" + text + "[")) + 1;
        }

        [Fact]
        public void LinesGoToTheRolesOfTheirChannelAndAnotherRolesLineShows()
        {
            using (var play = new Play())
            {
                play.ToMap();
                using (var bob = new Play.Client(play.Server, "bob", "Hero2", chat: true))
                {
                    // The other role stands on the same map.
                    bob.Send(MsgIdEnum.MSG_ENTER_SCENE, new EnterSceneRequest { scene_id = play.Server.State.Accounts["alice"].Roles[0].SceneId });
                    OpenChat(play);
                    // The window opens on the common tab, which speaks on the map; then the world tab.
                    Say(play, "hello map");
                    var heard = bob.Read<ReceiveChatPush>(MsgIdEnum.PUSH_RECEIVE_CHAT, "chat").chat;
                    Assert.Equal(ChannelType.CHANNEL_MAP, heard.channel);
                    Assert.Equal("hello map", heard.msg);
                    Assert.Equal("Hero1", heard.player_name);
                    play.Do("click " + Chat + "Left/F_1");
                    Say(play, "hello world");
                    Assert.Equal("hello world", bob.Read<ReceiveChatPush>(MsgIdEnum.PUSH_RECEIVE_CHAT, "chat").chat.msg);

                    // A second line within a second is refused with the code's tip.
                    play.Do("type " + Chat + "Bottom/Input again");
                    play.Do("click " + Chat + "Bottom/Button_Send");
                    play.Do("type " + Chat + "Bottom/Input too soon");
                    play.Do("click " + Chat + "Bottom/Button_Send");
                    Assert.Equal("發言太快了", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));
                    Assert.Equal("again", bob.Read<ReceiveChatPush>(MsgIdEnum.PUSH_RECEIVE_CHAT, "chat").chat.msg);
                    play.Do("wait 1.1");

                    // Without a team the team tab refuses the line with the code's tip; nothing goes out.
                    play.Do("click " + Chat + "Left/F_6");
                    play.Do("type " + Chat + "Bottom/Input anyone");
                    play.Do("click " + Chat + "Bottom/Button_Send");
                    Assert.Equal("你還沒有隊伍，不能在隊伍頻道發言", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));

                    // Back on the world tab its history shows again; another role's world line reaches the window
                    // and the HUD's chat bar.
                    play.Do("click " + Chat + "Left/F_1");
                    Assert.True(Piece(play, "hello world") > 0);
                    bob.Send(MsgIdEnum.MSG_SEND_CHAT, new SendChatRequest { channel = ChannelType.CHANNEL_WORLD, msg = "hi from bob" }, "chat");
                    play.Until(() => Piece(play, "hi from bob") > 0);

                    // A link to the other role's pet: the server shows the pet as that role has it.
                    var link = new ChatHyperlinkDto { hyperlink_type = ChatHyperlinkType.CHAT_HYPERLINK_PET, start_index = 4, length = 4 };
                    link.pet_id = play.Server.State.RoleById(bob.RoleId).Pets[0].pet_id;
                    var linked = new SendChatRequest { channel = ChannelType.CHANNEL_WORLD, msg = "look【火狐】" };
                    linked.hyper_link.Add(link);
                    bob.Send(MsgIdEnum.MSG_SEND_CHAT, linked, "chat");
                    play.Until(() => Piece(play, "【火狐】") > 0);
                    play.Do("click " + Pieces + " " + Piece(play, "【火狐】"));
                    play.WaitFor("UI/UI_PetTips/Root/Panel/UI_PetInfoTips/Center/Name");
                    Assert.Equal("火狐", play.Label("UI/UI_PetTips/Root/Panel/UI_PetInfoTips/Center/Name"));
                    play.Do("click " + Chat + "Close");
                    play.Until(() => play.Dump().Contains("Hero2: hi from bob"));

                    // A private line of the other role: the HUD counts it.
                    bob.Send(MsgIdEnum.MSG_SEND_PRIVATE_CHAT, new SendPrivateChatRequest { player_id = play.Server.State.Accounts["alice"].Roles[0].Id, msg = "psst", speak_time = 1 });
                    play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_BL/PrivateChat/Count");
                    Assert.Equal("1", play.Label("UI/UI_Map/Root/Panel/M_Anchor_BL/PrivateChat/Count"));
                }
            }
        }

        [Fact]
        public void AnotherRoleFromItsChatLineIsBefriendedAndRemoved()
        {
            using (var play = new Play())
            {
                play.ToMap();
                using (var bob = new Play.Client(play.Server, "bob", "Hero2", chat: true))
                {
                    var alice = play.Server.State.Accounts["alice"].Roles[0];
                    OpenChat(play);
                    bob.Send(MsgIdEnum.MSG_SEND_CHAT, new SendChatRequest { channel = ChannelType.CHANNEL_WORLD, msg = "hi from bob" }, "chat");
                    play.Until(() => Piece(play, "【Hero2】") > 0);
                    string name = "click " + Pieces + " " + Piece(play, "【Hero2】");
                    play.Do(name);
                    play.WaitFor("UI/UI_Interactive/Root/Panel/Grid/Icon_5");
                    Assert.Equal("Hero2", play.Label("UI/UI_Interactive/Root/Panel/Top/Info/Name"));
                    Assert.Equal("Lv.1", play.Label("UI/UI_Interactive/Root/Panel/Top/Info/Level"));

                    // A level-1 role may not look at the other's zone: the code's tip, and the popup stays.
                    play.Do("click UI/UI_Interactive/Root/Panel/Grid/Icon_9");
                    Assert.Equal("等級達到10級才能查看空間", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));

                    play.Do("click UI/UI_Interactive/Root/Panel/Grid/Icon_5");
                    Assert.True(bob.Read<FriendPush>(MsgIdEnum.PUSH_FRIEND).player_id == alice.Id);
                    Assert.Equal(new[] { bob.RoleId }, alice.Friends);
                    play.Do(name);
                    play.Until(() => play.Label("UI/UI_Interactive/Root/Panel/Grid/Icon_5/Label") == "刪除好友");

                    play.Do("click UI/UI_Interactive/Root/Panel/Grid/Icon_5");
                    play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                    play.Until(() => alice.Friends.Count == 0);

                    // His info, as the server has it.
                    play.Do(name);
                    play.WaitFor("UI/UI_Interactive/Root/Panel/Grid/Icon_7");
                    play.Do("click UI/UI_Interactive/Root/Panel/Grid/Icon_7");
                    play.WaitFor("UI/UI_PlayerInfo/Root/Panel/Panel/Left/TopOthers/PlayerName");
                    Assert.Equal("[ffffd7]Hero2 [e39e19]Lv.1[-][-]", play.Label("UI/UI_PlayerInfo/Root/Panel/Panel/Left/TopOthers/PlayerName"));
                }
            }
        }

        [Fact]
        public void AMailsAttachmentMovesIntoTheBagOnceAndReadMailsGo()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var alice = play.Server.State.Accounts["alice"].Roles[0];
                int herbs = alice.Material(209001).count;
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                play.WaitFor("UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_1/BtnGrid_1/Btn_210024");
                play.Do("click UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_1/BtnGrid_1/Btn_210024");
                // Unread first, the newest on top: the welcome (read as it opens), the stones, the gift.
                play.WaitFor(Mail + "Left/Content0/List/Grid/2");
                play.Do("click " + Mail + "Left/Content0/List/Grid/2");
                Assert.Equal("[系統] 新手禮包", play.Label(Mail + "Right/Title/Label"));
                Assert.Equal("3", play.Label(Mail + "Right/Attachment/List/Item_0/Count"));

                play.Do("click " + Mail + "Right/Attachment/BtnGet");
                play.Until(() => alice.Material(219001) != null);
                Assert.Equal(3, alice.Material(219001).count);
                Assert.Equal(herbs + 2, alice.Material(209001).count);
                // The button is off once taken: a second take sends nothing.
                play.Do("click " + Mail + "Right/Attachment/BtnGet");
                play.Do("wait 0.5");
                Assert.Equal(3, alice.Material(219001).count);

                play.Do("click " + Mail + "Left/BtnDelete");
                play.Do("click UI/UI_CommonPopup/Root/Panel/Btns/Btn_2");
                play.Until(() => play.Label(Mail + "Left/Tab_1/Animation/Label") == "全部(1/99)");
                Assert.Equal("開服補償", alice.Mails.Single().Title);
            }
        }
    }

    /// <summary>The black list, which only the Lua screens reached: a Lua chunk calls QFriendData's wrap, over the game's
    /// own link logged in to the server stand-in in this process; the other role is a plain client of the protocol.</summary>
    public class ChatLuaTests : LuaGame
    {
        [Fact]
        public void ARoleBlackListedFromLuaHasItsPrivateLinesRefusedUntilTakenOff()
        {
            // The game link logged in as a role, as the login leaves it, and the friends it loads.
            var alice = EnterGame();
            bool loaded = false;
            QMessageService.Message_Handler onFriends = m => loaded = true;
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_FRIEND_INFO, onFriends);
            QFriendData.Instance.RequestGetFriendInfo();
            Pump(() => loaded);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_FRIEND_INFO, onFriends);
            using (var bob = new Play.Client(server, "bob", "Hero2"))
            {
                Run("MELVERIX.QFriendData.Instance:RequestAddBlack(" + bob.RoleId + ")");
                Pump(() => QFriendData.Instance.IsInBlackList(bob.RoleId));
                Assert.Equal(new[] { bob.RoleId }, alice.Blacks);
                bob.Send(MsgIdEnum.MSG_SEND_PRIVATE_CHAT, new SendPrivateChatRequest { player_id = alice.Id, msg = "psst", speak_time = 1 });
                Assert.Equal(SendPrivateChatResponse.Result.OTHER_BLACK_YOU, bob.Read<SendPrivateChatResponse>(MsgIdEnum.MSG_SEND_PRIVATE_CHAT).result);
                Assert.Empty(alice.Inbox);

                Run("MELVERIX.QFriendData.Instance:RequestRemoveBlack(" + bob.RoleId + ")");
                Pump(() => !QFriendData.Instance.IsInBlackList(bob.RoleId));
                bob.Send(MsgIdEnum.MSG_SEND_PRIVATE_CHAT, new SendPrivateChatRequest { player_id = alice.Id, msg = "psst", speak_time = 2 });
                Pump(() => QFriendData.Instance.numNotRead == 1);
                Assert.Empty(alice.Blacks);
            }
        }
    }

    /// <summary>Collecting every mail's attachment at once, which no screen offers: QMailData over the game's own link
    /// logged in to the server stand-in in this process.</summary>
    public class MailDataTests : LuaGame
    {
        [Fact]
        public void CollectingAllAttachmentsClearsEveryMailCollected()
        {
            // The game link logged in as a role; the bag whose room the collection checks, empty.
            var alice = EnterGame();
            QYBagData.Instance.BagGoods = new QBagGoods();
            var data = QMailData.Instance;
            data.CreateInternalData();
            data.RequestMailInfo();
            Pump(() => data.totalMailCount == 3);
            data.internalData.GetMailListData();
            Pump(() => data.m_MailList.Count == 3);
            // The gift is selected; the stones are collected with it.
            data.internalData.m_SelectedMailDto = data.m_MailList.Single(m => m.id == 1);
            data.internalData.RequestOpenAttachment(true);
            Pump(() => alice.Mails.All(m => m.Items.Count == 0));
            Pump(() => data.m_MailList.All(m => !m.has_attachment));
        }
    }
}
