// Stand-in for the game's servers: the replies. Message classes are the project's own (src/ProtoBuf); a request
// XxxRequest travels under MsgIdEnum.MSG_XXX and its XxxResponse comes back under the same id.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;

namespace StandInServer
{
    public class Handlers
    {
        private readonly State state;
        private readonly List<Session> chat = new List<Session>();

        public Handlers(State state) { this.state = state; }

        public void Closed(Session s) { lock (chat) chat.Remove(s); }

        public void Handle(Session s, int id, byte[] body)
        {
            string idName = Enum.GetName(typeof(MsgIdEnum), id);
            Type reqType = Msg.RequestType(idName);
            if (reqType == null) { Console.WriteLine("[{0}] no request class for id {1} ({2})", s.Kind, id, idName); return; }
            object req = Serializer.NonGeneric.Deserialize(reqType, new MemoryStream(body));
            Console.WriteLine("[{0}] {1} {2}", s.Kind, id, reqType.Name);
            try { Answer(s, id, idName, req); }
            catch (Exception e) { Console.WriteLine("[{0}] {1} {2}: no reply: {3}", s.Kind, id, reqType.Name, e.Message); }
        }

        private void Answer(Session s, int id, string idName, object req)
        {
            switch (idName)
            {
                case "MSG_LOGIN_LS": LoginLs(s, req); break;
                case "MSG_LOGIN_GS": LoginGs(s, id, req); break;
                case "MSG_GET_PLAYER_LIST": Reply(s, id, Msg.New("GetPlayerListResponse", "version_num", 1, "player", s.Account?.Roles.Select(PlayerInfo).ToList())); break;
                case "MSG_GET_RANDOM_NAME": Reply(s, id, Msg.New("GetRandomNameResponse", "name", state.RandomName())); break;
                case "MSG_CREATE_PLAYER": CreatePlayer(s, id, req); break;
                case "MSG_ENTER_GAME": EnterGame(s, id, req); break;
                case "MSG_GET_PLAYER_INFO": Reply(s, id, Msg.New("GetPlayerInfoResponse", "player", PlayerDto(s.Role))); break;
                case "MSG_ENTER_SCENE": if (s.Role != null) s.Role.SceneId = Convert.ToInt32(Msg.Get(req, "scene_id")); Default(s, id, idName); break;
                case "MSG_LOGIN_CHAT_SERVER": lock (chat) chat.Add(s); Reply(s, id, Msg.New("LoginChatServerResponse", "result", "OK")); break;
                case "MSG_GET_SERVER_TIME": Reply(s, id, Msg.New("GetServerTimeResponse", "now_time", DateTimeOffset.UtcNow.ToUnixTimeSeconds(), "time_zone", (int)TimeZoneInfo.Local.BaseUtcOffset.TotalSeconds)); break;
                default: Default(s, id, idName); break;
            }
        }

        private void Reply(Session s, int id, object msg) { s.Send(id, (IExtensible)msg); }

        // A request with no state behind it gets its reply class with the default (OK) result.
        private void Default(Session s, int id, string idName)
        {
            Type resType = Msg.ResponseType(idName);
            if (resType != null) Reply(s, id, Msg.Empty(resType, 0, true));
            else Console.WriteLine("[{0}] {1} {2}: no reply class", s.Kind, id, idName);
        }

        private void LoginLs(Session s, object req)
        {
            object win = Msg.Get(req, "win_login_info");
            string name = win == null ? null : (string)Msg.Get(win, "account_name");
            if (string.IsNullOrEmpty(name))
            {
                Reply(s, (int)MsgIdEnum.PUSH_LOGIN_LS_RESULT, Msg.New("LoginLsResultPush", "result", "ERROR_ACCOUNT_OR_PWD"));
                return;
            }
            var a = state.Login(name);
            Reply(s, (int)MsgIdEnum.PUSH_LOGIN_LS_RESULT, Msg.New("LoginLsResultPush", "result", "OK", "account_id", a.Id, "identifying_code", a.Code));
        }

        private void LoginGs(Session s, int id, object req)
        {
            s.Account = state.ByCode(Convert.ToInt32(Msg.Get(req, "account_id")), Convert.ToInt32(Msg.Get(req, "identifying_code")));
            Reply(s, id, Msg.New("LoginGsResponse", "result", s.Account != null ? "OK" : "ERROR_CODE"));
        }

        private void CreatePlayer(Session s, int id, object req)
        {
            var role = s.Account == null ? null : state.CreateRole(s.Account, (string)Msg.Get(req, "player_name"), Convert.ToInt32(Msg.Get(req, "profession_id")));
            if (role == null) { Reply(s, id, Msg.New("CreatePlayerResponse", "result", Msg.EnumNames("CreatePlayerResponse", "result").First(n => n != "OK"))); return; }
            Reply(s, id, Msg.New("CreatePlayerResponse", "result", "OK", "player_id", role.Id));
        }

