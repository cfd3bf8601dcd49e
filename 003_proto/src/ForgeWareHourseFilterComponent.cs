/*
 * Runs a filter side panel that slides in from the right edge of the screen and lists category
 * toggles for equipment, materials or gems. Init builds one toggle per category from
 * GetCatagories, tags each with its list position and selects the first. Tab clicks reach
 * OnClickTab together with the current filter type. Show and the hide button tween the panel
 * between its on-screen and off-screen X positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ForgeWareHourseFilterComponent   
{
  private const float Duration = 0.3f;
  private readonly Transform _panel;
  private readonly Transform _item;
  private bool _show;
  private readonly UIGrid _grid;
  private ForgeHourseFilterType _type;
  private readonly UiTabControls _tabs;
  private readonly float _inPos;
  private readonly float _outPos;
  public Action<ForgeHourseFilterType, TabPanelClickEventArgs> OnClickTab;

  public ForgeWareHourseFilterComponent(Transform trans)
  {
    
    var finder=new GameObjectFinder(trans);
    _tabs=new UiTabControls();
    _tabs.OnTabPanelClicked += _tabs_OnTabPanelClicked;
    var evt=new GameObjectEvent();
    _panel = trans;
    _item = finder.GetChild("btnItem");
    _grid=finder.GetElement<UIGrid>("Fenlei/Grid");
    var title = finder.GetElement<UILabel>("Lbl_title");
    if (title)
    {
      title.text=I18N.T("cangku_type_01");
    }
    var hide = finder.GetElement<UIButton>("Btn_Hide");
    evt.SetButtonClickEvent(hide, ClickHide);

    // Places the panel at the world point of the screen's right edge on the main UI camera, takes
    // that local X as the shown position, sets the hidden one 115 local units further right, and
    // starts hidden.
    var pos=Director.Instance.ScreenToWorldPoint(CameraType.MainUiCamera,new Vector3(Screen.width,0));
    trans.position=new Vector3(pos.x,0,0);
    pos=trans.localPosition;
    _outPos = pos.x+115;
    _inPos = pos.x;
    trans.localPosition=new Vector3(_outPos,0,0);
  }

  public void Show(bool show)
  {
    _show = show;
    if (_show)
    {
      _panel.DOLocalMoveX(_inPos,Duration).SetEase(Ease.InCubic).OnComplete(Complete);
    }
    else
    {
      _panel.DOLocalMoveX(_outPos, Duration).SetEase(Ease.OutCubic);
    }
  }

  /// <summary>
  /// Deactivating and reactivating after the slide-in makes Unity run the disable and enable
  /// callbacks on its components again.
  /// </summary>
  void Complete()
  {
    _panel.SetActive(false);
    _panel.SetActive(true);
  }

  /// <summary>
  /// Changes only Y and keeps the current X and Z.
  /// </summary>
  public void SetLocalPositionY(float y)
  {
    if (_panel)
    {
      _panel.localPosition = new Vector3(_panel.localPosition.x,y,_panel.localPosition.z);
    }
  }

  private void _tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
  {
    if (OnClickTab!=null)
    {
      OnClickTab(_type,args);
    }
    else
    {
      Log.ETag("equip","please set OnClickTab");
    }
  }
  /// <summary>
  /// The first entry is always the magic_type_02 text, so tab tag 0 is that entry and, for
  /// equipment, tag k is suit_bonus key k - 1.
  /// </summary>
  private List<string> GetCatagories()
  {
    var lst=new List<string>();
    lst.Add(I18N.T("magic_type_02"));
    switch (_type)
    {
      case ForgeHourseFilterType.Equip:
        var suit_id = ConfigMgr.Instance.get_All_key("suit_bonus");
        var len = suit_id.Count;
        for (int i = 0; i < len; i++)
        {
          var key = suit_id[i];
          lst.Add(I18N.T(ConfigMgr.Instance.getValue(key, "name", "suit_bonus")));
        }
        break;
      case ForgeHourseFilterType.Material:
        // Adds forge_1 through forge_6.
        for (int i = 1; i < 7; i++)
        {
          lst.Add(I18N.T(string.Format("forge_{0}",i)));
        }
        break;
      case ForgeHourseFilterType.Gem:
        // Adds forge_73 and forge_74.
        for (int i = 0; i < 2; i++)
        {
          lst.Add(I18N.T(string.Format("forge_{0}",73+i)));
        }
        break;
      default:
        
        break;
    }
    return lst;
  }

  /// <summary>
  /// None hides the panel and returns without changing _type.
  /// </summary>
  public void Init(ForgeHourseFilterType type)
  {
    if (type==ForgeHourseFilterType.None)
    {
      _panel.SetActive(false);
      return;
    }
    _panel.SetActive(true);
    _type = type;
    var lst = GetCatagories();
    _grid.transform.RemoveAllChildImmediate(0);
    for (int i = 0; i < lst.Count;i++ )
    {
      var item = _item.InstantiateObj();
      if (item==null)
      {
        Log.ETag("forgeFilter","_item ins fail");
        continue;
      }
      UIUsefulTool.SetGridChild(item,_grid.transform,true);
      var labl=item.GetComponent<UILabel>();
      if (labl)
      {
        var str=lst[i];
        labl.text = str;
      }
      var toggle=item.GetComponent<UIToggle>();
      if (toggle)
      {
        _tabs.AddTab(toggle).SetTag(i);
      }
      else
      {
        Log.ETag("forgeFilter","obj does not contains UIToggle Component");
      }
      // Only the first toggle starts switched on.
      toggle.value = i == 0;
    }
    _grid.Reposition();
    // Expects the grid's parent to carry a UIScrollView.
    _grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
  }

  private void ClickHide()
  {
    // Flips the stored state, so the button alternates between sliding in and sliding out.
    _show = !_show;
    Show(_show);
  }
}
