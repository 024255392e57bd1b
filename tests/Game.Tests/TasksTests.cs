using System;
using System.Linq;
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
    }
}
