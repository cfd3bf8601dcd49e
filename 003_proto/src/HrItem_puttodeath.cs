/*
 * Sets up a list row for a captured hero: Awake writes localized captions into its fixed labels
 * and attaches click handlers to the recruit and revive buttons. A missing button reference is
 * logged under the "build" tag instead of being wired.
 */
using UnityEngine;
using proto.new_message;

/// <summary>
/// 囚禁状态的
/// </summary>
public class HrItem_puttodeath : MonoBehaviour
{
    #region varibal

    public GameObject
        //前往招贤
        ToRecruitButton,
        //复活
        ResurgenceButton;

    public UILabel
        //角色名字
        LB_heroName,
        //被谁俘虏的
        LB_ByCapturedheroName,
        LB_state,//角色状态
        LB_XYZ;//角色坐标

    /// <summary>
    /// Revive progress bar, with m_ProgressBarLable as its text.
    /// </summary>
    public UIProgressBar
      m_ProgressBar;//复活进度
    public UILabel m_ProgressBarLable;

    #region 三国志

    public UILabel nameLable;

    // 名称

    public UILabel stateLable;

    // 状态

    public UILabel fulvzheLable;

    // 俘虏者

    public UILabel TimeLable;

    // 复活时间

    public UILabel buttonLeft_lable;

    // 前往招贤

    public UILabel buttonright_lable;

    // 复活

    #endregion 三国志

    #endregion varibal

    #region monohaviuor

    private void Awake()
    {
        // Unity's implicit bool check is false for an unassigned or destroyed object, so the
        // listener is attached only when the reference exists.
        if (ToRecruitButton)
            UIEventListener.Get(ToRecruitButton.transform).onClick = ToRecruitButtonFunc;
        else
            Log.ETag("build", "ToRecruitButton is null");

        if (ResurgenceButton)
            UIEventListener.Get(ResurgenceButton.transform).onClick = ResurgenceButtonFunc;
        else
            Log.ETag("build", "ResurgenceButton is null");

        // Runs after the button wiring; all six labels must be assigned, because they are used
        // without a null check.
        SetLanguageShow();
    }

    private void SetLanguageShow()
    {
        nameLable.text = I18N.T("hero_2");
        stateLable.text = I18N.T("hero_3");
        fulvzheLable.text = I18N.T("hero_7");
        TimeLable.text = I18N.T("hero_10");
        buttonLeft_lable.text = I18N.T("hero_17");
        buttonright_lable.text = I18N.T("hero_18");
    }

    #endregion monohaviuor

    #region event

    /// <summary>
    /// 前往招贤
    /// </summary>
    private void ToRecruitButtonFunc()
    {
    }

    /// <summary>
    /// 复活
    /// </summary>
    private void ResurgenceButtonFunc()
    {
    }

    #endregion event

    private void Start()
    {
    }

    private void Update()
    {
    }
}
