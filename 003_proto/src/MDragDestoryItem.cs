/*
 * Makes a list row that swipes sideways. Dragging slides UpPanel, and the BoxCollider center with
 * it, between the stops x = -85, 0 and 85 to uncover the buttons on DownPanel, and release snaps
 * it to one of those stops. init must be called first: it stores the server id and position, then
 * m_init looks up the child widgets and wires the row tap and the Edit and Delt buttons. Starting
 * a drag on one row recenters every other open row in the parent UIGrid, so older open rows close
 * when a new one is dragged.
 */
using UnityEngine;

public class MDragDestoryItem : UIDragDropItem
{
    private GameObject UpPanel;
    private GameObject DownPanel;
    /// <summary>
    /// Direction gates for OnDragDropMove. A side is set false once the panel reaches that side's
    /// stop, which blocks further movement that way until the panel moves back or MoveToCenter
    /// resets both.
    /// </summary>
    private bool MoveRight = true;
    private bool MoveLeft = true;
    private BoxCollider bc;
    private UILabel CID;
    private UILabel CName;
    private UISprite CPic;
    private UILabel CPos;

    /// <summary>
    /// True while UpPanel sits at a side stop; ReSetGrid reads it on sibling rows to decide which
    /// ones to recenter.
    /// </summary>
    private bool ItemIsMoved;

    private UIButton m_btn_ItemClick;
    private UIButton m_btn_btn_Edit;
    private UIButton m_btn_btn_Delt;

    GameObjectEvent _event = new GameObjectEvent();

    private UIGrid Grid;

    int serverid;
    Vctor2 Position;

    public MDragDestoryItem()
        : base()
    {
        
    }

    /// <summary>
    /// Requires children UpPanel and DownPanel holding the named labels, sprite and buttons;
    /// FindChild returns null for a missing name, and the chained access then throws.
    /// </summary>
    void m_init()
	{
        UpPanel = transform.FindChild("UpPanel").gameObject;
        DownPanel = transform.FindChild("DownPanel").gameObject;
        CID = UpPanel.transform.FindChild("lbl_ID").GetComponent<UILabel>();
		CName = UpPanel.transform.FindChild("lbl_Name").GetComponent<UILabel>();
		CPos = UpPanel.transform.FindChild("lbl_Pos").GetComponent<UILabel>();
        CPic = UpPanel.transform.FindChild("Spr_Pic").GetComponent<UISprite>();

        m_btn_btn_Edit = DownPanel.transform.FindChild("btn_Edit").GetComponent<UIButton>();
        m_btn_btn_Delt = DownPanel.transform.FindChild("btn_Delt").GetComponent<UIButton>();

        bc = GetComponent<BoxCollider>();
        m_btn_ItemClick = GetComponent<UIButton>();
		// With this restriction NGUI only starts a drag for mostly horizontal movement.
		restriction = UIDragDropItem.Restriction.Horizontal;

        // The row's own UIButton handles taps on the row body, separate from the Edit and Delt
        // buttons on DownPanel.
        _event.SetButtonClickEvent(m_btn_ItemClick, GotoTargetPosition);
        _event.SetButtonClickEvent(m_btn_btn_Edit, EditTargetPosition);
        _event.SetButtonClickEvent(m_btn_btn_Delt, DeltTargetPosition);
    }

    public void init(int kingid, Vctor2 pos)
    {
        serverid = kingid;
        Position = pos;

        m_init();
    }

    void GotoTargetPosition()
    {
        KindomSceneMgr.Instance.GotoTargetPosition(serverid, Position, false);
    }

	public void SetItemInfo(string id, string cName, string cPos, CollectType type)
	{
		CID.text = id;
		CName.text = cName;
		CPos.text = cPos;

        if (type == CollectType.Favourite)
            CPic.spriteName = "spr_jinBi";
        else if (type == CollectType.Friend)
            CPic.spriteName = "spr_jinBi";
        else if (type == CollectType.Enemy)
            CPic.spriteName = "spr_jinBi";
    }

    protected override void OnPress(bool isPressed)
    {
    }

    protected override void OnDragDropStart()
    {
        ReSetGrid();

        base.OnDragDropStart();
    }

    protected override void OnDrag(Vector2 delta)
    {

    }

