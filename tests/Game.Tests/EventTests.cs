using System;
using System.IO;
using MELVERIX;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Events that a sender and a handler spell through QEventType reach each other through QEventCenter.</summary>
    public class EventTests : IDisposable
    {
        readonly string cache = Path.Combine(Path.GetTempPath(), "ev-tests-" + Guid.NewGuid().ToString("N"));
        readonly bool abCharacter = GameConfig.UseABCharacter;

        public EventTests()
        {
            PlayerLoopStandIn.Reset();
            Application.temporaryCachePath = cache;
        }

        public void Dispose()
        {
            GameConfig.UseABCharacter = abCharacter;
            QEventCenter.Destroy();
            PlayerLoopStandIn.Reset();
            if (Directory.Exists(cache)) Directory.Delete(cache, true);
        }

        [Fact]
        public void ResourceDownloadDoneLeadsToTheResourceInitDoneThatQGameManagerRegistersBy1009()
        {
            // As Ini.txt sets it for the start: no asset bundles, so InitConfig has nothing to load.
            GameConfig.UseABCharacter = GameConfig.UseABUi = GameConfig.UseABFx = GameConfig.UseABScene = false;
            // As QGameManager.PreInit does: the manager is added to Global, then Init registers its handler.
            var global = new GameObject("Global");
            global.AddComponent<QResourceManager>().Init();
            int initDone = 0;
            QEventCenter.Event_Handler probe = p => initDone++;
            QEventCenter.Instance.RegisterEvent(1009, probe);
            try
            {
                // As QResourceLoader.Update does once the md5 set and the notice are done.
                QEventCenter.Instance.SendEvent((int)QEventType.CORE_RESOURCE_DOWNLOAD_DONE, null);
                Assert.Equal(1, initDone);
                // The handler unregisters itself: a second download-done starts nothing.
                QEventCenter.Instance.SendEvent((int)QEventType.CORE_RESOURCE_DOWNLOAD_DONE, null);
                Assert.Equal(1, initDone);
            }
            finally
            {
                QEventCenter.Instance.UnregisterEvent(1009, probe);
            }
        }
    }
}
