/*
 * Singleton MonoBehaviour that loads alliance flag texture variants from the TextureA.ab bundle
 * and caches them by texture name in Dic_TexTure. The instance is registered in Awake, so Instance
 * is null until this component has woken. LoadFlagAssets builds the name list from the Union_Flag
 * table, and OnLoadFlagRes fills the cache from the loaded list.
 */
using UnityEngine;
using System.Collections.Generic;
//属性：联盟资源管理
public class ResourceMgr : MonoBehaviour
{
    public Dictionary<string, Texture2D> Dic_TexTure = new Dictionary<string, Texture2D>();
    static ResourceMgr m_Instance = null;

    public static ResourceMgr Instance
    {
        get { return ResourceMgr.m_Instance; }
    }

    void Awake()
    {
        ResourceMgr.m_Instance = this;
    }

    //加载战旗样式资源 格式 flag_xxx_num
    public void LoadFlagAssets() {
        Log.I("ui","begin LoadFlagAssets");
        // Row 101 holds the style count, and styles sit on consecutive rows from 101, each with
        // four variants; 3 styles give 12 names, name_1 to name_4 for each style.
        int flagnum = int.Parse(FGetTableValue.Get_Union_Flag_string(101, "num"));
        string[] strArr = new string[flagnum * 4];
        int index = 0;
        for (int i = 0; i < flagnum; i++) {
            string texname = FGetTableValue.Get_Union_Flag_string(101+i,"res");
            for (int j = 1; j < 5; j++)
            {
                strArr[index] = string.Format("{0}_{1}",texname,j);
                index++;
            }
        }
        AssetsMgr.Instance.GetAsset(OnLoadFlagRes, "TextureA.ab", strArr);
        Log.I("ui","end LoadFlagAssets");
    }

    void OnLoadFlagRes(List<Texture2D> gos) {
        // A null or empty result is logged and leaves the cache unchanged.
        if (gos == null || gos.Count <1 ){
            Log.ETag("assets", "TextureA.ab LoadFail");
            return;
        }
        for (int i = 0; i < gos.Count; i++) {
            if (gos[i] )
            {
                var key = gos[i].name;
                // Indexer assignment replaces a texture that has the same name, where Add would
                // throw.
                Dic_TexTure[key] = gos[i];
            }
            else {
                Log.ETag("asset", "gos is null index {0}", i);
            }

        }
        
    }
    // Use this for initialization
    void Start()
    {

    }


}
