using System;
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
                Assert.Equal(600, role.Gold);
                Assert.Equal("600", play.Label("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/Coin/Label"));

                // The next task needs a level the role lacks: the code's tip, and the task stays.
                Assert.Equal("等級不足", play.Label(Cell + "/content"));
                play.Do("click " + Cell);
                play.WaitFor("UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info");
                Assert.Equal("我要變強尚未開啟", play.Label("UI/UI_CommonTipsAutoFly/Root/Panel/Tips/Info"));
                Assert.Equal(4, role.TaskId);
            }
        }
    }
}
