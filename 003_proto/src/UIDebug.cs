/*
 * Debug page. Open loads the DebugUI asset from ui.ab and passes it to the base onLoadRes.
 * fillContent then wires the return, log-upload and test buttons, plus two switches tied to the
 * prefs config fields showLogin and showfps.
 */
using UnityEngine;


public class UIDebug : UIBase
{
    private UIButton btnUploadLog;

    private mSwitchButton btnInputIP;
    private bool bInputIP = false;

	 private mSwitchButton btnShowFPS;
    private bool bShowFPS = false;

    private readonly string UIAssetName = "DebugUI";

    public UIDebug()
        : base()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void fillContent()
    {
        base.fillContent();

        SetButtonClickEvent(getChild("Top_title/Btn_Return"), CloseWindow);

        btnUploadLog = getElement<UIButton>("Mid/Btn_Facebook");
        SetButtonClickEvent(btnUploadLog, UploadLog);
        SetButtonClickEvent(getElement<UIButton>("Mid/Btn_Test"), OnTest);

        btnInputIP = getElement<mSwitchButton>("Mid/SwitchBtn");
        // A stored value that is not 0 counts as on.
        bInputIP = GameMgr.Instance.m_prefsCfg.showLogin != 0;
        btnInputIP.value = bInputIP;
        // The EventDelegate binds the method by name, so renaming OnClickSwitchBtn breaks the
        // binding; the parameters pass an id and the switch.
        EventDelegate itemEvent = new EventDelegate(this, "OnClickSwitchBtn");
        itemEvent.parameters[0] = new EventDelegate.Parameter(0);
        itemEvent.parameters[1] = new EventDelegate.Parameter(btnInputIP);
        btnInputIP.onSwich.Add(itemEvent);

	  btnShowFPS = getElement<mSwitchButton>("Mid/SwitchFps");
        bShowFPS = GameMgr.Instance.m_prefsCfg.showfps != 0;
        btnShowFPS.value = bShowFPS;
        itemEvent = new EventDelegate(this, "OnClickSwitchBtn");
        itemEvent.parameters[0] = new EventDelegate.Parameter(1);
        itemEvent.parameters[1] = new EventDelegate.Parameter(btnShowFPS);
        btnShowFPS.onSwich.Add(itemEvent);

    }

    /// <summary>
    /// Both switches share this handler, which rereads both switch values and stores each one as 1
    /// or 0, whichever switch was clicked.
    /// </summary>
    void OnClickSwitchBtn(int id, object bar)
    {
        bInputIP = btnInputIP.value;
        GameMgr.Instance.m_prefsCfg.showLogin = bInputIP ? 1 : 0;
        Log.D("ip={0}", bInputIP);

        bShowFPS = btnShowFPS.value;
        GameMgr.Instance.m_prefsCfg.showfps = bShowFPS ? 1 : 0;
        Log.D("showfps={0}", bShowFPS);
    }

    private void UploadLog()
    {
        GameMgr.Instance.StartUpLoadLogFile();
    }

    private void OnTest()
    {
        Log.D("on click test button");
    }

    private void CloseWindow()
    {
        Log.D("close debug panel");
        Close();
    }
}
