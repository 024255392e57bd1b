using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using LuaInterface;
using MELVERIX;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The Lua bridge: a Lua chunk run by LuaScriptMgr reaches the game's C# through each group of wraps, against the
    /// server stand-in in this process (the client's links connect to it as the start's do); a wrong call comes back
    /// to Lua as a Lua error. The boot scene's Global, the shipped config rows and texts are made as the game makes
    /// them.
    /// </summary>
    public class LuaBridgeTests : LuaGame
    {
        T Get<T>(string name) { return mgr.GetConst<T>(name, default(T)); }

        [Fact]
        public void DataClassesAnswerAChunk()
        {
            var role = EnterGame("alice", "Hero1");
            role.VirtualBattleUi = true;
            var manager = new GameObject("Manager");
            manager.SetActive(false);
            QGameManager.Instance = manager.AddComponent<QGameManager>();
            QGameManager.Instance.SetGameState(QGameState.IN_GAME);
            // The virtual battle's panel, a Lua screen, closes itself: the server hides it and pushes that back,
            // and the C# resets the panel's state.
            Run("local vb = MELVERIX.QVirtualBattleData.Instance\n" +
                "vb:SetVirtualBattleMatchState(true)\n" +
                "vb:CloseVirtualBattleUI()\n" +
                "inTeam = MELVERIX.QTeamData.Instance:IsInTeam()");
            Pump(() => !role.VirtualBattleUi && !QVirtualBattleData.Instance.GetVirtualBattleMatchState());
            Run("matching = MELVERIX.QVirtualBattleData.Instance:GetVirtualBattleMatchState()");
            Assert.False(Get<bool>("matching"));
            Assert.False(Get<bool>("inTeam"));
        }

        [Fact]
        public void ConfigRowsAnswerAChunk()
        {
            // Rows as CfgManager read them from the shipped tables, parsed on first look-up; their fields through
            // the row wraps, the base row's Id included.
            Run("local Cfg = MELVERIX.CfgManager\n" +
                "local map = Cfg.GetConfigById(MELVERIX.MapCfg.GetClassType(), 1)\n" +
                "mapId, mapRes, respawns = map.Id, map.MapRes, map.listRespawnPos.Length\n" +
                "local prof = Cfg.GetConfigById(MELVERIX.ProfessionCfg.GetClassType(), 2)\n" +
                "ability, model = prof.AbilityDesc, prof.Model\n" +
                "missing = Cfg.GetConfigById(MELVERIX.ProfessionCfg.GetClassType(), 99)\n" +
                "local fine, err = pcall(function() prof.NoSuchField = 1 end)\n" +
                "wrong = err");
            Assert.Equal(1, Get<int>("mapId"));
            Assert.Equal("2_ZhuCheng_01", Get<string>("mapRes"));
            Assert.Equal(1, Get<int>("respawns"));
            Assert.Equal("7;4;8;4", Get<string>("ability"));
            Assert.Equal(2, Get<int>("model"));
            Assert.Null(mgr.GetConst<object>("missing", null));
            Assert.Contains("NoSuchField does not exist", Get<string>("wrong"));
        }

        [Fact]
        public void GridLoopFillsItsCellsForAChunk()
        {
            // A list as a screen holds it: a clipped scroll view 400 high, a vertical grid of 100-high cells with
            // the loop, and the cell template the loop clones.
            var list = new GameObject("List");
            list.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 300, 400);
            list.AddComponent<UIScrollView>();
            var grid = new GameObject("Grid");
            grid.transform.parent = list.transform;
            var layout = grid.AddComponent<UIGrid>();
            layout.arrangement = UIGrid.Arrangement.Vertical;
            layout.cellHeight = 100;
            var loop = grid.AddComponent<QGridLoop>();
            var item = new GameObject("Item");
            item.AddComponent<UILabel>();
            // The cells in view and around it are made and handed to the Lua callback; a new data count makes them
            // again.
            Run("function fill(grid, item)\n" +
                "  grid:SetDelegate(function(cell) cells = (cells or '') .. cell.index .. ';' end, nil)\n" +
                "  grid:Init(20, 4, item)\n" +
                "  maxUsed, used10 = grid:GetMaxUsedCell(), grid:CheckIsUsedCell(10)\n" +
                "  grid:UpdateDataSource(2)\n" +
                "  local fine, err = pcall(function() grid:Init(20, 4, 'Item') end)\n" +
                "  wrong = err\n" +
                "end");
            mgr.CallLuaFunction("fill", false, loop, item.transform);
            string[] cells = Get<string>("cells").TrimEnd(';').Split(';');
            int made = cells.Length - 2;
            Assert.True(made > 4, "at least the visible count");
            Assert.Equal(Enumerable.Range(0, made).Select(i => i.ToString()).Concat(new[] { "0", "1" }), cells);
            Assert.Equal(made - 1, Get<int>("maxUsed"));
            Assert.False(Get<bool>("used10"));
            Assert.Equal(2, grid.transform.Cast<Transform>().Count(t => t.name == "0" || t.name == "1"));
            Assert.Contains("expected UnityEngine.Transform at argument 4", Get<string>("wrong"));
        }

        [Fact]
        public void TutorialBattleRunsItsStepsInItsOwnLuaState()
        {
            var dialogs = new System.Collections.Generic.List<object>();
            var rounds = new System.Collections.Generic.List<object>();
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIRST_COMBAT_CREATE_DIALOG, p => dialogs.Add(p));
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_FIRST_COMBAT_ROUND_START, p => rounds.Add(p));
            // A new role's tutorial battle, as the role's creation starts it: battle/FirstCombatNewRole_1.lua in a
            // Lua state of its own builds the teams the fight is entered with.
            Run("MELVERIX.QFirstCombat.StartCombat('FirstCombatNewRole', 1, false, 'Hero1')");
            QFirstCombat combat = QFirstCombat.CombatInstance;
            Assert.NotEqual(mgr.lua.L, combat.lua.L);
            CombatDto dto = QYGlobalData.Instance.CombatInfo.combatDto;
            Assert.Equal("Hero1", dto.host_team.combater.Single().name);
            Assert.Equal(new[] { 6, 8 }, dto.guest_team.combater.Select(c => c.position_id));
            Assert.Equal(new[] { 1011 }, combat.playerSkillIdList);

            // As the fight does once it starts: the start event, then a step of the battle each frame; the
            // script's steps come out as the fight's first-combat events.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_FIRST_COMBAT_START, null);
            for (int frame = 0; frame < 25; frame++)
            {
                PlayerLoopStandIn.RunFrame(0.1f);
                QEventCenter.Instance.Update();
                combat.Update(0.1f);
            }
            var dialog = (QFirstCombat.QCombatDialogParam)dialogs.Single();
            Assert.Equal("小心，敵人來了！", dialog.content);
            var round = (QStartRoundData)rounds.Single();
            Assert.Equal(1011, round.skillEmitter.skill_id);
            Assert.Equal(120, round.skillTargets.Single(t => t.position_id == 6).damage);

            Run("MELVERIX.QFirstCombat.DestroyInstance()");
            Assert.Null(QFirstCombat.CombatInstance);
            Assert.Equal(IntPtr.Zero, combat.lua?.L ?? IntPtr.Zero);
        }

        [Fact]
        public void CutsceneFliesItsCameraDownThePathAndShowsItsLines()
        {
            var exits = new System.Collections.Generic.List<object>();
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_LOGIC_EXIT_CUTSCENE, p => exits.Add(p));
            // The scene a new account is shown: its controller plays the cutscene over the player loop.
            Application.LoadLevel("2_PVP_ZhanChang_05");
            PlayerLoopStandIn.RunFrame(0.02f);
            Transform camera = GameObject.Find("2_PVP_ZhanChang_05/Cutscene/Camera").transform;
            Transform path = GameObject.Find("2_PVP_ZhanChang_05/Cutscene/Path").transform;
            Vector3 start = path.GetChild(0).position, middle = path.GetChild(1).position, end = path.GetChild(2).position;
            var lines = new System.Collections.Generic.List<string>();
            var positions = new System.Collections.Generic.List<Vector3>();
            while (exits.Count == 0)
            {
                Assert.True(Time.time < 20, "the cutscene did not end");
                PlayerLoopStandIn.RunFrame(0.1f);
                QEventCenter.Instance.Update();
                var subtitle = GameObject.Find("Global/UI/UI_Cutscene/Root/Panel/Container_B/Subtitle");
                if (subtitle != null && (lines.Count == 0 || lines[lines.Count - 1] != subtitle.GetComponent<UILabel>().text))
                    lines.Add(subtitle.GetComponent<UILabel>().text);
                positions.Add(camera.position);
            }
            Assert.Equal(new[] { "", "邊境戰場，烽煙再起。", "新的勇士，你的旅程從這裡開始。" }, lines);
            // The camera leaves from the path's first point, passes its second and stays on its last.
            Assert.True(Vector3.Distance(start, positions[0]) < 2);
            Assert.True(positions.Min(p => Vector3.Distance(middle, p)) < 2);
            Assert.True(Vector3.Distance(end, positions[positions.Count - 1]) < 0.01f);
        }

        [Fact]
        public void AChunkThatStopsListeningInItsCallbackLeavesTheNextCallbackHeard()
        {
            // Two callbacks of a chunk on the server list's event; the first stops listening when it hears it.
            Run("local ec = MELVERIX.QEventCenter.Instance\n" +
                "heard = ''\n" +
                "function first() heard = heard .. 'a'; ec:UnregisterLuaEvent(" + QEventType.CORE_SERVER_LIST_UPDATE + ", first, nil) end\n" +
                "function second() heard = heard .. 'b' end\n" +
                "ec:RegisterLuaEvent(" + QEventType.CORE_SERVER_LIST_UPDATE + ", first, nil)\n" +
                "ec:RegisterLuaEvent(" + QEventType.CORE_SERVER_LIST_UPDATE + ", second, nil)");
            QEventCenter.Instance.SendEvent(QEventType.CORE_SERVER_LIST_UPDATE, null);
            QEventCenter.Instance.SendEvent(QEventType.CORE_SERVER_LIST_UPDATE, null);
            Assert.Equal("abb", Get<string>("heard"));
        }

        [Fact]
        public void ATimerThatATimerOfAChunkSetsFiresOnTheNextUpdate()
        {
            // A timer of no delay that sets itself again, three times in all: one firing each update.
            Run("local ec = MELVERIX.QEventCenter.Instance\n" +
                "fired = 0\n" +
                "function again() fired = fired + 1; if fired < 3 then ec:SendTimerHandlerEvent(" + QEventType.CORE_SERVER_LIST_UPDATE + ", again, nil, nil, 0) end end\n" +
                "ec:SendTimerHandlerEvent(" + QEventType.CORE_SERVER_LIST_UPDATE + ", again, nil, nil, 0)");
            for (int update = 1; update <= 3; update++)
            {
                PlayerLoopStandIn.RunFrame(0.02f);
                QEventCenter.Instance.Update();
                Assert.Equal(update, Get<int>("fired"));
            }
        }
    }
}
