/*
 * Builds the charge-gift shop UI from the "gold_package" config tables. ChargeGiftListMsg holds
 * static helpers: a lazily cached privilege table and a one-time load of the package background
 * prefabs into _packages. ChargeActivityItem fills a package card from its config row, with gold
 * digits, item icons, prices, a popup listing every item, and render-queue ordering; it builds one
 * SubChargeItem per configured item to fill each icon cell. ChargeForItem fills a permanent gold
 * offer from "gold_package_permanent" and listens for first-pay changes until Dispose removes the
 * listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class ChargeGiftListMsg {
   /// <summary>
   /// Cache of the "gold_privilege" table, keyed by level as a string; both privilege methods load
   /// it on first use and then reuse it.
   /// </summary>
   private static Dictionary<string, Dictionary<string, string>> _privilegeData;
   internal static int GetTotalNeedPrivilegeExp() {
      if (_privilegeData == null) {
         _privilegeData = ConfigMgr.Instance.getTable("gold_privilege");
      }
      int level = GetMaxPrivilegeLevel();
      // At or above the highest level, the top level's gold is returned; otherwise the next
      // level's is. For example, privilege 3 with a max of 10 reads row "4".
      if (DataMgr.Instance.UserData.Privilege >= level) {
         return int.Parse(_privilegeData[level + ""]["gold"]);
      } else {
         return int.Parse(_privilegeData[(DataMgr.Instance.UserData.Privilege + 1) + ""]["gold"]);
      }
   }
   internal static int GetMaxPrivilegeLevel() {
      if (_privilegeData == null) {
         _privilegeData = ConfigMgr.Instance.getTable("gold_privilege");
      }
      // Max compares the keys as numbers, so among "9" and "10" it picks 10.
      return _privilegeData.Keys.Max(k => int.Parse(k));
   }

   /// <summary>
   /// Package background objects keyed by GameObject name; null or empty means LoadPackages must
   /// load them again.
   /// </summary>
   internal static Dictionary<string, Transform> _packages;
   /// <summary>
   /// Clearing and then nulling forces the next LoadPackages call to reload instead of taking the
   /// early-return path.
   /// </summary>
   public static void Release() {
      if (_packages != null) { _packages.Clear(); }
      _packages = null;
   }

   public static IEnumerator LoadPackages(Action action) {
      // When packages are already loaded, the callback runs at once and nothing is fetched.
      if (_packages != null && _packages.Count > 0) {
         if (action != null) {
            action();
         }
         yield break; ;
      }
      List<string> packages = new List<string>();
      var table = ConfigMgr.Instance.getTable("gold_package");
      // Collects each distinct "bg" value once, in table order, so a background shared by several
      // packages is requested once.
      foreach (var key in table.Keys) {
         var record = table[key];
         if (packages.Contains(record["bg"])) {
            continue;
         } else {
            packages.Add(record["bg"]);
         }
      }
      AssetsMgr.Instance.GetAsset((gos) => {
         if (gos == null) { Log.ETag("assets", "packages loadfail"); return; }
         // _packages is built and the callback runs only when the number of returned objects
         // equals the number requested; on any other count, neither happens.
         if (gos.Count == packages.Count) {
            _packages = new Dictionary<string, Transform>();
            for (int i = 0, icount = gos.Count; i < icount; i++) {
               // Null entries are skipped; each loaded object is parented under the game root and
               // stored under its own name.
               if (gos[i]) {
                  UIUsefulTool.SetGridChild(gos[i].transform, GameMgr.Instance.Root, false);
                  _packages.Add(gos[i].name, gos[i].transform);
               }
            }
            if (action != null) {
               action();
            }
         }
      }, "ui.ab", packages.ToArray());
   }
}

public class ChargeActivityItem : IComparable<ChargeActivityItem> {
   public int Id;
   /// <summary>
   /// Reads "times_limit" from config and parses it on every access, so there is no cached value.
   /// </summary>
   public int Limit { get { return int.Parse(ConfigMgr.Instance.getValue(Id, "times_limit", "gold_package")); } }
   public int _index;
   public Vector2 Size;
   public string Bg;
   public int Tick;
   /// <summary>
   /// Higher _index sorts first; for equal _index, the lower Id sorts first. This item sorts before
   /// a null other.
   /// </summary>
   public int CompareTo(ChargeActivityItem other) {
      if (other == null) { return -1; }
      if (_index > other._index) { return -1; }
      if (_index == other._index && Id < other.Id) { return -1; }
      return 1;
   }
   List<SubChargeItem> SubItems;
   Transform _item;
   Transform _grid;
   SubChargeItem subItem;
   Transform _more;
   Transform _pop;
   Transform _popGrid;
   Transform trans;
   /// <summary>
   /// Fills the card from the package's config row. depth sets the item grid panel, and depth + 1
   /// sets the More panel so it draws above the grid.
   /// </summary>
   public void Init(Transform go, int depth) {
      var var_record = ConfigMgr.Instance.getTable("gold_package")[Id + ""];
      SubItems = new List<SubChargeItem>();
      var itemStr = var_record["item_list"];
      var items = itemStr.ParseItemData();
      // A single object is filled, added and then cloned, so each list entry is its own object and
      // later writes to Id and Count leave earlier entries unchanged.
      SubChargeItem item = new SubChargeItem() { Id = 1, Count = 1 };
      for (int i = 0, icount = items.Count; i < icount; i++) {
         item.Id = items[i].ItemId;
         item.Count = items[i].ItemCount;
         SubItems.Add(item);
         item = item.Clone();
      }
      go.name = Id + "";
      trans = go.transform.FindChild("Mid");
      _grid = trans.FindChild("DragPanel/Panel/Grid");
      _grid.parent.GetComponent<UIPanel>().depth = depth;
      _item = _grid.FindChild("Item");
      // The template cell is hidden; visible cells are copies made from it below.
      _item.gameObject.SetActive(false);
      var label_name = trans.FindChild("Label_name").GetComponent<UILabel>();
      label_name.text = I18N.T(var_record["name"]);
      var timeLabel = trans.FindChild("Time/Label").gameObject;
      var tmr = timeLabel.AddComponent<UITimer>();
      tmr.Id = Id;

      var goldPaperGrid = trans.FindChild("Item_Gold/Num_all");
      var goldPaper = goldPaperGrid.FindChild("num");
      // The gold amount is turned into a character array so that each character gets its own
      // sprite.
      var inters = int.Parse(var_record["gold"]).ToPermil().ToCharArray();
      Transform paper = null;
      UISprite spr = null;
      int inter;
      for (int i = 0, icount = inters.Length; i < icount; i++) {
         if (i == 0) {
            paper = goldPaper;
         } else {
            paper = goldPaper.InstantiateObj();
         }
         // Subtracting 48, the code of '0', turns a digit character into its value, so '7' gives
         // 7. Any other character is drawn with the "N_," sprite.
         inter = inters[i] - 48;
         spr = paper.GetComponent<UISprite>();
         if (inter >= 0 && inter <= 9) {
            spr.spriteName = "N_" + inter;
            paper.name = inter + "";
         } else {
            spr.spriteName = "N_,";
            paper.name = ",";
         }
         // MakePixelPerfect sets the sprite's native size, and the two halvings then draw each
         // glyph at half that size.
         spr.MakePixelPerfect();
         spr.width /= 2;
         spr.height /= 2;
         UIUsefulTool.SetGridChild(paper, goldPaperGrid, true);
      }
      goldPaperGrid.GetComponent<UITable>().Reposition();
      var label_des = trans.FindChild("Item_Gold/lbl_Des").GetComponent<UILabel>();
      // With a bonus of 20, the label reads "+20% " followed by the translated "shop_14" text.
      label_des.text = "+" + var_record["bonus"] + "% " + I18N.T("shop_14");

      Transform item2;
      for (int i = 0, icount = SubItems.Count; i < icount; i++) {
         item2 = _item.InstantiateObj();
         if (item2 == null) { Log.ETag("charge", "_item ins fail"); continue; }
         UIUsefulTool.SetGridChild(item2, _grid, true);
         subItem = SubItems[i];
         subItem.Init(item2);
      }
      var rewardId = int.Parse(var_record["reward_gift_ID"]);
      // The reward gift cell is added after the item cells only when the id is positive and an
      // icon is configured. It shows "x1" and hides the rarity background.
      if (rewardId > 0) {
         var iconName = ConfigMgr.Instance.getValue(rewardId, "icon", "union_gift");
         if (!string.IsNullOrEmpty(iconName)) {
            var ins = _item.InstantiateObj();
            UIUsefulTool.SetGridChild(ins, _grid, true);

            var t = ins.transform;
            var spr2 = t.FindChild("Icon").GetComponent<UISprite>();
            spr2.spriteName = iconName;
            spr2 = t.FindChild("Icon/bg").GetComponent<UISprite>(); ;
            spr2.gameObject.SetActive(false);
            var lbl = t.FindChild("lbl_Name").GetComponent<UILabel>();
            lbl.text = I18N.T(ConfigMgr.Instance.getValue(rewardId, "key", "union_gift"));
            lbl = t.FindChild("lbl_Des").GetComponent<UILabel>();
            lbl.text = "x1";
         }
      }
      var OldPrice = trans.FindChild("Btn_new/Lbl_OriginalPrice").GetComponent<UILabel>();
      // Outside foreign builds the raw config value is shown after "￥". Foreign builds divide by
      // 100, so 600 shows as "$6".
      OldPrice.text = !VersionMgr.IsForeign ? "￥" + var_record["price_old"] : "$" + (int.Parse(var_record["price_old"]) / 100f);
      var price = trans.FindChild("Btn_new/Lbl_NEW").GetComponent<UILabel>();
      price.text = !VersionMgr.IsForeign ? "￥" + var_record["price"] : "$"+(int.Parse(var_record["price"])/100f);
      var btn = trans.FindChild("Btn_new");
      btn.gameObject.AddComponent<UIDragScrollView>();
      UIEventListener.Get(btn).onClick = ClickBuy;

      _more = trans.FindChild("most/More");
      _more.parent.GetComponent<UIPanel>().depth = depth + 1;
      // The More button appears only when there are more than five items; otherwise its click
      // handler is cleared.
      if (SubItems.Count > 5) {
         _more.gameObject.SetActive(true);
         _more.FindChild("Label").GetComponent<UILabel>().text = I18N.T("shop_13");
         UIEventListener.Get(_more).onClick = ClickMore;
      } else {
         _more.gameObject.SetActive(false);
         UIEventListener.Get(_more).onClick = null;
      }

      // Render-queue ordering runs as a coroutine because the background's draw call may not exist
      // yet.
      UIMgr.Instance.StartCoroutine(SetRender(this.trans));
   }
   /// <summary>
   /// Fills the shared "POP" panel on the gift list page with this package's gold, bonus and full
   /// item list, rebuilding its grid on each click.
   /// </summary>
   void ClickMore() {
      var var_record = ConfigMgr.Instance.getTable("gold_package")[Id + ""];

      _pop = UIMgr.Instance.GetPage(EUIPage.UI_Charge_Gift_List).UIGo.transform.FindChild("POP");
      _popGrid = _pop.FindChild("DragPanel/Panel/Grid");
      var label_gold = _pop.FindChild("Item_Gold/lbl_Name").GetComponent<UILabel>();
      var label_des = _pop.FindChild("Item_Gold/lbl_Des").GetComponent<UILabel>();
      var label_des2 = _pop.FindChild("Item_Gold/lbl_Des2").GetComponent<UILabel>();
      label_des2.text = I18N.T("shop_14");
      label_gold.text = int.Parse(var_record["gold"]).ToPermil();
      label_des.text = var_record["bonus"] + "%";
      var close = _pop.FindChild("Btn_Close");
      UIEventListener.Get(close).onClick = () => {
         _pop.SetActive(false);
      };
      _pop.SetActive(true);
      // Children are destroyed from last to first because immediate destruction removes them from
      // the child list at once, shifting the indices of later children.
      for (int i = _popGrid.childCount - 1; i >= 0; i--) {
         _popGrid.GetChild(i).DestroyImmediateObj();
      }

      Transform go;
      for (int i = 0, icount = SubItems.Count; i < icount; i++) {
         go = _item.InstantiateObj();
         if (go == null) { Log.ETag("charge", "_item ins fail"); continue; }
         UIUsefulTool.SetGridChild(go, _popGrid, true);
         subItem = SubItems[i];
         subItem.Init(go);
      }
      var rewardId = int.Parse(var_record["reward_gift_ID"]);
      if (rewardId > 0) {
         var iconName = ConfigMgr.Instance.getValue(rewardId, "icon", "union_gift");
         if (!string.IsNullOrEmpty(iconName)) {
            var item = _item.InstantiateObj();
            UIUsefulTool.SetGridChild(item, _popGrid, true);
            var t = item.transform;
            var spr2 = t.FindChild("Icon").GetComponent<UISprite>();
            // The reward icon gets an 80×80 collider so it can receive presses and show the gift
            // description tip; the card version of this cell has no press handler.
            var box = spr2.gameObject.GetComponent<BoxCollider>();
            if (!box) { box = spr2.gameObject.AddComponent<BoxCollider>(); }
            box.size = new Vector3(80, 80);
            UIEventListener.Get(spr2).onPress = OnPressIcon;
            spr2.spriteName = iconName;
            spr2 = t.FindChild("Icon/bg").GetComponent<UISprite>(); ;
            spr2.gameObject.SetActive(false);
            var lbl = t.FindChild("lbl_Name").GetComponent<UILabel>();
            lbl.text = I18N.T(ConfigMgr.Instance.getValue(rewardId, "key", "union_gift"));
            lbl = t.FindChild("lbl_Des").GetComponent<UILabel>();
            lbl.text = "x1";
         }
      }
      // Laying out the table and then resetting the scroll view puts the rebuilt list at its
      // start.
      _popGrid.GetComponent<UITable>().Reposition();
      _popGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
   }
   void OnPressIcon(GameObject go, bool pressed) {
      // The tip is anchored 40 px right of and 10 px above the icon's screen position, and pressed
      // is passed straight through.
      Vector3 pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
      pos.x += 40;
      pos.y += 10;
      UIMgr.Instance.ExplainTips(I18N.T("gift_description"), pressed, pos, TipDirection.Lt2Rb, true, Vector2.zero, false);
   }

   /// <summary>
   /// Fills a compact version of the package into a given view. Its buy button opens the gift list
   /// page instead of starting a purchase.
   /// </summary>
   public void InitCharge(GameObject go, UILabel title) {
      var var_record = ConfigMgr.Instance.getTable("gold_package")[Id + ""];
      var trans = go.transform;
      title.text = I18N.T(var_record["name"]);
      var gold = trans.FindChild("Icon_jinbi/gold").GetComponent<UILabel>();
      gold.text = "+" + int.Parse(var_record["gold"]).ToPermil();
      gold = trans.FindChild("Icon_jingxi/per").GetComponent<UILabel>();
      gold.text = var_record["bonus"] + "%";
      gold = trans.FindChild("Btn_buy/Lbi_num").GetComponent<UILabel>();
      gold.text = !VersionMgr.IsForeign ? "￥" + var_record["price"] : "$" + (int.Parse(var_record["price"]) / 100f);

      var lbl_time = trans.FindChild("Icon_Shalou/Lbl_time").gameObject;
      var tmr = lbl_time.AddComponent<UITimer>();
      tmr.Id = Id;

      UIEventListener.Get(trans.FindChild("Btn_buy")).onClick = GotoStore;
   }
   UIData data;
   /// <summary>
   /// Exits if the gift list page or the card's "BG_1" sprite is missing. Sibling "top" and
   /// "bottom" objects count only when they have children.
   /// </summary>
   IEnumerator SetRender(Transform trs) {
      data = UIMgr.Instance.GetPage(EUIPage.UI_Charge_Gift_List);
      if (data == null) { yield break; }
      var top = trs.parent.FindChild("top");
      var bottom = trs.parent.FindChild("bottom");
      bool hasTop = true, hasBottom = true;
      if (top == null || top.childCount == 0) { hasTop = false; }
      if (bottom == null || bottom.childCount == 0) { hasBottom = false; }
      var bgBottom = trs.FindChild("BG_1").GetComponent<UISprite>();
      if (bgBottom == null) { yield break; }

      if (hasBottom) {
         var t = Time.time;
         // Polls every 0.1 s for up to 6 seconds until the background has a draw call.
         while (bgBottom.drawCall == null && Time.time - t < 6) {
            yield return new WaitForSeconds(0.1f);
         }
         if (bgBottom.drawCall != null) {
            // One below the background's render queue places the bottom content just before it in
            // draw order. If no draw call appears within the limit, the bottom is left unchanged.
            bottom.SetMaterialRenderQueue(bgBottom.drawCall.renderQueue - 1);
         }
      }
      if (hasTop) {
         // Top content gets a fixed render queue of 4500.
         top.SetMaterialRenderQueue(4500);
      }
   }

   void GotoStore() {
      UIMgr.Instance.Open_UI_Charge_Gift_List();
   }
   void ClickBuy() {
      Utils.ReqBuyGoldEx(Id);
   }

   /// <summary>
   /// MemberwiseClone makes a shallow copy, so reference fields such as SubItems and the cached
   /// transforms are shared with the original.
   /// </summary>
   public ChargeActivityItem Clone() {
      return this.MemberwiseClone() as ChargeActivityItem;
   }
}
public class SubChargeItem {
   public int Id;
   public int Count;


   void OnPressIcon(GameObject go, bool pressed) {
      Vector3 pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
      pos.x += 40;
      pos.y += 10;
      // The tip text is the item's translated "key_description" from "item_bag".
      var var_record = ConfigMgr.Instance.getTable("item_bag")[Id + ""];
      UIMgr.Instance.ExplainTips(I18N.T(var_record["key_description"]), pressed, pos, TipDirection.Lt2Rb, true);
   }
   public void Init(Transform go) {
      // If there is no "item_bag" row for Id, an error is logged and the cell stays as it was
      // copied from the template.
      var record = ConfigMgr.Instance.getLine(Id, "item_bag");
      if (record == null) {
         Log.ETag("charge", "can not found the record {0} in item_bag", Id); return;
      }
      var spr = go.FindChild("Icon").GetComponent<UISprite>();
      var box = spr.gameObject.GetComponent<BoxCollider>();
      if (!box) { box = spr.gameObject.AddComponent<BoxCollider>(); }
      box.size = new Vector3(80, 80);
      UIEventListener.Get(spr).onPress = OnPressIcon;
      spr.spriteName = record["icon"];
      spr = go.FindChild("Icon/bg").GetComponent<UISprite>();
      // The background sprite name comes from the item's "rare" value through Utils.GetQ.
      spr.spriteName = Utils.GetQ(record["rare"]);
      var lbl = go.FindChild("lbl_Name").GetComponent<UILabel>();
      lbl.text = I18N.T(record["key_name"]);
      lbl = go.FindChild("lbl_Des").GetComponent<UILabel>();
      lbl.text = "x" + Count.ToPermil();
      Utils.CreateItemCount(spr, record);
   }

   public SubChargeItem Clone() {
      return this.MemberwiseClone() as SubChargeItem;
   }
}

public class ChargeForItem {
   public int Id;
   Transform _grid;
   Transform trans;
   /// <summary>
   /// Registers a listener for user game data changes; Dispose must be called to remove it, or this
   /// instance keeps receiving events.
   /// </summary>
   public void Init(Transform go, int depth) {
      trans = go;
      // Looks the row up by string id in "gold_package_permanent"; a missing "icon" key or empty
      // value keeps the prefab's sprite.
      var var_record = ConfigMgr.Instance.getLine(Id + "", "gold_package_permanent", true);
      EventMgr.Instance.AddEventListener<UserGameContext>(GameEvent.AfterUserGameDataChanged, OnUserGameDataChanged);
      go.name = Id + "";

      var bg = trans.FindChild("bg");
      var title = trans.FindChild("Lbl_name").GetComponent<UILabel>();
      title.text = string.Format("{0} {1}", int.Parse(var_record["gold"]).ToPermil(), I18N.T("resources_6s"));
      var subTitle = trans.FindChild("bg/Lbl_info").GetComponent<UILabel>();
      subTitle.text = string.Format(I18N.T("shop_gold_01"), int.Parse(var_record["gold_first"]).ToPermil());
      // Once this Id is in FirstPay, the first-pay bonus line is hidden and the title moves to y
      // 50. CheckFirstPay repeats this when the data changes.
      if (DataMgr.Instance.UserData.FirstPay.Contains(Id)) {
         bg.gameObject.SetActive(false);
         title.transform.localPosition = new Vector3(0, 50, 0);
      }

      var icon = trans.FindChild("Icon").GetComponent<UISprite>();
      if (var_record.ContainsKey("icon")) {
         var iconName = var_record["icon"];
         if (!string.IsNullOrEmpty(iconName)) {
            icon.spriteName = iconName;
         }
      }


      var price = trans.FindChild("Btn_buy/Lbl").GetComponent<UILabel>();
      price.text = !VersionMgr.IsForeign ? "￥" + var_record["price"] : "$" + (int.Parse(var_record["price"]) / 100f);
      var btn = trans.FindChild("Btn_buy");
      btn.gameObject.AddComponent<UIDragScrollView>();
      UIEventListener.Get(btn).onClick = ClickBuy;
   }
   void CheckFirstPay() {
      // Init sets trans, so the check logs and exits if the event arrives before Init.
      if (trans == null) { Log.ETag("charge", "trans is null"); return; }
      var bg = trans.FindChild("bg");
      var title = trans.FindChild("Lbl_name").GetComponent<UILabel>();
      if (DataMgr.Instance.UserData.FirstPay.Contains(Id)) {
         bg.gameObject.SetActive(false);
         title.transform.localPosition = new Vector3(0, 50, 0);
      }
   }
   public ChargeForItem Clone() {
      return this.MemberwiseClone() as ChargeForItem;
   }
   void ClickBuy() {
      Utils.ReqBuyGoldEx(Id);
   }

   void OnUserGameDataChanged(CoreEvent<UserGameContext> arg) {
      var context = arg.Data;
      // Only FirstPay changes that pass CheckSelf trigger a refresh; other attributes are ignored.
      if (context.CheckSelf()) {
         var record = context.Att;
         switch (record) {
            case UserGameDataAtt.FirstPay:
               CheckFirstPay();
               break;
         }
      }
   }

   public void Dispose() {
      EventMgr.Instance.RemoveEventListener<UserGameContext>(GameEvent.AfterUserGameDataChanged, OnUserGameDataChanged);
   }
}
