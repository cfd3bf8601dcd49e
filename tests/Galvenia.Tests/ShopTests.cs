using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The bag and shop: the main screen's bag button opens the items screen with the items the
    /// server sent at login and the player's gold, its shop tab lists the shop's goods with their
    /// gold prices (the resource goods on their own tab), and buying one sends the purchase and
    /// reports it done.
    /// </summary>
    public class ShopTests
    {
        private const string Root = "MainUICamera/UIRoot/Root/";
        private const string Page = Root + "UIItemBackpackAndShop/";

        [Fact]
        public void BagButtonShowsTheServersItemsAndTheShopsGoodsAndBuysOneWithGold()
        {
            using (var session = new GameSession("shopper"))
            {
                JObject responses = (JObject)session.State["responses"];
                int itemId = (int)responses["s2c_getplayeritem_response"]["ItemGroup"][0]["Item_Id"];

                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Task");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_ItemMain));
                Assert.Equal(((int)responses["s2c_playerinfo_response"]["role_info"]["gold"]).ToString("N0"),
                    GameObject.Find(Page + "Top/Btn_Charge/Label").GetComponent<UILabel>().text);
                // The bag lists the server's item: its cell is named after the item id.
                Transform bag = GameObject.Find(Page + "Backpack/Function_panel/Panel/Grid").transform;
                Assert.True(bag.childCount > 0, "the bag shows no rows");
                Assert.NotNull(bag.GetChild(0).Find(itemId.ToString()));

                session.Click(Page + "TabGroup/Top/Btn_Shop");
                Transform shop = GameObject.Find(Root + "UIItemBackpackAndShop").transform.Find("Shopping_MallUI ");
                Assert.True(shop.gameObject.activeSelf, "the shop tab did not show the shop");
                Transform goods = shop.Find("Function_panel/Panel/Grid");
                List<int> shopIds = ConfigMgr.Instance.get_All_key("item_shop");
                // The shop's first tab holds its function goods (type 1); the magic boxes (type 6) are sold in the magic tower.
                Assert.Equal(shopIds.Count(id => ConfigMgr.Instance.getValue(id, "type", "item_shop") == "1"), goods.childCount);
                Transform row = goods.Find(itemId.ToString());
                Assert.Equal(ConfigMgr.Instance.getValue(itemId, "pricegold", "item_shop"),
                    row.Find("BuyButton/lbl_GoldNum").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag")),
                    row.Find("Lbl_info").GetComponent<UILabel>().text);

                session.Click(Page + "Shopping_MallUI /Function_panel/Panel/Grid/" + itemId + "/BuyButton");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Buy_Item_Pop));
                session.Click(Root + "UIShopItemPop/bg/top/Btn", 20);
                // The server's answer closes the quantity pop and reports the purchase (the report shows 1.5 s).
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Buy_Item_Pop));
                Assert.True(Notified("prompt_info_24"));
            }
        }

        [Fact]
        public void TheShopsResourcesTabListsTheResourceGoodsWithTheirPrices()
        {
            using (var session = new GameSession("stocker"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Task");
                session.Click(Page + "TabGroup/Top/Btn_Shop");
                session.Click(Page + "TabGroup/Bottom/Btn_resource", 10);
                Transform goods = GameObject.Find(Page + "Shopping_MallUI /Function_panel/Panel/Grid").transform;
                Assert.Equal(new[] { "20101", "20102", "20201" }, goods.Cast<Transform>().Select(t => t.name).ToArray());
                Assert.Equal("400", goods.Find("20102/BuyButton/lbl_GoldNum").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T("item_name_20201"), goods.Find("20201/Lbl_info").GetComponent<UILabel>().text);
            }
        }
    }
}
