/*
 * Wraps a material icon under a Transform. It caches the name and count labels once and fills the
 * icon, quality frame, name and count when Init_Icon is called. Missing sprites are reported, not
 * thrown, and other exceptions are caught and reported. Magic items stop after being switched on.
 */
using UnityEngine;


public class UiMaterialIcon
{
	private UISprite _sprCon;
	private UISprite _sprConBox;

	private readonly GameObjectFinder _finder;
	private readonly UILabel _lblName;
	private readonly UILabel _lblCount;

	public UiMaterialIcon(Transform trans)
	{
		// Labels are found once here; the sprites are looked up again on each Init_Icon, since the
		// child depends on sprite_name.
		_finder = new GameObjectFinder(trans);
		_lblName = _finder.GetElement<UILabel>("lbl_name");
		_lblCount = _finder.GetElement<UILabel>("lbl_count");
	}

	/// <summary>
	/// 初始化显示
	/// </summary>
	/// <param name="info">消耗物资内容</param>
	/// <param name="nameColor">名称文字颜色标签</param>
	/// <param name="countColor">数量文字颜色标签</param>
	/// <param name="addBeforeCount">增加数量前的文字</param>
	public void Init_Icon(Materialitem info, string nameColor, string countColor, string addBeforeCount)
	{
		_sprCon = _finder.GetElement<UISprite>(info.sprite_name);
		_sprConBox = _finder.GetElement<UISprite>(string.Format("{0}/{1}", info.sprite_name, "Box"));
		if (_sprCon != null) _sprCon.gameObject.SetActive(true);
		if (info.sprite_name == "spr_magic")
		{
			return;
		}
		var line = ConfigMgr.Instance.getLine(info.Matial_id, info.table_name);

		try
		{
            if (_sprCon != null)
                _sprCon.spriteName = ItemMgr.Instance.GetItemIcon(info.Matial_id, info.table_name);
            else
                GalveniaSDK.ReportException("Init_Icon exception", "spr_con is null", "UIMaterialIcon.Init_Icon");

            if (_sprConBox != null)
            {
                _sprConBox.spriteName = ItemMgr.Instance.GetItemQuality(info.Matial_id, info.table_name);
                Utils.CreateItemCount(_sprConBox, line);
            }
            else
                GalveniaSDK.ReportException("Init_Icon exception", "spr_con_box is null", "UIMaterialIcon.Init_Icon");

			string name = ItemMgr.Instance.GetItemName(info.Matial_id, info.table_name);
		    // Unity's bool check is false for a missing or destroyed label, so an icon without one
		    // skips the text.
		    if (_lblName)
		    {
		        // Wraps the text in an NGUI color tag: nameColor "ff0000" and name "Wood" give
		        // "[ff0000]Wood[-]".
		        _lblName.text = string.Format("[{0}]{1}[-]", nameColor, name);
		    }
		    if (_lblCount)
		    {
		        // The optional prefix goes before the formatted count: "x" and 1500 give "x1,500"
		        // inside the color tag.
		        if (!string.IsNullOrEmpty(addBeforeCount))
		            _lblCount.text = string.Format("[{0}]{1}{2}[-]", countColor, addBeforeCount, info.count.ToString("N0"));
		        else
		            _lblCount.text = string.Format("[{0}]{1}[-]", countColor, info.count.ToString("N0"));
		    }
		}
		catch(System.Exception ex)
		{
			GalveniaSDK.ReportException(ex, string.Format("Init_Icon 异常错误的id 为{0}", info.Matial_id));
		}
	}
}
