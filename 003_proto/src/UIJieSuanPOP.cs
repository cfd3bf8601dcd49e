/*
 * Shows a win or lose banner for a battle result and closes itself after three seconds. OnInit
 * reads the BattleInfo argument, localizes both panels, clears the tip label, and places the tip
 * off the right edge of the screen before JudgeWar picks a panel. The panels are switched only in
 * the kingdom scene; elsewhere they are left unchanged. ToShow slides the tip in over 0.5 s, and
 * its completion starts WaitSec, which waits two seconds and slides the tip back out.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIJieSuanPOP : UIBase
{
    private Tweener _tweener;
    private Transform _losePanel;
    private Transform _winPanel;
    private Transform _warTip;
    private float _startX;
    private float _endX;
    private UIMainMenu.BattleInfo _info;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "JieSuanPOP");
    }
    protected override void fillContent()
    {
        OnInit();
    }

    private void OnInit()
    {
        _info = GetArgData<UIMainMenu.BattleInfo>();

        _losePanel = getElement<Transform>("lose");
        UILabel label = getElement<UILabel>(_losePanel, "lose_shield/lose_text");
        label.text = I18N.T("union_battle_13");

        _winPanel = getElement<Transform>("win");
        UILabel label2 = getElement<UILabel>(_winPanel, "lose_shield/lose_text");
        label2.text = I18N.T("union_battle_12");

        _warTip = getElement<Transform>("tips_fightPOP");
        UILabel label3 = getElement<UILabel>(_warTip, "gongji");
        label3.text = string.Empty;
       
        SetStartPos();

        JudgeWar(_info);
    }

    private void JudgeWar(UIMainMenu.BattleInfo info)
    {
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            // A result of 1 shows the win panel; any other value shows the lose panel.
            if (info.Result == 1)
            {
                _winPanel.gameObject.SetActive(true);
                _losePanel.gameObject.SetActive(false);
            }
            else
            {
                _losePanel.gameObject.SetActive(true);
                _winPanel.gameObject.SetActive(false);
            }
        }
        // Invoke finds the method by name, so ClosePanel must keep that name.
        Invoke("ClosePanel", 3f);
    }

    private void TweenerComplete()
    {
        StartCoroutine("WaitSec");
    }

    private void ToShow()
    {
        // Slides the tip left by one widget width to _endX, keeping y at -209.
        _tweener = _warTip.DOLocalMove(new Vector3(_endX, -209, 0), 0.5f);
        if (_tweener != null)
        {
            _tweener.OnComplete(TweenerComplete);
        }
    }

    protected IEnumerator WaitSec()
    {
        // Keeps the tip visible for two seconds before it slides back to _startX.
        yield return new WaitForSeconds(2);
        _warTip.DOLocalMove(new Vector3(_startX, -209, 0), 0.5f);
        if (_tweener != null)
        {
            _tweener.OnComplete(Close);
        }
    }

    private void SetStartPos()
    {
        // Places the tip's world x on the screen's right edge, then moves it one width further
        // right so it starts hidden. For example, an edge at local x 640 with width 300 gives
        // _startX 940 and _endX 640.
        Vector3 p = Director.Instance.ScreenToWorldPoint(CameraType.MainUiCamera, new Vector3(Screen.width, 0));
        _warTip.position = new Vector3(p.x, 0, 0);
        Vector3 pos = _warTip.localPosition;
        UIWidget widget = _warTip.GetComponent<UIWidget>();
        _warTip.localPosition = new Vector3(pos.x + widget.width, -209, 0);
        _startX = _warTip.localPosition.x;
        _endX = _startX - widget.width;

    }

    protected void ClosePanel()
    {
        Close();
    }

}
