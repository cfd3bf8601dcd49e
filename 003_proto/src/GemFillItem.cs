/*
 * Binds one UI slot to a gem id. Init looks up the warehouse count and the config icon and
 * quality, and wires the icon click to publish an EID_GemFillItemClicked event carrying this
 * instance. The fillers create one instance per slot and call Init again when the item changes.
 * They toggle visibility through Show and Hide using GetPosY, and call Delete to destroy the slot
 * and lay out its parent again.
 */
using UnityEngine;

public class GemFillItem : System.IDisposable, IComponent
{
    private readonly UISprite _icon;
    private readonly UISprite _qua;
    private readonly UILabel _num;
    private readonly Transform _obj;
    private UITable _table;
    private UIGrid _grid;
    public GemFillItem(Transform obj)
    {
        _obj = obj;
        GameObjectFinder finder = new GameObjectFinder(obj);
        _icon = finder.GetElement<UISprite>("Icon");
        _qua = finder.GetElement<UISprite>("Icon/quality");
        _num = finder.GetElement<UILabel>("num/lable");
        AddEventListener();
    }

    public int GemId { get; private set; }

    void AddEventListener()
    {
    }

    /// <summary>
    /// Sums the local y of the slot, its parent and its grandparent, giving the slot's height
    /// inside the container two levels up; returns 0 when either ancestor is missing.
    /// </summary>
    public float GetPosY()
    {
        float posY = 0;
        if (_obj == null || _obj.parent == null || _obj.parent.parent == null)
            return posY;
        Vector3 localPos = _obj.localPosition;
        posY = localPos.y + _obj.parent.localPosition.y + _obj.parent.parent.localPosition.y;
        return posY;
    }

    void RemoveEventListener()
    {
    }

    public bool Init(int itemId)
    {
        bool result = false;
        GemId = itemId;
        _obj.name = itemId.ToString();
        uint itemNum = ItemMgr.Instance.GemGroupInWarehouse[itemId].Item_count;
        if (_icon)
        {
            UIEventListener.Get(_icon.gameObject).onClick = ClickIcon;
            _icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_gem");
        }
        if (_qua)
        {
            _qua.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "quality", "item_gem"));
        }
        if (_num)
        {
            // Counts of up to three digits are shown as they are: 999 prints "999", while 1000 has
            // four characters and prints "...".
            if (itemNum.ToString().Length < 4)
                _num.text = itemNum.ToString();
            else
            {
                _num.text = "...";
            }
        }
        result = true;
        return result;
    }

    private void ClickIcon()
    {
        EventMgr.Instance.DispatchEvent<GemFillItem>(new CoreEvent<GemFillItem>(ECoreEventType.EID_GemFillItemClicked, this));
    }


    public void Dispose()
    {
        RemoveEventListener();
    }

    /// <summary>
    /// Grabs the parent's UITable and UIGrid before the slot is destroyed, because EndDelete needs
    /// them after the object and its parent link are gone.
    /// </summary>
    void BeginDelete()
    {
        if (_obj && _obj.transform.parent)
        {
            _table = _obj.transform.parent.GetComponent<UITable>();
            _grid = _obj.transform.parent.GetComponent<UIGrid>();
        }
        else
        {
            _table = null;
            _grid = null;
        }
    }

    void EndDelete()
    {
        if (_table)
        {
            _table.Reposition();
        }
        if (_grid)
        {
            _grid.Reposition();
        }
    }

    public void Delete()
    {
        BeginDelete();
        _obj.DestroyImmediateObj();
        EndDelete();
    }

    public void Show()
    {
        _obj.SetActive(true);
    }

    public void Hide()
    {
        _obj.SetActive(false);
    }
}
