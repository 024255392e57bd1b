// Stand-in for the game's servers: the replies. Message classes are the project's own (src/ProtoBuf); a request
// XxxRequest travels under MsgIdEnum.MSG_XXX and its XxxResponse comes back under the same id.
// Each job group answers its requests in a file of its own (stubs/Server/<Group>.cs, a part of this class): a
// method marked [Answers(MsgIdEnum.MSG_X)] taking (Session, XRequest) answers that id.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;

namespace StandInServer
{
    /// <summary>Marks a handler method (Session, XxxRequest) as the answer to a request id.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class AnswersAttribute : Attribute
    {
        public readonly MsgIdEnum Id;
        public AnswersAttribute(MsgIdEnum id) { Id = id; }
    }

    public partial class Handlers
    {
        private readonly State state;
        private readonly Dictionary<int, MethodInfo> routes = new Dictionary<int, MethodInfo>();
        /// <summary>Every open connection (login, game and chat), for the pushes that go to other roles.</summary>
        private readonly List<Session> sessions = new List<Session>();

        public Handlers(State state)
        {
            this.state = state;
            foreach (var m in typeof(Handlers).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                foreach (var a in m.GetCustomAttributes<AnswersAttribute>())
                {
                    if (routes.ContainsKey((int)a.Id))
                        throw new InvalidOperationException(a.Id + " is answered by both " + routes[(int)a.Id].Name + " and " + m.Name);
                    routes[(int)a.Id] = m;
                }
        }

        public void Opened(Session s) { lock (sessions) sessions.Add(s); }

        public void Closed(Session s)
        {
            lock (sessions) sessions.Remove(s);
            LeftLine(s);
            LeftScene(s);
        }

        /// <summary>The open connections of one kind ("game", "chat") whose role is logged in.</summary>
        private List<Session> Online(string kind)
        {
            lock (sessions) return sessions.Where(x => x.Kind == kind && x.Role != null).ToList();
        }

        /// <summary>The open connection of one kind that a role is logged in on, or null.</summary>
        private Session OnlineRole(string kind, int roleId) { return Online(kind).FirstOrDefault(x => x.Role.Id == roleId); }

        public void Handle(Session s, int id, byte[] body)
        {
            string idName = Enum.GetName(typeof(MsgIdEnum), id);
            MethodInfo route;
            routes.TryGetValue(id, out route);
            Type reqType = route != null ? route.GetParameters()[1].ParameterType : Msg.RequestType(idName);
            if (reqType == null) { Console.WriteLine("[{0}] no request class for id {1} ({2})", s.Kind, id, idName); return; }
            object req = Serializer.NonGeneric.Deserialize(reqType, new MemoryStream(body));
            Console.WriteLine("[{0}] {1} {2}", s.Kind, id, reqType.Name);
            try
            {
                if (route != null) route.Invoke(this, new[] { s, req });
                else Default(s, id, idName);
            }
            catch (Exception e)
            {
                Exception why = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("[{0}] {1} {2}: no reply: {3}", s.Kind, id, reqType.Name, why.Message);
            }
        }

        /// <summary>Sends a reply or a push; its unset required members are filled so that it serializes.</summary>
        private void Reply(Session s, MsgIdEnum id, IExtensible msg) { s.Send((int)id, (IExtensible)Msg.Fill(msg)); }

        // A request with no state behind it gets its reply class with the default (OK) result.
        private void Default(Session s, int id, string idName)
        {
            Type resType = Msg.ResponseType(idName);
            if (resType != null) s.Send(id, (IExtensible)Msg.Empty(resType, 0, true));
            else Console.WriteLine("[{0}] {1} {2}: no reply class", s.Kind, id, idName);
        }

        [Answers(MsgIdEnum.MSG_LOGIN_LS)]
        private void LoginLs(Session s, LoginLsRequest req)
        {
            string name = req.win_login_info == null ? null : req.win_login_info.account_name;
            if (string.IsNullOrEmpty(name))
            {
                Reply(s, MsgIdEnum.PUSH_LOGIN_LS_RESULT, new LoginLsResultPush { result = LoginLsResultPush.Result.ERROR_ACCOUNT_OR_PWD });
                return;
            }
            var a = state.Login(name);
            if (WaitsInLine(s, a)) return;
            Reply(s, MsgIdEnum.PUSH_LOGIN_LS_RESULT, new LoginLsResultPush { result = LoginLsResultPush.Result.OK, account_id = a.Id, identifying_code = a.Code.ToString() });
        }

        [Answers(MsgIdEnum.MSG_LOGIN_GS)]
        private void LoginGs(Session s, LoginGsRequest req)
        {
            int code;
            int.TryParse(req.identifying_code, out code);
            s.Account = state.ByCode(req.account_id, code);
            Reply(s, MsgIdEnum.MSG_LOGIN_GS, new LoginGsResponse { result = s.Account != null ? LoginGsResponse.Result.OK : LoginGsResponse.Result.ERROR_CODE });
        }

        [Answers(MsgIdEnum.MSG_GET_PLAYER_LIST)]
        private void GetPlayerList(Session s, GetPlayerListRequest req)
        {
            var res = new GetPlayerListResponse { version_num = 1 };
            if (s.Account != null)
            {
                state.DropDeleted(s.Account);
                res.player.AddRange(s.Account.Roles.Select(PlayerInfo));
            }
            Reply(s, MsgIdEnum.MSG_GET_PLAYER_LIST, res);
        }

        [Answers(MsgIdEnum.MSG_GET_RANDOM_NAME)]
        private void GetRandomName(Session s, GetRandomNameRequest req)
        {
            Reply(s, MsgIdEnum.MSG_GET_RANDOM_NAME, new GetRandomNameResponse { name = state.RandomName() });
        }

        // A taken name gets no role; the reply's result has no member for it, so none is sent.
        [Answers(MsgIdEnum.MSG_CREATE_PLAYER)]
        private void CreatePlayer(Session s, CreatePlayerRequest req)
        {
            var role = s.Account == null ? null : state.CreateRole(s.Account, req.player_name, req.profession_id);
            if (role == null) { Console.WriteLine("[{0}] name {1} taken: no role", s.Kind, req.player_name); return; }
            Reply(s, MsgIdEnum.MSG_CREATE_PLAYER, new CreatePlayerResponse { result = CreatePlayerResponse.Result.OK, player_id = role.Id });
        }

        [Answers(MsgIdEnum.MSG_ENTER_GAME)]
        private void EnterGame(Session s, EnterGameRequest req)
        {
            s.Role = s.Account?.Roles.FirstOrDefault(r => r.Id == req.player_id);
            Reply(s, MsgIdEnum.MSG_ENTER_GAME, new EnterGameResponse { result = s.Role != null ? EnterGameResponse.Result.OK : EnterGameResponse.Result.SERVER_NOT_OPEN });
        }

        [Answers(MsgIdEnum.MSG_GET_PLAYER_INFO)]
        private void GetPlayerInfo(Session s, GetPlayerInfoRequest req)
        {
            Reply(s, MsgIdEnum.MSG_GET_PLAYER_INFO, new GetPlayerInfoResponse { player = PlayerDto(s.Role) });
        }

        [Answers(MsgIdEnum.MSG_ENTER_SCENE)]
        private void EnterScene(Session s, EnterSceneRequest req)
        {
            int from = s.Role?.SceneId ?? 0;
            if (s.Role != null) s.Role.SceneId = req.scene_id;
            if (s.Role != null && req.position != null) { s.Role.X = req.position.x; s.Role.Y = req.position.y; s.Role.Z = req.position.z; }
            EnterSceneResponse res = SceneMonsters(req.scene_id);
            if (s.Role != null) Meet(s, from, res);
            Reply(s, MsgIdEnum.MSG_ENTER_SCENE, res);
        }

        // The chat server knows the role by the id the client logs in with.
        [Answers(MsgIdEnum.MSG_LOGIN_CHAT_SERVER)]
        private void LoginChatServer(Session s, LoginChatServerRequest req)
        {
            s.Role = state.RoleById(req.player_id);
            Reply(s, MsgIdEnum.MSG_LOGIN_CHAT_SERVER, new LoginChatServerResponse { result = LoginChatServerResponse.Result.OK });
        }

        [Answers(MsgIdEnum.MSG_GET_SERVER_TIME)]
        private void GetServerTime(Session s, GetServerTimeRequest req)
        {
            Reply(s, MsgIdEnum.MSG_GET_SERVER_TIME, new GetServerTimeResponse
            {
                now_time = (int)(DateTimeOffset.UtcNow + state.Shift).ToUnixTimeSeconds(),
                time_zone = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalSeconds
            });
        }

        private PlayerInfo PlayerInfo(State.Role r)
        {
            return new PlayerInfo { id = r.Id, name = r.Name, level = r.Level, profession = r.Profession, delete_time_left = r.DeleteTimeLeft() };
        }

        private PlayerDto PlayerDto(State.Role r)
        {
            if (r == null) return null;
            var player = (PlayerDto)Msg.Empty(typeof(PlayerDto), 0, true);
            player.public_info.id = r.Id;
            player.public_info.name = r.Name;
            player.public_info.level = r.Level;
            player.public_info.profession = r.Profession;
            player.scene_id = r.SceneId;
            player.talent = r.Talent;
            player.equip_mount_id = r.MountId;
            player.public_info.mount_cfg_id = r.MountCfgId;
            player.gold = r.Gold;
            player.blue_diamond = r.BlueDiamond;
            player.red_diamond = r.RedDiamond;
            TotemPlayer(r, player);
            RolesPlayer(r, player);
            HuntPlayer(r, player);
            player.daily_buy_gold_count = r.GoldTouchesToday;
            player.claimedLevelingActivityReward.AddRange(r.LevelRewardsTaken);
            player.fashion_clothes_id = r.FashionClothes;
            player.fashion_weapon_id = r.FashionWeapon;
            if (r.Guild != null)
            {
                player.public_info.guild_id = r.Guild.Id;
                player.public_info.guild_statue = (int)GuildStatus.GUILD_STATUS_FINISHED;
                player.public_info.guild_name = r.Guild.Name;
                player.public_info.guild_position = r.GuildPosition;
            }
            EquipPlayer(r, player);
            return player;
        }
    }

