/*
 * Drives a slide-up panel with a quick-select button, a resolve button and a count badge on the
 * resolve button. Callers report selections through AddTipCount and SubstractTipCount; the badge
 * shows the count, and the resolve button is enabled only while the count is above zero. Toggle
 * slides the panel in or out, and each show, and each close unless told otherwise, dispatches
 * CoreEvent.ResolveEquip with true or false.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class EquipMulResolveComponent
{
  private readonly Transform _trans;
  private readonly GameObjectFinder _finder;
  private readonly Transform _tip;
  private readonly UILabel _tipCount;
  private int _tipNum;
  private readonly UIButton _btnResolve;
  public Action OnClickQuick;
  public Action OnClickResolve;
  public Action OnClickMask;
  
  private readonly GameObjectEvent _event=new GameObjectEvent();

  public EquipMulResolveComponent(Transform trans)
  {
    _finder=new GameObjectFinder(trans);
    _trans = trans;
    var desc = _finder.GetElement<UILabel>("lblDesc");
    if (desc)
    {
      desc.text=I18N.T("forge_84");
    }
    var btnQuick = _finder.GetElement<UIButton>("btnQuick");
    _btnResolve = _finder.GetElement<UIButton>("btnResolve");
    // Stays disabled until SetNum receives a positive count.
    _btnResolve.isEnabled = false;
    _event.SetButtonClickEvent(btnQuick, ClickQuick);
    _event.SetButtonClickEvent(_btnResolve, ClickResolve);

    var lblQuick = _finder.GetElement<UILabel>("btnQuick/Lbl");
    var lblResolve = _finder.GetElement<UILabel>("btnResolve/Lbl");

    _tip = _finder.GetChild("btnResolve/Tips");
    _tipCount = _finder.GetElement<UILabel>("btnResolve/Tips/Lbl");

    _tip.SetActive(false);
    if (lblQuick)
    {
      lblQuick.text=I18N.T("forge_85");
    }
    if (lblResolve)
    {
      lblResolve.text=I18N.T("forge_86");
    }
  }

  private void ClickMask()
  {
    Close();
    if (OnClickMask!=null) OnClickMask();
  }

  /// <summary>
  /// A positive num shows the badge and enables resolve; zero or less hides the badge and disables
  /// resolve.
  /// </summary>
  private void SetNum(int num)
  {
    if (num>0)
    {
      _tipCount.text=num.ToString();
      _tip.SetActive(true);
      _btnResolve.isEnabled = true;
    }
    else
    {
      _tip.SetActive(false);
      _btnResolve.isEnabled = false;
    }
  }

  private void ClickQuick()
  {
    if (OnClickQuick!=null)
      OnClickQuick();
  }

  private void ClickResolve()
  {
    if (OnClickResolve!=null)
      OnClickResolve();
  }

  public void Dispose()
  {
  }

  public void Toggle()
  {
    if (_trans)
    {
      // activeSelf turns false only once the closing tween completes.
      var active = _trans.gameObject.activeSelf;
      if (active)
      {
        Close();
      }
      else
      {
        Show();
      }
    }
    else
    {
      Log.ETag("equip","trans is null");
    }
  }

  private void Show()
  {
    _trans.SetActive(true);
    // Re-applies the stored count, so a count reset by Close hides the badge here.
    SetNum(_tipNum);
    _trans.DOLocalMoveY(0, 0.1f).SetEase(Ease.InCubic);
    Dispatcher(true);
  }

  /// <summary>
  /// Resets the count without refreshing the badge, tweens to local Y -180 and deactivates on
  /// completion; passing false skips the ResolveEquip event.
  /// </summary>
  public void Close(bool dispatcher = true)
  {
    _tipNum = 0;
    _trans.DOLocalMoveY(-180, 0.1f).SetEase(Ease.OutCubic).OnComplete(OutComplete);
    if (dispatcher)
    {
      Dispatcher(false);
    }
  }

  private void OutComplete()
  {
    _trans.SetActive(false);
  }

  public void AddTipCount()
  {
    _tipNum++;
    SetNum(_tipNum);
  }

  public void SubstractTipCount()
  {
    _tipNum--;
    // The count never drops below zero.
    if (_tipNum < 0) _tipNum = 0;
    SetNum(_tipNum);
  }

  private void Dispatcher(bool res)
  {
    EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(CoreEvent.ResolveEquip,res));
  }
}