    protected override void OnDragDropMove(Vector2 delta)
    {
        // Vertical motion is discarded so the panel and collider only move along x.
        delta.y = 0;
        if (delta.x > 0 && MoveRight == true)
        {
            // The collider center moves by the same delta so the hit area follows the visible
            // panel.
            UpPanel.transform.localPosition += (Vector3)delta;
            bc.center += (Vector3)delta;

            // Crossing 85 snaps to exactly 85 and blocks further right drags; e.g. at x = 80 a
            // delta of +10 gives 90, which MoveToRight resets to 85.
            if (UpPanel.transform.localPosition.x >= 85)
            {
                MoveToRight();
                MoveRight = false;
                MoveLeft = true;
            }
            else if (UpPanel.transform.localPosition.x > -85)
            {
                // Moving right while between the stops re-enables leftward movement.
                MoveLeft = true;
            }
        }
        if (delta.x < 0 && MoveLeft == true)
        {
            UpPanel.transform.localPosition += (Vector3)delta;
            bc.center += (Vector3)delta;

            if (UpPanel.transform.localPosition.x <= -85)
            {
                MoveToLeft();
                MoveLeft = false;
                MoveRight = true;
            }
            else if (UpPanel.transform.localPosition.x < 85)
            {
                MoveRight = true;
            }
        }
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        // Release snaps on a 45 threshold: below -45 goes to -85, above 45 goes to 85, and
        // anything in [-45, 45] returns to 0; e.g. releasing at x = 60 ends at 85, and releasing
        // at x = -30 ends at 0.
        if (UpPanel.transform.localPosition.x < -45)
        {
            MoveToLeft();
        }
        if (UpPanel.transform.localPosition.x > 45)
        {
            MoveToRight();
        }
        if (UpPanel.transform.localPosition.x >= -45)
        {
            if (UpPanel.transform.localPosition.x <= 45)
            {
                MoveToCenter();
            }
        }
        base.OnDragDropRelease(surface);
    }

    private void ReSetGrid()
    {
        // The grid is cached from the parent on first use, so the row must be a direct child of a
        // UIGrid.
        if (Grid == null)
            Grid = transform.parent.GetComponent<UIGrid>();

        // Expects every child of the grid to carry MDragDestoryItem, since the GetComponent result
        // is dereferenced without a check.
        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            if (Grid.transform.GetChild(i).GetComponent<MDragDestoryItem>() == this)
            {
                continue;
            }
            if (Grid.transform.GetChild(i).GetComponent<MDragDestoryItem>().ItemIsMoved)
            {
                Grid.transform.GetChild(i).GetComponent<MDragDestoryItem>().MoveToCenter();
            }
        }
    }

    private void MoveToLeft()
    {
        UpPanel.transform.localPosition = new Vector3(-85, 0, 0);
        bc.center = new Vector3(-85, 0, 0);
        ItemIsMoved = true;
    }

    private void MoveToRight()
    {
        UpPanel.transform.localPosition = new Vector3(85, 0, 0);
        bc.center = new Vector3(85, 0, 0);
        ItemIsMoved = true;
    }

    public void MoveToCenter()
    {
        // Both direction flags are reset along with the position, so a recentered row can be
        // swiped either way again.
        UpPanel.transform.localPosition = Vector3.zero;
        bc.center = Vector3.zero;
        ItemIsMoved = false;
        MoveLeft = true;
        MoveRight = true;
    }

    protected void setButtonClickEvent(UIButton go, MonoBehaviour target, string method)
    {
        EventDelegate d = new EventDelegate(target, method);
        go.onClick.Add(d);
    }

    void EditTargetPosition()
    {
        // Payload order is name, server id, x, y, all as strings.
        string[] data = new string[4];
        data[0] = CName.text;
        data[1] = serverid.ToString();
        data[2] = Position.x.ToString();
        data[3] = Position.y.ToString();
        EventMgr.Instance.DispatchEvent(new CoreEvent<string[]>((int)EventMgr.UsrDefinedEvent.SetKingNameAndLandMarkName, data));
    }

    void DeltTargetPosition()
    {
        string[] data = new string[4];
        data[0] = CName.text;
        data[1] = serverid.ToString();
        data[2] = Position.x.ToString();
        data[3] = Position.y.ToString();
    }
}