    /// <summary>Fills the project's message classes so that replies serialize; finds a reply class by its id's
    /// name for the default reply.</summary>
    public static class Msg
    {
        private static readonly Assembly Game = typeof(MsgIdEnum).Assembly;

        private static string Camel(string snake)
        {
            return string.Concat(snake.Split('_').Where(p => p.Length > 0).Select(p => p.Substring(0, 1) + p.Substring(1).ToLowerInvariant()));
        }

        private static Type ByIdName(string idName, string prefix, string suffix)
        {
            if (idName == null || !idName.StartsWith(prefix)) return null;
            string stem = Camel(idName.Substring(prefix.Length));
            return Game.GetTypes().FirstOrDefault(t => t.Namespace == "ProtoBuf" && string.Equals(t.Name, stem + suffix, StringComparison.OrdinalIgnoreCase));
        }

        public static Type RequestType(string idName) { return ByIdName(idName, "MSG_", "Request"); }
        public static Type ResponseType(string idName) { return ByIdName(idName, "MSG_", "Response"); }

        /// <summary>Optional parts whose absence is the empty state (no team, no guild, ...).</summary>
        private static readonly HashSet<string> Absent = new HashSet<string> { "GetMyTeamResponse.team" };

        /// <summary>An empty message of type t, filled as Fill does.</summary>
        public static object Empty(Type t, int depth = 0, bool all = false)
        {
            return Fill(Activator.CreateInstance(t), depth, all);
        }

