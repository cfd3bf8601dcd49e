/*
 * Fills one job-post card. SetJobItemInfo turns a job table row into a title and a list of
 * attribute keys. InstInfo stores them and runs ShowInfo, which writes one line per key into the
 * PreInfoLine slots. SetHeroIcon fills the portrait from the last hero that holds the job. Awake
 * hides every slot first, so slots past the key count stay hidden. The set button stores JobID in
 * HeroMgr.CurrentJobOnClick and then opens the hero change page, which reads that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class HeroPosItem : MonoBehaviour
{
    public int JobID;
    public UILabel heroPosTitle;
    public UISprite heroIcon;
    public UISprite heroIconSide;
    public UILabel Lv;
    public UILabel heroName;
    public List<string> ProInfoGroup;
    public List<PreInfoLine> PreInfoLable;
    public UILabel name_bg;
    public UILabel addInfo_bg;
    public UILabel TouchLabel;
    public GameObject SetButton;
    void Awake()
    {
        if (SetButton)
        {
            // Without SetButton the card still shows its data but cannot open the hero change
            // page.
            UIEventListener.Get(SetButton.transform).onClick = SetButtonFunc;
        }
        else
        {
            Log.ETag("build", "SetButton is null");
        }
        foreach (PreInfoLine pii in this.PreInfoLable)
        {
            pii.gameObject.SetActive(false);
        }
        name_bg.text = I18N.T("hero_attribute_6");
        addInfo_bg.text = I18N.T("hero_attribute_7");
        TouchLabel.text = I18N.T("task_daily_12");
    }
    void SetButtonFunc()
    {
        // Set before opening the page because UIHeroChangeCommon reads CurrentJobOnClick to filter
        // its items and to name the job in its requests.
        HeroMgr.Instance.CurrentJobOnClick = JobID;
        UIMgr.Instance.OpenWithInt(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
    }
    void InstInfo(int m_JobID, string m_PosTitle, List<string> m_ProInfoGroup)
    {
        JobID = m_JobID;
        heroPosTitle.text = m_PosTitle;
        ProInfoGroup = m_ProInfoGroup;
        ShowInfo();
    }
    public void InstHeroIcon(string m_heroIconRes, string m_heroIconSideRes, int m_heroLv, string m_heroName)
    {
        heroIcon.spriteName = m_heroIconRes;
        heroIconSide.spriteName = m_heroIconSideRes;
        Lv.text = m_heroLv.ToString();
        heroName.text = m_heroName;
    }
    void ShowInfo()
    {
        // Slot i shows key i, so more keys than slots logs an error and writes no slot at all.
        if (ProInfoGroup.Count <= PreInfoLable.Count)
        {
            if (ProInfoGroup.Count > 0)
            {
                for (int i = 0; i < ProInfoGroup.Count; i++)
                {
                    // Scans the whole attribute table for key i; a key absent from the table
                    // leaves slot i hidden.
                    foreach (var item in ConfigMgr.Instance.getTable("attribute"))
                    {
                        if (ProInfoGroup[i] == item.Key)
                        {
                            PreInfoLable[i].gameObject.SetActive(true);
                            // HaveCurrentPre's value is scaled by 0.01, so 250 becomes 2.5, and
                            // that text fills the {0} of the key's localized string.
                            var haveNum = (HaveCurrentPre(HeroMgr.Instance.GetHeroIDByPosID(JobID), item.Key) * 0.01).ToString();
                            var premsg = string.Format(I18N.T(item.Key), haveNum);
                            PreInfoLable[i].PreInfoTitle.text = premsg;
                            PreInfoLable[i].ProIndovalue.text = "";

                        }
                    }

                }
            }
        }
        else
        {
            Debug.LogError("属性内容超过显示控件数量！");
        }
    }

    static int HaveCurrentPre(int heroId,string propName)
    { 
        int shouldValue = 0;
        // Reads the key's type column from hero_attribute; an empty or missing type returns 0, and
        // a non-numeric one makes int.Parse throw.
        string type = ConfigMgr.Instance.getValue(propName, "type", "hero_attribute", true);
        if (string.IsNullOrEmpty(type))
        {
            return shouldValue;
        }
        int haveType = int.Parse(type);
        shouldValue = HeroMgr.Instance.HaveCurrentPre(heroId,propName,haveType);
        return shouldValue;
    }

    public void SetJobItemInfo(int jobId,Dictionary<string,string> value)
    {
        List<string> attList =new List<string>();
        // A missing job field shows the literal "No Find!". The attribute field is split on '|',
        // so "a|b" gives two keys. A missing attribute field leaves the list empty, so ShowInfo
        // writes nothing.
        string jobTitle = value.ContainsKey("job") ? I18N.T(value["job"]) : "No Find!";
        if (value.ContainsKey("attribute"))
        {
            attList.AddRange(value["attribute"].Split('|'));
        }
        else
        {
            Debug.LogError("No find PreInfo Fields In JobTable!");
        }
        InstInfo(jobId, jobTitle, attList);
    }


    public void SetHeroIcon(int jobId)
    {
        string r_heroIconRes =  string.Empty;
        string r_heroIconSideRes = string.Empty;
        int r_heroIconLevel = 0;
        string r_heroName = string.Empty;
        // FindLastIndex picks the last hero whose heroJob holds this job. With none, the empty
        // defaults below clear the sprites and name and show level 0.
        int heroIndex = HeroMgr.Instance.heroGroup.FindLastIndex(item =>item.heroJob.Contains((uint)jobId));
        if ( heroIndex  > -1)
        {
            proto.new_message.HeroInfo heroCache = HeroMgr.Instance.heroGroup[heroIndex];
            r_heroIconRes = HeroMgr.Instance.ShowHeroIcon(heroCache.heroFace, 2);
            r_heroIconLevel = heroCache.heroLevel;
            r_heroName = heroCache.heroName;
            r_heroIconSideRes = HeroMgr.Instance.GetHeroIconQuality((int)heroCache.heroID);
        }
        InstHeroIcon(r_heroIconRes, r_heroIconSideRes,r_heroIconLevel,r_heroName);
    }

}
