/*
 * Serves asset requests by loading straight from project asset folders. LoadAssetTask maps a known
 * bundle name to a folder and file extension. LoadAssetBundle then picks the list type from the
 * callback's exact delegate type, loads the named assets (or every file of that extension when no
 * names are given), hands the list to the callback and clears AssetsMgr.IsLoading. Unknown bundle
 * names are passed on to AssetsMgr's own loader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 资源加载器
/// 本地读取资源
/// </summary>
public class LocalAssetLoad : IAssetLoad
{
    /// <summary>
    /// 每个任务加载多个assetbundle
    /// </summary>
    /// <param name="assets"></param>
    /// <param name="callback">针对不同的资源形式，提供不同的回调函数</param>
    /// <returns></returns>
    public IEnumerator LoadAssetTask(string bundleName, string[] assetNames, Delegate callback)
    {
        // Matching is by exact, case-sensitive bundle name; "cityPrefabs.ab" ignores assetNames
        // and always asks for MainCity_2.0.
        switch (bundleName)
        {
            case "ThumbnailPrefab.ab":
                LoadAssetBundle("Assets/ArtWork/Thumbnail/Prefab/", "prefab", assetNames, callback);
                break;
            case "buildingeffect.ab":
                LoadAssetBundle("Assets/ArtWork/City/Prefab/Effect/", "prefab", assetNames, callback);
                break;
            case "ui.ab":
                LoadAssetBundle("Assets/ArtWork/UI/Prefab/", "prefab", assetNames, callback);
                break;
            case "AlliancePrefebs.ab":
                LoadAssetBundle("Assets/ArtWork/AlliancePre/", "prefab", assetNames, callback);
                break;
            case "kingdomprefabs.ab":
                LoadAssetBundle("Assets/ArtWork/Kingdom/Prefab/", "prefab", assetNames, callback);
                break;
            case "cityPrefabs.ab":
                LoadAssetBundle("Assets/Scenes/CityPrefab/", "prefab", new string[] { "MainCity_2.0" }, callback);
                break;
            case "TextureA.ab":
                LoadAssetBundle("Assets/ArtWork/UI/TextureAsset/", "tga", assetNames, callback);
                break;
            case "kingdomlightmap.ab":
                LoadAssetBundle("Assets/ArtWork/Kingdom/Res/LightMap/", "exr", assetNames, callback);
                break;
            case "Alliancelightmap.ab":
                LoadAssetBundle("Assets/ArtWork/AllianceLightMap/", "exr", assetNames, callback);
                break;
            case "citylightmap.ab":
                LoadAssetBundle("Assets/Scenes/City_5.0/", "exr", assetNames, callback);
                break;
            case "config.ab":
                LoadAssetBundle("Assets/Config/", "csv", assetNames, callback);
                break;
            case "bgm.ab":
                LoadAssetBundle("Assets/sound/", "mp3", assetNames, callback);
                break;
            // Any other bundle goes to AssetsMgr's coroutine, which this method starts but does
            // not wait for.
            default:
                AssetsMgr.Instance.StartCoroutine(AssetsMgr.Instance.LoadAssetTask(bundleName, assetNames, callback));
                break;
        }
       
        // Mapped bundles load synchronously before this yield, so their callbacks have already run
        // when the coroutine first yields.
        yield return null;
    }

    /// <summary>
    /// Loads the city prefab, instantiates it under the name MainCity_2.0 and hands it only to a
    /// GameObjectLoadedCallback. IsLoading is cleared whether or not the load succeeded.
    /// </summary>
    void LoadcityPrefabsAb(Delegate callback)
    {
        GameObject obj = Resources.LoadAssetAtPath("Assets/Scenes/CityPrefab/MainCity_2.0.prefab", typeof(GameObject)) as GameObject;
        if (obj)
        {
            Transform go = obj.transform.InstantiateObj();
            if (go)
            {
                go.name = "MainCity_2.0";

                GameObjectLoadedCallback cb = callback as GameObjectLoadedCallback;
                if (null != cb)
                {
                    cb(new List<GameObject> { go.gameObject });
                }
            }
            else
            {
                Log.ETag(LogTag.Tag.assets, "ins {0} fail", "Assets/Scenes/CityPrefab/MainCity_2.0.prefab");
            }
        }
        else
        {
            Log.ETag(LogTag.Tag.assets, "load {0} fail", "Assets/Scenes/CityPrefab/MainCity_2.0.prefab");
        }
        AssetsMgr.Instance.IsLoading = false;
    }

    /// <summary>
    /// 加载AssetBundle包内的资源
    /// </summary>
    /// <param name="path">资源路径</param>
    /// <param name="ext">扩展名</param>
    /// <param name="assetNames">指定资源的名字</param>
    /// <param name="callback">回调函数</param>
    void LoadAssetBundle(string path, string ext, string[] assetNames, Delegate callback)
    {
        // Compares the exact delegate type; an unrecognised type is only logged and leaves
        // IsLoading as it was.
        Type type = callback.GetType();

        if (type == typeof(TextureLoadedCallback))
        {
            TextureLoadedCallback cb = callback as TextureLoadedCallback;
            Log.DTag(LogTag.Tag.assets, "Load {0} from {1}", string.Join(",", assetNames), path);

            List<Texture2D> l = LoadObjects<Texture2D>(assetNames, path, ext);

            cb(l);
            AssetsMgr.Instance.IsLoading = false;
        }
        else if (type == typeof(TextAssetLoadedCallback))
        {
            TextAssetLoadedCallback cb = callback as TextAssetLoadedCallback;
            Log.DTag(LogTag.Tag.assets, "Load {1} from {0}", path, ext);

            List<TextAsset> l = LoadObjects<TextAsset>(assetNames, path, ext);

            cb(l);
            AssetsMgr.Instance.IsLoading = false;
        }
        else if (type == typeof(AudioClipLoadedCallback))
        {
            AudioClipLoadedCallback cb = callback as AudioClipLoadedCallback;
            Log.DTag(LogTag.Tag.assets, "Load {1} from {0}", path, ext);

            List<AudioClip> l = LoadObjects<AudioClip>(assetNames, path, ext);

            cb(l);
            AssetsMgr.Instance.IsLoading = false;
        }
        else if (type == typeof(GameObjectLoadedCallback))
        {
            GameObjectLoadedCallback cb = callback as GameObjectLoadedCallback;
            Log.DTag(LogTag.Tag.assets, "Load {1} from {0}", path, ext);

            // GameObjects go through AssetsMgr.LoadGameObjects with the folder alone; ext is not
            // used for them.
            List<GameObject> l = AssetsMgr.Instance.LoadGameObjects(assetNames, path);

            cb(l);
            AssetsMgr.Instance.IsLoading = false;
        }
        else if (type == typeof(SpriteLoadedCallback))
        {
            SpriteLoadedCallback cb = callback as SpriteLoadedCallback;
            Log.DTag(LogTag.Tag.assets, "Load {1} from {0}", path, ext);

            List<Sprite> l = LoadObjects<Sprite>(assetNames, path, ext);

            cb(l);
            AssetsMgr.Instance.IsLoading = false;
        }
        else
        {
            Log.ETag("asset", "unknown type {0}", type.Name);
        }

    }

   
    /// <summary>
    /// A null or empty name array loads every file of the extension in the folder; otherwise only
    /// the listed names load, in order.
    /// </summary>
    List<T> LoadObjects<T>(string[] assetNames, string assetPath, string ext) where T : Object
    {
        if (null == assetNames || assetNames.Length == 0)
            return LoadObjects<T>(assetPath, ext);
        else
            return LoadObjects<T>(assetPath, assetNames, ext);
    }

    /// <summary>
    /// Builds each path as folder + name + "." + ext, for example "Assets/sound/" + "click" +
    /// ".mp3".
    /// </summary>
    List<T> LoadObjects<T>(string path, string[] assetsNames, string ext) where T : Object
    {
        List<T> l = new List<T>();
        for (int i = 0; i < assetsNames.Length; i++)
        {
            string tag = assetsNames[i];
            
            try
            {
                
                T obj = null;
                // A missing or wrongly typed asset gives null, the name assignment then throws,
                // and the catch reports it and skips that name, so the list can be shorter than
                // assetsNames.
                obj = Resources.LoadAssetAtPath(path + tag + "." + ext, typeof(T)) as T;
                // Renamed to the requested name so callers can find the object by the name they
                // asked for.
                obj.name = tag;
                l.Add(obj);
            }
            catch (System.Exception ex)
            {
                GalveniaSDK.ReportException(ex, string.Format("[ loadTextAssets ] Failed. No asset {0} in assetPath:{1}.", tag, path));
            }
        }
        return l;
    }

    List<T> LoadObjects<T>(string path, string ext) where T : Object
    {
        // GetFiles matches the pattern "*." + ext and returns paths that start with the given
        // folder, which LoadAssetAtPath takes as they are.
        string[] p = System.IO.Directory.GetFiles(path, "*." + ext);
        List<T> l = new List<T>();
        for (int i = 0; i < p.Length; i++)
        {
            string file = p[i];
            // The asset name is the file name without its folder and extension.
            string tag = Path.GetFileName(file);
            string name = Path.GetFileNameWithoutExtension(file);
            try
            {
                T obj = null;
                obj = Resources.LoadAssetAtPath(file, typeof(T)) as T;

                // Failures are caught per file, so one bad file does not stop the rest from
                // loading.
                obj.name = name;

                l.Add(obj);
            }
            catch (Exception ex)
            {
                GalveniaSDK.ReportException(ex, string.Format("[ loadTextAssets ] Failed. No asset {0} in assetPath:{1}.", tag, path));
            }

        }
        return l;
    }

}
