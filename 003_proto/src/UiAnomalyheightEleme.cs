/*
 * Builds one property section from its PropertyItem child. Each row is cloned into
 * PropertyItemGrid, labeled with a localized "d_"-prefixed key and a percent value, and counted in
 * _mItemCount. SetElemeBgWidth then resizes the background from that count and sets NextElemePosY,
 * which the owning widget reads to stack sections. The grid lays out the rows on its next update
 * through repositionNow.
 */
using System.Collections.Generic;
using UnityEngine;


public class UiAnomalyheightEleme : UiComponent
{
    private const int UiGridCellHeight = 43; // Grid高度
    private const int ElemeTopHeight = 50; // 顶部初始化距离
    private const int ModelUImItemCount = 5; // 这个Eleme模式化下所包含的属性个数

    private readonly Transform _prefab;
    private readonly UIGrid _itemParent;
    private readonly UISprite _elemeBg;
    private readonly UILabel _lblTitle;
    private readonly UILabel _lblDesc;
    
    private int _mItemCount;
    public int NextElemePosY;

	public UiAnomalyheightEleme(Transform trans) : base(trans)
	{
        _prefab = GetChild("PropertyItem");
	    _itemParent = this.GetElement<UIGrid>("PropertyItemGrid");
	    _elemeBg = this.GetElement<UISprite>("DragScrollView_bg");

	    _lblTitle = this.GetElement<UILabel>("TopTitle/PosLabel");
	    _lblDesc = this.GetElement<UILabel>("TopInfo/Label_Info");
    }

    public void SetTitleAndInfo(string keyTitle, string keyDesc)
    {
        // A null or empty key is passed through as it is instead of being localized.
        _lblTitle.text = string.IsNullOrEmpty(keyTitle) ? keyTitle : I18N.T(keyTitle);
        _lblDesc.text = string.IsNullOrEmpty(keyDesc) ? keyDesc : I18N.T(keyDesc);
    }

    public void StartCreatItem(Dictionary<string, int> infoGroup)
    {
        foreach (var item in infoGroup)
        {
            // Example: 1250 becomes 12.5 and shows as "12.5%", and key "atk" becomes the table key
            // "d_atk".
            var mValue = item.Value / 100f;
            var propValue = string.Format("{0}{1}", mValue, "%");
            var keyPropName = string.Format("{0}{1}", "d_", item.Key);

            //#注意：这里的拼接字符串是加载表格使用
            var result = StartCreateItem(keyPropName, propValue);
            // Only rows whose clone succeeded are counted, and the count adds to any earlier
            // total.
            if (result != null) _mItemCount++;
        }

        _itemParent.repositionNow = true;
    }

    private UiAhPropertyItem StartCreateItem(string keyPropName, string propValue)
    {
        // A failed clone is logged and returns null, and callers then skip that row.
        var item = _prefab.InstantiateObj();
        if (item == null)
        {
            Log.ETag("assets", "属性结合项克隆失败");
            return null;
        }

        UIUsefulTool.SetGridChild(item, _itemParent.transform);

        var tempItem = new UiAhPropertyItem(item);
        tempItem.SetInfo(I18N.T(keyPropName), propValue);
        return tempItem;
    }

    /// <summary>
    /// Adds one row to the section and adds it to the running count.
    /// </summary>
    public void StartCreatItem(string keyPropName, string propValue)
    {
        var result = StartCreateItem(keyPropName, propValue);
        if (result != null) _mItemCount++;

        _itemParent.repositionNow = true;
    }

    public void SetElemeBgWidth()
    {
        var bgheight = _elemeBg.height;
        const int modelheightSize = 5*UiGridCellHeight; // 获取模型高度
        var upheightsize = UiGridCellHeight*_mItemCount; // 获取升级数量对应的高度

        // Example: bg 300 with 3 rows gives 129 + (300 - 215) = 214, and NextElemePosY becomes
        // 264.
        _elemeBg.height = upheightsize + (bgheight - modelheightSize);
        NextElemePosY = _elemeBg.height + ElemeTopHeight;
    }

    public void CreatItemAndSetJobPropertyColor(Dictionary<string, int> infoGroup, Dictionary<string, int> noJobInfoGroup)
    {
        // Replaces any earlier count with the size of both groups before cloning, so failed clones
        // still count here, unlike in StartCreatItem.
        _mItemCount = infoGroup.Count + noJobInfoGroup.Count;

        foreach (var item in infoGroup)
        {
            var mValue = item.Value / 100f;
            var propValue = string.Format("{0}{1}", mValue, "%");
            var keyPropName = string.Format("{0}{1}", "d_", item.Key);
            StartCreateItem(keyPropName, propValue);
        }

        foreach (var item in noJobInfoGroup)
        {
            var mValue = item.Value / 100f;
            var propValue = string.Format("{0}{1}", mValue, "%");
            var keyPropName = string.Format("{0}{1}", "d_", item.Key);
            var result = StartCreateItem(keyPropName, propValue);
            if (result != null)
            {
                // Properties outside the hero's jobs are shown in grey.
                result.SetColor(Color.grey);
            }
        }

        _itemParent.repositionNow = true;
    }

    public void UpdatePosition(Vector3 pos)
    {
        Trans.localPosition = pos;
    }
}
