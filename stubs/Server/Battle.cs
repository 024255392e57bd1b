// Stand-in for the game's servers: turn-based fights, the PVE chapters and the world boss. Not a game server: a fight
// is two sides of combatants (the role with its formation's pets, monsters, or whatever another caller puts in:
// StartFight takes any two sides), the server plays every side but the role's, and one plain rule computes each hit:
// the attacker's attack times the skill's power (percent), less the target's defence, at least 1. The role acts when
// it picks a skill or a combat item (or at once while auto is on), then its pets and each living opponent, one round
// each; the fight ends when the role or the whole other side has no HP left, and the result pays the reward into the
// role. Chapters keep each level's stars and challenges left; the world boss keeps one HP that every role's fights
// take from.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        /// <summary>A skill as the server rules it: power (percent of attack), cool-down (seconds), energy it costs
        /// (negative: it gives energy) and how many opponents it hits (the main target first).</summary>
        public sealed class Skill
        {
            public int Power, Cd, Cost, Targets = 1;
        }

        /// <summary>The skills by id (skill * 10 + level), from the client's Skill rows (cool-down, energy, targets)
        /// and the power of each skill here, 10 more a level: the professions' fight skills x01 and x02, the
        /// learned skills 1001-1004, the plain hit 900 of monsters and pets, the fire bomb's blast 910.</summary>
        public static readonly Dictionary<int, Skill> Skills = new Dictionary<int, Skill>();

        private static readonly Dictionary<int, int> Powers = new Dictionary<int, int>
        {
            { 101, 150 }, { 102, 120 }, { 201, 150 }, { 202, 120 }, { 301, 150 }, { 302, 120 }, { 401, 150 }, { 402, 120 },
            { 1001, 130 }, { 1002, 160 }, { 1003, 110 }, { 1004, 140 }, { 900, 100 }, { 910, 200 },
        };

        /// <summary>Combat items (the client's CombatItem rows match) by the skill that using one casts.</summary>
        public static readonly Dictionary<int, int> CombatItems = new Dictionary<int, int> { { 110001, 9101 } };

        /// <summary>A monster: hit points, attack, defence, speed (the client's MonsterDesc rows match).</summary>
        public static readonly Dictionary<int, int[]> Monsters = new Dictionary<int, int[]>
        {
            { 3001, new[] { 120, 45, 5, 90 } },
            { 3002, new[] { 420, 55, 8, 95 } },
            { 3003, new[] { 600, 70, 12, 100 } },
            { 3100, new[] { 500, 175, 10, 80 } },    // the world boss
            { 3101, new[] { 120, 40, 5, 80 } },      // the forest guardian (Totem.cs)
        };

        /// <summary>A chapter level: its combat row, monsters, physical power it costs, challenges a day, exp and
        /// gold it pays (the client's ChapterLevel and CombatDesc rows match).</summary>
        public sealed class Level
        {
            public int Combat, Cost, Daily, Exp, Gold;
            public int[] Monsters;
        }

        public static readonly Dictionary<int, Level> Levels = new Dictionary<int, Level>
        {
            { 10001, new Level { Combat = 1001, Monsters = new[] { 3001 }, Cost = 5, Daily = 2, Exp = 60, Gold = 100 } },
            { 10002, new Level { Combat = 1002, Monsters = new[] { 3001, 3001 }, Cost = 5, Daily = 2, Exp = 80, Gold = 150 } },
            { 10003, new Level { Combat = 1003, Monsters = new[] { 3002, 3003 }, Cost = 6, Daily = 2, Exp = 100, Gold = 200 } },
            { 20001, new Level { Combat = 1004, Monsters = new[] { 3003, 3003 }, Cost = 6, Daily = 2, Exp = 120, Gold = 250 } },
        };

        public const int PowerLimit = 100, BossCombat = 2001, BossLevel = 1, BossMonster = 3100;

        static State()
        {
            foreach (var row in ConfigRows.Table("Skill"))
            {
                int power;
                if (!Powers.TryGetValue(row.Key / 10, out power)) continue;
                Skills[row.Key] = new Skill
                {
                    Power = power + 10 * (ConfigRows.Int(row.Value, "Level") - 1), Cd = ConfigRows.Int(row.Value, "Cd"),
                    Cost = ConfigRows.Int(row.Value, "EnegyCost"), Targets = Math.Max(1, ConfigRows.Int(row.Value, "TargetNum")),
                };
            }
        }

        public sealed class Combatant
        {
            public int Type, ConfigId, Position, PlayerId, Hp, MaxHp, Attack, Defense, Speed, Energy, MaxEnergy = 100;
            public string Name = "";
            public int[] SkillIds;
            public readonly Dictionary<int, DateTime> ReadyAt = new Dictionary<int, DateTime>();

            public bool Alive { get { return Hp > 0; } }

            public CombaterDto Dto()
            {
                return new CombaterDto
                {
                    type = Type, config_id = ConfigId, profession_id = Type == 1 ? ConfigId : 0, player_id = PlayerId, position_id = Position,
                    hp = Hp, max_hp = MaxHp, speed = Speed, energy = Energy, max_energy = MaxEnergy, name = Name,
                };
            }

            /// <summary>The role with its combat properties (Equip.cs: level, gear, gems) and the skills the client
            /// shows in the fight: the profession's fight skills (SkillLvUp type 0, which the client always puts in
            /// the battle slots) and the battle slots of the role's talent.</summary>
            public static Combatant OfRole(Role r, int position)
            {
                CombatPropertiesDto p = r.Properties();
                List<int> slots = r.Skills.talent_type == TalentType.TALENT2 ? r.Skills.front_active_skill_2 : r.Skills.front_active_skill_1;
                return new Combatant
                {
                    Type = 1, ConfigId = r.Profession, PlayerId = r.Id, Position = position, Name = r.Name,
                    Hp = p.hp, MaxHp = p.hp, Attack = p.attack, Defense = p.defense, Speed = p.speed, Energy = 50,
                    SkillIds = SkillLevels.Where(l => l.Value.Type == 0 && l.Value.Profession == r.Profession % 10).Select(l => l.Key)
                        .Union(slots).Where(Skills.ContainsKey).OrderBy(id => id / 10).ToArray(),
                };
            }

            /// <summary>A pet with its combat properties (Pets.cs), hitting with the plain hit.</summary>
            public static Combatant OfPet(PetDto pet, int position)
            {
                CombatPropertiesDto p = pet.combat_props;
                return new Combatant
                {
                    Type = 2, ConfigId = pet.cfg_id, Position = position, Name = pet.name, Hp = p.hp, MaxHp = p.hp, Attack = p.attack,
                    Defense = p.defense, Speed = p.speed, SkillIds = new[] { 9001 },
                };
            }

            public static Combatant OfMonster(int id, int position)
            {
                int[] m = Monsters[id];
                return new Combatant { Type = 3, ConfigId = id, Position = position, Hp = m[0], MaxHp = m[0], Attack = m[1], Defense = m[2], Speed = m[3], SkillIds = new[] { 9001 } };
            }
        }

        /// <summary>One fight: the role's side (host, positions 0-5) against the guest side (6-11).</summary>
        public sealed class Fight
        {
            public CombatType Type;
            public int Combat, LevelId, RoundId, Target = -1, Pending, Damage, Inspire, BossBefore;
            public bool Auto, InRound, Started, Over, Won;
            /// <summary>What another mode does when the fight ends (with whether the role won), and what it adds to
            /// the result.</summary>
            public Action<bool> Ended;
            public Action<GetCombatResultResponse> Result;
            /// <summary>What the result pays the role (Result may add to it).</summary>
            public readonly PlayerChangeDto Change = new PlayerChangeDto();
            public readonly List<Combatant> Host = new List<Combatant>(), Guest = new List<Combatant>();
            /// <summary>The roles watching it (Players.cs): its rounds and its end go to them too.</summary>
            public readonly List<Session> Watchers = new List<Session>();
            /// <summary>The opponents still to act after the role's round.</summary>
            public readonly Queue<Combatant> Turns = new Queue<Combatant>();

            public Combatant Me { get { return Host[0]; } }
            public IEnumerable<Combatant> All { get { return Host.Concat(Guest); } }

            public CombatDto Dto()
            {
                var dto = new CombatDto { host_team = new CombatTeamDto(), guest_team = new CombatTeamDto(), my_position = Me.Position };
                dto.host_team.combater.AddRange(Host.Select(c => c.Dto()));
                dto.guest_team.combater.AddRange(Guest.Select(c => c.Dto()));
                return dto;
            }
        }

        public partial class Role
        {
            public Fight Fight;
            /// <summary>Stars per chapter level (0: not cleared), challenges left and bought today, claimed boxes.</summary>
            public readonly Dictionary<int, int> Stars = new Dictionary<int, int>(), Left = new Dictionary<int, int>(), Bought = new Dictionary<int, int>();
            /// <summary>Claimed star boxes, as chapter * 100 + stars.</summary>
            public readonly List<int> Claimed = new List<int>();
            /// <summary>The day the role's physical power was last filled.</summary>
            public DateTime PowerDay;

            /// <summary>Physical power fills to its limit (the client's Vip row 1) once a day.</summary>
            public void FillPower()
            {
                if (PowerDay == DateTime.Today) return;
                PowerDay = DateTime.Today;
                PhysicalPower = Math.Max(PhysicalPower, PowerLimit);
            }

            public int ChallengesLeft(int levelId)
            {
                int left;
                return Left.TryGetValue(levelId, out left) ? left : Levels[levelId].Daily;
            }

            /// <summary>Exp into the role and the levels it makes, for every reward of exp: the next level takes its
            /// LevelXp row's PlayerXp, and the exp counts on within the new level (as the client's HUD shows it),
            /// up to the last row.</summary>
            public void GainExp(int exp, PlayerChangeDto change)
            {
                Exp += exp;
                for (JsonElement? next; (next = ConfigRows.Row("LevelXp", Level + 1)) != null && Exp >= ConfigRows.Int(next.Value, "PlayerXp");)
                {
                    Exp -= ConfigRows.Int(next.Value, "PlayerXp");
                    change.new_level = ++Level;
                }
                change.new_exp = Exp;
            }
        }

        /// <summary>A fight of the role against the given opponents (positions 6 on), or any other two sides.</summary>
        public static Fight StartFight(Role role, CombatType type, int combat, IEnumerable<Combatant> host, IEnumerable<Combatant> guest)
        {
            var f = new Fight { Type = type, Combat = combat };
            f.Host.AddRange(host);
            f.Guest.AddRange(guest);
            role.Fight = f;
            return f;
        }

        /// <summary>A role's side as its formation (Equip.cs, Pets.cs) places it: the role in its slot and the pets in
        /// theirs, positions from offset on (0 for the host side, 6 for the guest side); the role comes first.</summary>
        public static List<Combatant> Side(Role r, int offset = 0)
        {
            var side = new List<Combatant> { Combatant.OfRole(r, offset + r.FormationSlot) };
            side.AddRange(r.Pets.Where(p => p.formation_slot >= 0 && p.formation_slot < 6).Select(p => Combatant.OfPet(p, offset + p.formation_slot)));
            return side;
        }

        public static IEnumerable<Combatant> Opponents(IEnumerable<int> monsters)
        {
            return monsters.Select((id, i) => Combatant.OfMonster(id, 6 + i)).ToList();
        }

        // The world boss: one HP for every role, each role's damage and inspire (percent of attack), the last
        // boss's ranking.
        public int BossHp = Monsters[BossMonster][0];
        public readonly Dictionary<int, int> BossDamage = new Dictionary<int, int>();
        public readonly Dictionary<int, int> Inspired = new Dictionary<int, int>();
        public string BossKiller = "";
        public readonly List<WorldBossRankDto> LastRanks = new List<WorldBossRankDto>();
        /// <summary>The boss's day: it is out all that day (from 00:00, the client's Misc 160001 row says so) until it
        /// is killed, then comes back the next day; a boss left alive goes at midnight and a new one comes.</summary>
        public DateTime BossDay = DateTime.Today;

        public bool BossOpen
        {
            get
            {
                if (BossDay < Clock.Date)
                {
                    BossDay = Clock.Date;
                    BossHp = Monsters[BossMonster][0];
                    BossDamage.Clear();
                    Inspired.Clear();
                }
                return BossDay == Clock.Date;
            }
        }

        /// <summary>Seconds to the next opening (0 while open) and to its end.</summary>
        public int BossOpensIn { get { return BossOpen ? 0 : (int)(BossDay - Clock).TotalSeconds; } }
        public int BossEndsIn { get { return BossOpen ? (int)(BossDay.AddDays(1) - Clock).TotalSeconds : 0; } }

        /// <summary>The boss's rewards by rank (the client's WorldBossReward rows match): gold, blue and red diamonds.</summary>
        public static int[] BossReward(int rank) { return rank == 1 ? new[] { 500, 50, 20 } : rank <= 3 ? new[] { 300, 30, 10 } : new[] { 100, 10, 5 }; }
    }

    public partial class Handlers
    {
        private static readonly Random dice = new Random();

        /// <summary>The plain rule: attack times the skill's power (percent), less defence, at least 1.</summary>
        public static int Hit(State.Combatant from, State.Skill skill, State.Combatant to)
        {
            return Math.Max(1, from.Attack * skill.Power / 100 - to.Defense);
        }

        // ---- chapters ----

        /// <summary>A chapter's levels (level ids are chapter * 10000 + level), its stars, its claimed boxes.</summary>
        private static ChapterDto Chapter(State.Role r, int chapter)
        {
            var c = new ChapterDto { cfg_id = chapter };
            c.claimed_star.AddRange(r.Claimed.Where(x => x / 100 == chapter).Select(x => x % 100));
            foreach (var id in State.Levels.Keys.Where(k => k / 10000 == chapter).OrderBy(k => k))
            {
                int stars;
                r.Stars.TryGetValue(id, out stars);
                int bought;
                r.Bought.TryGetValue(id, out bought);
                c.easy_level.Add(new LevelDto { cfg_id = id, easy_star = stars, challenge_count_left = r.ChallengesLeft(id), buy_count = bought });
                c.total_star += stars;
            }
            return c;
        }

        [Answers(MsgIdEnum.MSG_GET_CHAPTER_LIST)]
        private void GetChapterList(Session s, GetChapterListRequest req)
        {
            var res = new GetChapterListResponse();
            lock (state)
                for (int c = 1; c == 1 || Open(s.Role, c * 10000 + 1); c++) res.chapter.Add(Chapter(s.Role, c));
            Reply(s, MsgIdEnum.MSG_GET_CHAPTER_LIST, res);
        }

        [Answers(MsgIdEnum.MSG_GET_PHYSICAL_POWER_INFO)]
        private void GetPhysicalPowerInfo(Session s, GetPhysicalPowerInfoRequest req)
        {
            lock (state) s.Role.FillPower();
            Reply(s, MsgIdEnum.MSG_GET_PHYSICAL_POWER_INFO, new GetPhysicalPowerInfoResponse
            {
                physical_power = s.Role.PhysicalPower, last_update_time = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds()
            });
        }

        /// <summary>Whether a level is open: the one before it (the previous chapter's last, for a chapter's first)
        /// is cleared; the first level of the first chapter always is.</summary>
        private static bool Open(State.Role r, int levelId)
        {
            if (!State.Levels.ContainsKey(levelId)) return false;
            int before = State.Levels.Keys.Where(k => k < levelId).DefaultIfEmpty(0).Max(), stars;
            return before == 0 || (r.Stars.TryGetValue(before, out stars) && stars > 0);
        }

        [Answers(MsgIdEnum.MSG_CHALLENGE_COMBAT)]
        private void ChallengeCombat(Session s, ChallengeCombatRequest req)
        {
            var res = new ChallengeCombatResponse { combat_type = req.combat_type, fail_type = CombatChallengeFailType.CHALLENGE_OK, combat_stage_count = 1 };
            lock (state)
            {
                State.Role r = s.Role;
                State.Fight f = null;
                r.FillPower();
                if (req.combat_type == CombatType.COMBAT_CHAPTER_LEVEL)
                {
                    State.Level level;
                    if (!State.Levels.TryGetValue(req.chapter_level_cfg_id, out level) || !Open(r, req.chapter_level_cfg_id))
                        res.fail_type = CombatChallengeFailType.MAP_NOT_OPEN;
                    else if (r.ChallengesLeft(req.chapter_level_cfg_id) <= 0)
                        res.fail_type = CombatChallengeFailType.CHAPTER_NO_LEFT_TIMES;
                    else if (r.PhysicalPower < level.Cost)
                        res.fail_type = CombatChallengeFailType.PHYSICAL_POWER_NOT_ENOUGH;
                    else
                    {
                        f = State.StartFight(r, req.combat_type, level.Combat, State.Side(r), State.Opponents(level.Monsters));
                        f.LevelId = req.chapter_level_cfg_id;
                    }
                }
                else if (req.combat_type == CombatType.COMBAT_WORLD_BOSS)
                {
                    if (!state.BossOpen) res.fail_type = CombatChallengeFailType.ACTIVITY_NOT_OPEN;
                    else
                    {
                        var boss = State.Combatant.OfMonster(State.BossMonster, 6);
                        boss.Hp = state.BossHp;
                        f = State.StartFight(r, req.combat_type, State.BossCombat, State.Side(r), new[] { boss });
                        state.Inspired.TryGetValue(r.Id, out f.Inspire);
                        state.BossDamage.TryGetValue(r.Id, out f.BossBefore);
                        f.Me.Attack += f.Me.Attack * f.Inspire / 100;
                    }
                }
                else if (req.combat_type == CombatType.COMBAT_MAP_EXPLORATION) f = ExploreFight(s, res);
                else if (req.combat_type == CombatType.COMBAT_RARE_MONSTER) f = RareMonsterFight(s, req, res);
                else if (req.combat_type == CombatType.COMBAT_ACTIVITY) f = ActivityFight(r, req, res);
                else if (req.combat_type == CombatType.COMBAT_AION_BATTLE) f = TowerFight(r, req, res);
                else if (req.combat_type == CombatType.COMBAT_MAP_GUARDIAN) f = GuardianFight(s, req, res);
                else res.fail_type = CombatChallengeFailType.ACTIVITY_NOT_OPEN;
                if (f != null)
                {
                    res.combat = f.Dto();
                    res.combat_cfg_id = f.Combat;
                }
            }
            Reply(s, MsgIdEnum.MSG_CHALLENGE_COMBAT, res);
        }

        // ---- the fight ----

        [Answers(MsgIdEnum.MSG_START_COMBAT)]
        private void StartCombat(Session s, StartCombatRequest req)
        {
            State.Fight f;
            lock (state)
            {
                f = s.Role.Fight;
                if (f == null || f.Started) return;
                f.Started = true;
            }
            Reply(s, MsgIdEnum.MSG_START_COMBAT, new StartCombatResponse());
            Reply(s, MsgIdEnum.PUSH_START_RUN, new StartRunPush { ready_state = false, countdown_time = 300 });
            lock (state) if (f.Auto) RoleRound(s, f);
        }

        [Answers(MsgIdEnum.MSG_CHANGE_MAIN_TARGET)]
        private void ChangeMainTarget(Session s, ChangeMainTargetRequest req)
        {
            lock (state)
            {
                State.Fight f = s.Role.Fight;
                if (f != null && f.Guest.Any(c => c.Position == req.position && c.Alive)) f.Target = req.position;
            }
        }

        [Answers(MsgIdEnum.MSG_USE_SKILL)]
        private void UseSkill(Session s, UseSkillRequest req)
        {
            lock (state)
            {
                State.Fight f = s.Role.Fight;
                if (f == null || f.Over) return;
                State.Combatant me = f.Me;
                State.Skill skill;
                var res = new UseSkillResponse { skill_id = req.skill_id, left_energy = me.Energy };
                DateTime ready;
                if (!me.SkillIds.Contains(req.skill_id) || !State.Skills.TryGetValue(req.skill_id, out skill)) res.result = 1;
                else if (me.ReadyAt.TryGetValue(req.skill_id, out ready) && ready > DateTime.UtcNow)
                {
                    res.result = 2;
                    res.skill_cd = (int)Math.Ceiling((ready - DateTime.UtcNow).TotalSeconds);
                }
                else if (skill.Cost > me.Energy) res.result = 1;
                Reply(s, MsgIdEnum.MSG_USE_SKILL, res);
                if (res.result != 0) return;
                if (req.main_target_position >= 0 && f.Guest.Any(c => c.Position == req.main_target_position && c.Alive)) f.Target = req.main_target_position;
                f.Pending = req.skill_id;
                if (!f.InRound && f.Turns.Count == 0) RoleRound(s, f);
            }
        }

        [Answers(MsgIdEnum.MSG_ENABLE_AI)]
        private void EnableAi(Session s, EnableAiRequest req)
        {
            lock (state)
            {
                State.Fight f = s.Role.Fight;
                if (f == null) return;
                f.Auto = req.enabled;
                Reply(s, MsgIdEnum.MSG_ENABLE_AI, new EnableAiResponse());
                if (f.Auto && f.Started && !f.Over && !f.InRound && f.Turns.Count == 0) RoleRound(s, f);
            }
        }

        /// <summary>A combat item from the bag on a living opponent is the role's round: one is taken, and it casts
        /// its skill on that target; the item waits while a round is played (in cool-down, as the client shows it).</summary>
        [Answers(MsgIdEnum.MSG_USE_COMBAT_ITEM)]
        private void UseCombatItem(Session s, UseCombatItemRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                State.Fight f = r.Fight;
                int skillId;
                if (f == null || f.Over || !State.CombatItems.TryGetValue(req.item_cfg_id, out skillId)
                    || !f.Guest.Any(c => c.Position == req.main_target_position && c.Alive)) return;
                var res = new UseCombatItemResponse { item_cfg_id = req.item_cfg_id };
                var change = new PlayerChangeDto();
                if (f.InRound || f.Turns.Count > 0 || f.Pending != 0) { res.result = (int)UseCombatItemResponse.Result.IN_CD; res.item_cd = 1; }
                else if (!r.TakeItem(req.item_cfg_id, 1, change)) res.result = (int)UseCombatItemResponse.Result.NO_LEFT_COUNT;
                Reply(s, MsgIdEnum.MSG_USE_COMBAT_ITEM, res);
                if (res.result != 0) return;
                PushChange(s, MsgIdEnum.MSG_USE_COMBAT_ITEM, change);
                Reply(s, MsgIdEnum.PUSH_USE_COMBAT_ITEM, new UseCombatItemPush { position_id = f.Me.Position, item_cfg_id = req.item_cfg_id });
                f.Target = req.main_target_position;
                Round(s, f, f.Me, skillId, Targets(f, State.Skills[skillId].Targets));
                QueueTurns(f);
            }
        }

        /// <summary>A combat item the fights offer (common), three at most, or not.</summary>
        [Answers(MsgIdEnum.MSG_CHANGE_COMBAT_ITEM_STATE)]
        private void ChangeCombatItemState(Session s, ChangeCombatItemStateRequest req)
        {
            lock (state)
            {
                var items = s.Role.Bag.combat_item;
                var item = items.FirstOrDefault(x => x.config_id == req.item_cfg_id);
                if (item == null) return;
                if (!req.is_common || items.Count(x => x.is_common) < 3) item.is_common = req.is_common;
                Reply(s, MsgIdEnum.MSG_CHANGE_COMBAT_ITEM_STATE, new ChangeCombatItemStateResponse { item_cfg_id = item.config_id, is_common = item.is_common });
            }
        }

        /// <summary>The role's round: the skill it picked (or, on auto, its strongest one that is ready, which the
        /// client is told of as if the role had picked it); then its pets' and the opponents' turns.</summary>
        private void RoleRound(Session s, State.Fight f)
        {
            State.Combatant me = f.Me;
            int skillId = f.Pending;
            if (skillId == 0)
            {
                skillId = me.SkillIds.Where(id => Ready(me, id)).OrderByDescending(id => State.Skills[id].Power).FirstOrDefault();
                if (skillId != 0) Reply(s, MsgIdEnum.PUSH_USE_SKILL, new UseSkillPush { position_id = me.Position, skill_id = skillId });
            }
            if (skillId == 0 || !me.Alive) return;
            f.Pending = 0;
            State.Skill skill = State.Skills[skillId];
            me.Energy = Math.Min(me.MaxEnergy, me.Energy - skill.Cost);
            if (skill.Cd > 0) me.ReadyAt[skillId] = DateTime.UtcNow.AddSeconds(skill.Cd);
            Round(s, f, me, skillId, Targets(f, skill.Targets));
            QueueTurns(f);
        }

        /// <summary>The living opponents a skill of the role's side hits: the main target (the first living one when
        /// none is chosen) and the others after it, as many as the skill takes.</summary>
        private static List<State.Combatant> Targets(State.Fight f, int count)
        {
            var main = f.Guest.FirstOrDefault(c => c.Position == f.Target && c.Alive) ?? f.Guest.First(c => c.Alive);
            return new[] { main }.Concat(f.Guest.Where(c => c.Alive && c != main)).Take(count).ToList();
        }

        /// <summary>After the role: each living pet of its side, then each living opponent.</summary>
        private static void QueueTurns(State.Fight f)
        {
            foreach (var c in f.Host.Where(c => c != f.Me && c.Alive).Concat(f.Guest.Where(c => c.Alive))) f.Turns.Enqueue(c);
        }

        private static bool Ready(State.Combatant c, int skillId)
        {
            DateTime ready;
            return State.Skills[skillId].Cost <= c.Energy && (!c.ReadyAt.TryGetValue(skillId, out ready) || ready <= DateTime.UtcNow);
        }

        /// <summary>One round: the emitter's skill hits its targets by the rule, and every combatant's state goes
        /// out with it.</summary>
        private void Round(Session s, State.Fight f, State.Combatant from, int skillId, List<State.Combatant> targets)
        {
            State.Skill skill = State.Skills[skillId];
            var push = new StartRoundPush
            {
                round_id = ++f.RoundId,
                skill_emitter = new SkillEmitter
                {
                    position_id = from.Position, skill_id = skillId, skill_type = State.CombatItems.ContainsValue(skillId) ? SkillEmitPriorityType.PLAYER_MANUAL_ITEM
                        : from == f.Me ? SkillEmitPriorityType.PLAYER_MANUAL_ATTACK : SkillEmitPriorityType.NORMAL_ATTACK,
                    energy_cost = skill.Cost, cfg_id = from.ConfigId, combater_type = from.Type,
                },
            };
            foreach (var t in targets)
            {
                if (f.Type == CombatType.COMBAT_WORLD_BOSS && f.Guest.Contains(t)) t.Hp = state.BossHp;
                int damage = Math.Min(t.Hp, Hit(from, skill, t));
                t.Hp -= damage;
                if (f.Guest.Contains(t)) f.Damage += damage;
                if (f.Type == CombatType.COMBAT_WORLD_BOSS && f.Guest.Contains(t))
                {
                    state.BossHp = t.Hp;
                    int had;
                    state.BossDamage.TryGetValue(f.Me.PlayerId, out had);
                    state.BossDamage[f.Me.PlayerId] = had + damage;
                }
                push.skill_target.Add(new SkillTarget { position_id = t.Position, damage = damage, kill_ok = !t.Alive });
            }
            push.sync_combater.AddRange(f.All.Select(c => new CombaterInfo { position = c.Position, hp = c.Hp, energy = c.Energy, progress = 0 }));
            f.InRound = true;
            Reply(s, MsgIdEnum.PUSH_START_ROUND, push);
            foreach (Session w in f.Watchers) Reply(w, MsgIdEnum.PUSH_START_ROUND, push);
        }

        [Answers(MsgIdEnum.MSG_END_ROUND)]
        private void EndRound(Session s, EndRoundRequest req)
        {
            lock (state)
            {
                State.Fight f = s.Role.Fight;
                if (f == null || !f.InRound || req.round_id != f.RoundId) return;
                f.InRound = false;
                bool over = !f.Me.Alive || !f.Guest.Any(c => c.Alive);
                Reply(s, MsgIdEnum.MSG_END_ROUND, new EndRoundResponse { running = !over });
                if (over) { End(s, f, f.Me.Alive); return; }
                while (f.Turns.Count > 0)
                {
                    // A pet hits the role's target; an opponent the front of the role's side (its lowest place).
                    State.Combatant c = f.Turns.Dequeue();
                    if (!c.Alive) continue;
                    Round(s, f, c, c.SkillIds[0], f.Host.Contains(c) ? Targets(f, 1) : new List<State.Combatant> { f.Host.Where(h => h.Alive).OrderBy(h => h.Position).First() });
                    return;
                }
                if (f.Auto || f.Pending != 0) RoleRound(s, f);
            }
        }

        [Answers(MsgIdEnum.MSG_SURRENDER)]
        private void Surrender(Session s, SurrenderRequest req)
        {
            lock (state)
            {
                State.Fight f = s.Role.Fight;
                if (f == null || f.Over) return;
                Reply(s, MsgIdEnum.MSG_SURRENDER, new SurrenderResponse());
                End(s, f, false);
            }
        }

        private void End(Session s, State.Fight f, bool won)
        {
            f.Over = true;
            f.Won = won;
            f.Turns.Clear();
            Reply(s, MsgIdEnum.PUSH_END_COMBAT, new EndCombatPush { is_over = true, combat_cfg_id = f.Combat });
            foreach (Session w in f.Watchers) Reply(w, MsgIdEnum.PUSH_END_COMBAT, new EndCombatPush { is_over = true, combat_cfg_id = f.Combat });
            f.Watchers.Clear();
            if (f.Type == CombatType.COMBAT_WORLD_BOSS && won) BossKilled(s.Role);
            f.Ended?.Invoke(won);
        }

        /// <summary>The boss falls: every role that hit it gets its rank's reward (the killer twice the gold) and
        /// the end of the boss, the ranking is kept for the next one, the boss comes back full tomorrow.</summary>
        private void BossKilled(State.Role killer)
        {
            state.BossKiller = killer.Name;
            var ranks = state.BossDamage.OrderByDescending(d => d.Value).ToList();
            state.LastRanks.Clear();
            for (int i = 0; i < ranks.Count; i++)
            {
                State.Role r = state.RoleById(ranks[i].Key);
                state.LastRanks.Add(new WorldBossRankDto { rank = i + 1, damage = ranks[i].Value, name = r.Name });
                int[] reward = State.BossReward(i + 1);
                var change = new PlayerChangeDto();
                r.AddItem(State.Gold, r == killer ? reward[0] * 2 : reward[0], change);
                r.AddItem(State.BlueDiamond, reward[1], change);
                r.AddItem(State.RedDiamond, reward[2], change);
                Session to = OnlineRole("game", r.Id);
                if (to != null)
                    Reply(to, MsgIdEnum.PUSH_END_BOSS_COMBAT, new EndBossCombatPush { is_win = true, terminator_name = killer.Name, totol_damage = ranks[i].Value, rank = i + 1, change = change });
            }
            state.BossDamage.Clear();
            state.Inspired.Clear();
            state.BossHp = State.Monsters[State.BossMonster][0];
            state.BossDay = state.Clock.Date.AddDays(1);
        }

        /// <summary>The result: stars by the HP the role kept, and on a win the level's exp and gold, paid into the
        /// role (the push before the reply is what the client's result screen lists).</summary>
        [Answers(MsgIdEnum.MSG_GET_COMBAT_RESULT)]
        private void GetCombatResult(Session s, GetCombatResultRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                State.Fight f = r.Fight;
                if (f == null || !f.Over) return;
                r.Fight = null;
                var res = new GetCombatResultResponse { combat_type = f.Type };
                var change = f.Change;
                if (f.Type == CombatType.COMBAT_CHAPTER_LEVEL)
                {
                    int stars = 0;
                    if (f.Won)
                    {
                        State.Level level = State.Levels[f.LevelId];
                        stars = f.Me.Hp * 10 >= f.Me.MaxHp * 7 ? 3 : f.Me.Hp * 10 >= f.Me.MaxHp * 4 ? 2 : 1;
                        int had;
                        r.Stars.TryGetValue(f.LevelId, out had);
                        r.Stars[f.LevelId] = Math.Max(had, stars);
                        r.Left[f.LevelId] = r.ChallengesLeft(f.LevelId) - 1;
                        change.new_physical_power = r.PhysicalPower -= level.Cost;
                        r.AddItem(State.Gold, level.Gold, change);
                        r.GainExp(level.Exp, change);
                    }
                    res.chapter_level_combat_result = new ChapterLevelCombatResultDto { is_win = f.Won, star = stars };
                }
                else if (f.Type == CombatType.COMBAT_WORLD_BOSS)
                {
                    // The damage pays exp (1 a point) and gold (1 for 2 points), more when inspired (the client's
                    // WorldBossLevel and Misc 990039/990040 rows match), by the reward screen's rule: on the role's whole
                    // damage to this boss, so that a fight pays what its damage adds to that.
                    int rate = 100 + f.Inspire, total = f.BossBefore + f.Damage;
                    r.GainExp(total * rate / 100 - f.BossBefore * rate / 100, change);
                    r.AddItem(State.Gold, total * rate / 200 - f.BossBefore * rate / 200, change);
                    res.world_boss_combat_result = new WorldBossCombatResultDto { is_win = f.Won, combat_total_damage = f.Damage, world_boss_combat_result = BossInfo(r) };
                }
                else res.default_combat_result = new DefaultCombatResultDto { is_win = f.Won };
                f.Result?.Invoke(res);
                PushChange(s, MsgIdEnum.MSG_GET_COMBAT_RESULT, change);
                Reply(s, MsgIdEnum.MSG_GET_COMBAT_RESULT, res);
            }
        }

        // ---- sweep, challenges, star boxes ----

        [Answers(MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL)]
        private void SweepChapterLevel(Session s, SweepChapterLevelRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                State.Level level;
                int stars;
                r.FillPower();
                var res = new SweepChapterLevelResponse { physical_power = r.PhysicalPower, result = SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_OK };
                if (!State.Levels.TryGetValue(req.level_cfg_id, out level) || !r.Stars.TryGetValue(req.level_cfg_id, out stars) || stars < 3 || req.count <= 0
                    || r.ChallengesLeft(req.level_cfg_id) < req.count)
                    res.result = SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_NOT_ENOUGH_CHALLENGE_COUNT;
                else if (r.PhysicalPower < level.Cost * req.count)
                    res.result = SweepChapterLevelResponse.SweepResultType.SWEEP_RESULT_NOT_ENOUGH_PHYSIC_POWER;
                else
                {
                    r.Left[req.level_cfg_id] = r.ChallengesLeft(req.level_cfg_id) - req.count;
                    var change = new PlayerChangeDto { new_physical_power = r.PhysicalPower -= level.Cost * req.count };
                    r.GainExp(level.Exp * req.count, change);
                    r.AddItem(State.Gold, level.Gold * req.count, change);
                    res.physical_power = r.PhysicalPower;
                    PushChange(s, MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL, change);
                }
                Reply(s, MsgIdEnum.MSG_SWEEP_CHAPTER_LEVEL, res);
            }
        }

        /// <summary>Buying a level's challenges back (three times a day): the nth time costs 20 * n red diamonds (blue
        /// ones when the red run out) and gives the level's daily challenges again (the client's QuickBuy and Vip rows
        /// match).</summary>
        [Answers(MsgIdEnum.MSG_RESET_CHALLENGE_COUNT)]
        private void ResetChallengeCount(Session s, ResetChallengeCountRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                State.Level level;
                if (!State.Levels.TryGetValue(req.level_cfg_id, out level)) return;
                int bought;
                r.Bought.TryGetValue(req.level_cfg_id, out bought);
                var change = new PlayerChangeDto();
                if (bought >= 3 || !r.Pay(State.RedDiamond, 20 * (bought + 1), change)) return;
                r.Bought[req.level_cfg_id] = ++bought;
                r.Left[req.level_cfg_id] = level.Daily;
                PushChange(s, MsgIdEnum.MSG_RESET_CHALLENGE_COUNT, change);
                Reply(s, MsgIdEnum.MSG_RESET_CHALLENGE_COUNT, new ResetChallengeCountResponse { level_cfg_id = req.level_cfg_id, buy_count = bought });
            }
        }

        [Answers(MsgIdEnum.MSG_CLAIM_CHAPTER_STAR_REWARD)]
        private void ClaimChapterStarReward(Session s, ClaimChapterStarRewardRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                List<int[]> box = StarBox(req.chapter_cfg_id, req.star);
                if (box == null || r.Claimed.Contains(req.chapter_cfg_id * 100 + req.star) || Chapter(r, req.chapter_cfg_id).total_star < req.star) return;
                r.Claimed.Add(req.chapter_cfg_id * 100 + req.star);
                var change = new PlayerChangeDto();
                foreach (int[] item in box) r.AddItem(item[0], item[1], change);
                PushChange(s, MsgIdEnum.MSG_CLAIM_CHAPTER_STAR_REWARD, change);
                Reply(s, MsgIdEnum.MSG_CLAIM_CHAPTER_STAR_REWARD, new ClaimChapterStarRewardResponse { chapter_cfg_id = req.chapter_cfg_id, star = req.star });
            }
        }

        // ---- the world boss ----

        [Answers(MsgIdEnum.MSG_GET_BOSS_OPEN_INFO)]
        private void GetBossOpenInfo(Session s, GetBossOpenInfoRequest req)
        {
            var res = new GetBossOpenInfoResponse { boss_level = State.BossLevel };
            lock (state)
            {
                res.open_time_left = state.BossOpensIn;
                res.combat_time_left = state.BossEndsIn;
            }
            Reply(s, MsgIdEnum.MSG_GET_BOSS_OPEN_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_GET_BOSS_COMBAT_INFO)]
        private void GetBossCombatInfo(Session s, GetBossCombatInfoRequest req)
        {
            var res = new GetBossCombatInfoResponse();
            lock (state)
            {
                res.boss_info = BossInfo(s.Role);
                int inspired;
                state.Inspired.TryGetValue(s.Role.Id, out inspired);
                res.inspire_boss_type = inspired == 0 ? InspireBossType.INSPIRE_BOSS_NONE : inspired == 10 ? InspireBossType.INSPIRE_BOSS_PRIMARY : InspireBossType.INSPIRE_BOSS_SENIOR;
            }
            Reply(s, MsgIdEnum.MSG_GET_BOSS_COMBAT_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_GET_BOSS_PREVIOUS_RANK_INFO)]
        private void GetBossPreviousRankInfo(Session s, GetBossCombatInfoRequest req)
        {
            var res = new GetBossPreviousRankInfoResponse();
            lock (state) res.previous_rank.AddRange(state.LastRanks);
            Reply(s, MsgIdEnum.MSG_GET_BOSS_PREVIOUS_RANK_INFO, res);
        }

        /// <summary>Inspiring for the boss: the basic one costs 10 blue diamonds for 10% more attack, the senior one
        /// 30 (20 after the basic) for 20% (the client's Misc 340001/340002 rows match); the others in the boss's
        /// map are told.</summary>
        [Answers(MsgIdEnum.MSG_INSPIRE_BOSS)]
        private void InspireBoss(Session s, InspireBossRequest req)
        {
            lock (state)
            {
                State.Role r = s.Role;
                int had, want = req.inspire_boss_type == InspireBossType.INSPIRE_BOSS_PRIMARY ? 10 : req.inspire_boss_type == InspireBossType.INSPIRE_BOSS_SENIOR ? 20 : 0;
                state.Inspired.TryGetValue(r.Id, out had);
                var change = new PlayerChangeDto();
                if (want <= had || !state.BossOpen || !r.Pay(State.BlueDiamond, want == 10 ? 10 : 30 - had, change)) return;
                state.Inspired[r.Id] = want;
                PushChange(s, MsgIdEnum.MSG_INSPIRE_BOSS, change);
                Reply(s, MsgIdEnum.MSG_INSPIRE_BOSS, new InspireBossResponse());
                foreach (Session other in Online("game").Where(x => x != s && x.Role.SceneId == r.SceneId))
                    Reply(other, MsgIdEnum.PUSH_INSPIRE_BOSS, new InspireBossPush { player_name = r.Name });
            }
        }

        private WorldBossCombatDto BossInfo(State.Role r)
        {
            var info = new WorldBossCombatDto
            {
                boss_left_hp = state.BossHp, boss_max_hp = State.Monsters[State.BossMonster][0],
                boss_left_time = state.BossEndsIn,
            };
            var ranks = state.BossDamage.OrderByDescending(d => d.Value).Select((d, i) => new WorldBossRankDto { rank = i + 1, damage = d.Value, name = state.RoleById(d.Key).Name }).ToList();
            info.top_five_rank.AddRange(ranks.Take(5));
            info.myself_rank = ranks.FirstOrDefault(x => x.name == r.Name);
            return info;
        }
    }
}
