using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The bag's items in use: a resource item used many at once through the count pop (which
    /// holds the count to what the bag has), and a speed-up item used once; the server's update
    /// notifies lower the bag's counts and raise the city's food; speed-up items used many from
    /// the speed-up page's suggestion.
    /// </summary>
    public class ItemUseTests
    {
        private const string Bag = Root + "UIItemBackpackAndShop/Backpack/Function_panel/Panel/Grid/";
        private const string Pop = Root + "UIUseItemPop/pop/";

        [Fact]
        public void ResourceItemsUsedManyAndASpeedUpUsedOnceLowerTheBagsCounts()
        {
            using (var session = new GameSession("itemuser"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Task");
                session.Click(Root + "UIItemBackpackAndShop/TabGroup/Bottom/Btn_resource", 5);
                session.Click(Bag + "Item(Clone)/20101", 5);
                Assert.Equal(I18N.T("item_name_20101"), GameObject.Find(Bag + "Item_look/Lbl_name").GetComponent<UILabel>().text);
                session.Click(Bag + "Item_look/Btn_use", 20);
                Assert.Equal("/5", GameObject.Find(Pop + "SliderGroup/InputPart/Label").GetComponent<UILabel>().text);

                // More than the bag holds: the pop holds the count to the five there are.
                session.Host.Command("type " + Pop + "SliderGroup/InputPart/Input 9");
                Assert.Equal("5", GameObject.Find(Pop + "SliderGroup/InputPart/Input").GetComponent<UIInput>().value);
                session.Host.Command("type " + Pop + "SliderGroup/InputPart/Input 2");
                session.Click(Pop + "Button", 30);
                Assert.True(Notified("item_info_9"), "no report of the use");
                Assert.Equal(3, ItemMgr.Instance.GetHaveCountByItemID_Bag(20101));
                Assert.Equal(7000, DataMgr.CurCastleInfo.GetResNum("food"));

                // The speed-up is used once, straight from the bag's Speed-ups tab.
                session.Click(Root + "UIItemBackpackAndShop/TabGroup/Bottom/Btn_speedup", 5);
                session.Click(Bag + "Item(Clone)/10101", 5);
                session.Click(Bag + "Item_look/Btn_use", 30);
                Assert.Equal(4, ItemMgr.Instance.GetHaveCountByItemID_Bag(10101));
            }
        }

        [Fact]
        public void AChestUsedFromTheBagShowsWhatItHeldInTheUseResultScreen()
        {
            using (var session = new GameSession("chestopener"))
            {
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Task");
                session.Click(Root + "UIItemBackpackAndShop/TabGroup/Bottom/Btn_box", 5);
                session.Click(Bag + "Item(Clone)/15201", 5);
                Assert.Equal(I18N.T("item_name_15201"), GameObject.Find(Bag + "Item_look/Lbl_name").GetComponent<UILabel>().text);
                session.Click(Bag + "Item_look/Btn_use", 30);

                // The server's answer lists two speed-ups and a food item.
                UIData result = UIMgr.Instance.GetPage(EUIPage.UI_Use_Item_Response);
                Assert.NotNull(result);
                string[] texts = System.Array.ConvertAll(result.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text);
                Assert.Contains(I18N.T("item_info_10"), texts);
                Assert.Contains(I18N.T("item_name_10101"), texts);
                Assert.Contains("X2", texts);
                Assert.Contains(I18N.T("item_name_20101"), texts);
                Assert.Contains("X1", texts);
            }
        }

        [Fact]
        public void SpeedUpItemsUsedManyFromTheSpeedUpPagesSuggestionShortenTheTraining()
        {
            using (var session = new GameSession("hastydrill"))
            {
                const string Training = Root + "UITraining/Mid/";
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                session.Click(Training + "InfoPan_Train/PanelBg/TypeView/Normal/table/10003", 60);
                session.Host.Command("type " + Training + "Training/ResInfo/NumSlider/spr_Input 4");
                session.Host.Frames(5);
                session.Click(Training + "Training/ResInfo/Btn_Train", 30);
                session.Click("MainCity_2.0/CityBuild/land3");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/train", 60);
                session.Click(Training + "IsTraining/Btn_Speed", 60);

                // Two and a half minutes left: the page suggests two of the three one-minute items.
                const string Suggest = Root + "UISpeedUp/freeItemOnspeed2UI/";
                Assert.Equal(I18N.T("item_name_10102"), GameObject.Find(Suggest + "ItemName").GetComponent<UILabel>().text);
                Assert.Equal("3", GameObject.Find(Suggest + "ItemCount").GetComponent<UILabel>().text);
                Assert.Equal("2", GameObject.Find(Suggest + "SliderGroup/InputPart/Input").GetComponent<UIInput>().value);
                // A cleared count reads as none, and a word as none that the plus button raises to one.
                session.Host.Command("type " + Suggest + "SliderGroup/InputPart/Input");
                Assert.Equal("0", GameObject.Find(Suggest + "SliderGroup/InputPart/Input").GetComponent<UIInput>().value);
                session.Host.Command("type " + Suggest + "SliderGroup/InputPart/Input two");
                session.Click(Suggest + "SliderGroup/SliderPart/add_sp_b", 5);
                Assert.Equal("1", GameObject.Find(Suggest + "SliderGroup/InputPart/Input").GetComponent<UIInput>().value);
                session.Host.Command("type " + Suggest + "SliderGroup/InputPart/Input 2");
                session.Click(Suggest + "BTN", 30);

                Assert.Equal(1, ItemMgr.Instance.GetHaveCountByItemID_Bag(10102));
                Assert.Equal("1", GameObject.Find(Root + "UISpeedUp/ListBg/ItemPanel/Grid/10102/Num").GetComponent<UILabel>().text);
                // The server's notify leaves the training half a minute.
                Assert.True(session.FramesUntil(() =>
                {
                    BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop);
                    return bar.Seconds - bar.PassSeds <= 30;
                }, 60), "the training was not shortened");
            }
        }

        [Fact]
        public void APurchaseUpdatesGoldAndBagFromTheServersNotifiesAndTooLittleGoldIsRefused()
        {
            using (var session = new GameSession("itembuyer"))
            {
                const string Page = Root + "UIItemBackpackAndShop/";
                const string Shop = Page + "Shopping_MallUI /Function_panel/Panel/Grid/";
                session.Click(Root + "UIMainMenu/Bottom/Btns/btn_Task");
                session.Click(Page + "TabGroup/Top/Btn_Shop", 10);
                Assert.Equal(2, ItemMgr.Instance.GetHaveCountByItemID_Bag(12001));

                // 200 gold of 500: the gold and the bag follow the notifies after the answer.
                session.Click(Shop + "12001/BuyButton", 20);
                session.Click(Root + "UIShopItemPop/bg/top/Btn", 30);
                Assert.Equal("300", GameObject.Find(Page + "Top/Btn_Charge/Label").GetComponent<UILabel>().text);
                Assert.Equal(300, DataMgr.Instance.UserData.Gold);
                Assert.Equal("300", Text(Root + "UIMainMenu/Top/HidePartail/Gold/lbl_Num"));
                Assert.Equal(3, ItemMgr.Instance.GetHaveCountByItemID_Bag(12001));

                // 1,000 gold with 300 on the resources tab: the server refuses and the code offers gold instead.
                session.Click(Page + "TabGroup/Bottom/Btn_resource", 10);
                session.Click(Shop + "20101/BuyButton", 20);
                session.Click(Root + "UIShopItemPop/bg/top/Btn", 30);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_first_chargepacks_pop));
                Assert.Equal(5, ItemMgr.Instance.GetHaveCountByItemID_Bag(20101));
            }
        }

        [Fact]
        public void BuyAndUseFromTheResourceListRaisesFoodAndTakesGoldAndTooLittleGoldIsRefused()
        {
            using (var session = new GameSession("resbuyer"))
            {
                const string List = Root + "UIResourceList/Mid/";
                session.Click(Root + "UIMainMenu/Top/Resource/btn_Food");
                Assert.Equal("0", GameObject.Find(List + "ItemPanel/ItemGrid/20102/Num").GetComponent<UILabel>().text);

                // None held: the food item is bought for 400 gold and used at once; the notifies
                // after the answer bring the gold and the food.
                session.Click(List + "ItemPanel/ItemGrid/20102/BuyButton", 20);
                session.Click(Root + "UIShopItemPop/bg/top/Btn", 30);
                Assert.True(Notified("prompt_info_25"), "no report of the buy-and-use");
                Assert.Equal("100", GameObject.Find(List + "Top/Btn_Charge/Label").GetComponent<UILabel>().text);
                Assert.Equal("10,000", GameObject.Find(List + "DetailView/VFood/lbl_CurNum").GetComponent<UILabel>().text);
                Assert.Equal(0, ItemMgr.Instance.GetHaveCountByItemID_Bag(20102));

                // The wood item costs 1,000 with 100 left: the server refuses and the code offers gold.
                session.Click(List + "ResBtns/wood", 20);
                session.Click(List + "ItemPanel/ItemGrid/20201/BuyButton", 20);
                session.Click(Root + "UIShopItemPop/bg/top/Btn", 30);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_first_chargepacks_pop));
                Assert.Equal(100, DataMgr.Instance.UserData.Gold);
            }
        }

        [Fact]
        public void UsingMoreThanTheBagHoldsIsRefusedWithoutARequest()
        {
            using (var session = new GameSession("overuser"))
            {
                // Nine of the five food items held: the item manager's own check refuses them.
                ItemMgr.Instance.UseItem_Request(20101, 9, "{}");
                session.Host.Frames(30);
                UIData dialog = UIMgr.Instance.GetPage(EUIPage.UI_ShowTips);
                Assert.NotNull(dialog);
                Assert.Contains(dialog.UIGo.GetComponentsInChildren<UILabel>(true), l => l.text == string.Format(I18N.T("prompt_info_48"), I18N.T("prompt_info_49")));
                Assert.Equal(5, ItemMgr.Instance.GetHaveCountByItemID_Bag(20101));
                Assert.True(DataMgr.CurCastleInfo.GetResNum("food") < 7000, "the refused items were used");
            }
        }
    }
}
