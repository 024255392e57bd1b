/*
 * Runs a scene transition. PreInit flags loading, reads the target scene name, and picks a
 * level-matched tip and a random background; PostInit destroys the current scene root and starts
 * LoadScene. LoadScene can load the scene's asset bundles first, then starts an async load with
 * activation held back. Update advances the progress bar from that operation; when the bar reaches
 * 1, it unloads the scene bundles, cleans memory and lets the scene activate. DoDestroy clears the
 * loading flag.
 */
using UnityEngine;
using System;
using System.Collections;

namespace MELVERIX
{
	public class QLoadingUIController : QBaseController
	{		
		/// <summary>
		/// Null until LoadScene starts the load; Update does nothing before then.
		/// </summary>
		AsyncOperation mAsyn;
		
		string nextSceneName;
		/// <summary>
		/// Makes the release-and-activate block in Update run only once.
		/// </summary>
		bool isReleasedRes = false;

		UIProgressBar Progress;

        protected override void PreInit()
        {
            QYGlobalData.Instance.IsInLoading = true;
			
            nextSceneName = QYGlobalData.Instance.WillLoadSceneName;
			
            InitUI();
        }
		
        protected override void PostInit()
        {
            // 销毁场景
            QSceneManager.Scene currentScene = QSceneManager.Instance.GetCurrentSceneRoot();
            if (currentScene != null && currentScene.root != null)
            {
                // The old scene root is removed immediately, before the next scene starts loading.
                DestroyImmediate(currentScene.root.gameObject, true);
            }

            StartCoroutine(LoadScene());
        }

        // 由UIManager调用
        protected override void DoDestroy()
        {
            QYGlobalData.Instance.IsInLoading = false;
        }


        void InitUI()
        {
            System.Collections.Generic.IList<CfgBase> loadingCfgs = CfgManager.GetConfig<LoadingCfg>();

            int index = 0;

            // Falls back to level 1 when no player info exists yet.
            int level = 1;
            if (QYPlayerInfoData.Instance.PlayerInfo != null)
            {
                level = (int)QYPlayerInfoData.Instance.Level;
            }

            // isIn is true when the drawn row does NOT contain the level, which keeps the loop
            // below drawing. anyMatch, found first, is what lets that loop stop when no row can
            // match.
            bool isIn = false;
            bool anyMatch = false;
            foreach (CfgBase cfg in loadingCfgs)
            {
                if (level >= ((LoadingCfg)cfg).LowerLvl && level <= ((LoadingCfg)cfg).UpperLvl)
                {
                    anyMatch = true;
                }
            }
            // Draws rows at random until one's level range contains the player level; if no row
            // matches, the first draw is kept.
            do
            {
                index = UnityEngine.Random.Range(0, loadingCfgs.Count);
                if ((level >= ((LoadingCfg)loadingCfgs[index]).LowerLvl && level <= ((LoadingCfg)loadingCfgs[index]).UpperLvl))
                {
                    isIn = false;
                }
                else
                {
                    isIn = true;
                }
            } while (isIn && anyMatch);

            Transform panelTrans = transform.Find("Root/Panel");
            Transform progressTrans = panelTrans.Find("Anchor_Bottom/Progress");

            Progress = progressTrans.GetComponent<UIProgressBar>();
            Progress.value = 0.1f;

            UILabel progressDesc = progressTrans.Find("Desc").GetComponent<UILabel>();
            progressDesc.text = QLanguage.GetLang(LangConfig.LOADING_DETAIL, loadingCfgs[index].Id);

            // 背景图片
            UISprite back = panelTrans.Find("Bg").GetComponent<UISprite>();

            // Range(1, 4) gives 1..3: backgrounds 1 and 2 come from atlas_LoadingOne and 3 from
            // atlas_LoadingTwo, always as sprite LoadingBg_1..3.
            int backType = UnityEngine.Random.Range(1, 4);
            if (backType == 1 || backType == 2)
            {
                back.atlas = QUIManager.Instance.GetUIAtlas("atlas_LoadingOne");
            }
            else
            {
                back.atlas = QUIManager.Instance.GetUIAtlas("atlas_LoadingTwo");
            }

            back.spriteName = "LoadingBg_" + backType;
        }




        //异步载入场景
        IEnumerator LoadScene()
        {
            yield return new WaitForSeconds(0.5f);
            if (GameConfig.UseABScene)
            {
                // 加载所有关联的AB
                AssetBundle sceneAB = QResourceManager.Instance.LoadAllAssetBundleWithDeps(nextSceneName,
                        QAssetBundleType.Scene);

                if(sceneAB != null)
                {
                    sceneAB.LoadAll();

                    // 开始异步载入下一个场景
                    mAsyn = Application.LoadLevelAsync(nextSceneName);
                    // While activation is disallowed, Unity holds the load at 0.9 progress until
                    // Update sets it back to true.
                    mAsyn.allowSceneActivation = false;
                }
                else
                {
                    // If the bundles fail to load, a fresh run of this coroutine retries,
                    // including the half-second wait, and this run ends.
                    StartCoroutine(LoadScene());    
                }
                
            }
            else
            {
                // 开始异步载入下一个场景
                mAsyn = Application.LoadLevelAsync(nextSceneName);
                mAsyn.allowSceneActivation = false;
                yield return mAsyn;
            }
        }

        void Update()
        {
            if (mAsyn != null)
            {                
                if (Progress.value < 1f)
                {
                    float value = Progress.value;

                    // When the load is ahead of the bar, or the bar is past 0.9, the bar creeps by
                    // frame time; otherwise it jumps to 0.05 above load progress. Example: bar
                    // 0.3, progress 0.2 → max(0.25, 0.3) keeps 0.3. Since the held load stops at
                    // 0.9, the last stretch to 1 is driven by frame time only.
                    if (mAsyn.progress > value || value > 0.9f)
                    {
                        value += Time.deltaTime;
                    }
                    else
                    {
                        value = Math.Max(mAsyn.progress + 0.05f, value);

                    }

                    Progress.value = value;
                }
                else
                {
                    // On reaching 1, the scene bundles are unloaded before activation is allowed.
                    if (isReleasedRes == false)
                    {
                        isReleasedRes = true;
                        // 100%完成
                        QResourceManager.Instance.UnloadWithDeps(nextSceneName, 
                                QAssetBundleType.Scene, false, false);

                        QGameManager.Instance.CleanMemory();

                        mAsyn.allowSceneActivation = true;

                        // LuaMem 粗略查找一下
                        LuaInterface.LuaScriptMgr.Instance.LuaMem();

                    }
                }
            }
        }

       

		
		
	}
}
