using System;
using System.IO;
using MELVERIX;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>A project controller run by the engine stand-in's player loop, loaded from a view.</summary>
    public class UnityEngineTests : IDisposable
    {
        readonly string dataPath = Path.Combine(Path.GetTempPath(), "ue-tests-" + Guid.NewGuid().ToString("N"));

        public UnityEngineTests()
        {
            PlayerLoopStandIn.Reset();
            Directory.CreateDirectory(Path.Combine(dataPath, "Resources", "NGUI"));
            File.WriteAllText(Path.Combine(dataPath, "Resources", "NGUI", "UI_Connecting.prefab.txt"),
                "UI_Connecting: MELVERIX.QConnectingUIController\n" +
                "UI_Connecting/Root/MaskBg:\n" +
                "UI_Connecting/Root/Panel:\n" +
                "UI_Connecting/Root/Panel/Wait: UILabel\n" +
                "UI_Connecting/Root/Panel/Label: UILabel\n" +
                "UI_Connecting/Root/List: UIPanel(clipping=SoftClip, baseClipRegion=(0,0,200,100)) UIScrollView(movement=Vertical, contentPivot=TopLeft)\n" +
                "UI_Connecting/Root/List/Item: UIWidget(width=200, height=300)\n");
            Application.dataPath = dataPath;
        }

        public void Dispose()
        {
            PlayerLoopStandIn.Reset();
            Directory.Delete(dataPath, true);
        }

        [Fact]
        public void ConnectingScreenShowsWaitingDotsAfterFiveSecondsAndResetsItsListAtTheEndOfFrames()
        {
            GameObject ui = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("NGUI/UI_Connecting"));
            Transform panel = ui.transform.Find("Root/Panel");
            UILabel waiting = panel.Find("Wait").GetComponent<UILabel>();

            // Awake (PreInit) hid the panel; Start and Update run with the frames.
            Assert.False(panel.gameObject.activeSelf);
            PlayerLoopStandIn.Run(4.9f, 0.05f);
            Assert.False(panel.gameObject.activeSelf);
            PlayerLoopStandIn.Run(0.2f, 0.05f);
            Assert.True(panel.gameObject.activeSelf);
            Assert.Equal(".", waiting.text);
            PlayerLoopStandIn.Run(0.4f, 0.05f);
            Assert.Equal("..", waiting.text);

            // The base controller's coroutine, started by name, resets the list after this frame and the next.
            UIScrollView list = ui.transform.Find("Root/List").GetComponent<UIScrollView>();
            QConnectingUIController controller = ui.GetComponent<QConnectingUIController>();
            controller.StartCoroutine("ResetScrollView", list);
            Assert.Equal(Vector3.zero, list.transform.localPosition);
            PlayerLoopStandIn.RunFrame(0.05f);
            Vector3 reset = list.transform.localPosition;
            Assert.Equal(new Vector3(0f, -100f, 0f), reset);
            UIPanel clip = list.GetComponent<UIPanel>();
            list.transform.localPosition = Vector3.zero;
            clip.clipOffset = Vector2.zero;
            PlayerLoopStandIn.RunFrame(0.05f);
            Assert.Equal(reset, list.transform.localPosition);
            list.transform.localPosition = Vector3.zero;
            clip.clipOffset = Vector2.zero;
            PlayerLoopStandIn.RunFrame(0.05f);
            Assert.Equal(Vector3.zero, list.transform.localPosition);
        }
    }
}
