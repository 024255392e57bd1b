using System.Linq;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>Guilds, guild tasks, red packets, the guild war and marriage from the start. Another role speaks the
    /// protocol (Play.Client): it founds the guild (the guild screen that founds one was Lua) and invites Hero1; what
    /// only Lua called in C# is run by the start's lua command, a chunk through LuaScriptMgr.</summary>
    public class GuildTests
    {
        const string Tip = "UI/UI_CommonTipsAuto/Root/Panel/Content";
        const string Fly = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";
        const string Popup = "UI/UI_CommonPopup/Root/Panel/";

        static StandInServer.State.Role Hero1(Play play) { return play.Server.State.Accounts["alice"].Roles[0]; }

        /// <summary>Bob founds a guild and invites Hero1, who agrees through the popup the Lua guild screen opened.</summary>
        static Play.Client JoinBobsGuild(Play play, string name = "Dawn")
        {
            var bob = new Play.Client(play.Server, "bob", "Hero2");
            bob.Send(MsgIdEnum.MSG_CREATE_GUILD, new StandInServer.CreateGuildRequest { name = name });
            int guild = bob.Read<GuildStatusPush>(MsgIdEnum.PUSH_GUILD_STATUS).guild_id;
            bob.Send(MsgIdEnum.MSG_INVITE_JOIN_GUILD, new InviteJoinGuildRequest { guild_id = guild, invitee_id = Hero1(play).Id });
            play.Until(() => play.Label(Tip) == "Hero2邀請你加入公會", 20, "no invitation");
            play.Do("lua MELVERIX.QGuildData.Instance:ShowInvitePanel()");
            Assert.Equal("Hero2邀請你加入公會" + name + "，是否同意？", play.Label(Popup + "Content"));
            play.Do("click " + Popup + "Btns/Btn_2");
            play.Until(() => play.Command("lua return MELVERIX.QGuildData.Instance.guildDto.my_guild_info.member_basic_info.position") == "5\n",
                10, "no guild info");
            return bob;
        }

        [Fact]
        public void Hero1JoinsAGuildThroughTheInviteAndRenamesIt()
        {
            using (var play = new Play())
            {
                play.ToMap();
                using (var bob = JoinBobsGuild(play))
                {
                    Assert.Equal("Dawn", Hero1(play).Guild.Name);
                    play.Do("lua MELVERIX.QUIManager.Instance:CreateUI('UI_GuildRename')");
                    string rename = "UI/UI_GuildRename/Root/Panel/";
                    Assert.Equal("Dawn", play.Label(rename + "LabelName"));
                    // A name too long for the code's check is its tip, and nothing is sent.
                    play.Do("type " + rename + "Input Morgenrot1");
                    play.Do("click " + rename + "ButtonOK");
                    Assert.Equal("最多4個漢字或8個字母", play.Label(Fly));
                    play.Do("type " + rename + "Input Aurora");
                    play.Do("click " + rename + "ButtonOK");
                    Assert.Equal("確定要為公會改名嗎？", play.Label(Popup + "Content"));
                    play.Do("click " + Popup + "Btns/Btn_2");
                    play.Until(() => play.Label(Tip) == "公會改名成功", 20, "not renamed");
                    Assert.Equal("Aurora", Hero1(play).Guild.Name);
                    Assert.False(play.Shown("UI/UI_GuildRename"));
                    play.Do("lua MELVERIX.QUIManager.Instance:CreateUI('UI_GuildLevelUpTips')");
                    Assert.Equal("成員上限+5", play.Label("UI/UI_GuildLevelUpTips/Root/Panel/Sprite_Item/Img_bg01/LabelMember"));
                    play.Do("click UI/UI_GuildLevelUpTips/Root/Panel/Sprite_Item/BtnCancle");

                    // Carol's guild offers to take Aurora in: only its president may answer, so Hero1's yes is refused.
                    using (var carol = new Play.Client(play.Server, "carol", "Hero3"))
                    {
                        carol.Send(MsgIdEnum.MSG_CREATE_GUILD, new StandInServer.CreateGuildRequest { name = "Ember" });
                        int ember = carol.Read<GuildStatusPush>(MsgIdEnum.PUSH_GUILD_STATUS).guild_id;
                        carol.Send(MsgIdEnum.MSG_MERGE_GUILD, new StandInServer.MergeGuildRequest { guild_id = Hero1(play).Guild.Id });
                        play.Command("wait 1");
                        play.Do("lua MELVERIX.QGuildData.Instance:ShowMergedPanel()");
                        Assert.Equal("公會Ember邀請貴公會合併，是否同意？", play.Label(Popup + "Content"));
                        play.Do("click " + Popup + "Btns/Btn_2");
                        play.Until(() => play.Label(Tip) == "合併失敗", 20, "no refusal");
                        Assert.Equal("Aurora", Hero1(play).Guild.Name);
                        // Bob, the president, agrees: Hero1's client follows its guild into Ember.
                        bob.Send(MsgIdEnum.MSG_RESPOND_MERGE_GUILD, new RespondMergeGuildRequest { guild_id = ember, agree = 1 });
                        Assert.Equal(ember, bob.Read<RespondMergeGuildResponse>(MsgIdEnum.MSG_RESPOND_MERGE_GUILD).new_guild_id);
                        play.Until(() => play.Command("lua return MELVERIX.QYPlayerInfoData.Instance.GuildId") == ember + "\n", 20, "not in Ember");
                        Assert.Equal(3, Hero1(play).Guild.Members.Count);
                    }
                }
            }
        }
    
        [Fact]
        public void GuildTasksAreHandedInForRedPacketsThatTheMembersGrab()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var hero1 = Hero1(play);
                // The guild trader, left of and beyond the role, has nothing for a role with no guild: the code's tip.
                play.Command("wait 3.5");
                play.Do("touch 436 456");
                play.Until(() => play.Label(Fly) == "公會任務未開放", 20, "no tip");
                Assert.False(play.Shown("UI/UI_GuildTask"));
                using (var bob = JoinBobsGuild(play))
                {
                    // Bob hands in his first guild task by the protocol and sends its red packet: Hero1 grabs it.
                    bob.Send(MsgIdEnum.MSG_GET_GUILD_TASK_INFO, new GetGuildTaskInfoRequest());
                    bob.Read<GetGuildTaskInfoResponse>(MsgIdEnum.MSG_GET_GUILD_TASK_INFO);
                    bob.Send(MsgIdEnum.MSG_COMPLETE_GUILD_TASK, new CompleteGuildTaskRequest { guild_task_id = 101 });
                    var packet = bob.Read<PlayerChangePush>(MsgIdEnum.PUSH_PLAYER_CHANGE).change.new_material.Single(m => m.config_id == 222001);
                    bob.Send(MsgIdEnum.MSG_USE_MATERIAL, new UseMaterialRequest { id = packet.id, num = 1 });
                    bob.Read<CreateGuildRedPacketPush>(MsgIdEnum.PUSH_CREATE_GUILD_RED_PACKET);
                    string red = "UI/UI_RedPacket/Root/Panel/Content";
                    play.WaitFor(red + "/SrcName", 20);
                    Assert.Equal("Hero2", play.Label(red + "/SrcName"));
                    play.Do("click " + red);
                    play.Until(() => hero1.Gold == 5100, 20, "no gold");

                    // The HUD shows Hero1's guild task; the trader (now just left of and beyond the role) hands it out.
                    string cell = "UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Dummy_Navigation/TaskTips/Grid/item(Clone)";
                    play.Until(() => play.Dump().Contains(cell + "/content = \"上交3株草藥\""), 20, "no guild task on the HUD");
                    play.Do("touch 601 366");
                    string task = "UI/UI_GuildTask/Root/Panel/", change = task + "TaskTop/TaskChange/";
                    play.WaitFor(task + "TaskTop/TaskTitle/title", 15);
                    Assert.Equal("採集草藥", play.Label(task + "TaskTop/TaskTitle/title"));
                    Assert.Equal("3/3", play.Label(task + "TaskRight/TaskTarget/TargetCollectItem/Icon_Item/Count"));
                    play.Do("click " + task + "TaskRight/TaskTarget/BtnComplete");
                    play.Until(() => play.Label(task + "TaskLeft/Label") == "本週已完成1個", 20, "not handed in");
                    Assert.Equal("精力補給", play.Label(task + "TaskTop/TaskTitle/title"));
                    Assert.Equal(new[] { 2, 5300, 310, 1 }, new[] { hero1.Material(209001).count, hero1.Gold, hero1.RedDiamond, hero1.Material(222001).count });
                    // One more star for 20 blue diamonds, then another task for 100 gold.
                    play.Do("click " + change + "ButtonStarUp");
                    play.Until(() => hero1.GuildTaskStar == 2, 20, "no star");
                    Assert.Equal(480, hero1.BlueDiamond);
                    play.Do("click " + change + "ButtonMoney");
                    play.Until(() => play.Label(task + "TaskTop/TaskTitle/title") == "獸魂收集", 20, "not changed");
                    Assert.Equal("200", play.Label(change + "Img_MoneyBg/Label"));
                    Assert.Equal(5200, hero1.Gold);
                    // The first count box holds a gift.
                    play.Do("click " + task + "TaskLeft/Box/Grid/1");
                    play.Do("click UI/UI_GuildTaskTips/Root/Panel/BtnReceive");
                    play.Until(() => hero1.Material(208001).count == 4, 20, "no box");
                    Assert.Equal(new[] { 1 }, hero1.GuildTaskBoxes);
                    play.Do("click " + task + "Button_Close");

                    // Hero1 sends the task's red packet from the bag (it comes first); Bob is quicker to grab it.
                    play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/BtnBag");
                    play.WaitFor("UI/UI_Bag/Root/Panel/RedPacketInfo");
                    play.Do("click UI/UI_Bag/Root/Panel/Btns/Use");
                    string share = "UI/UI_ShareRedPacket/Root/Panel/";
                    play.Until(() => play.Label(share + "Content/onlineCount") == "公會在線2人可搶", 20, "no online count");
                    play.Do("click " + share + "UseBtn");
                    play.WaitFor(red + "/SrcName", 20);
                    Assert.Equal("Hero1", play.Label(red + "/SrcName"));
                    Assert.Null(hero1.Material(222001));
                    // The sender's glamour tip goes first: a tip shown while it is up keeps its remaining second.
                    play.Until(() => play.Label(Tip) == null, 20, "the sender's tip stays");
                    string uuid = bob.Read<CreateGuildRedPacketPush>(MsgIdEnum.PUSH_CREATE_GUILD_RED_PACKET).uuid;
                    bob.Send(MsgIdEnum.MSG_GET_RED_PACKET, new GetRedPacketRequest { uuid = uuid });
                    Assert.Equal(0, bob.Read<GetRedPacketResponse>(MsgIdEnum.MSG_GET_RED_PACKET).result);
                    play.Do("click " + red);
                    play.Until(() => play.Label(Tip) == "領取太慢了！", 20, "no tip");
                    Assert.Equal(5200, hero1.Gold);
                }
            }
        }

        /// <summary>Hero1 leaves the map for the role screen and comes back, as a new login: the guild, the war and
        /// the marriage are asked for again.</summary>
        static void Relogin(Play play)
        {
            play.Do("lua MELVERIX.QGameManager.Instance:ReturnToSelectRole()");
            play.WaitFor("UI/UI_ChangeProfile/Root/Panel/Anchor_B/Image_Button_GameStart", 20);
            play.Do("click UI/UI_ChangeProfile/Root/Panel/Anchor_B/Image_Button_GameStart");
            play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName", 40);
        }

        [Fact]
        public void TheGuildWarPairsTheGuildsAndSellsTokensOnlyWhileItPrepares()
        {
            using (var play = new Play())
            {
                play.ToMap();
                using (var bob = JoinBobsGuild(play))
                using (var carol = new Play.Client(play.Server, "carol", "Hero3"))
                {
                    carol.Send(MsgIdEnum.MSG_CREATE_GUILD, new StandInServer.CreateGuildRequest { name = "Ember" });
                    carol.Read<GuildStatusPush>(MsgIdEnum.PUSH_GUILD_STATUS);
                    Relogin(play);
                    // Dawn, founded first, hosts Ember in the first group.
                    play.Until(() => play.Command("lua return MELVERIX.QGuildFightData.Instance.MyGuildGroup") == "1\n", 20, "no rival");
                    Assert.Equal("true\n", play.Command("lua return MELVERIX.QGuildFightData.Instance.IsHost"));
                    // Tokens are sold only while the war prepares (the Lua war screen keeps its state): the code's tip.
                    play.Do("lua MELVERIX.QCommon.CheckBuyType(13)");
                    Assert.Equal("公會戰準備階段才能購買令牌", play.Label(Fly));
                    play.Do("lua MELVERIX.QGuildFightData.Instance.GuildFightState = 2 MELVERIX.QCommon.CheckBuyType(13)");
                    string token = "UI/UI_GuildFightBuyToken/Root/Panel/";
                    Assert.Equal("今日還可購買3次", play.Label(token + "LimitCount"));
                    Assert.Equal("20", play.Label(token + "Cost/Label"));
                    play.Do("click " + token + "BtnBuy");
                    var hero1 = Hero1(play);
                    play.Until(() => hero1.GuildFightTokens == 1, 20, "no token");
                    Assert.Equal(280, hero1.RedDiamond);
                    play.Do("click " + token + "BtnClose");

                    // The guild's campfire burns: its function takes the role to the guild's own scene.
                    play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                    play.Do("click UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_1/BtnGrid_1/Btn_210084");
                    play.Until(() => play.Label("UI/UI_Map/Root/Panel/M_Anchor_TR/Info/MapName") == "公會領地", 40, "not in the guild's scene");
                    play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_BL/BtnGoFire", 20);
                }
            }
        }

        [Fact]
        public void AMarriageAndItsWeddingReachTheCoupleAtLogin()
        {
            using (var play = new Play())
            {
                play.ToMap();
                const string spouse = "lua return MELVERIX.QYPlayerInfoData.Instance.SpouseInfo ~= nil";
                Assert.Equal("false\n", play.Command(spouse));
                using (var bob = new Play.Client(play.Server, "bob", "Hero2"))
                {
                    // The proposal was made on a Lua screen whose request the code does not hold: the two wed on the
                    // server stand-in, Hero1 as the main player.
                    var state = play.Server.State;
                    lock (state) state.Wed(Hero1(play), state.RoleById(bob.RoleId), 1);
                    Relogin(play);
                    play.Until(() => play.Command(spouse) == "true\n", 20, "no spouse");
                }
            }
        }
    }
}
