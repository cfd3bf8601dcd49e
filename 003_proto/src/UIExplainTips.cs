/*
 * A tooltip bubble page built from the PaoPao_POP asset. Once the content is filled, it reads an
 * ExplainTipsData argument and picks the child named after its TipDirection. It places that child
 * at the given local or world position plus an offset, activates it and sets the label text.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIExplainTips : UIBase
{
    readonly string UIAssetName = "PaoPao_POP";

    public UIExplainTips()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    public override void ClickReturnBack()
    {
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void OnInit()
    {
        Debug.Log("初始化气泡完成");
        Log.W("初始化气泡完成");
        ExplainTipsData argData = GetArgData<ExplainTipsData>();
        // The child to use is found by the enum member's name, so each direction needs a child of
        // exactly that name.
        Transform tipRoot = getElement<Transform>(argData.TipDirection.ToString());
        UILabel labelComponent = getElement<UILabel>(tipRoot,"Label");
        if (argData.IsLocal)
        {
            tipRoot.localPosition = argData.position;
        }
        else
        {
            tipRoot.position = argData.position;
        }
        // The offset is added in local space after either kind of placement, so in the world case
        // it shifts relative to the parent.
        tipRoot.localPosition += (Vector3)argData.Offset;
        tipRoot.gameObject.SetActive(true);
        labelComponent.text = argData.tips;
    }

    private void OnDestroy()
    {
        Debug.Log("UnityEngineExtends.DestroyObj气泡ui");
        Log.W("UnityEngineExtends.DestroyObj气泡ui");
    }
}
