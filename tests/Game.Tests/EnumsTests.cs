using System;
using System.IO;
using System.Reflection;
using MELVERIX;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Id tables the code spells under other names, joined to one table.</summary>
    [Collection("PlayerLoop")]
    public class EnumsTests
    {
        [Fact]
        public void TheRouletteFunctionOpensTheWheelThroughTheNameTheButtonSwitchUses()
        {
            PlayerLoopStandIn.Reset();
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.slnx"))) dir = Path.GetDirectoryName(dir);
            Application.dataPath = Path.Combine(dir, "Assets");
            Transform uiRoot = new GameObject("UI").transform;
            uiRoot.parent = new GameObject("Global").transform;
            QSceneManager.transUIGlobal = uiRoot;
            QUIManager.Instance.Init();
            SetRows(typeof(TaskCfg), "[{\"Id\":100,\"FunctionId\":0}]");
            // The roulette row needs no task; the camp fire row is read when the data starts.
            SetRows(typeof(MiscCfg), "[{\"Id\":210075,\"Para3\":\"0\"},{\"Id\":" + GlobalConfigEnum.CAMPFIRE_PATH_MAP + ",\"Para1\":\"7\"}]");
            QTaskDataNew.Instance.TaskId = 100;

            // The button sends the function's own id; the switch names it ROUROLETTE.
            QTaskFunctionData.Instance.FunctionMethodById((int)FunctionId.ROULETTE);

            Assert.NotNull(QUIManager.Instance.GetUIByName("UI_Roulette"));
            QTaskFunctionData.Destroy();
            QTaskDataNew.Destroy();
            QUIManager.Destroy();
            PlayerLoopStandIn.Reset();
        }

        [Fact]
        public void ACostInDiamondsIsCheckedAgainstTheCurrencyItsCostTypeNames()
        {
            // The player data reads its combat multipliers from this row when it starts.
            SetRows(typeof(MiscCfg), "[{\"Id\":960101,\"Para1\":\"1\",\"Para2\":\"1\"}]");
            QYPlayerInfoData.Instance.PlayerInfo = new ProtoBuf.PlayerDto
            {
                public_info = new ProtoBuf.PublicPlayerInfo(),
                red_diamond = 0, blue_diamond = 3, limit_blue_diamond = 2, gold = 4,
            };

            // A red-diamond cost may be paid from blue and limited-time diamonds too.
            Assert.True(QCommon.IsMoneyEnough((int)CostType.Cost_RedDiamond, 5));
            Assert.False(QCommon.IsMoneyEnough((int)CostType.Cost_BlueDiamondWithoutLimit, 5));
            Assert.True(QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, 4));
            Assert.False(QCommon.IsMoneyEnough((int)CostType.Cost_Gold, 5));

            QYPlayerInfoData.Instance.PlayerInfo = null;
        }

        /// <summary>Loads config rows as CfgManager loads a table file.</summary>
        static void SetRows(Type rowType, string json)
        {
            FieldInfo files = typeof(CfgManager).GetField("ConfigFiles", BindingFlags.NonPublic | BindingFlags.Static);
            object configStruct = ((System.Collections.IDictionary)files.GetValue(null))[rowType];
            typeof(CfgManager).GetMethod("InitConfigFile", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { rowType, configStruct, json, false });
        }
    }
}
