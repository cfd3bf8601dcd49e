/*
 * Binds one UI slot to a material id. It mirrors the gem slot but reads MaterialGroupInWarehouse
 * and the "item_material" config table, and publishes EID_MaterialFillItemClicked with this
 * instance when the icon is clicked. Show and Hide toggle the slot object, GetPosY gives its
 * height for visibility checks, and Delete destroys the slot and lays out whichever UITable or
 * UIGrid held it.
 */
using UnityEngine;

public class MaterialFillItem : System.IDisposable, IComponent
{
    private readonly Transform _obj;
    private readonly UISprite _icon;
    private readonly UISprite _qua;
    private readonly UILabel _num;
    private UITable _table;
    private UIGrid _grid;

    public MaterialFillItem(Transform obj)
    {
        _obj = obj;
        GameObjectFinder finder = new GameObjectFinder(obj);
        _icon = finder.GetElement<UISprite>("Icon");
        _qua = finder.GetElement<UISprite>("Icon/quality");
        _num = finder.GetElement<UILabel>("num/lable");
        AddEventListener();
    }

    public int MaterialId { get; private set; }

    public void Dispose()
    {
        RemoveEventListener();
    }

    void AddEventListener()
    {
    }

    void RemoveEventListener()
    {
    }

    private void ClickIcon()
    {
        EventMgr.Instance.DispatchEvent<MaterialFillItem>(new CoreEvent<MaterialFillItem>(ECoreEventType.EID_MaterialFillItemClicked, this));
    }

    public bool Init(int itemId)
    {
        bool result = false;

        MaterialId = itemId;
        uint itemNum = ItemMgr.Instance.MaterialGroupInWarehouse[itemId].Item_count;

        if (_icon)
        {
            // Assigning onClick replaces any earlier handler, so repeated Init calls leave a
            // single click handler.
            UIEventListener.Get(_icon.gameObject).onClick = ClickIcon;
            _icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_material");
        }

        if (_qua)
        {
            _qua.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "quality", "item_material"));
        }

        if (_num)
        {
            // Counts of up to three digits are shown as they are; 1000 or more becomes "...".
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
        // Order matters: the parent's layout components are grabbed first, the object is
        // destroyed, and then they reposition the remaining siblings.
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

    public float GetPosY()
    {
        float posY = 0;
        if (_obj == null || _obj.parent == null || _obj.parent.parent == null)
            return posY;
        Vector3 localPos = _obj.localPosition;
        // Adds the local y of the slot, its parent and its grandparent; the result is 0 when
        // either ancestor is missing.
        posY = localPos.y + _obj.parent.localPosition.y + _obj.parent.parent.localPosition.y;
        return posY;
    }
}
