/*
 * Queues requests for Unity asset bundle contents and serves them one at a time. The GetAsset
 * overloads enqueue a LoadTask. Update starts one LoadAssetTask coroutine whenever IsLoading is
 * false, and the coroutine clears IsLoading when it ends on any path. Opened bundles are cached in
 * _mBundlesLoaded by name, which LoadAb, LoadAssetTask, Update and the clear methods all read and
 * change. A bundle is read from the writable folder when its file exists there, otherwise from the
 * built-in location through the versioned WWW cache. LoadAb is a separate single-download path,
 * polled by Update, that reports through EventMgr events instead of callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using LitJson;

/// <summary>
/// Asset cache strategy:
/// 1.preload
/// 2.load it if it is not.
/// 3.record load time
/// 4.release 
/// </summary>
public class AssetsMgr : MonoBehaviour,IAssetLoad
{
    /// <summary>
    /// Update sets this when it starts a task, and LoadAssetTask clears it on every exit. While it
    /// is true, queued tasks wait, so only one coroutine load runs at a time. It does not guard
    /// LoadAb downloads.
    /// </summary>
    public bool IsLoading = false;
    /// <summary>
    /// Set to this instance in Awake; Update starts coroutines through the interface rather than
    /// calling LoadAssetTask directly.
    /// </summary>
    private IAssetLoad _assetLoad;

	public delegate void HandleFinishCopy(WWW www,string fileName, bool isSucceed);
	/// <summary>
	/// True while no non-empty GameVersion preference is stored; this class only reads that key and
	/// never writes it.
	/// </summary>
	public static bool FirstRun
    {
        get
        {
            return string.IsNullOrEmpty(PlayerPrefs.GetString("GameVersion", string.Empty));
        }
    }
	
    /// <summary>
    /// Assigned in Awake, so it stays null until this component has woken, and the last instance to
    /// wake replaces any earlier one.
    /// </summary>
    public static AssetsMgr Instance { get; private set; }
	
    /// <summary>
    /// Cache of opened bundles keyed by bundle name. It is not readonly because ClearAssetsbundle
    /// replaces it and ClearAssetsbundleAndAssets sets it to null.
    /// </summary>
    private Dictionary<string, BundleInstance> _mBundlesLoaded = new Dictionary<string,BundleInstance>();
	/// <summary>
	/// Pending requests; Update dequeues at most one per frame, and only when no load is running.
	/// </summary>
	private readonly Queue<LoadTask> _mTasks = new Queue<LoadTask> ();
	
    /// <summary>
    /// Resets the kingdom scene's loading flags and asset manager when that scene manager exists.
    /// It then unloads every cached bundle together with its loaded assets and sets
    /// NetUsefulTool.CurState.
    /// </summary>
    public void OnDestroy()
    {
        if (KindomSceneMgr.Instance != null)
        {
            if (KindomSceneMgr.Instance.KdAssetMgr != null)
            {
                KindomSceneMgr.Instance.KdAssetMgr.Reset();
            }
            KindomSceneMgr.Instance.isLoading = true;
            KindomSceneMgr.Instance.KingdomAssetsLoadDone = false;
        }
        ClearAssetsbundleAndAssets();
        NetUsefulTool.CurState = -2;
    }

	protected void Awake ()
    {
		Instance = this;
        _assetLoad = this;
        // Counts launches in the startGameTimes preference: the first Awake reads the default 0
        // and stores 1, the next one stores 2.
        int times = 0;
        times = PlayerPrefs.GetInt("startGameTimes");
        times = times + 1;
        PlayerPrefs.SetInt("startGameTimes", times);		
	}



    /// <summary>
    /// Always requests from bgm.ab. A null or empty name is dropped without queuing anything, so
    /// the callback is never called.
    /// </summary>
    public void GetAudioAsset(string assetName, AudioClipLoadedCallback callback)
    {
        if (!string.IsNullOrEmpty(assetName))
        {
            LoadTask task = new LoadTask("bgm.ab", new string[] { assetName }, callback);
            _mTasks.Enqueue(task);
        }
    }

    /// <summary>
    /// The GetAsset overloads differ only in callback type, which LoadAssetTask later uses to
    /// choose the loader. Passing no names gives an empty array: GameObjects then load every object
    /// in the bundle, text assets load every object, and textures and audio clips load none.
    /// </summary>
    public void GetAsset(GameObjectLoadedCallback callback, string bundleName, params string[] assetNames)
    {
        LoadTask task = new LoadTask(bundleName, assetNames, callback);
        _mTasks.Enqueue(task);
    }

    public void GetAsset(TextureLoadedCallback callback, string bundleName, params string[] textures)
    {
        LoadTask task = new LoadTask(bundleName, textures, callback);
        _mTasks.Enqueue(task);
    }

    public void GetAsset(AudioClipLoadedCallback callback, string bundleName, params string[] audioclips)
    {
        LoadTask task = new LoadTask(bundleName, audioclips, callback);
        _mTasks.Enqueue(task);
    }

    public void GetAsset(TextAssetLoadedCallback callback, string bundleName, params string[] texts)
    {
        LoadTask task = new LoadTask(bundleName, texts, callback);
        _mTasks.Enqueue(task);
    }
    /// <summary>
    /// Sprites are always requested for the whole bundle, since no names are passed to the task.
    /// </summary>
    public void GetAsset(SpriteLoadedCallback callback, string bundleName)
    {
        LoadTask task = new LoadTask(bundleName, callback);
        _mTasks.Enqueue(task);
    }

    /// <summary>
    /// </summary>
    /// <param name="bundleName"></param>
    public void LoadAb(string bundleName)
    {
        // Starts a download that Update polls each frame. Only one such download can be pending; a
        // second call while one runs is logged and dropped without any event. A bundle that is
        // already cached raises EID_AssetbundleDownloaded at once instead.
        if (_tmpWWW != null)
        {
            Log.ETag("asset", "has Assetbundle downloading cant download {0}", bundleName);
            return;
        }
        if (!_mBundlesLoaded.ContainsKey(bundleName))
        {
            string targetPath = FileMgr.GetWritablePath() + bundleName;
            string tmpWWWPath = FileMgr.GetWritableWWWPath();

            string path = tmpWWWPath + bundleName;


            // Existence is checked on the plain writable file path, while the request uses the WWW
            // form of that folder from GetWritableWWWPath.
            if (FileMgr.Exists(targetPath))
            {

                Log.I("assets", "从可读写路径加载资源:{0}", targetPath);
                _tmpWWW = new WWW(path);
            }
            else
            {
                path = FileMgr.GetBuiltInWWWPath() + bundleName;

                Log.I("assets", "从内置路径加载资源:{0},版本:{1}", path, VersionMgr.ASSETS_VERSION);
                // Uses VersionMgr.ASSETS_VERSION as the cache version, whereas LoadAssetTask
                // passes VersionCode for the same built-in path, so the two can key the WWW cache
                // differently.
                _tmpWWW = WWW.LoadFromCacheOrDownload(path, VersionMgr.ASSETS_VERSION);
            }
            // Update reads this name to key the cache entry and the completion event once the
            // download ends.
            _tmpName = bundleName;
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_AssetbundleDownloaded, bundleName));
        }
    }

    /// <summary>
    /// State of the single LoadAb download; a non-null _tmpWWW is what marks one as in flight.
    /// </summary>
    private string _tmpName = null;
    private WWW _tmpWWW = null;


    /// <summary>
    /// Runs one queued task: it finds or opens the bundle, then hands typed results to the
    /// callback. Every exit clears IsLoading so Update can start the next task. When the bundle
    /// fails to download, the method logs and stops, and the callback is not called.
    /// </summary>
    public IEnumerator LoadAssetTask(string bundleName, string[] assetNames, Delegate callback)
    {
        BundleInstance bundle = null;

        if (assetNames == null || assetNames.Length == 0)
        {
            Log.I("assets", "Load all from {0}", bundleName);
        }
        else
        {
            Log.I("assets", "Load {1} etc. from {0}", bundleName, assetNames[0]);
        }

        // If LoadAb or an earlier task has already cached the bundle, no request is made and the
        // cached instance is reused.
        if (!_mBundlesLoaded.ContainsKey(bundleName))
        {
            Log.I("assets", "{0}还没有缓存", bundleName);
            string targetPath = FileMgr.GetWritablePath() + bundleName;
            string tmpWWWPath = FileMgr.GetWritableWWWPath();

            string path = tmpWWWPath + bundleName;

            if (FileMgr.Exists(targetPath))
            {

                Log.I("assets", "从可读写路径加载资源:{0}", targetPath);

                WWW bundleWWW = new WWW(path);
                yield return bundleWWW;

                if (bundleWWW.error == null)
                {
                    // The name is checked again after the yield because Update may have cached it
                    // from a LoadAb download during the wait. Dictionary.Add would throw on a
                    // duplicate key.
                    if (!_mBundlesLoaded.TryGetValue(bundleName, out bundle))
                    {
                        bundle = new BundleInstance(bundleWWW.assetBundle);
                        _mBundlesLoaded.Add(bundleName, bundle);
                    }
                    bundleWWW.Dispose();
                    Log.I("assets", "{0}加载成功", bundleName);

                }
                else
                {
                    if(assetNames != null && assetNames.Length > 0)
                    {
                        Log.I("assets", "加载资源path:{0},assetNames:{1},失败:{2}", path, assetNames[0], bundleWWW.error);
                    }
                    else
                    {
                        Log.I("assets", "加载资源path:{0},失败:{1}", path, bundleWWW.error);
                    }
                    // Cleared here because this exit happens before the try block whose finally
                    // would clear it.
                    IsLoading = false;
                    yield break;
                }
            }
            else
            {
                path = FileMgr.GetBuiltInWWWPath() + bundleName;


                Log.I("assets", "从内置路径加载资源:{0},版本:{1}", path, VersionMgr.ASSETS_VERSION);

				// The WWW cache keys on path and version, so a different VersionCode makes the
				// built-in bundle load anew instead of coming from the cache.
				WWW bundleWWW=WWW.LoadFromCacheOrDownload(path, VersionCode);
				yield return bundleWWW;

                if (bundleWWW.error == null)
                {
                    if (!_mBundlesLoaded.TryGetValue(bundleName, out bundle))
                    {
                        bundle = new BundleInstance(bundleWWW.assetBundle);
                        _mBundlesLoaded.Add(bundleName, bundle);
                    }

                    bundleWWW.Dispose();
                    Log.I("assets", "{0}加载成功", bundleName);

                }
                else
                {
                    if (assetNames != null && assetNames.Length > 0)
                    {
                        Log.I("assets", "加载资源path:{0},assetNames:{1},失败:{2}", path, assetNames[0], bundleWWW.error);
                    }
                    else
                    {
                        Log.I("assets", "加载资源path:{0},失败:{1}", path, bundleWWW.error);
                    }
                    IsLoading = false;
                    yield break;
                }
			}
		}
        else
        {
            Log.I("assets", "{0}有缓存", bundleName);
            bundle = _mBundlesLoaded[bundleName];
        }

        // Reached only if the cache held a null entry. A callback of a recognized type receives
        // null, so its caller is not left waiting.
        if (bundle == null)
        {
            GalveniaSDK.ReportException("assets", "bundle is null", "LoadAssetTask");

            if (callback is GameObjectLoadedCallback)
            {              
                callback.DynamicInvoke(new object[] {null});
            }
            else if (callback is TextureLoadedCallback)
            {

                callback.DynamicInvoke(new object[] {null});
            }
            else if (callback is AudioClipLoadedCallback)
            {

                callback.DynamicInvoke(new object[] {null});
            }
            else if (callback is TextAssetLoadedCallback)
            {

                callback.DynamicInvoke(new object[] {null});
            }
            else if (callback is SpriteLoadedCallback)
            {
                callback.DynamicInvoke(new object[] {null});
            }
            IsLoading = false;
            yield break;

        }

        // Records when the bundle was last used; nothing in this class reads the value.
        bundle.LastUsedTime = Time.realtimeSinceStartup;
        // An exception from any loader or callback is reported and swallowed, and finally clears
        // IsLoading either way. A callback of none of the five handled types is dropped without a
        // call.
        try
        {
            if (callback is GameObjectLoadedCallback)
            {
                GameObjectLoadedCallback back = callback as GameObjectLoadedCallback;
                // With names, only those objects are instantiated. Without names, the load-all
                // overload is used, which also evicts the bundle from the cache.
                if (assetNames != null && assetNames.Length > 0)
                {
                    back(LoadGameObjects(bundle, assetNames, bundleName));                    
                    
                }
                else
                {
                    
                    back(LoadGameObjects(bundle, bundleName));
                }

            }
            else if (callback is TextureLoadedCallback)
            {
                TextureLoadedCallback back = callback as TextureLoadedCallback;
                back(LoadTextures(bundle, assetNames, bundleName));
            }
            else if (callback is AudioClipLoadedCallback)
            {
                AudioClipLoadedCallback back = callback as AudioClipLoadedCallback;
                back(LoadAudioClips(bundle, assetNames, bundleName));
            }
            else if (callback is TextAssetLoadedCallback)
            {
                TextAssetLoadedCallback back = callback as TextAssetLoadedCallback;
                back(LoadTextAssets(bundle, assetNames, bundleName));
            }
            else if (callback is SpriteLoadedCallback)
            {
                SpriteLoadedCallback back = callback as SpriteLoadedCallback;
                back(LoadSpriteAssets(bundle, bundleName));
            }   
            yield break;
            
        }
        catch (Exception e)
        {

            GalveniaSDK.ReportException(e, "LoadAssetTask " + bundleName + " has exception " + e.Message);
        }
        finally
        {
            IsLoading = false;
        }
        
    }

    /// <summary>
    /// Loads prefabs straight from a project folder through Resources.LoadAssetAtPath rather than
    /// from a bundle. assetPath is joined directly to each name, so it must end in a separator:
    /// Assets/ui/ and btn give Assets/ui/btn.prefab. With no names, every .prefab directly inside
    /// that folder is taken.
    /// </summary>
    public List<GameObject> LoadGameObjects(string[] assetNames, string assetPath)
    {
        List<GameObject> objList = new List<GameObject>();
        if (assetNames.Length == 0)
        {           
            string[] files = Directory.GetFiles(assetPath, "*.prefab", SearchOption.TopDirectoryOnly);
            List<string> fileNames = new List<string>();
            for (int i = 0, len = files.Length; i < len; i++)
            {
                fileNames.Add(Path.GetFileNameWithoutExtension(files[i]));
            }
            assetNames = fileNames.ToArray();     
              
        }

        for (int k = 0; k < assetNames.Length; ++k)
        {
            string objName = assetNames[k];      
            String objAssetName = assetPath + objName + ".prefab";
            try
            {
                // A missing asset makes Instantiate or the name assignment throw. The catch
                // reports it and the loop continues, so the list holds only the objects that
                // loaded.
                GameObject obj = Instantiate(Resources.LoadAssetAtPath(objAssetName, typeof(GameObject))) as GameObject;
                obj.name = objName;
                objList.Add(obj);
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException(e, string.Format("[ LoadGameObjects ] Failed. No asset {0} in assetPath:{1}.", objName, objAssetName));
            }
        }
        return objList;        
    }

    /// <summary>
    /// Instantiates each named object from the cached bundle and names the clone after the
    /// requested name, which drops Unity's (Clone) suffix. Missing entries and failed
    /// instantiations are logged and skipped, so the result can be shorter than assetNames.
    /// </summary>
    private List<GameObject> LoadGameObjects(BundleInstance bundle, string[] assetNames, string bundleName)
    {
        List<GameObject> objList = new List<GameObject>();
        if (bundle == null)
        {
            Log.ETag("assets","{0} bundle is null",bundleName);
            return objList;
        }

        for (int k = 0; k < assetNames.Length; ++k)
        {
            string objName = assetNames[k];
            
            
            UnityEngine.Object assetObj = bundle.Instance.Load(objName);

            if (assetObj)
            {
                GameObject obj = Instantiate(assetObj) as GameObject;
                // The as cast yields null when the bundle entry is not a GameObject, for example a
                // texture.
                if (obj)
                {
                    obj.name = objName;
                    objList.Add(obj);
                }
                else
                {
                    Log.ETag("assets","{0} ins fail",objName);
                }                
            }
            else
            {
                Log.ETag("assets", "{0} does not contains {1}", bundleName, objName);
            }
        }
        return objList;
    }

    /// <summary>
    /// Instantiates every GameObject in the bundle and skips other object types. It then drops the
    /// bundle from the cache, so the next request for it reads it again.
    /// </summary>
    private List<GameObject> LoadGameObjects(BundleInstance bundle, string bundleName)
    {
        List<GameObject> objList = new List<GameObject>();
        UnityEngine.Object[] objs = bundle.Instance.LoadAll();
        for (int i = 0; i < objs.Length; ++i)
        {

            try
            {
                if (objs[i] is GameObject)
                {
                    GameObject obj = Instantiate(objs[i]) as GameObject;
                    obj.name = objs[i].name;
                    objList.Add(obj);
                }
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException(e, string.Format("[ LoadGameObjects ] Failed. No asset {0} in bundle:{1}.", name, bundleName)); 
            }
        }
        // Unload(false) frees the bundle's data but leaves the instantiated objects intact.
        // Removing the entry keeps the unloaded instance out of the cache.
        bundle.Instance.Unload(false);
        _mBundlesLoaded.Remove(bundleName);
        return objList;
    }

    /// <summary>
    /// With a bundle, each name is loaded from it; with null, it is loaded from Resources instead.
    /// A name that is missing or is not a Texture2D becomes null and throws at the name assignment.
    /// That exception is reported, so the name is left out of the list.
    /// </summary>
    private List<Texture2D> LoadTextures(BundleInstance bundle, string[] assetNames, string bundleName)
    {
        List<Texture2D> list = new List<Texture2D>();

        for (int i = 0; i < assetNames.Length; ++i)
        {
            string assetName = assetNames[i];
            try
            {
                Texture2D tex = bundle != null ? bundle.Instance.Load(assetName) as Texture2D : Resources.Load(assetName) as Texture2D;
                tex.name = assetName;
                list.Add(tex);
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException(e, string.Format("[ loadTextures ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName));
            }
        }
        return list;
    }

    /// <summary>
    /// Same lookup, Resources fallback and skipping rules as LoadTextures, applied to audio clips.
    /// </summary>
    private List<AudioClip> LoadAudioClips(BundleInstance bundle, string[] assetNames, string bundleName)
    {
        List<AudioClip> list = new List<AudioClip>();

        for (int i = 0; i < assetNames.Length; ++i)
        {
            string assetName = assetNames[i];
            try
            {
                AudioClip audioclip = bundle != null ? bundle.Instance.Load(assetName) as AudioClip : Resources.Load(assetName) as AudioClip;
                audioclip.name = assetName;
                list.Add(audioclip);
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException(e, string.Format("[ loadAudioClips ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName));
            }
        }
        return list;
    }

    /// <summary>
    /// An empty name list loads every object in the bundle. The as cast turns each non-TextAsset
    /// into a null entry, so the list can hold nulls and its length equals the bundle's object
    /// count.
    /// </summary>
    private List<TextAsset> LoadTextAssets(BundleInstance bundle, string[] assetNames, string bundleName)
    {
        List<TextAsset> list = new List<TextAsset>();

        if (assetNames.Length == 0)
        {
            // In this branch a null bundle throws; the exception is reported and an empty list is
            // returned.
            try
            {
                UnityEngine.Object[] o = bundle.Instance.LoadAll();
                if (o.Length > 0)
                {
                    for (int i = 0; i < o.Length; ++i)
                    {
                        TextAsset ta = o[i] as TextAsset;
                        list.Add(ta);
                    }

                }
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException(e, string.Format("[ loadTextAssets ] Failed. No asset {0} in bundle:{1}.", name, bundleName.Length));
            }
        }
        else
        {
            // Named loads follow the LoadTextures rules, including the Resources fallback when
            // bundle is null.
            for (int i = 0; i < assetNames.Length; ++i)
            {
                string assetName = assetNames[i];
                try
                {
                    TextAsset ta = bundle != null ? bundle.Instance.Load(assetName) as TextAsset : Resources.Load(assetName) as TextAsset;
                    ta.name = assetName;
                    list.Add(ta);
                }
                catch (Exception e)
                {
                    GalveniaSDK.ReportException(e, string.Format("[ loadTextAssets ] Failed. No asset {0} in bundle:{1}.", assetName, bundleName));
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Collects every Sprite in the bundle, since sprite tasks carry no names. A null bundle gives
    /// an empty list.
    /// </summary>
    private List<Sprite> LoadSpriteAssets(BundleInstance bundle, string bundleName)
    {
        List<Sprite> list = new List<Sprite>();

        try
        {
            if (bundle != null)
            {                
                UnityEngine.Object[] textures = bundle.Instance.LoadAll(typeof(Sprite));
                foreach (UnityEngine.Object one in textures)
                {
                    Sprite sp = one as Sprite;
                    list.Add(sp);
                }
            }
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, string.Format("[ loadTextAssets ] Failed. No asset {0} in bundle:{1}.", name, bundleName));
        }

        return list;
    }

    /// <summary>
    /// Does two independent jobs each frame: it polls the LoadAb download, and it starts the next
    /// queued task when none is running.
    /// </summary>
    protected void Update()
    {

        if (_tmpWWW != null)
        {
            // On failure, the same downloaded event fires as on success, so listeners have to
            // check the cache to tell the two outcomes apart. _tmpName stays set in this branch.
            if (!string.IsNullOrEmpty(_tmpWWW.error))
            {
                Log.ETag("asset", "download {0} fail error msg {1}", _tmpName, _tmpWWW.error);
                _tmpWWW.Dispose();
                _tmpWWW = null;
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_AssetbundleDownloaded, _tmpName));
            }
            else if (_tmpWWW.isDone)
            {
                // The same name may have been cached meanwhile by a queued LoadAssetTask,
                // because ContainsKey was checked only when the download started.
                if (!_mBundlesLoaded.ContainsKey(_tmpName))
                {
                    BundleInstance bundle = new BundleInstance(_tmpWWW.assetBundle);
                    _mBundlesLoaded.Add(_tmpName, bundle);
                }

                _tmpWWW.Dispose();
                Log.I("assets", "{0}加载成功", _tmpName);
                _tmpWWW = null;
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_AssetbundleDownloaded, _tmpName));
                _tmpName = string.Empty;
            }
            else
            {
                // While downloading, progress goes out as a login-status text event; for example,
                // progress 0.4567 is shown as 45.67.
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_LoginStatusChanged, string.Format("下载{0}进度{1}%", _tmpName, Math.Round(_tmpWWW.progress * 100, 2))));
            }

        }

        // IsLoading is set before the coroutine starts. StartCoroutine runs it up to its first
        // yield at once, so a cached bundle can finish and clear the flag within this same call.
        if (!IsLoading && _mTasks.Count > 0)
        {
            IsLoading = true;
            LoadTask task = _mTasks.Dequeue();
            Log.I("assets", "start load {0} {1}", task.BundleName, task.AssetNames == null ? "null" : string.Join(",", task.AssetNames));
            if (_assetLoad != null)
            {
                StartCoroutine(_assetLoad.LoadAssetTask(task.BundleName, task.AssetNames, task.Callback));
            }
        }
    }

    /// <summary>
    /// Unloads each cached bundle through BundleInstance.Unload and removes its entry.
    /// </summary>
    public void ClearAssetsbundle()
    {
        // Keys are copied first because removing entries while enumerating the dictionary would
        // throw.
        List<string> list = new List<string> (_mBundlesLoaded.Keys);
        for (int i = 0; i < list.Count; ++i)
        {
            string n = list[i];

            _mBundlesLoaded[n].Unload();
            _mBundlesLoaded.Remove(n);
    }
            // The cache is replaced with an empty one afterward, so the manager keeps working.
            _mBundlesLoaded = new Dictionary<string, BundleInstance>();    
    }

    /// <summary>
    /// Unload(true) also destroys every asset loaded from each bundle, so objects still referring
    /// to those assets lose them. The cache is then set to null rather than replaced, which matches
    /// this method's use from OnDestroy.
    /// </summary>
    public void ClearAssetsbundleAndAssets()
    {
        Log.I("assets", "AssetsMgr ClearAssetsbundleAndAssets");
        List<string> list = new List<string>(_mBundlesLoaded.Keys); 
        for (int i = 0; i < list.Count; ++i)
        {
            string n = list[i];
            BundleInstance bundle = _mBundlesLoaded[n];
            bundle.Instance.Unload(true);
            bundle.Instance = null;
            bundle = null;
            _mBundlesLoaded.Remove(n);
        }
        _mBundlesLoaded = null;
    }

    /// <summary>
    /// Unloads one bundle together with its loaded assets and removes it from the cache; an unknown
    /// name does nothing.
    /// </summary>
    public void ClearOneAssetsbundleAndAssets(string bundleName)
    {
        if (_mBundlesLoaded.ContainsKey(bundleName))
        {
            BundleInstance bundle = _mBundlesLoaded[bundleName];
            bundle.Instance.Unload(true);
            bundle.Instance = null;
            bundle = null;
            _mBundlesLoaded.Remove(bundleName);
        }
    }

    /// <summary>
    /// Reads the stored VersionCode preference and asks the package info JSON for versionCode only
    /// when that value is 0 or absent. A missing key gives 1, while empty package info leaves 0.
    /// The parsed value is not saved, so later reads query again. Example: a stored 0 and package
    /// info {"versionCode":57} return 57.
    /// </summary>
    public int VersionCode
    {
        get
        {
            int code = 1;
            code = PlayerPrefs.GetInt("VersionCode", 0);
            if (code == 0)
            {
                string channeldata = GalveniaCoreAgent.GetPackageInfo();
                if (string.IsNullOrEmpty(channeldata))
                {
                    Log.ETag("sdk", "GetPackageInfo fail");
                }
                else
                {
                    JsonData jd = JsonMapper.ToObject(channeldata);
                    if (jd != null)
                    {
                        if (jd.Contains("versionCode") == false)
                        {
                            code = 1;
                            Log.ETag("sdk", "data does not contains versionCode");
                        }
                        else
                        {
                            // int.Parse throws FormatException if the stored value is not an
                            // integer string.
                            code = int.Parse(jd["versionCode"].ToString());
                        }
                    }
                }
            }
            Log.I("sdk", "the VersionCode is {0}", code);
            return code;
        }
    }
}
