using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using MELVERIX;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The jobs that go through the plug-in replacements: the game's settings read from Ini.txt with FastJson, the
    // packed resources (.7z) unpacked with lzma on first start, and the map camera zoomed in by a pinch
    // (FingerGestures) into its close-up (iTween).
    public class PluginsTests
    {
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "plugins-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string DataFile(string name, [CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "Data", name);
        }

        // Runs frames until the condition holds; WWW reads finish off the loop, and unpacking may run on a thread.
        static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                PlayerLoopStandIn.RunFrame(0.1f);
                Thread.Sleep(5);
            }
        }

        [Fact]
        public void ResourceLoaderUnpacksTheLuaArchiveOnFirstStart()
        {
            PlayerLoopStandIn.Reset();
            string root = NewFolder();
            Application.streamingAssetsPath = Path.Combine(root, "StreamingAssets");
            Directory.CreateDirectory(Application.streamingAssetsPath);
            // md5.txt lists one archive of type 0: Lua.7z, unpacked with its folders kept.
            File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "md5.txt"), "Lua@0");
            File.Copy(DataFile("Lua.7z"), Path.Combine(Application.streamingAssetsPath, "Lua.7z"));
            QResourceManager.StreamAssetsPath = QResourceManager.GetStreamAssetsPath();
            QResourceManager.PersistentPath = Path.Combine(root, "persistent") + "/";
            string unpacked = QResourceManager.PersistentPath + "Lua/sub/util.lua";

            QResourceLoader.Instance = new GameObject("Global").AddComponent<QResourceLoader>();
            QResourceLoader.Instance.Process(true);
            RunUntil(() => File.Exists(unpacked) && !File.Exists(QResourceManager.PersistentPath + "Lua.7z"));

            Assert.Equal("return \"sub\"\n", File.ReadAllText(unpacked));
            Assert.Equal("return 1\n", File.ReadAllText(QResourceManager.PersistentPath + "Lua/main.lua"));
            Assert.False(File.Exists(QResourceManager.PersistentPath + "Lua.7z"));
        }

        [Fact]
        public void MapCameraPinchedInMovesToTheCloseUp()
        {
            PlayerLoopStandIn.Reset();
            GameObject player = new GameObject("Player");
            GameObject cameraObject = new GameObject("Main Camera");
            cameraObject.tag = "MainCamera";
            cameraObject.transform.parent = player.transform;
            cameraObject.transform.localPosition = new Vector3(0f, 6f, -12f);
            GameObject holder = new GameObject("Camera");
            holder.transform.parent = player.transform;
            Camera focus = new GameObject("FocusCamera").AddComponent<Camera>();
            focus.transform.parent = holder.transform;
            focus.transform.localPosition = new Vector3(0f, 2f, -4f);
            focus.fieldOfView = 30f;
            QSceneCamera sceneCamera = cameraObject.AddComponent<QSceneCamera>();
            // As QMapController.InitCamera joins them.
            Camera.main.GetComponent<PinchRecognizer>().OnGesture += sceneCamera.OnPinch;
            PlayerLoopStandIn.RunFrame(0.1f);

            // Two fingers spread 400 px apart: the zoom drops to its minimum and the close-up starts.
            FingerGestures.Touch(0, new Vector2(400f, 300f));
            FingerGestures.Touch(1, new Vector2(500f, 300f));
            PlayerLoopStandIn.RunFrame(0.1f);
            FingerGestures.Touch(1, new Vector2(900f, 300f));
            PlayerLoopStandIn.RunFrame(0.1f);
            FingerGestures.Lift(0);
            FingerGestures.Lift(1);
            Assert.False(sceneCamera.IsFocus());
            PlayerLoopStandIn.Run(1.5f, 0.1f);

            Assert.True(sceneCamera.IsFocus());
            Assert.Equal(30f, Camera.main.fieldOfView, 3);
            Assert.True((cameraObject.transform.position - focus.transform.position).magnitude < 0.01f);
        }
    }
}
