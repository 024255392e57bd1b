/*
 * Reference-counted cache of loaded AssetBundles, kept in two dictionaries keyed by resource path:
 * one for UI bundles and one for all other types. LoadAssetBundleRef returns the cached entry with
 * its count raised, or loads the file from the persistent path and stores a pooled entry starting
 * at 1. UnLoadAssetBundleRef lowers the count and, at zero with immediate set, unloads the bundle,
 * removes the key and frees the entry to the pool. Zero-count entries kept by a non-immediate
 * unload stay until SweepUnusedDependencies drops them. The Clear methods unload every bundle of a
 * kind whatever its count.
 */
using System.Collections.Generic;
using UnityEngine;



        namespace MELVERIX
        {



/// <summary>
    /// Asset Bundle通用引用计次类
    /// </summary>
    public class QRefAssetBundle
    {
        public AssetBundle assetBundle;

        /// <summary>
        /// 引用数
        /// </summary>
        public int refCount;

        public QRefAssetBundle()
        {
            assetBundle = null;
            refCount = 0;
        }

        /// <summary>
        /// 重置AB引用计次
        /// </summary>
        /// <param name="ab">Asset Bundle</param>
        /// <param name="resPath">资源路径（AB文件名）</param>
        /// <param name="type">对应的Asset Bundle资源类型</param>
        public void Reset(AssetBundle ab, string resPath, QAssetBundleType type)
        {
            // The count starts at 1 because the load that creates the entry holds the first
            // reference.
            assetBundle = ab;
            refCount = 1;
        }
    }


    /// <summary>
    /// Asset Bundle资源匹配计次类
    /// </summary>
    public class QResourceABRefManager
    {
        /// <summary>
        /// Key-资源路径（绝对路径形式如Update/Scene_1/Prefab/Scene_1_Box_SpriteAtlas.update，不带后缀文件名为该资源的引用路径）
        /// Value-计次引用类
        /// 每当新加载一个资源文件，则计次字典中增加该资源条目
        /// 当引用数为0时，会销毁该资源条目，同时计次字典中移除
        /// </summary>
        private readonly Dictionary<string, QRefAssetBundle>[] _dictAssetBundleRefs = new Dictionary<string, QRefAssetBundle>[2];

        public QResourceABRefManager()
        {
        }

        /// <summary>
        /// 获取AB文件的引用计次字典
        /// </summary>
        /// <param name="dicType">AB文件类型（战斗或UI）</param>
        /// <returns></returns>
        private Dictionary<string, QRefAssetBundle> GetAssetBundleRefDict(QAssetBundleDictType dicType)
       {
            // Each dictionary is created on first use; the enum value is the array index, so it
            // must be 0 or 1.
            if (_dictAssetBundleRefs[(int) dicType] == null)
            {
                _dictAssetBundleRefs[(int)dicType] = new Dictionary<string, QRefAssetBundle>();
            }
            return _dictAssetBundleRefs[(int)dicType];
        }

        /// <summary>
        /// 清空传入的引用计次字典
        /// </summary>
        /// <param name="dict">传入的引用计次字典</param>
        private void ClearAssetBundleRefDict(Dictionary<string, QRefAssetBundle> dict)
        {
            // Unloads each bundle together with its loaded objects, ignoring reference counts.
            foreach (var kv in dict)
            {
                if (kv.Value != null)
                {
                    // 卸载资源包
                    kv.Value.assetBundle.Unload(true);
                }
            }

            dict.Clear();
        }

        /// <summary>
        /// 添加计次条目
        /// </summary>
        /// <param name="resPath">资源路径</param>
        /// <param name="abType">资源Bundle类型</param>
        /// <param name="abRef">资源引用类</param>
        private void AddAssetBundleRef(string resPath, QAssetBundleType abType, QRefAssetBundle abRef)
        {
            QAssetBundleDictType dictType = GetDictType(abType);
            Dictionary<string, QRefAssetBundle> refDict = GetAssetBundleRefDict(dictType);
            // Dictionary.Add throws on a duplicate path; LoadAssetBundleRef adds only after a
            // failed lookup.
            refDict.Add(resPath, abRef);
        }

        /// <summary>
        /// 移除特定条目
        /// </summary>
        /// <param name="resPath">资源路径</param>
        /// <param name="abType">资源Bundle类型</param>
        private void RemoveAssetBundleRef(string resPath, QAssetBundleType abType)
        {
            QAssetBundleDictType dictType = GetDictType(abType);
            Dictionary<string, QRefAssetBundle> refDict = GetAssetBundleRefDict(dictType);
            refDict.Remove(resPath);
        }

        /// <summary>
        /// 获取资源Bundle对应的字典类型
        /// 字典类型参见枚举同名文件
        /// </summary>
        /// <param name="abType"></param>
        /// <returns></returns>
        private QAssetBundleDictType GetDictType(QAssetBundleType abType)
        {
            // Every type other than UI shares the DEFAULT dictionary.
            return (abType == QAssetBundleType.UI ? QAssetBundleDictType.UI : QAssetBundleDictType.DEFAULT);
        }

        /// <summary>
        /// 获取已加载过的AB文件
        /// 获取特定的计次条目
        /// </summary>
        /// <param name="resPath">资源路径</param>
        /// <param name="abType">资源类型</param>
        /// <returns></returns>
        public QRefAssetBundle GetAssetBundle(string resPath, QAssetBundleType abType)
        {
            QAssetBundleDictType bundleType = GetDictType(abType);
            Dictionary<string, QRefAssetBundle> refDict = GetAssetBundleRefDict(bundleType);

            // 尝试获取该路径下对应的资源计次表（资源计次对象）
            QRefAssetBundle abRef = null;
            // Returns null when the path has not been loaded in that dictionary.
            refDict.TryGetValue(resPath, out abRef);
            return abRef;
        }

        /// <summary>
        /// 加载资源及计次条目
        /// 从硬盘读取AB文件，同时被计次类引用（引用数加一）
        /// </summary>
        /// <param name="resPath">资源路径</param>
        /// <param name="abType">资源类型</param>
        /// <returns></returns>
        public QRefAssetBundle LoadAssetBundleRef(string resPath, QAssetBundleType abType)
        {
            // 尝试获取已加载的资源的计次条目
            QRefAssetBundle abRef = GetAssetBundle(resPath, abType);
            // A cache hit only raises the count; the same bundle object is shared by all callers.
            if(abRef != null)
            {
                // 若获取到则计次加一
                abRef.refCount++;
            }
            else
            {
                // 若未获取到则真正加载一个AB文件
                AssetBundle ab = UnityEngine.AssetBundle.CreateFromFile(QResourceManager.PersistentPath + resPath);
                // A failed load logs a warning, caches nothing and returns null.
                if(null != ab)
                {
                    // 加载文件后将该资源计次条目设置为初始状态
                    abRef = ObjectPool<QRefAssetBundle>.Get();
                    abRef.Reset(ab, resPath, abType);
                    // 添加计次字典
                    AddAssetBundleRef(resPath, abType, abRef);
                }
                else
                {
                    QDebug.Log(DEBUG_LEVEL.WARNING, resPath + "should be local but not found!", DEBUG_CATEGORY.RESOURCE);
                }
            }
            return abRef;
        }

        /// <summary>
        /// 卸载资源
        /// </summary>
        /// <param name="resPath"></param>
        /// <param name="abType"></param>
        /// <param name="allAssets">是否卸载全部资源</param>
        /// <param name="immediately">是否立即卸载</param>
        public void UnLoadAssetBundleRef(string resPath, QAssetBundleType abType, bool allAssets = false,
            bool immediately = true)
        {
            // 尝试获取该资源的计次条目
            QRefAssetBundle abRef = GetAssetBundle(resPath, abType);
            if(null != abRef)
            {
                // 若有则引用计次减一
                abRef.refCount--;
                // A count at or below zero releases the bundle; extra unload calls on a released
                // path find no entry and do nothing.
                if(abRef.refCount <= 0)
                {
                    // 若计次归零
                    if(immediately)
                    {
                        // 需要即时卸载则计次条目彻底回收
                     if(null != abRef.assetBundle)
                        {
                            // With allAssets false, only the bundle's own data is released, and
                            // objects already loaded from it stay alive.
                            abRef.assetBundle.Unload(allAssets);
                            abRef.assetBundle = null;
                        }
                        // 从该计次字典中移除该URL键
                        RemoveAssetBundleRef(resPath, abType);
                        // 回收计次条目
                        ObjectPool<QRefAssetBundle>.Free(abRef);
                    }
                }
            }
        }

        public void ClearAssetBundleRef(QAssetBundleType abType)
        {
            QAssetBundleDictType bundleType = GetDictType(abType);
            Dictionary<string, QRefAssetBundle> refDict = GetAssetBundleRefDict(bundleType);
            ClearAssetBundleRefDict(refDict);
        }

        public void ClearAllAssetBundleRef()
        {
            // Both dictionary slots are cleared; slots never created are skipped.
            for (int i = 0; i < _dictAssetBundleRefs.Length; ++i)
            {
                if (_dictAssetBundleRefs[i] != null)
                {
                    ClearAssetBundleRefDict(_dictAssetBundleRefs[i]);
                }
            }
        }

        public void SweepUnusedDependencies(QAssetBundleDictType dictType)
        {
            Dictionary<string, QRefAssetBundle> refDict = GetAssetBundleRefDict(dictType);

            // Keys are collected first because removing from a dictionary while enumerating it
            // throws.
            List<string> removeSet = new List<string>();
            foreach (KeyValuePair<string, QRefAssetBundle> kv in refDict)
            {
                // Picks entries left at zero, such as those from an unload with immediately set to
                // false, and unloads them with all their loaded objects.
                if (kv.Value != null && kv.Value.refCount <= 0)
                {
                    removeSet.Add(kv.Key);
                    kv.Value.assetBundle.Unload(true);
                    kv.Value.assetBundle = null;
                }
            }

            for (int i = 0; i < removeSet.Count; ++i)
            {
                refDict.Remove(removeSet[i]);
            }
            removeSet.Clear();
        }
    }

}
