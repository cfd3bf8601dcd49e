/*
 * Shows a hero image picker. Open loads the HeroImageSelectUI prefab; fillContent then finds the
 * widgets, clones one head icon per entry of a fixed four-hero list into the grid, and puts a
 * female model under modelParent. Selection runs through EventSysteam.HeroHeadIconOnClick: each
 * HeroHeadIcon raises it on click and toggles its own side sprite, while this page only logs the
 * id. DCHeroGroup caches one model per hero id, so showing a hero again reactivates its model
 * instead of loading it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHeroImageSelect : UIBase
{
    /// <summary>
    /// Models already created by CreatOrShow3Dmodle, keyed by hero id; after each call at most one
    /// of them is active.
    /// </summary>
    Dictionary<int, GameObject> DCHeroGroup = new Dictionary<int, GameObject>();
    Dictionary<int, string> ModelPathGroup = new Dictionary<int, string>();
    string Path = "Hero/";
    readonly string Hero_Female = "Hero_Female";
    private readonly string UIAssetName = "HeroImageSelectUI";
    Transform modelParent;
    UIGrid Icon_Grid;
    Transform headIcon;

    public UIPanel EffGroup;

    public UIHeroImageSelect()
    {

    }

    public override void ClickReturnBack()
    {

    }


    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventSysteam.HeroHeadIconOnClick += HeroHeadIconOnClickFunc;
    }

    protected override void fillContent()
    {
        InitPage();
        CreatHeroIcon(TestHeroData());
        Creat3Dmodle();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventSysteam.HeroHeadIconOnClick -= HeroHeadIconOnClickFunc;
    }

    protected override void afterFillContent()
    {
    }
    public override void Dispose()
    {
        EffGroup = null;
        modelParent = null;
        Icon_Grid = null;
        base.Dispose();
    }

    void InitPage()
    {
        modelParent = getChild("modelParent");
        Icon_Grid = getElement<UIGrid>("ScrollView/UIGrid");
        headIcon = getChild("headIcon");

        EffGroup = getElement<UIPanel>("FX_HeroShow");
        EffGroup.gameObject.transform.SetMaterialRenderQueue(4500);
    }

    /// <summary>
    /// 根据UI数据源动态创建头像
    /// </summary>
    /// <param name="HeroGroup">数据源</param>
    void CreatHeroIcon(List<Hero> HeroGroup)
    {
        for (int i = 0; i < HeroGroup.Count; i++)
        {
            // Each icon is a clone of the headIcon template with its local position and scale
            // reset under the grid. HeroID is set before the event is raised, so the first icon
            // can match it.
            Transform HeadIcon = UnityEngineExtends.InstantiateObj(headIcon);
            HeadIcon.transform.parent = Icon_Grid.transform;
            HeadIcon.transform.localPosition = Vector3.zero;
            HeadIcon.transform.localScale = Vector3.one;
            HeadIcon.GetComponent<HeroHeadIcon>().HeroID = HeroGroup[i].HeroID;
            if (i == 0)
            {
                // Raising the click for the first hero selects it, because HeroHeadIcon shows its
                // side sprite only where the id matches. Icons created after it hide theirs in
                // Awake.
                EventSysteam.RaiseHeroHeadIconOnClick(HeroGroup[i].HeroID);
            }
        }
        // Tells the grid to lay out the new icons.
        Icon_Grid.repositionNow = true;
    }

    /// <summary>
    /// 创建人物模型
    /// </summary>
    void Creat3Dmodle()
    {
        // Loads Hero/Hero_Female from Resources and places it under modelParent with its local
        // position and scale reset.
        GameObject Hero_F_G = Object.Instantiate(Resources.Load(Path + Hero_Female)) as GameObject;
        Hero_F_G.transform.parent = modelParent;
        Hero_F_G.transform.localPosition = Vector3.zero;
        Hero_F_G.transform.localScale = Vector3.one;
        Hero_F_G.transform.localRotation = new Quaternion();
    }

    void CreatOrShow3Dmodle(int heroID)
    {
        HideModle();
        // A hero id seen for the first time needs a path in ModelPathGroup, or the indexer throws.
        // Later calls for that id only reactivate the cached model.
        if (!DCHeroGroup.ContainsKey(heroID))
        {
            GameObject Hero_F_G = Object.Instantiate(Resources.Load(ModelPathGroup[heroID])) as GameObject;
            Hero_F_G.transform.parent = modelParent;
            Hero_F_G.transform.localPosition = Vector3.zero;
            Hero_F_G.transform.localScale = Vector3.one;
            Hero_F_G.transform.localRotation = new Quaternion();
            DCHeroGroup.Add(heroID, Hero_F_G);
        }
        else
        {
            DCHeroGroup[heroID].SetActive(true);
        }
    }

    void SaveModleById()
    {
    }

    void HideModle()
    {
        foreach (var item in DCHeroGroup)
        {
            item.Value.SetActive(false);
        }
    }

    List<Hero> TestHeroData()
    {
        // Four heroes with ids 1001 to 1004, in display order.
        List<Hero> testDataGroup = new List<Hero>();
        Hero hero1 = new Hero();
        hero1.HeroID = 1001;
        Hero hero2 = new Hero();
        hero2.HeroID = 1002;
        Hero hero3 = new Hero();
        hero3.HeroID = 1003;
        Hero hero4 = new Hero();
        hero4.HeroID = 1004;
        testDataGroup.Add(hero1);
        testDataGroup.Add(hero2);
        testDataGroup.Add(hero3);
        testDataGroup.Add(hero4);
        return testDataGroup;
    }

    // Hero头像被点击，传回heroID>>>用于展示
    void HeroHeadIconOnClickFunc(int heroID)
    {
        Debug.Log("=====================heroID=" + heroID);
    }
}