        /// <summary>Fills what a message leaves unset: enum fields hold a defined member (OK where there is one),
        /// required strings are empty and required nested messages are filled too, so that it serializes; with
        /// all, unset optional nested messages become empty messages as well (a record with nothing in it).</summary>
        public static object Fill(object o, int depth = 0, bool all = false)
        {
            Type t = o.GetType();
            foreach (var p in t.GetProperties())
            {
                var member = p.GetCustomAttribute<ProtoMemberAttribute>();
                if (member == null || !p.CanWrite) continue;
                Type pt = p.PropertyType;
                object v = p.GetValue(o);
                if (pt.IsEnum && !Enum.IsDefined(pt, v))
                {
                    string[] names = Enum.GetNames(pt);
                    p.SetValue(o, Enum.Parse(pt, names.Contains("OK") ? "OK" : names[0]));
                }
                else if (v is IExtensible nested && depth < 4) Fill(nested, depth + 1, all);
                else if (v is IList list && depth < 4) { foreach (object item in list) if (item is IExtensible e) Fill(e, depth + 1, all); }
                else if (v != null || (!member.IsRequired && (!all || Absent.Contains(t.Name + "." + p.Name)))) continue;
                else if (pt == typeof(string)) { if (member.IsRequired) p.SetValue(o, ""); }
                else if (typeof(IExtensible).IsAssignableFrom(pt) && depth < 4) p.SetValue(o, Empty(pt, depth + 1, all));
            }
            return o;
        }
    }
}
