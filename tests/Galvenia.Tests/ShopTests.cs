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
    /// gold prices (the resource goods and the speed-ups on their own tabs) and its buy pop starts at
    /// one, a speed-up bought from the Speed-ups tab; the mystical store from the city's store building at lord level 6, its goods and a
    /// buy for gold.
    /// </summary>
    public class ShopTests
    {
        private const string Page = Root + "UIItemBackpackAndShop/";

        [Fact]
        public void BagButtonShowsTheServersItemsAndTheShopsGoods()
        {
            using (var session = new GameSession("shopper"))
            {
                JObject responses = (JObject)session.State["responses"];
                int itemId = (int)responses["s2c_getplayeritem_response"]["ItemGroup"][0]["Item_Id"];

                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Task");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_ItemMain));
                Assert.Equal(((int)responses["s2c_playerinfo_response"]["role_info"]["gold"]).ToString("N0"),
                    GameObject.Find(Page + "Top/Btn_Charge/Label").GetComponent<UILabel>().text);
                // The bag's Speed-ups tab lists the server's speed-up: its cell is named after the item id.
                session.Click(Page + "TabGroup/Bottom/Btn_speedup", 5);
                Transform bag = GameObject.Find(Page + "Backpack/Function_panel/Panel/Grid").transform;
                Assert.True(bag.childCount > 0, "the bag shows no rows");
                Assert.NotNull(bag.GetChild(0).Find(itemId.ToString()));

                session.Click(Page + "TabGroup/Top/Btn_Shop");
                session.Click(Page + "TabGroup/Bottom/Btn_speedup", 10);
                Transform shop = GameObject.Find(Root + "UIItemBackpackAndShop").transform.Find("Shopping_MallUI ");
                Assert.True(shop.gameObject.activeSelf, "the shop tab did not show the shop");
                Transform goods = shop.Find("Function_panel/Panel/Grid");
                List<int> shopIds = ConfigMgr.Instance.get_All_key("item_shop");
                // The shop's Speed-ups tab holds its speed-up goods (type 3).
                Assert.Equal(shopIds.Count(id => ConfigMgr.Instance.getValue(id, "type", "item_shop") == "3"), goods.childCount);
                Transform row = goods.Find(itemId.ToString());
                Assert.Equal(ConfigMgr.Instance.getValue(itemId, "pricegold", "item_shop"),
                    row.Find("BuyButton/lbl_GoldNum").GetComponent<UILabel>().text);
                Assert.Equal(I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag")),
                    row.Find("Lbl_info").GetComponent<UILabel>().text);

                session.Click(Page + "Shopping_MallUI /Function_panel/Panel/Grid/" + itemId + "/BuyButton");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Buy_Item_Pop));
                // The quantity starts at one (the prefab's slider starts at 0), not at what the gold allows.
                Assert.Equal("1", GameObject.Find(Root + "UIShopItemPop/bg/top/Bottom_info/Input_Num").GetComponent<UIInput>().value);
                Assert.Equal(ConfigMgr.Instance.getValue(itemId, "pricegold", "item_shop"), Text(Root + "UIShopItemPop/bg/top/Btn/Lbl_num"));
                // A typed count of 0, or one that is no number, goes back to one.
                foreach (string typed in new[] { "0", "two" })
                {
                    session.Host.Command("type " + Root + "UIShopItemPop/bg/top/Bottom_info/Input_Num " + typed);
                    Assert.Equal("1", GameObject.Find(Root + "UIShopItemPop/bg/top/Bottom_info/Input_Num").GetComponent<UIInput>().value);
                }
                // Bought: 100 of the 500 gold, and the bag holds one more.
                session.Click(Root + "UIShopItemPop/bg/top/Btn", 30);
                Assert.Equal("400", GameObject.Find(Page + "Top/Btn_Charge/Label").GetComponent<UILabel>().text);
                Assert.Equal(6, ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId));
            }
        }

        [Fact]
        public void TheMysticalStoreOpensAtLordLevelSixAndSellsItsGoodsForGoldButNotOneDearerThanTheGold()
        {
            const string Store = Root + "UIMystical_store/";
            const string Goods = Store + "ShopContent/Darg_panel/ScrollView/GroupGrid/";
            const string Pop = Root + "UIMysticalStoreItemPop/bg/top/";
            const string Icon = "MainUICamera/UIRoot/SceneTag/CityLvTag/MySticalIcon1";
            // Below lord level 6 the store's building only tells when it opens.
            using (var session = new GameSession("browser"))
            {
                session.Click("MainCity_2.0/Random/SecretStore22", 5);
                Assert.True(NotifiedText(string.Format(I18N.T("stical_store_11"), 6)));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Mystical_store));
                // Nor does the merchant's head show on the city.
                Assert.Null(GameObject.Find(Icon));
            }
            using (var session = new GameSession("merchantfriend", state => state["responses"]["s2c_playerinfo_response"]["role_info"]["level"] = 6))
            {
                // The merchant's head on the city opens the store as its building does.
                session.Click(Icon + "/Mid/Bg", 60);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Mystical_store));
                session.Click(Store + "Top/Btn_Return", 10);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Mystical_store));
                session.Click("MainCity_2.0/Random/SecretStore22", 60);
                Assert.Equal("Merchant level 1", Text(Store + "MiddleInfo/Lbl"));
                Assert.Equal("Golden Spire", Text(Goods + "15002/Lbl_name"));
                Assert.Equal("-25%", Text(Goods + "15002/zhekou/Lbl"));
                Assert.Equal("900", Text(Goods + "15002/Btn/Icons/Prices/Lbl_NowPrice"));
                Assert.Equal("300", Text(Goods + "12001/Btn/Lbl"));

                // The speed-up for 100 of the 500 gold: the row is sold out and the merchant's interest grows.
                session.Click(Goods + "10101/Btn", 60);
                Assert.Equal("5-Minute Speed-up", Text(Pop + "Bg_pop/lbl_Title"));
                session.Click(Pop + "Btn", 30);
                Assert.True(Notified("prompt_info_24"));
                Assert.Equal(I18N.T("stical_store_6"), Text(Goods + "10101/Btn/Lbl"));
                Assert.Equal("150/600", Text(Store + "MiddleInfo/Fore/Text"));

                // The spire costs more than the gold: its price shows red, and the server's refusal offers gold.
                session.Click(Goods + "15002/Btn", 60);
                Assert.Equal(Color.red, GameObject.Find(Pop + "Btn/Lbl_num").GetComponent<UILabel>().color);
                session.Click(Pop + "Btn", 30);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_first_chargepacks_pop));
                Assert.NotEqual(I18N.T("stical_store_6"), Text(Goods + "15002/Btn/Lbl"));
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
