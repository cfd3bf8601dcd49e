/*
 * Builds the relic details screen from the current castle's relic data, using sections that share
 * two row templates and one UITable. A group section is added only when all three oblation slots
 * are filled, and when it disposes, the output sections are refreshed. The table is laid out at
 * once and again 0.05 s later.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 圣遗物详情
/// </summary>
public class UIRelicsDetails : UIBase
{
    private Transform _relicsItem;
    private Transform _outputItem;

    private UITable _grid;

    private RelicDetailGroup _detailGroup;
    private RelicDetailBuff _detailBuff;
    private RelicDetailGoldOutput _detailGoldOutput;
    private RelicDetailPopulationOutput _detailPopulationOutput;

    public UIRelicsDetails()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Holy_detailsUI");
    }

    protected override void fillContent()
    {
        _relicsItem = getElement<Transform>("Info_1");
        _outputItem = getElement<Transform>("Info_2");
        _grid = getElement<UITable>("DragPanel/Panel/Grid");

        UIButton btnReturn = getElement<UIButton>("Top/Btn_return");
        btnReturn.onClick.Add(new EventDelegate(ClosePanel));
        getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("relic_26");

        var data = DataMgr.CurCastleInfo;
        if (data != null)
        {
            var list = data.RelicData.OblationRelics;
            // Requires exactly three oblation entries, none with this_id 0, meaning every slot
            // holds a relic.
            if (list.Count == 3)
            {
                if (list.FindIndex(x => x.this_id == 0) == -1)
                {
                    _detailGroup = new RelicDetailGroup(_relicsItem, _grid.transform);
                    _detailGroup.OnDispose = OnGroupDestroy;
                    _detailGroup.Init();
                }
            }
        }

        _detailBuff = new RelicDetailBuff(_relicsItem, _grid.transform);
        _detailBuff.OnDispose = OnBuffDestroy;
        _detailBuff.Init();

        _detailGoldOutput = new RelicDetailGoldOutput(_outputItem, _grid.transform);
        _detailGoldOutput.Init();
        _detailPopulationOutput = new RelicDetailPopulationOutput(_outputItem, _grid.transform);
        _detailPopulationOutput.Init();

        _grid.Reposition();
        
        TimerMgr.Instance.AddTimer(()=>
        {
            // The timer returns false, so it runs once; the _grid check skips the layout if the
            // table has been destroyed by then.
            if(_grid)
            {
                _grid.Reposition();
            }
            
            return false;
        }, 0.05f);
    }

    /// <summary>
    /// Runs when the group section disposes itself: the table is laid out without it, both output
    /// sections recompute, and the field is cleared.
    /// </summary>
    void OnGroupDestroy()
    {
        _grid.Reposition();
        _detailGoldOutput.UpOutputGold();
        _detailPopulationOutput.UpOutputPopulation();
        _detailGroup = null;
    }

    void OnBuffDestroy()
    {
        ClosePanel();
    }

    public override void ClickReturnBack()
    {
        ClosePanel();
    }

    /// <summary>
    /// Closing the screen only re-requests the castle's relic worship data; Close is never called
    /// here.
    /// </summary>
    private void ClosePanel()
    {
        RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
    }
}
