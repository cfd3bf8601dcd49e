/*
 * Shows a free-finish or alliance-help button for one timed queue bar and keeps its label, glow
 * effect and enabled state current. InstItemInfo stores the bar and picks a mode. Mode 0 shows
 * Help and polls UpdateButtonState every second until the remaining time fits within
 * AdvanceFinishTime, then switches to mode 1. Modes 2 and 3 show Free and poll UpdateTime, which
 * counts down and sets CanFreeToFinash once the free window is reached. FreeButtonFunc reads that
 * flag to send a finish request or show an error.
 */
using UnityEngine;
using proto.new_message;

public class FreetoFinashItem : MonoBehaviour
{
    public UISprite Icon;
    public UILabel vipInfo;
    public UILabel info;
    public GameObject FreeButton;
    public GameObject HelpButton;
    public UILabel FreebuttonLable;
    public UILabel HelpbuttonLable;
    private GameObject FX;

    private BaseBar  t_barInfo;
    private bool CanFreeToFinash;
    private int daySec = 86400;//24 * 60 * 60 秒

    void Awake()
    {
        UIEventListener.Get(FreeButton.transform).onClick = FreeButtonFunc;
        UIEventListener.Get(HelpButton.transform).onClick = HelpButtonFunc;
        FreeButton.SetActive(false);
        HelpButton.SetActive(false);
        vipInfo.color = Color.white;
        vipInfo.text = string.Format("[{0}]", "FBFFC9") + string.Format(I18N.T("speed_up_5") + "[-]", DataMgr.Instance.UserData.VipLv) +
	        (DataMgr.Instance.UserData.VipTime <= 0 ? I18N.T("speed_up_6") : string.Empty);
        // The free-finish allowance is shown in minutes, so an AdvanceFinishTime of 300 seconds
        // displays as 5.
        info.text = string.Format(I18N.T("speed_up_7"), DataMgr.Instance.AdvanceFinishTime / 60);
        // FX is assigned only when the Free button has a child named "FX"; the later code toggles
        // it without checking.
        if (FreeButton.transform.FindChild("FX"))
        {
            FX = FreeButton.transform.FindChild("FX").gameObject;
        }
    }

    void HelpButtonFunc()
    {
        NetMgr.Instance.UINetAlliaceMsg.Send_LeagueHelp_Request(t_barInfo);
        // Remaining time is Seconds minus PassSeds. For example, 4000 - 3800 = 200, which with an
        // allowance of 300 selects mode 1. Up to 86400 selects mode 2, and anything longer selects
        // mode 3.
        if (t_barInfo.Seconds - t_barInfo.PassSeds <= DataMgr.Instance.AdvanceFinishTime)
        {
            InstItemInfo(1, t_barInfo);
        }
        else if (t_barInfo.Seconds - t_barInfo.PassSeds <= daySec)
        {
            InstItemInfo(2, t_barInfo);
        }
        else
        {
            InstItemInfo(3, t_barInfo);
        }
    }

    void FreeButtonFunc()
    {
        if (CanFreeToFinash)
        {
            // The queue type decides which operate type the finish request carries; any other type
            // is only logged.
            if (t_barInfo.Type == TimeQueueType.Building)
            {
                DataMgr.Instance.c2s_AdvanceFinish_request(internal_operate_type.internal_operate_type_build);
            }
            else if (t_barInfo.Type == TimeQueueType.Develop)
            {
                DataMgr.Instance.c2s_AdvanceFinish_request(internal_operate_type.internal_operate_type_technology);
            }
            else
            {
                Log.ETag("progressbar", "未知的免费类型:{0}", t_barInfo.Type);
            }
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("free_error"), false);
        }
    }


    public void InstItemInfo(int buttonLableShowType, BaseBar barInfo)
    {
        t_barInfo = barInfo;
        // Mode 0 keeps Free hidden and rechecks the remaining time every second.
        if (buttonLableShowType == 0)
        {
            FreeButton.SetActive(false);
            HelpButton.SetActive(true);
            HelpbuttonLable.text = I18N.T("24");
            InvokeRepeating("UpdateButtonState", 0, 1f);
        }
        else if (buttonLableShowType == 1)
        {
            FreeButton.SetActive(true);
            HelpButton.SetActive(false);
            FreebuttonLable.text = I18N.T("27");
            if (!FX.activeSelf)
            {
                FX.gameObject.SetActive(true);
            }
            CanFreeToFinash = true;
        }
        else if (buttonLableShowType == 2)
        {
            FreeButton.SetActive(true);
            HelpButton.SetActive(false);
            InvokeRepeating("UpdateTime", 0, 1f);
        }
        else if (buttonLableShowType == 3)
        {
            FreeButton.SetActive(true);
            HelpButton.SetActive(false);
            InvokeRepeating("UpdateTime", 0, 1f);
        }
    }

    void UpdateTime()
    {
        // The countdown is to the moment free finish opens, not to the end of the queue. For
        // example, 90000 remaining minus 300 allowed is 89700, which is at least a day, so ">1DAY"
        // is shown.
        if ((t_barInfo.Seconds - t_barInfo.PassSeds) - (int)DataMgr.Instance.AdvanceFinishTime >= daySec)
        {
            FreebuttonLable.text = ">1DAY";
            if (FX.activeSelf)
            {
                FX.SetActive(false);
            }
        }
        else
        {
            // For example, 500 remaining minus 300 allowed leaves 200 seconds to display.
            int t_rTime = (t_barInfo.Seconds - t_barInfo.PassSeds) - (int)DataMgr.Instance.AdvanceFinishTime;
            if (t_rTime > 0)
            {
                FreebuttonLable.text = UIUsefulTool.FormatTimeStr(t_rTime);
                if (FX.activeSelf)
                {
                    FX.SetActive(false);
                }
            }
            else
            {
                // At zero or below, free finish becomes available and the glow turns on.
                FreebuttonLable.text = I18N.T("27");
                CanFreeToFinash = true;
                if (!FX.activeSelf)
                {
                    FX.SetActive(true);
                }
            }
        }
    }

    

    void UpdateButtonState()
    {
        if (t_barInfo.Seconds - t_barInfo.PassSeds <= DataMgr.Instance.AdvanceFinishTime)
        {
            InstItemInfo(1, t_barInfo);
            // Polling stops once mode 1 has been applied.
            CancelInvoke("UpdateButtonState");
        }
           
    }

    void OnDestroy()
    {
        // Both repeating calls are cancelled so that neither runs on a destroyed object.
        CancelInvoke("UpdateTime");
        CancelInvoke("UpdateButtonState");
    }
}
