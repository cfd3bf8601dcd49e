/*
 * A full-screen message page that loads the "Empty" asset and shows DataMgr's EmptyShowInfo text.
 * The text appears in either a black or a white label, in a group placed at DataMgr's Y_Value
 * height. fillContent must run InitFields before UpdateContent, since UpdateContent uses the
 * cached fields. UpdateContent can be called again to change the text and its color.
 */
using UnityEngine;

public class UIEmpty : UIBase
{
    /// <summary>
    /// 白色文字的UILabel
    /// </summary>
    private UILabel _infoLableW;
    /// <summary>
    /// 黑色文字的UILabel
    /// </summary>
    private UILabel _infoLableB;
    /// <summary>
    /// 文字的父物体
    /// </summary>
    private Transform _infoGroup;

    public UIEmpty()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Empty");
    }

    public override void ClickReturnBack()
    {
       
    }

    protected override void fillContent()
    {
        InitFields();

        InstUi(DataMgr.Instance.isBlackLable);
    }

    void InstUi(bool isblackLable)
    {
        UpdateContent(isblackLable, DataMgr.Instance.EmptyShowInfo);
    }

    public void UpdateContent(bool isblackLable, string content)
    {
        _infoGroup.localPosition = new Vector3(0f,DataMgr.Instance.Y_Value,0f);

        // Only one label is visible at a time, and only that one gets the new text.
        _infoLableB.gameObject.SetActive(isblackLable);
        _infoLableW.gameObject.SetActive(!isblackLable);


        if (!isblackLable)
        {
            _infoLableW.text = content;
        }
        else
            _infoLableB.text = content;
    }

    void InitFields()
    {
        _infoGroup = getChild("InfoGroup");
        _infoLableB = getElement<UILabel>("InfoGroup/Lab_inf_black");
        _infoLableW = getElement<UILabel>("InfoGroup/Lab_inf_bright");
    }
}
