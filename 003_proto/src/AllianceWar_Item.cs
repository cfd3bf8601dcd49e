/*
 * Runs a per-second countdown on an alliance war list entry. One of the two Init methods stores
 * the entry transform, the total and remaining seconds, fills the time label and starts a
 * repeating one-second invoke of its matching tick method. Each tick decrements the shared counter
 * and refreshes the display. Once the counter reaches zero, the tick dispatches a removal event
 * carrying the entry's name.
 */
using UnityEngine;

//UIAllianceWar use
public class AllianceWar_Item : MonoBehaviour
{
    Transform m_go = null;
    int count_Time;

    private int m_Total_Time;

    UISlider m_Slider = null;

    private UILabel m_lbl;
    /// <summary>
    /// 0 attack 1 defence
    /// </summary>
    private int m_state;

    public void Init_Mass(Transform go, int _TotalTime, int _LeftTime)
    {
        m_go = go;
        count_Time = _LeftTime;
        m_Total_Time = _TotalTime;
        m_Slider = go.transform.FindChild("Bar_right").GetComponent<UISlider>();
        m_lbl = m_Slider.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        m_lbl.text = UIUsefulTool.FormatTimeStr(count_Time);
        // Fill is remaining over total, e.g. 150 left of 600 gives 0.25.
        m_Slider.value = ((float)_LeftTime / (float)_TotalTime);
        // The first tick comes one second after init and then every second; the string must match
        // the tick method's name exactly.
        InvokeRepeating("Count_Mass_Time", 1f, 1f); 
    }

    void Count_Mass_Time()
    {
        count_Time--;
        // At zero or below the label keeps its last shown value, and only the removal event keyed
        // by the entry's name is raised.
        if (count_Time <= 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<string>(EventEnum.UIAllianceWarReMoveMassitem, m_go.name));
        }
        else
        {
            m_lbl.text = UIUsefulTool.FormatTimeStr(count_Time);
            m_Slider.value = ((float)count_Time / (float)m_Total_Time);
        }
    }

    /// <summary>
    /// 主界面面板攻击防守预计时间效果
    /// </summary>
    /// <param name="go"></param>
    /// <param name="_TotalTime"></param>
    /// <param name="_LeftTime"></param>
    /// <param name="_State"> 0 attack 1 defence</param>
    public void Init_Attack_Defence(Transform go, int _TotalTime, int _LeftTime, int _State)
    {
        m_state = _State;
        m_go = go;
        count_Time = _LeftTime;
        m_Total_Time = _TotalTime;
        m_lbl = go.transform.FindChild("Lbl_time").GetComponent<UILabel>();
        m_lbl.text = UIUsefulTool.FormatTimeStr(count_Time);
        // This variant has no slider, so only the label counts down.
        InvokeRepeating("Count_Attack_Defence_Time", 1f, 1f); 
     
    }

    void Count_Attack_Defence_Time()
    {
        count_Time--;
        if (count_Time <= 0)
        {
            // State 0 raises the attack removal event; any other state raises the defence one.
            if (m_state == 0)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(EventEnum.UIAllianceWarReMoveAttackitem, m_go.name));
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(EventEnum.UIAllianceWarReMoveDefenceitem, m_go.name));
            }
        }
        else
        {
            m_lbl.text = UIUsefulTool.FormatTimeStr(count_Time);
        }
    }
}
