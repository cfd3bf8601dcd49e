/*
 * Marker component that, on Awake, records as Export flags which NGUI widget components its
 * GameObject carries; ExportSelf is always set to true.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UiElement : MonoBehaviour
{
    public bool ExportSelf;

    public bool ExportSprite;
    public bool ExportLabel;
    public bool ExportGrid;
    public bool ExportTexture;
    public bool ExportScrollView;
    public bool ExportPanel;
    public bool ExportSlider;
    public bool ExportInput;
    public bool ExportButton;

    public UiElement()
    {
    }

    /// <summary>
    /// ExecuteInEditMode makes Awake run in the editor too, so on each load the flags are
    /// recomputed, overwriting values edited in the inspector.
    /// </summary>
    void Awake()
    {
        ExportSelf = true;
        ExportSprite = GetComponent<UISprite>() != null;
        ExportLabel = GetComponent<UILabel>() != null;
        ExportGrid = GetComponent<UIGrid>() != null;
        ExportTexture = GetComponent<UITexture>() != null;
        ExportScrollView = GetComponent<UIScrollView>() != null;
        ExportPanel = GetComponent<UIPanel>() != null;
        ExportSlider = GetComponent<UISlider>() != null;
        ExportInput = GetComponent<UIInput>() != null;
        ExportButton = GetComponent<UIButton>() != null;
    }
}
