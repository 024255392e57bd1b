using System.IO;
using MELVERIX;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Project UI controllers driven through the NGUI replacement's click entry point.</summary>
    public class NguiTests
    {
        static GameObject Open(string uiName)
        {
            PlayerLoopStandIn.Reset();
            string dir = System.AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.slnx"))) dir = Path.GetDirectoryName(dir);
            Application.dataPath = Path.Combine(dir, "Assets");
            return QUIManager.Instance.CreateUI(uiName).objRoot;
        }

        [Fact]
        public void ClickingTheRouletteButtonSpinsThePointerOntoASegment()
        {
            GameObject ui = Open("UI_Roulette");
            Transform point = ui.transform.Find("Root/Panel/Left/Top/Point");

            Assert.True(UICamera.Click(ui.transform.Find("Root/Panel/Right/Top/BtnRecharge").gameObject));

            // The handler added a 3 s tween; while it runs the pointer turns.
            Assert.Equal(2, point.GetComponents<TweenRotation>().Length);
            PlayerLoopStandIn.Run(1f, 0.05f);
            Assert.Equal(2, point.GetComponents<TweenRotation>().Length);
            Assert.NotEqual(0f, point.localEulerAngles.z);
            // At the end it rests on one of the ten 36-degree segments and the finished tween is removed.
            PlayerLoopStandIn.Run(2.2f, 0.05f);
            Assert.Single(point.GetComponents<TweenRotation>());
            float segments = point.localEulerAngles.z / 36f;
            Assert.True(System.Math.Abs(segments - System.Math.Round(segments)) < 0.01, "angle " + point.localEulerAngles.z);
            QUIManager.Destroy();
            PlayerLoopStandIn.Reset();
        }

        [Fact]
        public void ASecondSpinStartedDuringTheFirstTurnsOnToItsOwnSegment()
        {
            GameObject ui = Open("UI_Roulette");
            Transform point = ui.transform.Find("Root/Panel/Left/Top/Point");
            GameObject button = ui.transform.Find("Root/Panel/Right/Top/BtnRecharge").gameObject;

            Assert.True(UICamera.Click(button));
            PlayerLoopStandIn.Run(1f, 0.05f);
            Assert.True(UICamera.Click(button));
            TweenRotation[] tweens = point.GetComponents<TweenRotation>();
            Assert.Equal(3, tweens.Length);
            TweenRotation second = tweens[2];
            float target = second.to.z;

            // The first spin ends at 3 s; the second, started at 1 s, still turns after it.
            PlayerLoopStandIn.Run(2.2f, 0.05f);
            Assert.Contains(second, point.GetComponents<TweenRotation>());
            // At 4 s the second ends on its own segment, and both added tweens are gone.
            PlayerLoopStandIn.Run(1.2f, 0.05f);
            Assert.Single(point.GetComponents<TweenRotation>());
            double off = ((point.localEulerAngles.z - target) % 360 + 360) % 360;
            Assert.True(off < 0.01 || off > 359.99, "angle " + point.localEulerAngles.z + ", target " + target);
            QUIManager.Destroy();
            PlayerLoopStandIn.Reset();
        }

        /// <summary>A loop grid laid out horizontally (cells 100 wide, a view 300 wide) places its first cells from the
        /// start, and the next ones as the view is dragged left.</summary>
        [Fact]
        public void AHorizontalLoopGridPlacesItsCellsAndFollowsADrag()
        {
            PlayerLoopStandIn.Reset();
            GameObject view = new GameObject("View");
            UIPanel panel = view.AddComponent<UIPanel>();
            panel.clipping = UIDrawCall.Clipping.SoftClip;
            panel.baseClipRegion = new Vector4(0f, 0f, 300f, 100f);
            UIScrollView scroll = view.AddComponent<UIScrollView>();
            GameObject gridObject = new GameObject("Grid");
            gridObject.transform.parent = view.transform;
            gridObject.AddComponent<UIGrid>().arrangement = UIGrid.Arrangement.Horizontal;
            QGridLoopEx grid = gridObject.AddComponent<QGridLoopEx>();
            UIWidget template = new GameObject("Cell").AddComponent<UIWidget>();
            template.width = 100;
            template.height = 100;
            grid.SetDelegate(cell => cell.transCell.name = "Cell_" + cell.index, null);

            grid.Init(10, template.transform);
            Assert.Equal(100f, grid.GetUsedCell(1).transCell.localPosition.x);
            Assert.NotNull(grid.GetUsedCell(2));
            Assert.Null(grid.GetUsedCell(4));
            scroll.MoveRelative(new Vector3(-150f, 0f, 0f));
            scroll.onDraging(Vector3.zero);
            Assert.Equal(400f, grid.GetUsedCell(4).transCell.localPosition.x);
            Assert.Null(grid.GetUsedCell(0));
            PlayerLoopStandIn.Reset();
        }
    }
}
