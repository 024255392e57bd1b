using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using MELVERIX;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The jobs a player does once in the world. Each data class sends its request through QMessageService onto a
    /// loopback socket that stands for the server; the reply goes back over that socket, is decoded by the client's
    /// own receive thread and reaches the handler when QMessageService.Update runs on the main thread.
    /// </summary>
    public class JobsTests : IDisposable
    {
        readonly List<Peer> peers = new List<Peer>();

        static bool languageLoaded;

        public JobsTests()
        {
            PlayerLoopStandIn.Reset();
            QMessageService.Instance.Init();
            // As QGameManager.PreInit makes it.
            QSoundManager.Instance = new GameObject("Sound").AddComponent<QSoundManager>();
            // Rows the data classes read when they are made: player data (960101), friends (100009), the bag's tab
            // sizes (100014-100018), city ruins (57000x, made when the bag changes), guild (2300xx, 2201xx), mail and
            // team (220003, 220015), pets (220005, 2710xx, 21001, 280001, 100008, 61000x, 87000x), guild war
            // (6900xx), hunt (170022), chat's level limit for the world channel (990002).
            var misc = new List<string>();
            foreach (int id in new[] { 960101, 100009, 100014, 100015, 100016, 100017, 100018, 570001, 570002, 570003,
                570006, 230102, 230104, 230106, 230004, 220017, 220003, 220015, 220005, 271001, 271002, 271003, 271004,
                21001, 280001, 100008, 610001, 610002, 870001, 870002, 870003, 870004, 690015, 690014, 690001, 690006,
                170022, 990002 })
                misc.Add("{\"Id\":" + id + ",\"Para1\":\"" + (id == 990002 ? 0 : 50)
                    + "\",\"Para2\":\"1\",\"Para3\":\"1,2\"}");
            SetRows(typeof(MiscCfg), "[" + string.Join(",", misc) + "]");
            // Tables read whole when a data class is made, and those the tests fill: empty until a test sets rows.
            foreach (Type table in new[] { typeof(SkillNodeCfg), typeof(SkillLvUpCfg), typeof(PetCfg), typeof(MaterialCfg),
                typeof(ChatChannelCfg), typeof(GuildPermissionCfg) })
                SetRows(table, "[]");
            // The player's power reads the row of its pierce level (0 at the start).
            SetRows(typeof(PierceLvUpCfg), "[{\"Id\":0}]");
            // The player as GetPlayerInfo left it at login.
            QYPlayerInfoData.Instance.PlayerInfo = new PlayerDto
            {
                public_info = new PublicPlayerInfo { id = 7, name = "me", level = 20 },
                properties_dto = new CombatPropertiesDto(),
                talent = 1,
            };
            Application.dataPath = Path.Combine(RepoDir(), "Assets");
            Application.streamingAssetsPath = Path.Combine(Application.dataPath, "StreamingAssets");
            if (!languageLoaded)
            {
                // The shipped language file, loaded as QGameManager does; its parser thread ends with a timer event.
                var done = Listen((int)QEventType.CORE_GAME_INIT_DONE);
                QLanguage.Init();
                Pump(() => done.Count > 0);
                languageLoaded = true;
            }
        }

        public void Dispose()
        {
            foreach (Peer p in peers) p.Dispose();
            // What QGameManager.DoDestroy drops, and the login data the chat login read (its handlers go with the
            // service's): the next test, or the start, begins from nothing.
            QYGameDataManager.Destroy();
            QGameModeManager.Destroy();
            QNewEventRemindManager.Destroy();
            QChatService.Destroy();
            QLoginData.Destroy();
            QMessageService.Instance.Destroy();
            QMessageService.Instance.Cleanup();
            QUIManager.Destroy();
            CfgManager.Destroy();
            QEventCenter.Destroy();
            PlayerLoopStandIn.Reset();
        }

        static string RepoDir([System.Runtime.CompilerServices.CallerFilePath] string file = null)
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));
        }

        /// <summary>The far end of one of the client's links (LOGIN, GAME or CHAT).</summary>
        sealed class Peer : IDisposable
        {
            readonly int server;
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            readonly TcpClient socket;
            readonly NetworkStream stream;

            public Peer(int server)
            {
                this.server = server;
                listener.Start();
                bool up = false;
                QEventCenter.Event_Handler onStatus = p => up = true;
                QEventCenter.Instance.RegisterEvent((int)QEventType.CORE_CONNECTION_STATUS, onStatus);
                QMessageService.Instance.ConnectServer(server, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                socket = listener.AcceptTcpClient();
                stream = socket.GetStream();
                stream.ReadTimeout = 5000;
                Pump(() => up);
                QEventCenter.Instance.UnregisterEvent((int)QEventType.CORE_CONNECTION_STATUS, onStatus);
            }

            /// <summary>Reads frames as the server does until one with this id comes; returns its body. The client's
            /// frames keep running meanwhile, so a request it sends on a reply comes out.</summary>
            public T Read<T>(MsgIdEnum id)
            {
                var reader = new BinaryReader(stream);
                while (true)
                {
                    if (!stream.DataAvailable)
                        Pump(() => stream.DataAvailable);
                    Assert.Equal(QMessageDecoder.MAGIC_NUMBER, BigEndian(reader.ReadBytes(2)));
                    int got = BigEndian(reader.ReadBytes(2));
                    byte[] body = reader.ReadBytes(BigEndian(reader.ReadBytes(4)));
                    if (got == (int)id)
                        return (T)Serializer.NonGeneric.Deserialize(typeof(T), new MemoryStream(body));
                }
            }

            static int BigEndian(byte[] b)
            {
                int v = 0;
                foreach (byte x in b) v = (v << 8) | x;
                return v;
            }

            /// <summary>Sends a reply frame, encoded with the client's own encoder.</summary>
            public void Reply(MsgIdEnum id, IExtensible msg)
            {
                QProtoMessage proto = QProtoMessage.Create();
                proto.Id = (ushort)id;
                proto.Usedfor = 1;
                proto.Msg = msg;
                var writer = new BinaryWriter(stream);
                new QMessageEncoder().Encode(writer, proto);
                writer.Flush();
            }

            public void Dispose()
            {
                QMessageService.Instance.DisconnectServer(server);
                socket.Close();
                listener.Stop();
                // The client's send and receive threads end within a poll; let them go before the next link opens.
                Thread.Sleep(50);
            }
        }

        Peer Connect(int server)
        {
            var p = new Peer(server);
            peers.Add(p);
            return p;
        }

        /// <summary>Runs frames as QGameManager.Update does (event timers, then message routing) until done.</summary>
        static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 500; i++)
            {
                PlayerLoopStandIn.RunFrame(0.01f);
                QEventCenter.Instance.Update();
                QMessageService.Instance.Update();
                if (done()) return;
                Thread.Sleep(5);
            }
            Assert.Fail("nothing came back");
        }

        /// <summary>Records the parameters an event is sent with, through QEventCenter.</summary>
        List<object> Listen(int eventId)
        {
            var got = new List<object>();
            QEventCenter.Event_Handler h = p => got.Add(p);
            QEventCenter.Instance.RegisterEvent(eventId, h);
            return got;
        }

        /// <summary>The skills as the login's GetSkillInfo leaves them; the player's power is summed from them.</summary>
        static void LoadSkills(Peer server)
        {
            QSkillData.Instance.RequestSkillInfo();
            server.Read<GetSkillInfoRequest>(MsgIdEnum.MSG_GET_SKILL_INFO);
            server.Reply(MsgIdEnum.MSG_GET_SKILL_INFO,
                new GetSkillInfoResponse { skill_info = new SkillInfoDto { talent_type = TalentType.TALENT1 } });
            Pump(() => QSkillData.Instance.SkillInfo != null);
        }

        /// <summary>The pets as the login's two pet list requests leave them: these carried (none in the formation),
        /// none in the depot.</summary>
        static void LoadPets(Peer server, params int[] petIds)
        {
            SetRows(typeof(PetCfg), "[{\"Id\":101}]");
            // The guardian level the player starts at; its row is read when the power is summed.
            SetRows(typeof(PetGuardianCfg), "[{\"Id\":1}]");
            QYBagData.Instance.BagGoods = new QBagGoods();
            QYPetData.Instance.RequestGetPetList();
            QYPetData.Instance.RequestGetDepositPetList();
            Assert.Equal(PetListType.ALL, server.Read<GetPetListRequest>(MsgIdEnum.MSG_GET_PET_LIST).list_type);
            Assert.Equal(PetListType.NPC, server.Read<GetPetListRequest>(MsgIdEnum.MSG_GET_PET_LIST).list_type);
            var list = new GetPetListResponse { list_type = PetListType.ALL };
            foreach (int id in petIds) list.pet.Add(new PetDto { pet_id = id, cfg_id = 101, formation_slot = -1 });
            server.Reply(MsgIdEnum.MSG_GET_PET_LIST, list);
            server.Reply(MsgIdEnum.MSG_GET_PET_LIST, new GetPetListResponse { list_type = PetListType.NPC, NPC_bag_num = 5 });
            Pump(() => QYPetData.Instance.DepositPetList != null);
        }

        /// <summary>Loads config rows as CfgManager loads a table file.</summary>
        static void SetRows(Type rowType, string json)
        {
            FieldInfo files = typeof(CfgManager).GetField("ConfigFiles", BindingFlags.NonPublic | BindingFlags.Static);
            object configStruct = ((System.Collections.IDictionary)files.GetValue(null))[rowType];
            typeof(CfgManager).GetMethod("InitConfigFile", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { rowType, configStruct, json, false });
        }

        [Fact]
        public void ChatLogsInSendsALineAndQueuesAnotherPlayersLine()
        {
            SetRows(typeof(ChatChannelCfg), "[{\"Id\":1,\"ChannelTag\":1},{\"Id\":5,\"ChannelTag\":5}]");
            QLoginData.Instance.playerId = 7;
            QChatService chat = QChatService.Instance;
            chat.Init();
            Peer server = Connect(QMessageService.CHAT);
            var loggedIn = Listen(1235);

            // As QGameManager does on CHAT_SERVER_CONNECTED.
            QEventCenter.Instance.SendEvent(1232);
            Assert.Equal(7, server.Read<LoginChatServerRequest>(MsgIdEnum.MSG_LOGIN_CHAT_SERVER).player_id);
            server.Reply(MsgIdEnum.MSG_LOGIN_CHAT_SERVER, new LoginChatServerResponse { result = LoginChatServerResponse.Result.OK });
            Pump(() => loggedIn.Count > 0);
            Assert.True(chat.isChatServerLogin);

            string line = "hello";
            chat.localControl.SubmitTextChat((int)ChannelType.CHANNEL_WORLD, ref line, null);
            SendChatRequest sent = server.Read<SendChatRequest>(MsgIdEnum.MSG_SEND_CHAT);
            Assert.Equal(ChannelType.CHANNEL_WORLD, sent.channel);
            Assert.Equal("hello", sent.msg);

            var filter = new QChatFilter();
            filter.Init("all", new[] { true, true }, 50);
            int before = chat.GetChatMsg(0, filter).Count;
            server.Reply(MsgIdEnum.PUSH_RECEIVE_CHAT, new ReceiveChatPush
            {
                chat = new ChatDto { channel = ChannelType.CHANNEL_WORLD, player_id = 99, player_name = "other", msg = "hi there" },
            });
            Pump(() => chat.GetChatMsg(0, filter).Count > before);
            Assert.Equal("hi there", chat.GetChatMsg(0, filter)[0].chat.msg);
        }

        [Fact]
        public void BagLoadsThenASaleGoesOutAndThePushedChangeSetsTheCount()
        {
            // Material 209001 is of the common type (the thousands digits, 09).
            SetRows(typeof(MaterialCfg), "[{\"Id\":209001,\"ItemType\":9}]");
            QYGameDataManager.Instance.Init();
            Peer server = Connect(QMessageService.GAME);
            LoadSkills(server);
            var bagChanged = Listen(3112);

            QYBagData.Instance.RequestGetBag();
            server.Read<GetBagRequest>(MsgIdEnum.MSG_GET_BAG);
            var bag = new ItemBagDto();
            bag.material.Add(new MaterialDto { id = 11, config_id = 209001, count = 5 });
            server.Reply(MsgIdEnum.MSG_GET_BAG, new GetBagResponse { bag = bag });
            Pump(() => bagChanged.Count > 0);
            Assert.Equal(5, QYBagData.Instance.GetGoodsCountInBag(209001));

            QBagData.Instance.RequestSellItem(11, 209001, 2);
            SellItemRequest sell = server.Read<SellItemRequest>(MsgIdEnum.MSG_SELL_ITEM);
            Assert.Equal(new[] { 11, 209001, 2 }, new[] { sell.id, sell.cfg_id, sell.count });
            // The server answers the sale and pushes what it changed.
            server.Reply(MsgIdEnum.MSG_SELL_ITEM, new SellItemResponse());
            var change = new PlayerChangeDto();
            change.modified_material.Add(new MaterialDto { id = 11, config_id = 209001, count = 3 });
            server.Reply(MsgIdEnum.PUSH_PLAYER_CHANGE,
                new PlayerChangePush { msg_id = (int)MsgIdEnum.MSG_SELL_ITEM, change = change });
            Pump(() => bagChanged.Count > 1);
            Assert.Equal(3, QYBagData.Instance.GetGoodsCountInBag(209001));
        }

        [Fact]
        public void PetsLoadThenAPetGoesIntoTheDepot()
        {
            Peer server = Connect(QMessageService.GAME);
            LoadSkills(server);
            QYPetData pets = QYPetData.Instance;

            LoadPets(server, 21, 22);
            Assert.Equal(2, pets.PetList.Count);

            pets.RequestChangePetPlace(2, new List<int> { 21 });
            ChangePetPlaceRequest move = server.Read<ChangePetPlaceRequest>(MsgIdEnum.MSG_CHANGE_PET_PLACE);
            Assert.Equal(2, move.optionType);
            Assert.Equal(new[] { 21 }, move.pet_id);
            var moved = new ChangePetPlaceResponse { optionType = 2 };
            moved.simplePet.Add(new SimplePetDto { pet_id = 21 });
            server.Reply(MsgIdEnum.MSG_CHANGE_PET_PLACE, moved);
            Pump(() => pets.DepositPetList.Count == 1);
            Assert.Equal(21, pets.DepositPetList[0].pet_id);
            Assert.Equal(new[] { 22 }, pets.PetList.ConvertAll(p => p.pet_id));
        }

        [Fact]
        public void MailLoadsAndAnAttachmentIsTaken()
        {
            Peer server = Connect(QMessageService.GAME);
            QMailData mail = QMailData.Instance;

            // As at login: the count, then the first batch of the list.
            mail.RequestMailInfo();
            mail.SectionRequest();
            server.Read<GetMailNumRequest>(MsgIdEnum.MSG_GET_MAIL_NUM);
            GetMailListRequest page = server.Read<GetMailListRequest>(MsgIdEnum.MSG_GET_MAIL_LIST);
            Assert.Equal(0, page.last_id);
            Assert.Equal(33, page.num);
            server.Reply(MsgIdEnum.MSG_GET_MAIL_NUM, new GetMailNumResponse { num = 1, last_id = 31 });
            var list = new GetMailListResponse();
            list.mail.Add(new MailDto { id = 31, has_attachment = true });
            server.Reply(MsgIdEnum.MSG_GET_MAIL_LIST, list);
            Pump(() => mail.m_MailList.Count == 1);

            // The mail screen takes the data, the player picks the mail and takes what it holds.
            var opened = Listen(QEventType.EVENT_UI_MAIL_OPEN_ATTACHMENT);
            mail.CreateInternalData();
            mail.internalData.m_SelectedMailDto = mail.m_MailList[0];
            mail.internalData.RequestOpenAttachment();
            Assert.Equal(new[] { 31 }, server.Read<OpenAttachmentRequest>(MsgIdEnum.MSG_OPEN_ATTACHMENT).mail_id);
            server.Reply(MsgIdEnum.MSG_OPEN_ATTACHMENT, new OpenAttachmentResponse { result = OperateMailResultType.OPERATE_MAIL_OK });
            Pump(() => opened.Count > 0);
            Assert.False(mail.m_MailList[0].has_attachment);
        }

        [Fact]
        public void TradeSearchesTheListingsThenABuyRefreshesTheMail()
        {
            Peer server = Connect(QMessageService.GAME);
            QTradeData trade = QTradeData.Instance;
            var found = Listen(QEventType.EVENT_UI_TRADE_UPDATE_SEARCH_LIST);
            var bought = Listen(QEventType.EVENT_UI_TRADE_BUY_RESPONSE);

            // The buy screen takes the market's data and searches one page of pets.
            trade.CreateInternalData();
            trade.mInternalData.RequestSearchTrade(TradeItemType.TRADE_ITEM_PET, 3, 0, TradeItemSortType.TRADE_ITEM_ASC,
                TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE, 2);
            SearchTradeItemRequest search = server.Read<SearchTradeItemRequest>(MsgIdEnum.MSG_SEARCH_TRADE_ITEM);
            Assert.Equal(TradeItemType.TRADE_ITEM_PET, search.item_type);
            Assert.Equal(new[] { 3, 2 }, new[] { search.filter1, search.page_num });
            Assert.Equal(TradeItemSortPropertyType.TRADE_ITEM_UNIT_PRICE, search.sort_property_type);
            var page = new SearchTradeItemResponse { item_type = (int)TradeItemType.TRADE_ITEM_PET };
            page.item.Add(new TradeItemDto { id = 501, cfg_id = 101 });
            server.Reply(MsgIdEnum.MSG_SEARCH_TRADE_ITEM, page);
            Pump(() => found.Count > 0);
            var listed = (List<TradeItemDto>)((Dictionary<string, object>)found[0])["item"];
            Assert.Equal(501, listed[0].id);

            trade.RequestBuyTrade(501);
            Assert.Equal(501, server.Read<BuyTradeItemRequest>(MsgIdEnum.MSG_BUY_TRADE_ITEM).item_id);
            server.Reply(MsgIdEnum.MSG_BUY_TRADE_ITEM, new BuyTradeItemResponse { result = BuyTradeItemResponse.Result.OK });
            Pump(() => bought.Count > 0);
            Assert.Equal(BuyTradeItemResponse.Result.OK, bought[0]);
            // What was bought comes by mail: the mail count is asked for again.
            server.Read<GetMailNumRequest>(MsgIdEnum.MSG_GET_MAIL_NUM);
        }

        static GuildDto Guild(int id, string name)
        {
            return new GuildDto
            {
                basic_info = new GuildBasicInfoDto { id = id, name = name, guild_status = 2 },
                my_guild_info = new GuildMemberDto { member_basic_info = new GuildMemberBasicDto { position = 4 } },
                guild_title = new GuildTitleDto(),
            };
        }

        [Fact]
        public void GuildLoadsThenAcceptingAMergeLoadsTheNewGuild()
        {
            SetRows(typeof(GuildPermissionCfg), "[{\"Id\":4}]");
            // The window manager under Global/UI, as QSceneManager and QUIManager set it up.
            Transform uiRoot = new GameObject("UI").transform;
            uiRoot.parent = new GameObject("Global").transform;
            QSceneManager.transUIGlobal = uiRoot;
            QUIManager.Instance.Init();
            Peer server = Connect(QMessageService.GAME);
            QGuildData guild = QGuildData.Instance;
            LoadSkills(server);
            LoadPets(server);
            var loaded = Listen(QEventType.UI_EVENT_GET_GUILD_INFO);

            QYPlayerInfoData.Instance.GuildId = 40;
            guild.RequestGuildInfo(40);
            Assert.Equal(40, server.Read<GetGuildInfoRequest>(MsgIdEnum.MSG_GET_GUILD_INFO).guild_id);
            server.Reply(MsgIdEnum.MSG_GET_GUILD_INFO, new GetGuildInfoResponse { guild = Guild(40, "Old") });
            Pump(() => loaded.Count == 1);
            Assert.Equal("Old", QYPlayerInfoData.Instance.PlayerInfo.public_info.guild_name);

            // Another guild offers to merge; the player accepts in the popup.
            server.Reply(MsgIdEnum.PUSH_MERGE_GUILD, new MergeGuildPush { guild_info = new GuildBasicInfoDto { id = 41, name = "New" } });
            Pump(() =>
            {
                guild.ShowMergedPanel();
                return QUIManager.Instance.GetUIByName("UI_CommonPopup") != null;
            });
            GameObject popup = QUIManager.Instance.GetUIByName("UI_CommonPopup").objRoot;
            Assert.True(UICamera.Click(popup.transform.Find("Root/Panel/Btns/Btn_2").gameObject));
            RespondMergeGuildRequest answer = server.Read<RespondMergeGuildRequest>(MsgIdEnum.MSG_RESPOND_MERGE_GUILD);
            Assert.Equal(new[] { 41, 1 }, new[] { answer.guild_id, answer.agree });
            server.Reply(MsgIdEnum.MSG_RESPOND_MERGE_GUILD, new RespondMergeGuildResponse { result = 0, new_guild_id = 41 });
            // The merged guild becomes the player's and is fetched under its id.
            Pump(() => QYPlayerInfoData.Instance.GuildId == 41);
            Assert.Equal(41, server.Read<GetGuildInfoRequest>(MsgIdEnum.MSG_GET_GUILD_INFO).guild_id);
            server.Reply(MsgIdEnum.MSG_GET_GUILD_INFO, new GetGuildInfoResponse { guild = Guild(41, "New") });
            Pump(() => loaded.Count == 2);
            Assert.Equal("New", QYPlayerInfoData.Instance.PlayerInfo.public_info.guild_name);
        }

        [Fact]
        public void BattleStartsRunsThenTargetAndSkillGoOut()
        {
            // The combat the challenge reply left: the player (type 1) against one monster.
            var combat = new CombatDto { host_team = new CombatTeamDto(), guest_team = new CombatTeamDto() };
            combat.host_team.combater.Add(new CombaterDto { type = 1 });
            combat.guest_team.combater.Add(new CombaterDto { type = 2 });
            QYGlobalData.Instance.SaveCombatInfo(CombatType.COMBAT_WILD_MONSTER, combat, 1, null);
            Peer server = Connect(QMessageService.GAME);
            QFightData fight = QFightData.Instance;
            var ready = Listen(QEventType.FIGHT_EVENT_READY_TO_FIGHT);
            var failed = Listen(QEventType.EVENT_FIGHT_USE_SKILL_FAILED);

            fight.RequestStartCombat();
            server.Read<StartCombatRequest>(MsgIdEnum.MSG_START_COMBAT);
            // The server starts the run; the fight scene plays its queued pushes one per frame.
            server.Reply(MsgIdEnum.PUSH_START_RUN, new StartRunPush { ready_state = false, countdown_time = 30 });
            Pump(() =>
            {
                fight.Update();
                return ready.Count > 0;
            });
            Assert.Equal(30f, fight.LeftCombatTime);
            Assert.True(fight.IsCombatStarted);
            Assert.Equal(-1, server.Read<ChangeMainTargetRequest>(MsgIdEnum.MSG_CHANGE_MAIN_TARGET).position);
            // Its reply frees the id for the next target (a repeat within 5 s without one is dropped).
            server.Reply(MsgIdEnum.MSG_CHANGE_MAIN_TARGET, new ChangeMainTargetResponse());
            Thread.Sleep(100);
            Pump(() => true);

            // The player taps an enemy, then picks a skill for its combatant.
            fight.MainTargetId = 4;
            Assert.Equal(4, server.Read<ChangeMainTargetRequest>(MsgIdEnum.MSG_CHANGE_MAIN_TARGET).position);
            fight.RequestUseSkill(1, 1001);
            UseSkillRequest skill = server.Read<UseSkillRequest>(MsgIdEnum.MSG_USE_SKILL);
            Assert.Equal(new[] { 1, 1001, 4 }, new[] { skill.position_id, skill.skill_id, skill.main_target_position });
            server.Reply(MsgIdEnum.MSG_USE_SKILL, new UseSkillResponse { result = 2 });
            Pump(() => failed.Count > 0);
        }

        [Fact]
        public void TeamLoadsThenQuittingRefetchesAnEmptyTeam()
        {
            Peer server = Connect(QMessageService.GAME);
            QTeamData team = QTeamData.Instance;

            team.RequestGetMyTeam();
            server.Read<GetMyTeamRequest>(MsgIdEnum.MSG_GET_MY_TEAM);
            var mine = new TeamDto { leader_id = 8 };
            mine.row.Add(new TeamRowDto { cell1 = new TeamCellDto { player = new TeamPlayerDto { player_id = 8 } } });
            mine.row.Add(new TeamRowDto { cell1 = new TeamCellDto { player = new TeamPlayerDto { player_id = 7 } } });
            server.Reply(MsgIdEnum.MSG_GET_MY_TEAM, new GetMyTeamResponse { team = mine });
            Pump(() => team.IsInTeam());
            Assert.Equal(7, ((TeamPlayerDto)team.TeamMemberList[1]).player_id);
            Assert.False(team.IsTeamLeader());

            team.RequestQuitTeam();
            server.Read<QuitTeamRequest>(MsgIdEnum.MSG_QUIT_TEAM);
            server.Reply(MsgIdEnum.MSG_QUIT_TEAM, new QuitTeamResponse());
            // The answer to a quit asks for the team again; the server has none for the player now.
            server.Read<GetMyTeamRequest>(MsgIdEnum.MSG_GET_MY_TEAM);
            server.Reply(MsgIdEnum.MSG_GET_MY_TEAM, new GetMyTeamResponse());
            Pump(() => !team.IsInTeam());
            Assert.Empty(team.TeamMemberList);
        }

        [Fact]
        public void FormationLoadsThenAPetIsSetIntoASlot()
        {
            Peer server = Connect(QMessageService.GAME);
            LoadSkills(server);
            LoadPets(server, 21);
            QFormationData formation = QFormationData.Instance;
            var changed = Listen(2231);

            formation.RequestGetFormationList();
            server.Read<GetFormationRequest>(MsgIdEnum.MSG_GET_FORMATION);
            server.Reply(MsgIdEnum.MSG_GET_FORMATION, new GetFormationResponse { player_formation_slot = 1 });
            Pump(() => changed.Count > 0);
            Assert.Equal(1, formation.playerFormationSlot);
            Assert.Empty(formation.formationPetInfo);

            formation.ChangeFormationListRequest(MoveType.SET, 2, 0, 21);
            ChangeFormationRequest set = server.Read<ChangeFormationRequest>(MsgIdEnum.MSG_CHANGE_FORMATION);
            Assert.Equal(MoveType.SET, set.move_type);
            Assert.Equal(new[] { 2, 21 }, new[] { set.formation_slot_1, set.pet_id });
            server.Reply(MsgIdEnum.MSG_CHANGE_FORMATION,
                new ChangeFormationResponse { move_type = MoveType.SET, pet_id = 21, formation_slot_1 = 2 });
            Pump(() => formation.formationPetInfo.Count == 1);
            Assert.Equal(2, formation.formationPetInfo[0].formation_slot);
            Assert.False(formation.posPetArray[2]);
        }

        [Fact]
        public void ATeammatesAnswerToATeamActivityReachesTheActivityScreen()
        {
            Peer server = Connect(QMessageService.GAME);
            QActivityData activity = QActivityData.Instance;
            var replies = Listen(QEventType.ChallengeReplyPush);

            server.Reply(MsgIdEnum.PUSH_RESPONSE_CHALLENGE_ACTIVITY,
                new ResponseChallengeActivityPush { player_id = 8, response = ResponseChallengeActivityType.REJECT });
            Pump(() => replies.Count > 0);
            Assert.Equal(8, ((ResponseChallengeActivityPush)replies[0]).player_id);
        }

        [Fact]
        public void EnhancingAnEquipmentRaisesItsSlotsLevel()
        {
            // The equipment slots as GetPlayerInfo leaves them: sorted by type from 1.
            QYPlayerInfoData.Instance.EquipmentSlotInfoList = new List<EquipmentSlotInfoDto>
            {
                new EquipmentSlotInfoDto { equipment_type = 1 }, new EquipmentSlotInfoDto { equipment_type = 2, enhance_level = 4 },
            };
            Peer server = Connect(QMessageService.GAME);
            var enhanced = Listen(QEventType.EVENT_UI_EQUIPMENT_ENHANCE_SUCCESS);

            QEquipmentData.Instance.RequestEnhanceEquipment(301);
            Assert.Equal(301, server.Read<EnhanceEquipmentRequest>(MsgIdEnum.MSG_ENHANCE_EQUIPMENT).equipment_id);
            server.Reply(MsgIdEnum.MSG_ENHANCE_EQUIPMENT,
                new EnhanceEquipmentResponse { equipment_type = 2, enhanced_level = 5, enhanced_progress = 40 });
            Pump(() => enhanced.Count > 0);
            var shown = (Dictionary<string, int>)enhanced[0];
            Assert.Equal(new[] { 5, 40 }, new[] { shown["enhanced_level"], shown["enhanced_progress"] });
            Assert.Equal(5, QYPlayerInfoData.Instance.EquipmentSlotInfoList[1].enhance_level);
            Assert.Equal(5, QYPlayerInfoData.Instance.GetEquipmentTotalEnhanceLevel());
        }

        [Fact]
        public void LearningAnActiveSkillEquipsItInItsTalentSet()
        {
            // Skill 1000 at levels 1 and 2 (10001, 10002) of the player's profession, first talent set, active (type 1).
            SetRows(typeof(SkillLvUpCfg), "[{\"Id\":10001,\"Profession\":0,\"Talent\":1,\"Type\":1,\"NextSkillId\":10002},"
                + "{\"Id\":10002,\"Profession\":0,\"Talent\":1,\"Type\":1}]");
            Peer server = Connect(QMessageService.GAME);
            LoadSkills(server);
            QSkillData skills = QSkillData.Instance;
            var learnt = Listen(QEventType.UPGRADE_SKILL_SUCCEEDBTN);

            // Not learnt yet: the request names it as the next level of nothing.
            skills.RequestSkillLevelUp(skills.GetSkillStruct(10001));
            LevelUpSkillRequest learn = server.Read<LevelUpSkillRequest>(MsgIdEnum.MSG_LEVEL_UP_SKILL);
            Assert.Equal(new[] { 0, 10001 }, new[] { learn.current_cfg_id, learn.next_cfg_id });
            server.Reply(MsgIdEnum.MSG_LEVEL_UP_SKILL, new LevelUpSkillResponse());
            Pump(() => learnt.Count > 0);
            Assert.True(skills.GetSkillStruct(10001).isActive);

            // A newly learnt active skill goes into the equipped skills of its set.
            ActiveSkillChangeRequest equip = server.Read<ActiveSkillChangeRequest>(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE);
            Assert.Equal(new[] { 10001 }, equip.talent_type_1_ids);
            server.Reply(MsgIdEnum.MSG_ACTIVE_SKILL_CHANGE, new ActiveSkillChangeResponse());
            Pump(() => skills.GetFrontSkillList(0).Count == 1);
            Assert.Equal(10001, skills.GetFrontSkillList(0)[0]);
        }
    }
}
