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
