// Stand-in for the game's servers: the in-memory state the replies are built from. Each job group keeps its own
// part of it (a role's bag, pets, mail, ...) in its own file, stubs/Server/<Group>.cs, as parts of these classes.
using System.Collections.Generic;
using System.Linq;

namespace StandInServer
{
    public partial class State
    {
        public partial class Role
        {
            public int Id;
            public string Name;
            public int Profession;
            public int Level = 1;
            public int SceneId = 1;
            public int Talent = 1;
        }

        public class Account
        {
            public int Id;
            public string Name;
            public int Code;
            public readonly List<Role> Roles = new List<Role>();
        }

        public string ServerName = "Local";
        public string Notice = "Welcome.";
        public readonly System.DateTime OpenTime = System.DateTime.Now.AddDays(-1);
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        private int nextAccount = 1000, nextRole = 10000, nextCode = 7301;
        private readonly string[] names = { "Arin", "Belka", "Corvo", "Dalia", "Emric", "Fenna" };
        private int nameTurn;

        public Account Login(string name)
        {
            lock (this)
            {
                Account a;
                if (!Accounts.TryGetValue(name, out a))
                {
                    a = new Account { Id = ++nextAccount, Name = name };
                    Accounts[name] = a;
                }
                a.Code = nextCode += 97;
                return a;
            }
        }

        public Account ByCode(int accountId, int code)
        {
            lock (this)
            {
                foreach (var a in Accounts.Values)
                    if (a.Id == accountId && a.Code == code) return a;
                return null;
            }
        }

        public Role CreateRole(Account a, string name, int profession)
        {
            lock (this)
            {
                foreach (var acc in Accounts.Values)
                    foreach (var r in acc.Roles)
                        if (r.Name == name) return null;
                var role = new Role { Id = ++nextRole, Name = name, Profession = profession };
                a.Roles.Add(role);
                return role;
            }
        }

        public Role RoleById(int id)
        {
            lock (this) return Accounts.Values.SelectMany(a => a.Roles).FirstOrDefault(r => r.Id == id);
        }

        public string RandomName()
        {
            lock (this) return names[nameTurn++ % names.Length] + (nextRole % 100);
        }
    }
}
