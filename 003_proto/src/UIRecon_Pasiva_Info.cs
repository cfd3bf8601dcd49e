/*
 * Lists every castle currently under attack as a fold-out tab, with one march row per incoming
 * march. The list is built in fillContent and rebuilt whenever ReconMgr raises
 * RechangeInfo_Complet after an alarm push. Tabs and rows are cloned from template objects in the
 * prefab, and the previous tabs are destroyed before each rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRecon_Pasiva_Info : UIBase
{
    private FoldWidget _mFoldwidget;
    private Transform _foldTabs;
    private Transform _mMarchItem;
    private readonly List<Transform> _tabgoGroup = new List<Transform>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Recon_Pasiva_Info");
    }

    protected override void fillContent()
    {
        var closebtn = getChild("Top/Btn_Close");
        UIEventListener.Get(closebtn).onClick = Close;
        // This grid is the tab template that is cloned once per castle; its parent carries the
        // FoldWidget.
        _foldTabs = getChild("UIGrid");
        _mFoldwidget = _foldTabs.parent.GetComponent<FoldWidget>();
        _mFoldwidget.TabGridParent = _mFoldwidget.transform.FindChild("ScrollView");
        _mMarchItem = getChild("MarchItem");
        getElement<UILabel>("Top/TopBg/Label").text = I18N.T("mail_41");
        CreatCity_Item();
    }
    protected override void addEventListener()
    {
        EventSysteam.RechangeInfo_Complet += RechangeInfo_CompletFunc;
    }
    protected override void removeEventListener()
    {
        EventSysteam.RechangeInfo_Complet -= RechangeInfo_CompletFunc;
    }
    private void RechangeInfo_CompletFunc()
    {
        CreatCity_Item();
    }
    public override void ClickReturnBack()
    {
        Close();
    }
    private void DestroyGameObj()
    {
        if (_tabgoGroup != null)
        {
            for (int i = 0; i < _tabgoGroup.Count; i++)
            {
                _tabgoGroup[i].DestroyImmediateObj();
            }
            _tabgoGroup.Clear();
        }
        if (_mFoldwidget && _mFoldwidget.TabGroup != null)
        {
            _mFoldwidget.TabGroup.Clear();
        }
    }

    /// <summary>
    /// A first pass only checks whether any castle is under attack; if none is, the page closes
    /// instead of showing an empty list.
    /// </summary>
    private void CreatCity_Item()
    {
        bool hasbeat = false;
        for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
        {
            var cst = DataMgr.Instance.CastlesInfo[i];
            if (cst == null)
                continue;
            hasbeat = cst.HasBeAttacked;
            if (hasbeat)
                break;
        }

        if (!hasbeat)
        {
            Log.ETag("march", "ReconMgr.Instance.CastleIDGroup count is 0");
            Close();
            return;
        }

        // Old tabs and the FoldWidget's tab list are cleared before rebuilding, so repeated alarms
        // do not stack duplicate tabs.
        DestroyGameObj();
        int j = 0;
        for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
        {
            var cst = DataMgr.Instance.CastlesInfo[i];
            if (cst == null)
                continue;
            if (!cst.HasBeAttacked)
                continue;
            Transform go = _foldTabs.InstantiateObj();
            if (go == null)
            {
                Log.ETag("ui", "CreatCity_Item _foldTabs ins fail");
                continue;
            }           

            go.parent = _mFoldwidget.TabGridParent;
            go.localScale = Vector3.one;
            float childPositionY;
            // j counts only the tabs actually created, so skipped castles leave no gap: with a
            // FristTab_Y of 200 and a TabWide of 80, the third tab sits at 40.
            if (j == 0)
            {
                childPositionY = _mFoldwidget.FristTab_Y;
            }
            else
            {
                childPositionY = _mFoldwidget.FristTab_Y - (_mFoldwidget.TabWide*j); //第一个onTable的高度
            }
            go.localPosition = new Vector3(0, childPositionY, 0);

            _mFoldwidget.TabGroup.Add(go.GetComponent<FoldTabs>());
            // Castle-targeted and army-targeted marches go into the same tab.
            CreatArmyInfoShow(cst.GUID, go, cst.AttackCastleMarchs);
            CreatArmyInfoShow(cst.GUID, go, cst.AttackArmsMarchs);
            go.GetComponent<ReconInfoTab>().ShowTabtitle(cst.Name);
            _tabgoGroup.Add(go);
            j++;
        }
        FoldWidget.De_UpdataItem();
    }

    /// <summary>
    /// Clones one MarchItem per march into the tab and lets MarchItemEx fill it with the march and
    /// the castle id. An empty dictionary returns before the grid is asked to reposition.
    /// </summary>
    private void CreatArmyInfoShow(int cityId, Transform mUiGrid, Dictionary<int, proto.new_message.OtherMarchInfo> someDic)
    {
        if (someDic.Count == 0)
        {
            return;
        }

        foreach (var pair in someDic)
        {
            Transform childGo = _mMarchItem.InstantiateObj();
            if (childGo == null)
            {
                Log.ETag("assets", "MarchItem预制克隆失败");
                continue;
            }           

            UIUsefulTool.SetGridChild(childGo, mUiGrid.transform, true);
            MarchItemEx item = new MarchItemEx(childGo);
            item.Init(pair.Value, cityId);
        }
        mUiGrid.GetComponent<UIGrid>().repositionNow = true;
        
    }       
}
