/*
 * Handles a click on one skill slot in the hero detail view: an active slot closes the detail page
 * and opens the skill page, and an inactive slot shows a notice.
 */
using UnityEngine;

public class SkillGroupItem : MonoBehaviour
{
    public bool SkillIsActive;
    public int SkillPos = 0;//记编号 
    public int SkillID;//技能Id
    public UISprite IconSp;
    public UILabel SkillLv;
    public UISprite addButton;
    public UISprite TopSp;

    private void Awake()
    {
        // The add button always starts hidden.
        addButton.gameObject.SetActive(false);
        UIEventListener.Get(transform).onClick = SkillItemClickFunc;
    }

    private void SkillItemClickFunc()
    {
        if (SkillIsActive)
        {
            HeroMgr.Instance.isParticularComeInSkillUI = true;
            UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
            UIMgr.Instance.Open(EUIPage.UI_HeroSkill);
        }
        else
        {
            // Inactive slots other than 2 and 3 give no feedback.
            if (SkillPos == 2)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_4"), false);
            }
            else if (SkillPos == 3)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_5"), false);
            }
        }
    }
}
