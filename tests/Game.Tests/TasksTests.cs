using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using MELVERIX;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The task jobs from the map's HUD, as the README runs them, against the server stand-in.</summary>
    public class TasksTests
    {
        const string Cell = "UI/UI_Map/Root/Panel/M_Anchor_TL/Normal/Dummy_Navigation/TaskTips/Grid/item(Clone)";
        const string Continue = "UI/UI_Dialog/Root/Panel/M_Anchor_BR/BtnContinue";
        const string RewardExit = "UI/UI_TaskReward/Root/Panel/Task/BtnExit";

        /// <summary>Clicks until the object is gone (a dialog read to its end, a reward window once its exit
        /// button is enabled).</summary>
        static void ClickAway(Play play, string path)
        {
            play.WaitFor(path);
            play.Until(() => { play.Command("click " + path); play.Command("wait 0.3"); return !play.Shown(path); });
        }

        [Fact]
        public void TaskLineWalksToTheNpcCollectsHandsInAndUnlocksAFunction()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                Assert.Equal("去找村長談談", play.Label(Cell + "/content"));

                // The task's NPC: the role walks there, the dialog runs, the reward comes, the next task starts.
                play.Do("click " + Cell);
                ClickAway(play, Continue);
                ClickAway(play, RewardExit);
                // The collect task walks to the herb and collects once by itself; the cell collects again.
                play.Until(() => (play.Label(Cell + "/content") ?? "").Contains("1/2"));
                Assert.Equal(2, role.TaskId);
                play.Do("click " + Cell);
                ClickAway(play, RewardExit);
                play.Until(() => role.TaskId == 3);
                Assert.Equal("[ffd700][主線]回報村長[-]", play.Label(Cell + "/title"));

                // The third task unlocks a function: its button comes onto the HUD.
                play.Do("click " + Cell);
                ClickAway(play, Continue);
                ClickAway(play, RewardExit);
                ClickAway(play, "UI/UI_NewFunctionUnlock/Root/Panel/BtnContinue");
                play.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_210102");
                play.Until(() => role.TaskId == 4);
                Assert.Equal(5600, role.Gold);
                Assert.Equal("5600", play.Label(Coin));

                // The next task needs a level the role lacks: the code's tip, and the task stays.
                Assert.Equal("等級不足", play.Label(Cell + "/content"));
                play.Do("click " + Cell);
                play.WaitFor(Tip);
                Assert.Equal("我要變強未開放", play.Label(Tip));
                Assert.Equal(4, role.TaskId);
            }
        }

        const string More = "UI/UI_More/Root/Panel/ScrollView/TabGrid/Parent_3/BtnGrid_3/";
        const string Coin = "UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/Coin/Label";
        const string Tip = "UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info";

        /// <summary>Opens a function of the More menu.</summary>
        static void OpenFromMore(Play play, int functionId)
        {
            play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
            play.WaitFor(More + "Btn_" + functionId);
            play.Do("click " + More + "Btn_" + functionId);
        }

        /// <summary>The first task of the line: to the NPC, its dialog, its reward (100 gold).</summary>
        static void FirstTask(Play play, StandInServer.State.Role role)
        {
            play.Do("click " + Cell);
            ClickAway(play, Continue);
            ClickAway(play, RewardExit);
            play.Until(() => role.TasksDone == 1);
        }

        [Fact]
        public void DailyTasksClaimTwoRewardsAndTellHowToDoTheThird()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                FirstTask(play, role);
                // Handing the task in reached an achievement: the server's push shows it.
                play.WaitFor("UI/UI_AchievementComplete/Root/Panel/Name");
                Assert.Equal("村中能手", play.Label("UI/UI_AchievementComplete/Root/Panel/Name"));
                // The next task collects once by itself.
                play.Until(() => role.Collected == 1);

                const string list = "UI/UI_DailyTask/Root/Panel/Task/List/ScrollView/UIGrid/";
                OpenFromMore(play, 210023);
                play.WaitFor(list + "1/buttonGet_1");
                Assert.Equal("1/1", play.Label(list + "2/taskNum"));
                // A claimed row plays its effect outside the list, then goes; the next claim waits for that.
                play.Do("click " + list + "1/buttonGet_1");
                play.Until(() => !play.Shown(list + "1") && !play.Shown("UI/UI_DailyTask/1"));
                play.Do("click " + list + "2/buttonGet_2");
                play.Until(() => !play.Shown(list + "2") && !play.Shown("UI/UI_DailyTask/2"));
                Assert.Equal(new[] { 1, 2 }, role.DailyClaimed.OrderBy(x => x));
                Assert.Equal("5400", play.Label(Coin));

                // The third is not done yet: no claim button, and its go button tells how to do it.
                Assert.Equal("1/2", play.Label(list + "3/taskNum"));
                Assert.False(play.Shown(list + "3/buttonGet_3"));
                play.Do("click " + list + "3/buttonGo_3");
                play.WaitFor("UI/UI_CommonPopup/Root/Panel/Content");
                Assert.Equal("主線任務會帶你去採集草藥", play.Label("UI/UI_CommonPopup/Root/Panel/Content"));
                Assert.Equal(5400, role.Gold);
            }
        }

        [Fact]
        public void AchievementsClaimTheStarsReachedOnce()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string list = "UI/UI_Achievement/Root/Panel/Content0/List/Grid/";
                OpenFromMore(play, 210035);
                play.WaitFor(list + "3/Name");
                // Claimable first: the days on line and the level; then the gold and the tasks done.
                Assert.Equal("常來常往", play.Label(list + "0/Name"));
                Assert.Equal("村中能手", play.Label(list + "3/Name"));
                Assert.Equal("0/1", play.Label(list + "3/ProgressBar/Count"));
                play.Do("click " + list + "0/BtnClaim");
                play.Until(() => role.AchievementStars.ContainsKey(2));
                // The client sends no second claim before the first one's answer, which puts out the claimed row's glow.
                play.Until(() => !play.Shown(list + "0/Reward/Item_0/Effect"));
                play.Do("click " + list + "1/BtnClaim");
                play.Until(() => role.AchievementStars.ContainsKey(1));
                play.Until(() => play.Label(Coin) == "5110");

                // Claimed already, or not reached: the code's button takes no click, nothing is sent.
                play.Do("click " + list + "0/BtnClaim");
                play.Do("click " + list + "3/BtnClaim");
                play.Command("wait 1");
                Assert.Equal(5110, role.Gold);
                Assert.Equal(2, role.AchievementStars.Count);
            }
        }

        [Fact]
        public void TheLastAchievementClaimedToItsThirdStarLeavesItsListEmpty()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                // The others claimed to their third star already; the level reaches all three stars of the last.
                role.Level = 10;
                foreach (int id in new[] { 2, 3, 4 }) role.AchievementStars[id] = 3;
                const string list = "UI/UI_Achievement/Root/Panel/Content0/List/Grid/";
                OpenFromMore(play, 210035);
                play.WaitFor(list + "0/Name");
                Assert.False(play.Shown(list + "1/Name"));
                play.Do("click " + list + "0/BtnClaim");
                play.Until(() => role.AchievementStars.ContainsKey(1));
                // Its row goes with it: the list is empty.
                play.Until(() => !play.Shown(list + "0/Name"), 5);
            }
        }

        [Fact]
        public void AchievementReachedWhileItsScreenIsOpenShowsTheNextTargetAndTheSamePoints()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                FirstTask(play, role);
                play.Until(() => role.Collected == 1);
                const string list = "UI/UI_Achievement/Root/Panel/Content0/List/Grid/";
                const string point = "UI/UI_Achievement/Root/Panel/Achieved/Point";
                OpenFromMore(play, 210035);
                play.WaitFor(list + "3/Name");
                int before = int.Parse(play.Label(point));

                // The second task handed in with the screen open: the server's push brings the tasks done to
                // their second star, and the screen shows it at once.
                play.Do("click " + Cell);
                ClickAway(play, RewardExit);
                play.Until(() => role.TaskId == 3);
                Func<string> tasksDone = () => Enumerable.Range(0, 4).Select(i => list + i + "/")
                    .First(row => play.Label(row + "Name") == "村中能手") + "ProgressBar/Count";
                play.Until(() => play.Label(tasksDone()) == "2/3");
                // Points are counted once per star: the second star adds its own.
                Assert.Equal(before + 20, int.Parse(play.Label(point)));
            }
        }

        [Fact]
        public void SevenDayGoalsClaimTodaysAndKeepTheNextDayShut()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string right = "UI/UI_SevenDay/Root/Panel/Right/";
                const string list = right + "Seven1/List/ScrollView/UIGrid/";
                OpenFromMore(play, 210039);
                play.WaitFor(list + "102/buttonGet");
                play.Do("click " + list + "101/buttonGet");
                play.WaitFor(list + "101/Complete");
                play.Do("click " + list + "102/buttonGet");
                play.WaitFor(list + "102/Complete");
                Assert.Equal(new[] { 101, 102 }, role.GoalsClaimed.OrderBy(x => x));
                Assert.Equal(5100, role.Gold);
                Assert.Equal(80, role.Exp);
                Assert.Equal("0/5", play.Label(list + "103/taskNum"));

                // The second day has not come: the code's tip, and its list stays shut.
                play.Do("click " + right + "Button_2");
                play.WaitFor(Tip);
                Assert.Equal("該天目標尚未開啟", play.Label(Tip));
                Assert.True(play.Shown(list + "101"));
            }
        }

        [Fact]
        public void NewbieGuidePointsAtTheButtonsAndAFinishedGuideStaysDone()
        {
            using (var play = new Play())
            {
                play.ToMap();
                var role = play.Server.State.Accounts["alice"].Roles[0];
                const string guide = "UI/UI_NewbieGuide/Root/Panel/";
                // The first step points at the More button; pressing it finishes that guide and the next one points
                // at the daily tasks inside.
                play.WaitFor(guide + "Fx/SpriteHL01(Clone)");
                Assert.Equal("點擊「更多」，看看有哪些玩法", play.Label(guide + "Desc/LabelDesc"));
                play.Do("click UI/UI_Map/Root/Panel/M_Anchor_BR/Root/Btn_211002");
                play.Until(() => role.GuidesDone.Contains(1));
                play.WaitFor(guide + "Fx/SpriteHL01(Clone)");
                Assert.Equal("每日任務在這裡，完成就有獎勵", play.Label(guide + "Desc/LabelDesc"));
                play.Do("click " + More + "Btn_210023");
                play.Until(() => role.GuidesDone.Contains(2));
                play.WaitFor("UI/UI_DailyTask");
                Assert.False(play.Shown("UI/UI_NewbieGuide"));

                // The same role started again: the server has both guides done, none shows.
                using (var again = new Play(play.Server))
                {
                    again.StartAgain();
                    again.WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName", 60);
                    again.Command("wait 2");
                    Assert.False(again.Shown("UI/UI_NewbieGuide"));
                }
            }
        }

        [Fact]
        public void HuntNeedsATeamTheHuntersFunctionShowsTheCodesTip()
        {
            using (var play = new Play())
            {
                play.ToMap();
                // The hunter stands at point 6 of the village, left of and beyond the role; touches wait out the
                // map's delay after entering.
                play.Command("wait 3.5");
                play.Do("touch 458 522");
                const string dialog = "UI/UI_Dialog/Root/Panel/M_Anchor_BL/";
                play.WaitFor(dialog + "BtnChallengeGuardian/Label", 10);
                Assert.Equal("獵人", play.Label(dialog + "Name"));
                Assert.Equal("狩獵", play.Label(dialog + "BtnChallengeGuardian/Label"));
                play.Do("click " + dialog + "BtnChallengeGuardian");
                Assert.Equal("狩獵需要至少兩人組隊", play.Label("UI/UI_CommonTipsAuto/Root/Panel/Content"));
                Assert.False(play.Shown("UI/UI_HuntInfo"));
            }
        }
    }

    /// <summary>The sign-in, whose screen was Lua: a Lua chunk run by LuaScriptMgr sends the raw request as the Lua
    /// screen does and opens its message box, against the server stand-in in this process; the reply reaches the
    /// game's C# (QEveryDayData) as the game's link receives it.</summary>
    public class SignInLuaTests : LuaGame
    {
        [Fact]
        public void SigningInFromTheLuaScreenGivesTheDaysRewardOnce()
        {
            // A role on the game link, as the login leaves it.
            var role = EnterGame();
            // The sign-in days, as the login asks for them.
            bool info = false;
            QMessageService.Message_Handler onInfo = m => info = true;
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_SIGN_IN_INFO, onInfo);
            QEveryDayData.Instance.RequestGetSignInInfo();
            Pump(() => info);

            IntPtr buffer = Marshal.AllocHGlobal(256);
            try
            {
                // The raw request as the Lua protobuf library leaves it in its buffer.
                var body = new MemoryStream();
                Serializer.Serialize(body, new SignInRequest { is_nomal = true });
                Marshal.Copy(body.ToArray(), 0, buffer, (int)body.Length);
                string signIn =
                    "MELVERIX.QCommon.SetProtoBufferPointer(" + buffer.ToInt64() + ")\n" +
                    "MELVERIX.QMessageService.Instance:SendMsgLua(" + (int)MsgIdEnum.MSG_SIGN_IN + ", " + body.Length + ")\n";
                Run(
                    "MELVERIX.QEventCenter.Instance:RegisterLuaEvent(" + QEventType.EVENT_UI_UPDATE_SIGININ + ", function(status)\n" +
                    "  signed = (signed or 0) + 1\n" +
                    "  MELVERIX.QCommon.CreateSignPopupUI('簽到成功', List_string.New(), List_int.New(), List_int.New(), List_object.New())\n" +
                    "end, nil)\n" + signIn);
                Pump(() => mgr.GetConst<double>("signed", 0) == 1);
                Assert.Equal(5500, role.Gold);
                Assert.Equal(50, role.Exp);
                Assert.Equal("簽到成功", QUIManager.Instance.GetUIByName("UI_CommonSign").objRoot.transform.Find("Root/Panel/TitleContent").GetComponent<UILabel>().text);

                // Signing in again the same day: the status comes back, nothing more is given.
                Run(signIn);
                Pump(() => mgr.GetConst<double>("signed", 0) == 2);
                Assert.Equal(5500, role.Gold);
                Assert.Equal(new[] { 1 }, role.SignedDays);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
