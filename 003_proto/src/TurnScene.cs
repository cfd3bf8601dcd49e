/*
 * Scene-switch MonoBehaviour: on Awake it resets whichever asset, data, config and event managers
 * exist, clears the asset-bundle cache, unloads unused resources, and then loads the scene named
 * game.
 */
using UnityEngine;

public class TurnScene : MonoBehaviour
{
    public TurnScene()
    {
        
    }




    void Awake()
    {
        if (AssetsMgr.Instance != null)
        {
            AssetsMgr.Instance.ClearAssetsbundle();
        }
        if (DataMgr.Instance != null)
        {
            DataMgr.Instance.ResetData();
        }
        if (ConfigMgr.Instance != null)
        {
            ConfigMgr.Instance.ResetData();
        }
        if (EventMgr.Instance != null)
        {
            EventMgr.Instance.ResetData();
        }
        // Caching.CleanCache clears Unity's downloaded asset-bundle cache.
        Caching.CleanCache();
        Object[] materials = Resources.FindObjectsOfTypeAll(typeof(Material));
        for (int i = 0; i < materials.Length; i++)
            materials[i] = null;


        Object[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture));
        for (int i = 0; i < textures.Length; i++)
            textures[i] = null;
        Resources.UnloadUnusedAssets();
        Log.W("tester 开始切换到 game场景");
        // Loading a level replaces the current scene, so this object is destroyed along with it.
        Application.LoadLevel("game");
    }

}
