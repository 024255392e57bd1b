/*
 * Keeps a lazily created singleton that maps integer scene keys to Scene records, loads scene
 * prefabs from asset bundles or Resources, and shows, hides or destroys them. Init must run before
 * the other instance methods, because it builds the scene table and caches shared transforms under
 * the "Global" object. Every ChangeScene overload funnels into the four-argument one. That
 * overload decides whether a switch is needed and destroys the scenes selected by a bit mask. For
 * Battle and Map it additively loads the loading level and may request map entry. currentScene,
 * currentSceneType and cachedMapId carry state from one switch to the next.
 */
using MELVERIX;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    [ExportToLua]
    public class QSceneManager
    {
        /// <summary>
        /// Per-scene record; a null root means nothing is instantiated, and LoadScene and
        /// DestoryScene use that as their loaded test.
        /// </summary>
        public class Scene
        {
            public string sceneName;
            public Transform root;
            public QBaseController controller;
            /// <summary>
            /// Records the last value given to SetSceneActive, even when root is null, so it can be
            /// true with nothing loaded.
            /// </summary>
            public bool isActive;

            /// <summary>
            /// controller stays null and isActive false until LoadScene, SetCurrentSceneRoot or
            /// SetSceneActive set them.
            /// </summary>
            public Scene()
            {
                sceneName = null;
                root = null;
            }

            public Scene(string strScene)
            {
                sceneName = strScene;
                root = null;
            }
        }

        /// <summary>
        /// LoadScene prefixes this outside asset-bundle mode, so Login loads from
        /// "Scene/Scene_Login".
        /// </summary>
        public const string Scene_Dir = "Scene/";
        private const string Scene_Login = "Scene_Login";
        private const string Scene_SelectLevel = "Scene_SelectLevel";
        private const string Scene_Totem = "Scene_Totem";
        
        private const string Scene_ChangeProfile = "Scene_ChangeProfile";
        private const string Scene_AdvancePVP = "Scene_AdvancedPVP_02";
        private const string Scene_Battle = "Scene_Battle";
        /// <summary>
        /// Default name registered for Map; the Map path of ChangeScene overwrites scene.sceneName
        /// with the map config's resource name.
        /// </summary>
        private const string Scene_Map = "2_ZhuCheng_01";
        private const string Scene_Loading = "loading";

        private static QSceneManager instance;
        
        /// <summary>
        /// Null until the first switch; IsNeedRemoveAllUI and SetCurrentSceneRoot dereference it.
        /// </summary>
        private Scene currentScene;

        private int currentSceneType;

        /// <summary>
        /// -1 unless the last switch went to Map; a Map switch reloads whenever this differs from
        /// CurrentMapId.
        /// </summary>
        private int cachedMapId = -1;

         
        [ExportToLua]
        public static QSceneManager Instance
        {
            // Created on first access; after Destroy the next access builds a new instance whose
            // _dicScenes is null until Init runs again.
            get { return instance ?? (instance = new QSceneManager()); }
        }

         
        /// <summary>
        /// These static transforms are filled by Init and are not cleared by Destroy, which only
        /// drops the instance.
        /// </summary>
        public static Transform transGlobal;
         
        public static Transform transPoolHero;
         
        public static Transform transPoolFace;
         
        public static Transform transPoolFX;
         
        public static Transform transPoolUI;

         
        public static Transform transImgPerfab;
         
        public static Transform transLabelPerfab;
        public static Transform transSpeakerPerfab;
         
        public static Transform transImgPool;
         
        public static Transform transLabelPool;
        public static Transform transSdPool;

        public static Transform transUIGlobal;

        /// <summary>
        /// A key missing here makes LoadScene and every ChangeScene overload throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<int, Scene> _dicScenes;



        public void Init()
        {
            // Keys are EScene values and are also used as destroy bit masks.
            _dicScenes = new Dictionary<int, Scene>(12)
            {
                { (int)EScene.Login, new Scene(Scene_Login) },
                { (int)EScene.ChangeProfile, new Scene(Scene_ChangeProfile) },            
                { (int)EScene.SelectLevel, new Scene(Scene_SelectLevel) },
                { (int)EScene.Totem, new Scene(Scene_Totem) },
                { (int)EScene.AdvancePVP, new Scene(Scene_AdvancePVP) },
				{ (int)EScene.Battle, new Scene(Scene_Battle) },
                { (int)EScene.Map, new Scene(Scene_Map) }
            };

            // If no active object named "Global" exists, Find returns null and .transform throws,
            // so Init fails.
            transGlobal = GameObject.Find("Global").transform;

            Transform transPool = transGlobal.Find("Pool");
            transPoolFace = transPool.Find("Face");
            transPoolHero = transPool.Find("Hero");
            transPoolFX = transPool.Find("FX");
            transPoolUI = transPool.Find("UI");

            transUIGlobal = transGlobal.Find("UI");



            transImgPerfab = transPoolUI.Find("ChatImgPerfab");
            transLabelPerfab = transPoolUI.Find("ChatLabelPerfab");
            transSpeakerPerfab = transPoolUI.Find("ChatSpeakerPerfab");

            // Transform.Find with a slash walks the child path, here Pool then img under the UI
            // pool.
            transImgPool = transPoolUI.Find("Pool/img");
            transLabelPool = transPoolUI.Find("Pool/lb");
            
            transSdPool = transPoolUI.Find("Pool/sd");


            // Keeps the whole Global subtree, with its pools and prefabs, alive across level
            // loads.
            GameObject.DontDestroyOnLoad(transGlobal.gameObject);

        }

      /// <summary>
      /// Returns false only in VIRTUAL_BATTLE_MODE while the current scene is named Totem or
      /// SelectLevel, and true otherwise; in that mode currentScene must be set.
      /// </summary>
      public bool IsNeedRemoveAllUI(){

          QGameMode gm = QGameModeManager.Instance.gameMode;

          switch (gm)
          { 
           case QGameMode.VIRTUAL_BATTLE_MODE:
              if(currentScene.sceneName.Equals(Scene_Totem)||currentScene.sceneName.Equals(Scene_SelectLevel))
              {
                  return false;
              }
                  break;
          
          }

          return true;
      }

        /// <summary>
        /// Destroys the roots of every scene except the current one, but keeps their entries, so
        /// LoadScene can instantiate them again.
        /// </summary>
        public void Clear()
        {
            foreach (var obj in _dicScenes)
            {
                Scene scene = obj.Value;
                if (scene != currentScene)
                {
                    DestoryScene(scene);
                }
            }
        }

        /// <summary>
        /// Destroys all roots, including the current one, then drops the singleton.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.DestoryAllScene();
                instance = null;
            }
        }

        /// <summary>
        /// Instantiates only when root is null; otherwise it just toggles visibility. If loading
        /// returns null, root stays null and isActive is not updated.
        /// </summary>
        private void LoadScene(int eScene, bool isActive)
        {
            Scene scene = _dicScenes[eScene];

            if (scene.root == null)
            {
                GameObject obj = null;
                // GameConfig.UseABScene chooses between an asset bundle with dependencies and a
                // Resources path.
                if (GameConfig.UseABScene)
                {
                    obj = QResourceManager.Instance.LoadMainAssetBundleWithDeps(scene.sceneName, QAssetBundleType.Scene);
                }
                else
                {
                    obj = QResourceManager.LoadResource(Scene_Dir + scene.sceneName);
                }

                if (obj != null)
                {
                    obj.name = scene.sceneName;

                    scene.root = obj.transform;

                    // May be null when the prefab carries no QBaseController.
                    scene.controller = obj.GetComponent<QBaseController>();

                    SetSceneActive(scene, isActive);

                
                }
            }
            else
            {
                SetSceneActive(scene, isActive);
            }
        }

        /// <summary>
        /// No-op when root is null; the bundle is unloaded only in asset-bundle mode, matching how
        /// LoadScene loaded it.
        /// </summary>
        private void DestoryScene(Scene scene)
        {
            if (scene.root != null)
            {
                GameObject.Destroy(scene.root.gameObject);
                if (GameConfig.UseABScene)
                {
                    QResourceManager.Instance.UnloadWithDeps(scene.sceneName, QAssetBundleType.Scene, false, false);
                }
                scene.root = null;
            }
        }

        /// <summary>
        /// A scene is destroyed when its key shares any bit with flag. With eScene 4 and flag ~4, a
        /// key of 2 gives 2 &amp; flag = 2 and is destroyed, while key 4 gives 0 and is kept.
        /// </summary>
        private void DestoryAllSceneWithFlag(int flag)
        {
            foreach (var keyValuePair in _dicScenes)
            {
                if ((flag & keyValuePair.Key) != 0)
                {
                    DestoryScene(keyValuePair.Value);
                }
            }
        }

        private void DestoryAllScene()
        {
            foreach (var keyValuePair in _dicScenes)
            {
                Scene scene = keyValuePair.Value;
                DestoryScene(scene);
            }
        }

        private void SetSceneActive(Scene scene, bool isActive)
        {
            if (scene.root != null)
            {
                scene.root.gameObject.SetActive(isActive);
            }

            scene.isActive = isActive;
        }

        

        [ExportToLua]
        public void ChangeScene(int eScene)
        {
            // Uses the registered name and the mask ~eScene, so with single-bit keys every other
            // scene is destroyed.
            ChangeScene(eScene, _dicScenes[eScene].sceneName, ~eScene);
        }

        /// <summary>
        /// Loads sceneName as eScene and, as ChangeScene(eScene) does, destroys the other scenes.
        /// </summary>
        public void ChangeScene(int eScene, string sceneName)
        {
            ChangeScene(eScene, sceneName, ~eScene);
        }

        [ExportToLua]
        public void ChangeScene(int eScene, int flagDestory)
        {
            // Like the one-argument form, but the caller picks which scenes to destroy.
            ChangeScene(eScene, _dicScenes[eScene].sceneName, flagDestory);
        }

        [ExportToLua]
        public void ChangeScene(int eScene, int flagDestory, int sceneId)
        {
            if (sceneId != -1)
            {
                if(QYGlobalData.Instance.IsGuildFightScene(sceneId)){
                    QYGlobalData.Instance.GuildFightSceneId = sceneId;
                    QYGlobalData.Instance.CurrentMapId = (int)MapID.MapID_GuildFightFreeTime;
                    // Group comes from the id when not already positive; sceneId 20003 gives group
                    // 2.
                    if(QGuildFightData.Instance.MyGuildGroup<=0) QGuildFightData.Instance.MyGuildGroup = QYGlobalData.Instance.GuildFightSceneId/10000;
                } else if(QYGlobalData.Instance.IsGuildScene(sceneId)) {
                    // Id 400 becomes a composite; with GuildId 12345 this is 400 * 1000 + 345 =
                    // 400345.
                    QYGlobalData.Instance.GuildSceneId = sceneId == 400 ? sceneId * 1000 + QYPlayerInfoData.Instance.GuildId % 1000 : sceneId;
                    QYGlobalData.Instance.CurrentMapId = (int)MapID.MapID_GuildBattle;
                } else {
                    QYGlobalData.Instance.CurrentMapId = sceneId;
                }
                
            }
            MapCfg cfg = QYGlobalData.Instance.CurrentMapConfig;

            if (cfg != null)
            {
                ChangeScene(eScene, cfg.MapRes, flagDestory);
            }
        }

        // 第一次切换场景， true
        public void ChangeScene(int eScene,string sceneName, int flagDestory, bool firstScene = false )
        {

            // Runs on every call, even when no switch follows.
            QCommonAddItemData.Instance.ClearAddItemInfo();

            Scene scene = _dicScenes[eScene];
            // && binds tighter than ||, so the switch runs when leaving a guild fight with
            // ClickExit set, for any Battle request, for a different scene, or for Map with a
            // changed map id. Otherwise nothing happens, BGM included.
            if (QYGlobalData.Instance.IsGuildFightScene(cachedMapId) && QGuildFightData.Instance.ClickExit || eScene == (int)EScene.Battle 
                || currentScene != scene 
                || (eScene == (int)EScene.Map && cachedMapId != QYGlobalData.Instance.CurrentMapId))
            {
                // The mask is applied before the current scene is hidden, so a mask covering the
                // current key destroys its root.
                DestoryAllSceneWithFlag(flagDestory);
                if (currentScene != null) SetSceneActive(currentScene, false);
                //将当前场景类型存储
                currentSceneType = eScene;

                if (eScene != (int)EScene.Battle && eScene != (int)EScene.Map)
                {
                    LoadScene(eScene, true);
                    // For these scenes the passed name is replaced by the registered one, so it
                    // only affects Battle and Map, and the BGM choice.
                    sceneName = scene.sceneName;
                }
                else
                {
                    QYGlobalData global = QYGlobalData.Instance;


                    if (eScene == (int)EScene.Battle)
                    {
                        global.encounteredBattle = true;
                    }

                    // Reuses the existing root when the name matches and no guild-fight exit is
                    // pending.
                    if(scene.root != null && scene.sceneName.Equals(sceneName) && ! QGuildFightData.Instance.ClickExit)
                    {
                        SetSceneActive(scene, true);
                    }else{
                        QEventCenter.Instance.RemoveTimerEvent(QEventType.CORE_DEFAULT);
                        QUIManager.Instance.RemoveUIForChangeScene();

                                                
                        SetSceneActive(scene, true);
                        // Stored so the next call's name comparison can match, and handed to the
                        // loading level through WillLoadSceneName.
                        scene.sceneName = sceneName;
                        global.WillLoadSceneName = sceneName;
                        // Loads the loading level on top of the open scenes without unloading
                        // them.
                        Application.LoadLevelAdditive(Scene_Loading);
                        //预销毁
                        foreach (var obj in _dicScenes)
                        {
                            Scene basescene = obj.Value;
                            // PreDestroy runs on every scene record whose controller is set, not
                            // only on the outgoing one.
                            if (basescene.controller != null)
                            {
                                basescene.controller.PreDestroy();
                            }
                        }

                        //进入关卡
                        if (!firstScene && eScene == (int)EScene.Map)
                        {
                            // On map 701, for a player who fails CheckIsMarryPlayer and is not
                            // reviewing the wedding video, a worn clothes or weapon id whose bag
                            // entry passes the marry checks gets RequestEquipFashion(id, false).
                            if(global.CurrentMapId == 701 && !global.CheckIsMarryPlayer(QYPlayerInfoData.Instance.PlayerId) && !global.IsReviewWeddingVideo)
                            {
                               int clothesId = QYPlayerInfoData.Instance.PlayerInfo.fashion_clothes_id;
                                int weaponId = QYPlayerInfoData.Instance.PlayerInfo.fashion_weapon_id;
                                var list = QYBagData.Instance.BagGoods.FashionList;
                                for(int i = 0; i < list.Count;i++)
                                {    
                                    
                                    if(((ProtoBuf.FashionDto)list[i].dto).fashion_id == clothesId && global.CheckIsMarryCloth(list[i].cfgId))
                                    {
                                        QYPlayerInfoData.Instance.RequestEquipFashion(clothesId, false);
                                    }

                                    if (((ProtoBuf.FashionDto)list[i].dto).fashion_id == weaponId && global.CheckIsMarryWeapon(list[i].cfgId))
                                    {
                                        QYPlayerInfoData.Instance.RequestEquipFashion(weaponId, false);
                                    }
                                }
                            }
                            // listRespawnPos must hold at least one entry; after a battle the
                            // cached agent position replaces it, and encounteredBattle is not
                            // reset here.
                            Vector3 pos = global.CurrentMapConfig.listRespawnPos[0];
                            if (global.encounteredBattle)
                            {
                                pos = global.CachedMapState.AgentPos;
                            }

                            // The entry request uses the guild-fight id, the guild scene id or the
                            // plain map id, and only the guild-fight branch clears ClickExit.
                            if(global.IsGuildFightScene(global.CurrentMapId)) {
                                QMapData.Instance.RequestEnterScene(global.GuildFightSceneId, pos);
                                QGuildFightData.Instance.ClickExit = false;
                            }
                            else if(global.IsGuildScene(global.CurrentMapId)) {
                                QMapData.Instance.RequestEnterScene(global.GuildSceneId, pos);
                            } else {
                                QMapData.Instance.RequestEnterScene(global.CurrentMapId, pos);
                            }

                            global.IsInLoading = true;
                        }
                  
                    }
                }

                 // sceneName is the registered name for non-Battle, non-Map scenes and the map
                 // resource name otherwise.
                 QSoundManager.Instance.PlayBgm(sceneName);

                currentScene = scene;

                // Recorded only for Map, so the map-id test above compares against the last
                // entered map.
                if(eScene == (int)EScene.Map) {
                  cachedMapId = QYGlobalData.Instance.CurrentMapId;
                } else {
                   cachedMapId = -1; 
                }
            }
        }


        /// <summary>
        /// Attaches an externally supplied root to the current scene; currentScene must be
        /// non-null, and controller is null when root lacks QBaseController.
        /// </summary>
        public void SetCurrentSceneRoot(Transform root)
        {
            currentScene.root = root;
            currentScene.controller = root.GetComponent<QBaseController>();
        }

        /// <summary>
        /// Returns the whole Scene record, not a Transform, and returns null before the first
        /// switch.
        /// </summary>
        public Scene GetCurrentSceneRoot()
        {
            return currentScene;
        }

        // 获取当前场景类型
        public int GetCurrentSceneType()
        {
            // Returns the key of the last completed switch, or 0 before any switch.
            return currentSceneType;
        }
    }
}
