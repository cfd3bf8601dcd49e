/*
 * Wires the bottom button panels of the army screens. The first three MonoBehaviours set their
 * label text from I18N keys in Awake, and their buttons raise EventSysteam events. BottomPart_3 is
 * a plain object built around a Transform. It finds its children by path, sends the speed-up
 * button to the shared speed-up page with the progress bar's data, and redraws the bar on
 * army-loss refresh events. BottomPart holds that Transform so the panel can be shown or hidden.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BottomPart_0 : MonoBehaviour
{
    public GameObject m_Grid;
}

public class BottomPart_1 : MonoBehaviour
{
    public UIGrid my_Grid;
    public GameObject callupUIButton;
    public UILabel InfoLable;
    public UILabel ButtonLable;

    private void Awake()
    {
        // Assigning onClick with = replaces any earlier click handler on that object instead of
        // adding to it.
        UIEventListener.Get(callupUIButton.transform).onClick = callupUIButtonFunc;
        InfoLable.text = I18N.T("army_info_22");
        ButtonLable.text = I18N.T("army_info_23");
    }

    private void callupUIButtonFunc()
    {
        EventSysteam.Raise_callupUIButtonOnclick();
    }
}

//编辑状态的按钮面板
public class BottomPart_2 : MonoBehaviour
{
    public UIGrid my_Grid;
    public GameObject StartCallUpButton;
    public UILabel NumShow;
    public UILabel MaxNumShow;
    public UILabel zhengzhaoLable;

    protected void Awake()
    {
        StartCallUpButton.collider.enabled = true;

        if (StartCallUpButton)
        {
            UIEventListener.Get(StartCallUpButton.transform).onClick = StartCallUpButtonFunc;
        }
        else
        {
            Log.ETag("build", "StartCallUpButton is null");
        }
        zhengzhaoLable.text = I18N.T("army_info_24");
    }

    private void StartCallUpButtonFunc()
    {
        EventSysteam.Raise_Start_callupButtonOnclick();
    }
}

//征招界面：带加速按钮
public class BottomPart_3 : BottomPart
{
    public UIGrid _myGrid;
    public readonly mProgressBar _mProGress;
    public UILabel _mProGressLable;
    private readonly UILabel _callUpInfoShow;
    private readonly JalleMexObject _galveniaObj;

    public BottomPart_3(Transform trans)
        : base(trans)
    {
        GameObjectFinder finder = new GameObjectFinder(trans);
        // Each path is relative to trans, so these lookups depend on the prefab keeping this child
        // layout.
        _myGrid = finder.GetElement<UIGrid>("ScrollView/UIGrid");
        _mProGress = finder.GetElement<mProgressBar>("BottomGroup/Progress Bar");
        _mProGressLable = finder.GetElement<UILabel>("BottomGroup/Progress Bar/Label");
        var button = finder.GetElement<UIButton>("BottomGroup/SpeedUpButton");
        _callUpInfoShow = finder.GetElement<UILabel>("BottomGroup/Lable");
        var lable = finder.GetElement<UILabel>("BottomGroup/SpeedUpButton/Label");


        // The Unity object conversion treats a missing button as false, so the panel logs instead
        // of throwing when the child path is not found.
        if (button)
        {
            UIEventListener.Get(button.transform).onClick = SpeedUpButtonFunc;
        }
        else
        {
            Log.ETag("build", "SpeedUpButton is null");
        }

        // This listener stays registered until OnDestroy runs, which JalleMexObject triggers
        // when trans is destroyed.
        EventMgr.Instance.AddEventListener<int>(GameEvent.EVT_Refresh_Army_Loss, OnRefreshProgressBar);
        lable.text = I18N.T("research_btn_1");

        //销毁时需要移除添加的事件监听
        var galveniaObj = new JalleMexObject(trans);
        // The callback holds a reference to this panel, which keeps OnRefreshProgressBar reachable
        // until the listener is removed.
        galveniaObj.AfterDestroy = OnDestroy;
        _galveniaObj = galveniaObj;
    }

    public void ShowCallUpInfo(string curCityName, List<proto.new_message.army_num_info> armyNumInfoGroup)
    {
        // Adds all_count across entries, for example 3 and 5 give 8; an empty list gives 0.
        int allCount = armyNumInfoGroup.Sum(item => item.all_count);
        // allCount fills placeholder {0} and the city name fills {1} of the localized template.
        string info = string.Format(I18N.T("army_info_25"), allCount, curCityName);
        _callUpInfoShow.text = info;		
    }

    private void OnRefreshProgressBar(CoreEvent<int> e)
    {
        if (!_mProGress || _mProGress.Bar_Value == null)
        {
            Log.ETag("army", "_mProGress is null or Bar_Value is null");
            return;
        }
        //如果伤兵治疗完成或是治疗队列任务切换了
        if ((int)_mProGress.Bar_Value.Type == e.Data)
        {
            _mProGress.RefreshMove(false);
        }
    }

    //处理加速，走统一的加速UI流程
    private void SpeedUpButtonFunc()
    {
        // Hands over the bar's current Bar_Value, so the speed-up page works on the same queue
        // entry that is on screen.
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(_mProGress.Bar_Value));
    }

    private void OnDestroy(JalleMexObject galveniaObj)
    {
        EventMgr.Instance.RemoveEventListener<int>(GameEvent.EVT_Refresh_Army_Loss, OnRefreshProgressBar);
    }
}

public class BottomPart
{
    private readonly Transform _trans;
    protected BottomPart(Transform trans) { _trans = trans; }
    /// <summary>
    /// Toggles the Transform given at construction, so Show and Hide act on the whole panel root.
    /// </summary>
    public void Show() { _trans.SetActive(true); }
    public void Hide() { _trans.SetActive(false); }
}
