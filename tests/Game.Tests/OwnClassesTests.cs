using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MELVERIX;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The project's own window manager and task unlocks.</summary>
    public class OwnClassesTests
    {
        [Fact]
        public void AWindowOpensOnceUnderTheUiRootAndItsButtonClosesIt()
        {
            PlayerLoopStandIn.Reset();
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.slnx"))) dir = Path.GetDirectoryName(dir);
            Application.dataPath = Path.Combine(dir, "Assets");
            Transform uiRoot = new GameObject("UI").transform;
            uiRoot.parent = new GameObject("Global").transform;
            QSceneManager.transUIGlobal = uiRoot;
            QUIManager.Instance.Init();

            QUIManager.UI_Instance ui = QUIManager.Instance.CreateUI("UI_CommonPopup");
            Assert.Same(ui, QUIManager.Instance.GetUIByName("UI_CommonPopup"));
            Assert.Same(uiRoot, ui.objRoot.transform.parent);
            Assert.True(QUIManager.Instance.IsUIStackTop("UI_CommonPopup"));
            // Opening it again brings the open one forward.
            Assert.Same(ui, QUIManager.Instance.CreateUI("UI_CommonPopup"));

            bool confirmed = false;
            ui.objRoot.GetComponent<QCommonPopupUIController>().SetParam(new Dictionary<string, object>
            {
                { "content", "Sure?" },
                { "btn_label", new List<string> { "No", "Yes" } },
                { "btn_callback", new List<QCommonPopupUIController.Callback> { null, () => confirmed = true } },
            });
            Assert.Equal("Sure?", ui.objRoot.transform.Find("Root/Panel/Content").GetComponent<UILabel>().text);
            Assert.Equal("Yes", ui.objRoot.transform.Find("Root/Panel/Btns/Btn_2/Label").GetComponent<UILabel>().text);

            GameObject root = ui.objRoot;
            Assert.True(UICamera.Click(root.transform.Find("Root/Panel/Btns/Btn_2").gameObject));
            Assert.True(confirmed);
            Assert.Null(QUIManager.Instance.GetUIByName("UI_CommonPopup"));
            PlayerLoopStandIn.RunFrame(0.03f);
            Assert.True(root == null);
            QUIManager.Destroy();
            PlayerLoopStandIn.Reset();
        }

        [Fact]
        public void AFunctionUnlocksWithItsTaskDoneAndTheLevelReached()
        {
            SetRows(typeof(TaskCfg), "[{\"Id\":100,\"FunctionId\":210009},{\"Id\":101,\"FunctionId\":0}]");
            // 960101 is read when the player data is made.
            SetRows(typeof(MiscCfg), "[{\"Id\":210009,\"Para3\":\"1\"},{\"Id\":210031,\"Para3\":\"0\"},{\"Id\":960101,\"Para1\":\"1\",\"Para2\":\"1\"}]");
            QTaskDataNew task = QTaskDataNew.Instance;
            QYPlayerInfoData.Instance.PlayerInfo = new ProtoBuf.PlayerDto { public_info = new ProtoBuf.PublicPlayerInfo { level = 20 } };

            task.TaskId = 100;
            Assert.False(QTaskDataNew.IsFunctionUnlock(210009));
            // A function that needs no unlock is open from the start.
            Assert.True(QTaskDataNew.IsFunctionUnlock(210031));

            task.TaskId = 101;
            Assert.True(QTaskDataNew.IsFunctionUnlock(210009));
            Assert.False(QTaskDataNew.IsFunctionUnlock(210009, 0, 30, QTaskDataNew.UnlockType.IdAndPlayerLv));
            Assert.True(QTaskDataNew.IsFunctionUnlock(210009, 0, 20, QTaskDataNew.UnlockType.IdAndPlayerLv));
            // An explicit task id is checked in place of the function's own task.
            Assert.False(QTaskDataNew.IsFunctionUnlock(210031, 101, 0, QTaskDataNew.UnlockType.OnlyId));

            QTaskDataNew.Destroy();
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
