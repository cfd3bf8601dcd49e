/*
 * Makes a set of NGUI toggles act as one tab group and raises OnTabPanelClicked whenever any of
 * them changes. Each instance takes the next group number from a static counter, so the first gets
 * 101. That number goes on every toggle it is given, either through the constructor or through
 * AddTab.
 */
using UnityEngine;

public class UiTabControls
{
    readonly int _curId;

    static int _id = 100;

    public UiTabControls(params UIToggle[] toggles)
    {
        _id++;
        _curId = _id;
        for (int i = 0, max = toggles.Length; i < max; i++)
        {
            var toggle = toggles[i];
            Init(toggle);
        }
    }

    public event TabPanelClickEventHandler OnTabPanelClicked;

    void TriggerTabPanelClicked(object sender, TabPanelClickEventArgs arg)
    {
        if(OnTabPanelClicked!=null)
        {
            OnTabPanelClicked(sender, arg);
        }
    }

    UiTabPanelBasic Init(UIToggle toggle)
    {
        toggle.group = _curId;
        // Clears all existing onChange handlers, leaving only the tab delegate below.
        toggle.onChange.Clear();
        var panel = new UiTabPanelBasic();
        // The arguments are built once per toggle, so every click reports the same toggle and
        // panel objects.
        var arg = new TabPanelClickEventArgs(toggle, panel);
        toggle.onChange.Add(new EventDelegate(()=>
            {
                TriggerTabPanelClicked(toggle,arg);
            }));
        return panel;
    }

    public UiTabPanelBasic AddTab(UIToggle toggle)
    {
        return Init(toggle);
    }
}

public class TabPanelClickEventArgs
{
    public TabPanelClickEventArgs(UIToggle toggle, UiTabPanelBasic tabPanel)
    {
        this.Toggle = toggle;
        this.Panel = tabPanel;
    }

    public UIToggle Toggle { get; private set; }

    public UiTabPanelBasic Panel { get; private set; }
}