        private void EnterGame(Session s, int id, object req)
        {
            int pid = Convert.ToInt32(Msg.Get(req, "player_id"));
            s.Role = s.Account?.Roles.FirstOrDefault(r => r.Id == pid);
            Reply(s, id, Msg.New("EnterGameResponse", "result", s.Role != null ? "OK" : Msg.EnumNames("EnterGameResponse", "result").First(n => n != "OK")));
        }

        private object PlayerInfo(State.Role r)
        {
            return Msg.New("PlayerInfo", "id", r.Id, "name", r.Name, "level", r.Level, "profession", r.Profession);
        }

        private object PlayerDto(State.Role r)
        {
            if (r == null) return null;
            var pub = Msg.Empty(Msg.Find("PublicPlayerInfo"), 0, true);
            Msg.Set(pub, "id", r.Id);
            Msg.Set(pub, "name", r.Name);
            Msg.Set(pub, "level", r.Level);
            Msg.Set(pub, "profession", r.Profession);
            object player = Msg.Empty(Msg.FieldType("GetPlayerInfoResponse", "player"), 0, true);
            Msg.Set(player, "public_info", pub);
            Msg.Set(player, "scene_id", r.SceneId);
            Msg.Set(player, "talent", r.Talent);
            return player;
        }
    }

    /// <summary>Builds and reads the project's message classes by name, so replies follow the classes' own field types.</summary>
    public static class Msg
    {
        private static readonly Assembly Game = typeof(MsgIdEnum).Assembly;

        public static Type Find(string name) { return Game.GetType("ProtoBuf." + name); }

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

        private static PropertyInfo Prop(Type t, string field)
        {
            var p = t.GetProperty(field);
            if (p == null) throw new MissingMemberException(t.Name, field);
            return p;
        }

        public static Type FieldType(string typeName, string field) { return Prop(Find(typeName), field).PropertyType; }

        public static IEnumerable<string> EnumNames(string typeName, string field) { return Enum.GetNames(FieldType(typeName, field)); }

        public static void Set(object o, string field, object v) { Prop(o.GetType(), field).SetValue(o, v); }

        public static object Get(object o, string field) { return Prop(o.GetType(), field).GetValue(o); }

        /// <summary>Optional parts whose absence is the empty state (no team, no guild, ...).</summary>
        private static readonly HashSet<string> Absent = new HashSet<string> { "GetMyTeamResponse.team" };

        /// <summary>An empty message of type t: enum fields hold a defined member (OK where there is one), required
        /// strings are empty and required nested messages are empty messages too, so the reply serializes; with all,
        /// optional nested messages are empty messages as well (a record with nothing in it).</summary>
        public static object Empty(Type t, int depth = 0, bool all = false)
        {
            object o = Activator.CreateInstance(t);
            foreach (var p in t.GetProperties())
            {
                var member = p.GetCustomAttribute<ProtoMemberAttribute>();
                if (member == null || !p.CanWrite) continue;
                Type pt = p.PropertyType;
                if (pt.IsEnum && !Enum.IsDefined(pt, p.GetValue(o)))
                {
                    string[] names = Enum.GetNames(pt);
                    p.SetValue(o, Enum.Parse(pt, names.Contains("OK") ? "OK" : names[0]));
                }
                else if (p.GetValue(o) != null || (!member.IsRequired && (!all || Absent.Contains(t.Name + "." + p.Name)))) continue;
                else if (pt == typeof(string)) { if (member.IsRequired) p.SetValue(o, ""); }
                else if (typeof(IExtensible).IsAssignableFrom(pt) && depth < 4) p.SetValue(o, Empty(pt, depth + 1, all));
            }
            return o;
        }

        /// <summary>New("X", "field", value, ...): an enum field takes its member's name, a list field a sequence.</summary>
        public static object New(string typeName, params object[] fieldsAndValues)
        {
            Type t = Find(typeName) ?? throw new TypeLoadException(typeName);
            object o = Empty(t);
            for (int i = 0; i + 1 < fieldsAndValues.Length; i += 2)
            {
                var p = Prop(t, (string)fieldsAndValues[i]);
                object v = fieldsAndValues[i + 1];
                if (v == null) continue;
                Type pt = p.PropertyType;
                if (pt.IsGenericType && pt.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)p.GetValue(o);
                    if (list == null) { list = (IList)Activator.CreateInstance(pt); p.SetValue(o, list); }
                    foreach (var item in (IEnumerable)v) list.Add(item);
                }
                else if (pt.IsEnum) p.SetValue(o, Enum.Parse(pt, v.ToString()));
                else if (pt.IsPrimitive || pt == typeof(string)) p.SetValue(o, Convert.ChangeType(v, pt));
                else p.SetValue(o, v);
            }
            return o;
        }
    }
}
