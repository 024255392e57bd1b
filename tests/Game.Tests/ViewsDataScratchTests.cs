using System;
using System.IO;
using MELVERIX;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ViewsDataScratchTests
    {
        static string Cfg(string name) { return File.ReadAllText(Path.Combine("/work/main/Assets/StreamingAssets/Config", name + ".json")); }

        [Fact]
        public void TablesParse()
        {
            var misc = JsonUtil.JsonToClasses<MiscCfg>(Cfg("Misc"));
            Assert.Contains(misc, m => m.Id == 980001 && m.Para1 == "1");
            Assert.Contains(misc, m => m.Id == 210022 && m.Para3 == "0");
            var pri = JsonUtil.JsonToClasses<ProfessionRoleInfoCfg>(Cfg("ProfessionRoleInfo"));
            Assert.Equal(8, pri.Length);
            Assert.Equal("0", pri[0].SkillDesc);
            Assert.Equal(100, JsonUtil.JsonToClasses<LevelXpCfg>(Cfg("LevelXp"))[0].PlayerXp);
            Assert.Equal(100, JsonUtil.JsonToClasses<VipCfg>(Cfg("Vip"))[0].PhysicalPowerLimit);
            Assert.Equal(999, JsonUtil.JsonToClasses<LoadingCfg>(Cfg("Loading"))[0].UpperLvl);
            Assert.Empty(JsonUtil.JsonToClasses<ChatChannelCfg>(Cfg("ChatChannel")));
            Assert.Empty(JsonUtil.JsonToClasses<TaskCfg>(Cfg("Task")));
            Assert.Empty(JsonUtil.JsonToClasses<NewFunctionRemindCfg>(Cfg("NewFunctionRemind")));
            Assert.Empty(JsonUtil.JsonToClasses<LvUpActiveCfg>(Cfg("LvUpActive")));
        }

        [Fact]
        public void PlainViewsLoad()
        {
            Application.dataPath = "/work/main/Assets";
            var go = Resources.Load("NGUI/UI_Loading2") as GameObject;
            Assert.NotNull(go);
            Assert.NotNull(go.GetComponent<UIPanel>());
        }
    }
}
