
/// <summary>
/// Base for relic detail views: clones the prefab, parents it under parent without keeping world
/// position, and caches a finder, the current castle info and the "Lbl_info1" label; if cloning
/// yields null, it logs and leaves those null.
/// </summary>
public class RelicDetailBase
{
    protected readonly UnityEngine.Transform Trans;
    protected readonly UILabel RelicsAttri;
    protected readonly UserCastleInfo CInfo;
    protected readonly UnityEngine.Transform Parent;
    protected readonly GameObjectFinder Finder;

    protected RelicDetailBase(UnityEngine.Transform prefab, UnityEngine.Transform parent)
    {
        Parent = parent;
        Trans = UnityEngine.UnityEngineExtends.InstantiateObj(prefab);
        
        if (Trans == null)
        {
            Log.ETag("relic", "圣物组合效果预制克隆失败");
            return;
        }

        Finder = new GameObjectFinder(Trans);
        Trans.SetParent(parent, false);

        CInfo = DataMgr.CurCastleInfo;
        RelicsAttri = Trans.Find("Lbl_info1").GetComponent<UILabel>();
    }
}
