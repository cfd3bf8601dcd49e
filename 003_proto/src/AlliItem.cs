/*
 * Wraps one alliance shop cell. The constructor finds the cell's icon, frame, name, count,
 * disabled overlay and price widgets under the given transform and hooks its click. Init fills
 * those widgets from a shop_item using the item_bag and union_shop config tables. It also stores
 * the item id and count, which the click handler raises through EventSysteam. A cell whose count
 * is zero gets a notice-only click handler and blackened sprites.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
///     联盟商店节点类
/// </summary>
public class AlliItem
{
    private int _itemId;
    private int _selfCount;

    private readonly UISprite _mIcon;
    private readonly UISprite _mIconBox;
    private readonly UILabel _mName;
    private readonly UILabel _mNumLable;
    private readonly UISprite _disable;
    private readonly UILabel _price;
    private readonly Transform _trans;

    public AlliItem(Transform trans)
    {
        _trans = trans;
        // The handler is attached before any data is known; OnClickFunc reads _itemId and
        // _selfCount at click time, so it reports whatever the last Init stored (zero before any
        // Init).
        UIEventListener.Get(trans).onClick = OnClickFunc;
        var timer = new GameObjectFinder(trans);
        _mIcon = timer.GetElement<UISprite>("Icon");
        _mIconBox = timer.GetElement<UISprite>("Icon/Box");
        _mName = timer.GetElement<UILabel>("name");
        _mNumLable = timer.GetElement<UILabel>("num/lable");
        _disable = timer.GetElement<UISprite>("Disable");
        _price = timer.GetElement<UILabel>("price/num");
    }

    private void OnClickFunc()
    {
        EventSysteam.Raises_TouchItem(_itemId, _selfCount);
    }

    /// <summary>
    ///     按道具列表方式刷新
    /// </summary>
    /// <param name="item">数据项</param>
    public void Init(proto.new_message.shop_item item)
    {
        _disable.gameObject.SetActive(false);
        string kLeft = ConfigMgr.Instance.getTable("item_bag")[item.item_id.ToString()]["key_name"];
        // The localized name is used as a format string with the item's rare value as its
        // argument, and GetStr(8, "...") is then applied to the result.
        _mName.text = string.Format(I18N.T(kLeft), ConfigMgr.Instance.getValue((int) item.item_id, "rare", "item_bag")).GetStr(8, "...");
        _mNumLable.text = item.item_count.ToString();
        _mIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")[item.item_id.ToString()]["icon"];
        _mIconBox.spriteName = ConfigMgr.Instance.getTable("item_bag")[item.item_id.ToString()]["rare"].GetQ();
        _price.text = ConfigMgr.Instance.getValue((int) item.item_id, "price", "union_shop");
        Utils.CreateItemCount(_mIconBox, ConfigMgr.Instance.getTable("item_bag")[item.item_id.ToString()], false);
        // Assigning onClick replaces OnClickFunc, so touching a sold-out cell only shows a notice
        // instead of raising the touch event.
        if (item.item_count == 0)
        {
            UIEventListener.Get(_trans).onClick = delegate
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("union_shop_4"), false);
            };
            _mIcon.color = Color.black;
            _mIconBox.color = Color.black;
        }

        _itemId = (int) item.item_id;
        _selfCount = item.item_count;
    }
}
