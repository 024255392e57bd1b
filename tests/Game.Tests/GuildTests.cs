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
            play.Until(() => play.Label(Tip) == "Hero2邀請你加入公會", 10, "no invitation");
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
                    play.Until(() => play.Label(Tip) == "公會改名成功", 10, "not renamed");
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
                        play.Until(() => play.Label(Tip) == "合併失敗", 10, "no refusal");
                        Assert.Equal("Aurora", Hero1(play).Guild.Name);
                        // Bob, the president, agrees: Hero1's client follows its guild into Ember.
                        bob.Send(MsgIdEnum.MSG_RESPOND_MERGE_GUILD, new RespondMergeGuildRequest { guild_id = ember, agree = 1 });
                        Assert.Equal(ember, bob.Read<RespondMergeGuildResponse>(MsgIdEnum.MSG_RESPOND_MERGE_GUILD).new_guild_id);
                        play.Until(() => play.Command("lua return MELVERIX.QYPlayerInfoData.Instance.GuildId") == ember + "\n", 10, "not in Ember");
                        Assert.Equal(3, Hero1(play).Guild.Members.Count);
                    }
                    System.IO.File.WriteAllText("/tmp/gw/dump.txt", play.Dump() + "\n---LOG---\n" + play.Log());
                }
            }
        }
    }
}
