/*
 * Shows a list of deal offers keyed by int ids. Each row reads its line from the gold_tehui table
 * and fills the icon, title, two amounts, the daily limit text and the price. A
 * GET_ONE_DOLL_PERFER event carrying a list of ids disables the buy button of every row whose id
 * is in it, and tapping the icon broadcasts the id with DOLLAR_SHOW_DESC. After the items change,
 * Repos queues a grid reposition and a scroll reset on GameMgr.
 */
using UnityEngine;

public class GameActFavList : CsInsList<int>
{
    public class Item : CommonInsListItem<int>
    {
        private UIButton _btn;
        private string _tableName = "gold_tehui";

        public override bool Init(Transform trans)
        {
            base.Init(trans);

            // Data is this row's id and the line key; the gold, jiazhi and price cells must hold
            // integer strings, since int.Parse throws otherwise.
            var data = ConfigMgr.Instance.getLine(Data, _tableName);

            var icon = Finder.GetElement<UISprite>("Icon");
            if (icon)
            {
                // An empty icon cell keeps the sprite already set on the prefab, but the click
                // handler is attached either way.
                if (!string.IsNullOrEmpty(data["icon"]))
                {
                    icon.spriteName = data["icon"];
                }

                UIEventListener.Get(icon).onClick = OnClickIcon;
            }

            var lbl = Finder.GetElement<UILabel>("Bg_kuang/title");
            if (lbl)
            {
                lbl.text = I18N.T(data["name"]);
            }

            //Main Desc
            lbl = Finder.GetElement<UILabel>("lblDesc1");
            if (lbl)
            {
                lbl.text = string.Format(I18N.T("huodong_tehui_01"), StringExtend.ToPermil(int.Parse(data["gold"])));
            }

            //Sub Desc
            lbl = Finder.GetElement<UILabel>("lblDesc2");
            if (lbl)
            {
                lbl.text = string.Format(I18N.T("huodong_tehui_02"), StringExtend.ToPermil(int.Parse(data["jiazhi"])));
            }

            //Daily Limit
            lbl = Finder.GetElement<UILabel>("lblLimit");
            if (lbl)
            {
                lbl.text = I18N.T("huodong_tehui_03");
            }

            //Price
            lbl = Finder.GetElement<UILabel>("BtnBuy/Lbl");
            if (lbl)
            {
                // Price is stored in hundredths: 499 becomes 4.99, shown as $4.99 when
                // VersionMgr.IsForeign is set and as ￥4.99 otherwise.
                lbl.text = string.Format("{0}{1}", VersionMgr.IsForeign ? "$" : "￥", (int.Parse(data["price"]) / 100f));
            }

            _btn = Finder.GetElement<UIButton>("BtnBuy");
            Event.SetButtonClickEvent(_btn, ClickBuy);

            return true;
        }

        public override void AddEventListener()
        {
            EventMgr.Instance.AddEventListener<System.Collections.Generic.List<int>>(EventId.GET_ONE_DOLL_PERFER, OnGet_Daily_Perfer_Info);
        }

        public override void RemoveEventListener()
        {
            EventMgr.Instance.RemoveEventListener<System.Collections.Generic.List<int>>(EventId.GET_ONE_DOLL_PERFER, OnGet_Daily_Perfer_Info);
        }

        private void OnGet_Daily_Perfer_Info(CoreEvent<System.Collections.Generic.List<int>> arg)
        {
            // This only disables; nothing here enables the button again once the id leaves the
            // list.
            if (arg.Data.Contains(Data))
            {
                DisableBuy();
            }
        }

        private void OnClickIcon()
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventId.DOLLAR_SHOW_DESC, Data));
        }

        private void DisableBuy()
        {
            if (_btn)
            {
                _btn.isEnabled = false;
            }
        }

        private void ClickBuy()
        {
            //Buy
            if (Data != 1)
            {
                // Id 1 never reaches this purchase request.
                Utils.ReqBuyGoldEx(Data);
            }
        }
    }

    private readonly UIScrollView _scroll;
    private readonly UIGrid _grid;

    public GameActFavList(Transform listRoot, Transform item)
        : base(listRoot, item)
    {
        // The scroll view is expected on listRoot's parent and the grid on listRoot itself.
        _scroll = listRoot.parent.GetComponent<UIScrollView>();
        _grid = listRoot.GetComponent<UIGrid>();
    }

    protected override ICsInsListItem<int> CreateItem(int data)
    {
        return new Item();
    }

    protected override void Repos()
    {
        // Both steps are queued on GameMgr instead of running at once; the grid and scroll view
        // are null-checked because the constructor's GetComponent lookups may find none.
        GameMgr.Instance.Enqueue(null, 0);
        GameMgr.Instance.Enqueue(delegate
        {
            if (_grid)
            {
                _grid.Reposition();
            }
            if (_scroll)
            {
                _scroll.ResetPosition();
            }
        });
    }
}
