/*
 * Drives the level-selection scene, where each chapter is a layer that the main camera reaches by
 * moving along prebuilt paths. PreInit finds the layer roots and paths, creates the selection UI
 * and hooks swipes. DoEnable then picks the layer to show: a request held in QSelectLevelData, the
 * layer saved by DoDisable, or the default chapter. A swipe or a new-chapter event calls
 * BeginChangeLayer, which plays one path. When the path finishes, FocusLayer moves currentLayer
 * one step, refreshes the UI and keeps level prefabs loaded only for layers within two of it.
 */
using System;
using UnityEngine;
using System.Collections;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// 选择关卡
    /// </summary>
    public class QSelectLevelController : QBaseController
    {
        public static int MAX_LEVEL = 10;
        public static int MAX_HARDLEVEL = 2;

        #region 场景切换页
        /// <summary>
        /// Indexed by layer. InitScene fills transLayerRoot with each layer's scene parent once.
        /// transLayer holds the prefab loaded under that parent, or null while the layer is outside
        /// the loaded window.
        /// </summary>
        private readonly Transform[] transLayerRoot = new Transform[QSelectLevelData.MAX_LAYER];
        private readonly Transform[] transLayer = new Transform[QSelectLevelData.MAX_LAYER];
        /// <summary>
        /// Slot 2i plays layer i to i+1 and slot 2i+1 plays i+1 back to i, as InitScene fills them.
        /// </summary>
        private readonly CameraPathAnimator[] cameraPaths = new CameraPathAnimator[2 * QSelectLevelData.MAX_LAYER - 1];
        /// <summary>
        /// Stays -1 until PreInit sets it. LoadLevel and DestoryLevel both use it as the centre of
        /// the loaded window.
        /// </summary>
        private int currentLayer = -1;

        /// <summary>
        /// Looked up with the same layer index as transLayer, both as a Resources path suffix and
        /// as an asset-bundle name.
        /// </summary>
        private static readonly string[] prefabLevel = new string[]
        {
            "2_Map_SenLin_01",
            "2_Map_SenLin_02",
            "2_Map_GeBi_01",
            "2_Map_GeBi_02",
            "2_Map_CaoDi_01",
            "2_Map_CaoDi_02",
            "2_Map_BingDong_01",
            "2_Map_BingDong_02",
            "2_Map_HaiDi_01",
            "2_Map_HaiDi_02",
            "2_Map_HuoShan_01",
            "2_Map_HuoShan_02",
            "2_Map_XueYuan_01",
            "2_Map_XueYuan_02",
            "2_Map_YunHai_01",
            "2_Map_YunHai_02",
            "2_Map_BingDong_01",
            "2_Map_BingDong_02"
        };
        #endregion
        #region UI
        /// <summary>
        /// While false, OnSwipe ignores every gesture.
        /// </summary>
        public bool isReceiveTouch { get; set; }
            QSelectLevelData _Data;
        QSelectLevelUIController uiController;
        #endregion

        protected override void  PreInit()
        {            
            QGameManager.Instance.ResetGameTimeScale();

            _Data = QSelectLevelData.Instance;
            
            currentLayer = QSelectLevelData.Instance.ChapterIndex;

            // A non-negative lastLayerIndex is the layer saved by DoDisable, so a returning visit
            // starts there instead of at ChapterIndex.
            if (_Data.lastLayerIndex >= 0)
            {
                currentLayer = _Data.lastLayerIndex;
            }
            // InitScene must run before any FocusLayer so the layer roots and paths exist. LoadUI
            // creates uiController, which FocusLayer calls.
            InitScene();
            LoadUI();

            var swipe = gameObject.GetComponent< SwipeRecognizer> ();
            swipe.OnGesture+= OnSwipe;

			isReceiveTouch=true;
        }

        protected override void PostInit()
        {
            QUIManager.UI_Instance uiInstance = QUIManager.Instance.GetUIByName("UI_FadeScreen");
            if (uiInstance!=null)
                QUIManager.Instance.RemoveUIByName("UI_FadeScreen");
           
        }

        protected override void  DoDestroy()
        {
            // Every loaded layer is released here, so the window is moved below layer 0 for this call.
            int layer = currentLayer;
            // With this value, currentLayer + 2 is below zero, so every index fails the window
            // test.
            currentLayer = -QSelectLevelData.MAX_LAYER - 3;
            DestoryLevel();
            currentLayer = layer;
        }

        public override void PreDestroy()
        {
            QSoundManager.Instance.MoveListenerToGlobal();
        }

        protected override void  DoEnable()
        {
            // The sound listener follows this scene while it is enabled, and PreDestroy hands it
            // back to the global one.
            QSoundManager.Instance.MoveListenerTo(this.transform);

            // Zooms the main camera's field of view from 60 to 40 over one second.
            Hashtable args = iTween.Hash(
                       "from", 60,
                       "to", 40,
                       "time", 1f,
                       "easeType", iTween.EaseType.linear,
                       "onupdate", (Action<object>)((newValue) =>
                       {
                           Camera.main.fieldOfView = (float)newValue;
                       }));
            var camerobject = this.transform.Find("Root/Main Camera").gameObject;
            iTween.ValueTo(camerobject, args);
            // DoDisable removes the UI and clears uiController, so a re-enable must recreate it
            // before FocusLayer uses it.
            if (uiController == null)
            {
                LoadUI();
            }                        
            // An outside request for a chapter and level wins over the saved layer. The request is
            // validated, then reset, so it applies once.
            if (_Data.isControlLayerOutSide)
            {
                InitLevelValide();
                FocusLayer(_Data.InitChapterIndex,_Data.InitLevelIndex);
                _Data.ResetInitLevel();
            }else if (_Data.lastLayerIndex >= 0)
            {
                FocusLayer(currentLayer, _Data.lastLevelIndex);             
            }
            else
            {
                InitLevelValide();
                FocusLayer(_Data.InitChapterIndex, _Data.InitLevelIndex);
                _Data.ResetInitLevel();                
            }

            if(QSelectLevelData.Instance.ChapterList!=null)
            { 
                // Parks the camera at the end of the forward path into currentLayer. For example,
                // layer 3 uses slot 4 (Path_03_04) at 100%, while layer 0 sits at the start of
                // slot 0.
                if (currentLayer >= 1)
                {
                    var cameraPath = cameraPaths[(currentLayer - 1) * 2];
                    cameraPath.setPercent(1);
                }
                else
                {
                    var cameraPath = cameraPaths[0];
                    cameraPath.setPercent(0);
                }
            }
            QNewbieGuideData.Instance.ForceCheckGuide(false);
        }

        protected override void  DoDisable()
        {
            // Saved so the next DoEnable returns to the same layer and level.
            _Data.lastLayerIndex = currentLayer;
            if (uiController != null)
            {
                _Data.lastLevelIndex = uiController.currentLevel;
                uiController.gameObject.SetActive(false);
                QUIManager.Instance.RemoveUIByName("UI_SelectLevel");
                uiController = null;
            }
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.NewChapterOpen, OnNewChapterOpen_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.NewChapterOpen, OnNewChapterOpen_Handler);
        }




        bool direction;

        void OnSwipe (SwipeGesture gesture)
		{
			Vector2 point = gesture .StartPosition ;
			Camera cam = UICamera.currentCamera.GetComponent<Camera> ();
			Ray ray = cam.ScreenPointToRay (point);
			RaycastHit hit;
			// A swipe that starts over a UI-layer collider belongs to the UI, so it does not
			// change layer.
			var b = Physics.Raycast (ray, out hit, Mathf.Infinity, 1 << GameConfig.LAYER_UI);
			if (b || !isReceiveTouch) {
				return;
			}
			float angle = gesture .angle ;
			// Angles up to 135 step back one layer. Anything above 135, including past 225, steps
			// forward.
			if (angle <= 45) 
            {
				BeginChangeLayer (false);
			} else if (angle > 45 && angle <= 135) {
				BeginChangeLayer (false);
			} else if (angle > 135 && angle <= 225) {
				BeginChangeLayer (true);
			} else {
				BeginChangeLayer (true);
			}
		}




        bool isChangeingLayer = false;
        public void BeginChangeLayer(bool dir)
        {
            // A forward move is refused with a tip at the last layer, or once currentLayer reaches
            // ChapterIndex + 1, so the farthest reachable layer is one past ChapterIndex.
            if (currentLayer >= QSelectLevelData.MAX_LAYER - 1 && dir)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("SelectLevelMAXLevel"), (int)QTipsType.Custom, 1, 0f);
                return;
            }
            if (currentLayer >= _Data.ChapterIndex+1 && dir)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("SELECT_LEVEL_NOT_OPEN"), (int)QTipsType.Custom, 1, 0f);
                return;
            }
            // The sound plays before the busy check, so a swipe during an animation, or a backward
            // swipe at layer 0, still makes a sound but does nothing else.
            QSoundManager.Instance.PlaySfx(11014, 1f, false, true);
            if (isChangeingLayer || (currentLayer <= 0 && !dir))
            {
                return;
            }

            isChangeingLayer = true;
            direction = dir;
            CameraPathAnimator cameraPath;
            // Example with currentLayer 3: forward uses slot 6 (Path_04_05), and backward computes
            // 4 and then plays slot 5 (Path_04_03).
            int index = dir ? currentLayer * 2 : (currentLayer - 1) * 2;
            if (dir)
            {
                cameraPath = cameraPaths[index];
                cameraPath.animationMode = CameraPathAnimator.animationModes.once;
            }
            else
            {
                cameraPath = cameraPaths[index + 1];
                cameraPath.animationMode = CameraPathAnimator.animationModes.once;
            }

            cameraPath.animationObject = Camera.main.transform;
            cameraPath.Play();
        }

        void OnCameraPathFinished()
        {
            isChangeingLayer = false;
            // currentLayer has not changed since BeginChangeLayer, so this recomputes the slot
            // that was played.
            int index = direction ? currentLayer * 2 : (currentLayer - 1) * 2;
            index = direction ? index : index + 1;
            var cameraPath = cameraPaths[index];
            cameraPath.Stop();
            int layer = currentLayer + (direction ? 1 : -1);
            // The new layer opens with level -1, both on the UI and in FocusLayer.
            uiController.currentLevel = -1;
            FocusLayer(layer, -1);
        }

        private void InitLevelValide()
        {
          
            // A negative value means no chapter was requested, so it uses currentLayer when above
            // 0, else ChapterIndex. A request beyond ChapterIndex is clamped to it with a tip.
            if (_Data.InitChapterIndex < 0)
                _Data.InitChapterIndex = currentLayer > 0 ? currentLayer : _Data.ChapterIndex;
            else if (_Data.InitChapterIndex > _Data.ChapterIndex)
            {
                _Data.InitChapterIndex = _Data.ChapterIndex;
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("TASKLEVEL_NOT_OPEN"), (int)QTipsType.Custom, 1, 0f);
            }
         
            // Config ids are one more than the chapter index.
            ChapterCfg chapterCfg = CfgManager.GetConfigById<ChapterCfg>(_Data.InitChapterIndex + 1, false);
            int maxLevel = chapterCfg.MaxLevel;
            if (_Data.InitLevelIndex > maxLevel - 1)
                _Data.InitLevelIndex = maxLevel - 1;

            // In the newest chapter the level is capped at one past LevelIndex. For example, with
            // LevelIndex 4 a request for 8 becomes 5.
            if (_Data.InitChapterIndex == _Data.ChapterIndex && _Data.InitLevelIndex > _Data.LevelIndex + 1)
            {
                _Data.InitLevelIndex = _Data.LevelIndex + 1;
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("TASKLEVEL_NOT_OPEN"), (int)QTipsType.Custom, 1, 0f);
            }
        }

        private void FocusLayer(int layer, int level)
        {            
            // currentLayer is set first because DestoryLevel and LoadLevel centre on it. Unloading
            // before loading keeps at most five layers present.
            currentLayer = layer;
            uiController.UpdateLayer(layer, level, _Data.isHard);      
            DestoryLevel();
            LoadLevel();
        }

        private void LoadLevel()
        {
            // For example, layer 0 covers 0 to 2. Indices outside 0 to MAX_LAYER-1 are skipped,
            // and so are layers already loaded.
            for (int i = currentLayer - 2; i <= currentLayer + 2; i++)
            {
                if (i >= 0 && i < QSelectLevelData.MAX_LAYER && transLayer[i] == null)
                {
                    GameObject lev = null;
                    if (GameConfig.UseABScene)
                    {
                        lev = QResourceManager.Instance.LoadMainAssetBundleWithDeps(prefabLevel[i],QAssetBundleType.Scene);
                    }
                    else
                    {
                        lev = QResourceManager.LoadResource("Level/" + prefabLevel[i]);
                    }

                    // A failed load leaves the slot null, so the next LoadLevel tries it again.
                    if (lev != null)
                    {
                        lev.name = prefabLevel[i];
                        lev.transform.parent = transLayerRoot[i];
                        lev.transform.LocalNormalize();
                        transLayer[i] = lev.transform;
                    }
                }
            }
        }

        private void DestoryLevel()
        {
            for (int i = 0; i < QSelectLevelData.MAX_LAYER; i++)
            {
                if (transLayer[i] != null)
                {
                    if (i < currentLayer - 2 || i > currentLayer + 2)
                    {
                        UnityEngine.Object.Destroy(transLayer[i].gameObject);
                        // With asset-bundle scenes the bundle and its dependencies are released
                        // too. Otherwise only the instance is destroyed.
                        if (GameConfig.UseABScene)
                        {
                            QResourceManager.Instance.UnloadWithDeps(prefabLevel[i],QAssetBundleType.Scene, false, false);
                        }

                        transLayer[i] = null;
                    }
                }
            }
        }

        private void InitScene()
        {
            Transform root = this.transform.Find("Root");
            var camerobject = root.Find("Main Camera").gameObject;
            for (int i = 0; i < QSelectLevelData.MAX_LAYER; i++)
            {
                // For i = 0 this finds Level01, with Path_01_02 in slot 0 and Path_02_01 in slot
                // 1. The last layer gets no outgoing paths.
                transLayerRoot[i] = root.Find(string.Format("Level{0:D2}", i + 1));
                if (i < QSelectLevelData.MAX_LAYER - 1)
                {
                    cameraPaths[i * 2] = root.Find(string.Format("Path_{0:D2}_{1:D2}", i + 1, i + 2)).GetComponent<CameraPathAnimator>();
                    cameraPaths[i * 2].animationObject = camerobject.transform;
                    // Each path moves the camera from Root/Main Camera and reports to
                    // OnCameraPathFinished when it ends.
                    cameraPaths[i * 2].AnimationFinishedEvent += OnCameraPathFinished;

                    cameraPaths[i * 2 + 1] = root.Find(string.Format("Path_{0:D2}_{1:D2}", i + 2, i + 1)).GetComponent<CameraPathAnimator>();
                    cameraPaths[i * 2 + 1].animationObject = camerobject.transform;
                    cameraPaths[i * 2 + 1].AnimationFinishedEvent += OnCameraPathFinished;
                }
            }
        }
        private void LoadUI()
        {
            QUIManager.UI_Instance uiInstance = QUIManager.Instance.CreateUI("UI_SelectLevel");
            var objRoot = uiInstance.objRoot.transform;
            // The UI is parented under this controller and given a back reference to it.
            objRoot.parent = this.transform;
            uiController = objRoot.GetComponent<QSelectLevelUIController>();
            uiController.selectLevelController = this;
            // The background effect is attached to the main camera, tilted 40 degrees about x and
            // moved onto the FX layer.
            QFxManager.FxInfo _fxInfo = QFxManager.Instance.CreateFx("8_beijing_02", QFxType.UI,
                Camera.main.transform,Vector3.zero,Quaternion.identity,false, 0f);
            if (_fxInfo != null && _fxInfo.fxObject != null)
            {
                var fxTrans = _fxInfo.fxObject.transform;
                fxTrans.localRotation = Quaternion.Euler(new Vector3(40, 0, 0));
                fxTrans.ChangeLayerRecursively(GameConfig.LAYER_FX);
            }
        }

        private void OnNewChapterOpen_Handler(object param)
        {
            // Reads the chapter before ChapterIndex, so ChapterIndex must be at least 1. When
            // IsBoxCanOpen returns a negative value, the view moves forward one layer by itself.
            ChapterDto chapter = _Data.ChapterList[_Data.ChapterIndex - 1];

            if (uiController.IsBoxCanOpen(chapter) < 0)
            {
                this.BeginChangeLayer(true);
            }
        }
    }
}
