/*
 * Lays out a recon report as stacked sections. For each non-empty group it clones the section
 * template under Item_Parent, fills it in a style picked by the group key, titles it and sizes its
 * background, then places every section top to bottom. Groups whose clone fails are logged and
 * skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReconInfoWidget : MonoBehaviour {
    List<ReconInfoEleme> Elemegroup = new List<ReconInfoEleme>();
    public float FristTab_Y;
    public ReconInfoEleme m_Eleme;
    public Transform Item_Parent;
    public void StartCreatItem(Dictionary<int, Dictionary<string, string>> groups)
    {
        Transform temp_obj;
        ReconInfoEleme temp_Eleme;
        foreach (KeyValuePair<int, Dictionary<string, string>> item in groups)
        {
            if (item.Value.Count == 0)
            {
                continue;
            }
            temp_obj = m_Eleme.transform.InstantiateObj();
            if (temp_obj == null)
            {
                Log.ETag("ui", "m_Eleme ins fail");
                continue;
            }
            temp_obj.SetGridChild(Item_Parent, true);
            temp_Eleme = temp_obj.GetComponent<ReconInfoEleme>();
            // Key 1 uses the icon style, key 5 the percent style, and every other key the plain
            // style.
            if (item.Key == 1)
            {
                temp_Eleme.StartCreatItem(item.Value, 1);
            }
            else if (item.Key == 5)
            {
                temp_Eleme.StartCreatItem(item.Value, 3);
            }
            else
            {
                temp_Eleme.StartCreatItem(item.Value, 2);
            }
            ShowElemeTitle(item.Key, temp_Eleme);
            // Must follow StartCreatItem, which sets the row count that the sizing reads.
            temp_Eleme.SetElemeBGWidth();
            Elemegroup.Add(temp_Eleme);
        }
        Updata_ElemePos();
    }
	
    /// <summary>
    /// The first section sits at FristTab_Y, and each later one sits lower by the previous
    /// section's NextElemePosY, e.g. 0 and then -300 after a section whose NextElemePosY is 300.
    /// Sections added by earlier calls stay in the list and are placed again.
    /// </summary>
    void Updata_ElemePos()
    {
        for (int i = 0; i < Elemegroup.Count; i++)
        {
            if (i == 0)
            {
                CurrentPosY = FristTab_Y;
            }
            else
            {
                CurrentPosY -= Elemegroup[i - 1].NextElemePosY;
            }
            Elemegroup[i].transform.localPosition = new Vector3(0, CurrentPosY, 0);
        }
    }
    float CurrentPosY;
    /// <summary>
    /// Keys 1, 2, 4 and 5 get titles; any other key, 3 included, logs an error and keeps the
    /// template title.
    /// </summary>
    void ShowElemeTitle(int type, ReconInfoEleme Temp_Eleme)
    {
        if (type == 1)
        {
            Temp_Eleme.Title.text = I18N.T("player_info_15");
        }
        else if (type == 2)
        {
            Temp_Eleme.Title.text = I18N.T("ui_report_9");
        }
        else if (type == 4)
        {
            Temp_Eleme.Title.text = I18N.T("mail_13");
        }
        else if (type == 5)
        {
            Temp_Eleme.Title.text = I18N.T("mail_14");
        }
        else
        {
            Debug.LogError("未知类型");
        }
    }
}
