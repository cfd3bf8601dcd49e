/*
 * Drives the blacksmith's screens through a GameSession and checks both what the pages show and
 * what the game data holds afterwards. The areas covered are making, decomposing, upgrading,
 * refining, enchanting, gem inlay and the warehouse filters. Each test opens its own named session
 * and disposes it at the end of its using block. Navigation is a fixed order of clicks: the
 * building at land13, its popup button, then the page's tabs. A later path names objects that
 * exist only after the earlier click has opened their page. Root, Text, Notified and Click come
 * from the statically imported GameSession.
 */
using UnityEngine;
using Xunit;
using static Galvenia.Tests.GameSession;

namespace Galvenia.Tests
{
    /// <summary>
    /// The blacksmith: its land opens the forge with the sets, a set lists its items, an item's
    /// page shows the materials owned against those needed, and making one with enough materials
    /// sends the order and shows the new item; one without them cannot be made.
    /// </summary>
    public class ForgeTests
    {
        /// <summary>
        /// Path prefix of the making page's item grid. Rows are named by index, so Make + "0/" is
        /// the first listed item (asserted as equip_name_20001) and Make + "1/" is the second
        /// (equip_name_20002).
        /// </summary>
        private const string Make = Root + "UIEquipForgeMake/DragPanel/Panel/Grid/";
        /// <summary>
        /// Path prefix of the conditions page that a row's btn_Switch opens; it holds the grade
        /// toggle, the material rows and the make button.
        /// </summary>
        private const string Condition = Root + "UIEquipMakeCondition/";

        /// <summary>The warehouse's equipment tab, then the helmet's details.</summary>
        private static void OpenHelmetsDetails(GameSession session)
        {
            // The route must stay in this order, because each path below names objects that only
            // exist once the previous click has opened their page.
            session.Click("MainCity_2.0/CityBuild/land13");
            session.Click(Root + "UITouchPanel/Popup/BtnRoot/ForgeWarehouse", 60);
            session.Click(Root + "UIForgeWarehouse/Top_Group/Btn_all/Btn_equip", 20);
            // Item 20001 in the first suit row's table is the helmet; its icon opens the details
            // page that the enchant and gem tests continue from.
            session.Click(Root + "UIForgeWarehouse/Darg_panel/panel/Grid/Item_Top(Clone)/table/20001/Icon", 30);
        }

        /// <summary>
        /// Collects "rowName:labelText" for each active direct child of table, in child order,
        /// reading the UILabel at the relative path label; for gem row 70001 holding 2 this yields
        /// "70001:2". Inactive children are left out, so hidden rows are not counted. An active row
        /// without that child makes Find return null and throws a NullReferenceException rather
        /// than being skipped.
        /// </summary>
        private static string[] Rows(Transform table, string label)
        {
            var rows = new System.Collections.Generic.List<string>();
            foreach (Transform row in table)
            {
                if (row.gameObject.activeSelf)
                {
                    rows.Add(row.name + ":" + row.Find(label).GetComponent<UILabel>().text);
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Opens the forge's equipment list on its first set. The assertion between the clicks
        /// confirms that land13 is the level 1 blacksmith, so a different building fails here
        /// rather than at a missing button.
        /// </summary>
        private static void OpenForge(GameSession session)
        {
            session.Click("MainCity_2.0/CityBuild/land13");
            Assert.Equal("Blacksmith Lv.1", Text("UITouchPanel/Popup/bm_Build/lbl_Name"));
            session.Click(Root + "UITouchPanel/Popup/BtnRoot/ForgeEquip", 60);
            session.Click(Root + "UIEquipForge/Top_Group/Btn_all/Btn_1");
        }

        /// <summary>
        /// Checks both sides of the make button: when owned is below needed, the button is disabled
        /// and a click opens no new-item page; when owned meets needed, the order goes out.
        /// </summary>
        [Fact]
        public void TheBlacksmithMakesAnItemFromItsMaterialsAndRefusesOneWithout()
        {
            using (var session = new GameSession("smith"))
            {
                OpenForge(session);
                Assert.Equal(I18N.T("suit_name_1"), Text("UIEquipForge/DragPanel/Panel/Grid/Item(Clone)/lbl_PName"));
                // Opening the set fills the making grid, with the helmet at row 0 and the sword at
                // row 1.
                session.Click(Root + "UIEquipForge/DragPanel/Panel/Grid/Item(Clone)", 60);
                Assert.Equal(I18N.T("equip_name_20001"), Text("UIEquipForgeMake/DragPanel/Panel/Grid/0/lbl_PName"));
                Assert.Equal(I18N.T("equip_name_20002"), Text("UIEquipForgeMake/DragPanel/Panel/Grid/1/lbl_PName"));

                // The sword needs 5 ore and the warehouse holds 3: the page marks it and its button stays off.
                session.Click(Make + "1/btn_Switch", 60);
                // The level 1 grade toggle is clicked before the counts are read, so the figures
                // checked are those of that grade.
                session.Click(Condition + "Upper/Grid/Info_Grade_lv1/Toggle", 10);
                // The label reads owned/needed: 3 held against 5 needed, so this condition fails.
                Assert.Equal("3/5", Text("UIEquipMakeCondition/DragPanel/Panel/Grid/30001/Item_Info"));
                // A missing material's full marker uses the pro_cha sprite.
                Assert.Equal("pro_cha", GameObject.Find(Condition + "DragPanel/Panel/Grid/30001/full").GetComponent<UISprite>().spriteName);
                Assert.False(GameObject.Find(Condition + "bottom/btn_Switch").GetComponent<UIButton>().isEnabled);
                // Clicking the disabled button must send nothing, which the absence of
                // UI_GetNewEquip afterwards confirms.
                session.Click(Condition + "bottom/btn_Switch", 10);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_GetNewEquip));
                // Closing returns to the making list, so the helmet's row can be opened next.
                session.Click(Condition + "Title/btn_Close", 10);

                // The helmet's materials are all there: the order goes out and the new helmet shows.
                session.Click(Make + "0/btn_Switch", 60);
                session.Click(Condition + "Upper/Grid/Info_Grade_lv1/Toggle", 10);
                // Now 3 held against 2 needed, so the condition holds and the button is enabled.
                Assert.Equal("3/2", Text("UIEquipMakeCondition/DragPanel/Panel/Grid/30001/Item_Info"));
                Assert.True(GameObject.Find(Condition + "bottom/btn_Switch").GetComponent<UIButton>().isEnabled);
                session.Click(Condition + "bottom/btn_Switch", 30);
                // A successful make replaces the conditions page with UI_GetNewEquip.
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Equip_Make_Condition));
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_GetNewEquip));
                Assert.Equal(I18N.T("equip_name_20001"), Text("UIEquipGetNewEquip/Icon_bg/Lbl_name"));
                Assert.Equal("50", Text("UIEquipGetNewEquip/power/val1"));
                // Making also occupies the castle's Equip time queue, which is read from DataMgr
                // rather than from the screen.
                Assert.True(DataMgr.Instance.IsSingleQueueBusy(DataMgr.CCastleGuid, TimeQueueType.Equip), "the forge queue is not busy");
            }
        }

        /// <summary>
        /// Lists the suit's three items, then decomposes one picked item and checks the reward
        /// list.
        /// </summary>
        [Fact]
        public void TheWarehouseListsTheEquipmentAndDecomposesThePickedOne()
        {
            using (var session = new GameSession("salvager"))
            {
                const string Page = Root + "UIForgeWarehouse/";
                session.Click("MainCity_2.0/CityBuild/land13");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/ForgeWarehouse", 60);
                session.Click(Page + "Top_Group/Btn_all/Btn_equip", 20);
                // The table is found once and reread by later asserts; the page is never reopened
                // in between.
                Transform table = GameObject.Find(Page + "Darg_panel/panel/Grid/Item_Top(Clone)/table").transform;
                Assert.Equal(I18N.T("suit_name_1"), Text("UIForgeWarehouse/Darg_panel/panel/Grid/Item_Top(Clone)/Lbl_title"));
                // childCount counts every child, active or not, unlike Rows.
                Assert.Equal(3, table.childCount);
                Assert.Equal("5", Text("UIForgeWarehouse/Darg_panel/panel/Grid/Item_Top(Clone)/table/20003/Grade/Label"));

                // Decompose: the pick counts on the button, the answer reports it and lists what it gives.
                session.Click(Page + "Top/btnResolve", 10);
                // The worn sword cannot be picked; the spare helmet can.
                session.Click(Page + "Darg_panel/panel/Grid/Item_Top(Clone)/table/20002/Icon", 10);
                // After clicks on 20002 and 20003 the tip reads 1, because the click on 20002 adds
                // no pick.
                session.Click(Page + "Darg_panel/panel/Grid/Item_Top(Clone)/table/20003/Icon", 10);
                Assert.Equal("1", Text("UIForgeWarehouse/decompose/btnResolve/Tips/Lbl"));
                // The request is sent by decompose/btnResolve, which belongs to the decompose
                // mode, and not by Top/btnResolve, which entered that mode.
                session.Click(Page + "decompose/btnResolve", 30);
                Assert.True(Notified("forge_81"));
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox));
                // What the helmet alone gives (suit_decompose): 2 ore, 1 leather, 1 whetstone.
                var gives = new System.Collections.Generic.List<string>();
                // GetComponentsInChildren returns the active labels in hierarchy order, which
                // fixes the order "+2", "+1", "+1" compared below. Any added active UILabel under
                // RewardPanel would change this list.
                foreach (UILabel l in GameObject.Find(Root + "UiShowRewardListEx/RewardPanel").GetComponentsInChildren<UILabel>())
                {
                    gives.Add(l.text);
                }
                Assert.Equal(new[] { "+2", "+1", "+1" }, gives);
            }
        }

        /// <summary>
        /// Decomposes 20003 from its own details page instead of the warehouse's pick mode, then
        /// checks that both pages close.
        /// </summary>
        [Fact]
        public void AnItemsDetailsDecomposeItAloneAndListWhatItGives()
        {
            using (var session = new GameSession("breaker"))
            {
                // Prefix of the grid listing what the item gives; its rows are named Child plus
                // their index.
                const string Page = "UIEquipDecomposite/Upper_BG/ScrollView/Jewel_Grid/";
                session.Click("MainCity_2.0/CityBuild/land13");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/ForgeWarehouse", 60);
                session.Click(Root + "UIForgeWarehouse/Top_Group/Btn_all/Btn_equip", 20);
                session.Click(Root + "UIForgeWarehouse/Darg_panel/panel/Grid/Item_Top(Clone)/table/20003/Icon", 30);
                session.Click(Root + "UIEquipDetails/Btn_details", 30);
                // The spare helmet's row of suit_decompose: 2 ore, 1 leather, 1 whetstone.
                Assert.Equal(I18N.T("equip_name_20003"), Text("UIEquipDecomposite/Upper_BG/lbl_PName"));
                Assert.Equal(string.Format(I18N.T("forge_42"), 5), Text("UIEquipDecomposite/Upper_BG/lbl_Info"));
                Assert.Equal(I18N.T("material_name_30001"), Text(Page + "Child0/Item_Name"));
                Assert.Equal("2", Text(Page + "Child0/Item_Info"));
                Assert.Equal("1", Text(Page + "Child2/Item_Info"));

                // Here btn_4 decomposes, while on the details page btn_4 opens enchanting, so the
                // same button name means a different action on each page.
                session.Click(Root + "UIEquipDecomposite/bottom/btn_4", 30);
                Assert.True(Notified("forge_52"), "the decomposition is not reported");
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Get_LiveNessBox));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Equip_Decomposite));
                // Decomposing also closes the details page that this one was opened from.
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Equip_Details));
            }
        }

        /// <summary>
        /// Checks the helmet's attributes and power, then sends an upgrade and checks that record
        /// 501 now holds item 20003.
        /// </summary>
        [Fact]
        public void AnItemsDetailsUpgradeItWithTheWarehousesMaterials()
        {
            using (var session = new GameSession("upgrader"))
            {
                const string Upgrade = Root + "UIEquipUpgrade/Upper_BG/";
                session.Click("MainCity_2.0/CityBuild/land13");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/ForgeWarehouse", 60);
                session.Click(Root + "UIForgeWarehouse/Top_Group/Btn_all/Btn_equip", 20);
                session.Click(Root + "UIForgeWarehouse/Darg_panel/panel/Grid/Item_Top(Clone)/table/20001/Icon", 30);
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Equip_Details));
                // The helmet's main and refine attributes, and the power they weigh (attribute's power).
                Assert.Equal(I18N.T("equip_name_20001"), Text("UIEquipDetails/Upper_BG/info/lbl_PName"));
                var attributes = new System.Collections.Generic.List<string>();
                foreach (Transform row in GameObject.Find(Root + "UIEquipDetails/Upper_BG/view/attributeGrid").transform)
                {
                    // Only rows named attri(Clone) are kept, so other children of attributeGrid
                    // are skipped. Each entry joins Label_2_info1 and Label_2_info1_1 with no
                    // separator, giving entries like "Defense:+5%".
                    if (row.name == "attri(Clone)")
                    {
                        attributes.Add(row.Find("Label_2_info1").GetComponent<UILabel>().text + row.Find("Label_2_info1_1").GetComponent<UILabel>().text);
                    }
                }
                // The main attribute comes first and the refine attribute second, in grid order.
                Assert.Equal(new[] { "Defense:+5%", "Defense:+1%" }, attributes);
                // EndsWith ignores the colour markup in front of the number; [-] is NGUI's tag
                // that closes a colour.
                Assert.EndsWith("60[-]", Text("UIEquipDetails/Upper_BG/attri_Power"));

                // btn_2 on the details page opens the upgrade page.
                session.Click(Root + "UIEquipDetails/bottom/btn_2", 30);
                Assert.Equal(I18N.T("equip_name_20001"), Text("UIEquipUpgrade/Upper_BG/lbl_PName"));
                // The expected time goes through the game's own formatter with 120 seconds, so the
                // test does not hard-code the time text's layout.
                Assert.Equal(UIUsefulTool.FormatTimeStr(120), Text("UIEquipUpgrade/Upper_BG/bottom/btn_Switch/Time/lbl_Num"));
                Assert.True(GameObject.Find(Upgrade + "bottom/btn_Switch").GetComponent<UIButton>().isEnabled);

                // The upgrade goes out; the forge queue takes it and the forge screen opens.
                session.Click(Upgrade + "bottom/btn_Switch", 30);
                Assert.True(Notified("forge_60"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Equip_Upgrade));
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Equip_Forge));
                // After the upgrade, equipment record 501 carries item_id 20003 in place of the
                // helmet's 20001.
                Assert.Equal(20003, (int)ForgeDataMgr.Instance.GetEquip(501).item_id);
                Assert.True(DataMgr.Instance.IsSingleQueueBusy(DataMgr.CCastleGuid, TimeQueueType.Equip), "the forge queue is not busy");
            }
        }

        /// <summary>
        /// Refines the helmet and checks the stored value of its first refine property afterwards.
        /// </summary>
        [Fact]
        public void AnItemsDetailsRefineItWithItsCost()
        {
            using (var session = new GameSession("refiner"))
            {
                const string Refine = Root + "UIEquipRefin/";
                session.Click("MainCity_2.0/CityBuild/land13");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/ForgeWarehouse", 60);
                session.Click(Root + "UIForgeWarehouse/Top_Group/Btn_all/Btn_equip", 20);
                session.Click(Root + "UIForgeWarehouse/Darg_panel/panel/Grid/Item_Top(Clone)/table/20001/Icon", 30);
                // btn_1 on the details page opens refining.
                session.Click(Root + "UIEquipDetails/bottom/btn_1", 30);
                // The cost row for the item's progress (suit_refine): 1 whetstone of the 2 held, 90 s.
                Assert.Equal(UIUsefulTool.FormatTimeStr(90), Text("UIEquipRefin/bottom/btn_Switch/Time/lbl_Num"));
                // Owned/needed again: 2 held of 1 needed, so the button is enabled.
                Assert.Equal("2/1", Text("UIEquipRefin/DragPanel/Panel/Grid/Item(Clone)/Item_Info"));
                Assert.True(GameObject.Find(Refine + "bottom/btn_Switch").GetComponent<UIButton>().isEnabled);

                session.Click(Refine + "bottom/btn_Switch", 30);
                Assert.True(Notified("forge_59"));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Forging_Refining));
                // The stored data is checked rather than the screen: the first refine property now
                // holds 120.
                Assert.Equal(120, ForgeDataMgr.Instance.GetEquip(501).refine_property[0].value);
            }
        }

        /// <summary>
        /// Enchants the helmet with one crystal, then checks the first sub property and that the
        /// details and warehouse pages close.
        /// </summary>
        [Fact]
        public void AnItemsDetailsEnchantItWithTheCrystals()
        {
            using (var session = new GameSession("enchanter"))
            {
                const string Page = Root + "UIForging_EnchantingUI/";
                OpenHelmetsDetails(session);
                session.Click(Root + "UIEquipDetails/bottom/btn_4", 30);
                // One crystal for the first level, of the warehouse's four.
                Assert.Equal(I18N.T("material_name_66001"), Text("UIForging_EnchantingUI/Title2/BG_2/View/Grid/Item(Clone)/Item_Name"));
                // Here Item_NeedNum reads needed/owned, 1 of 4, which is the reverse of the
                // owned/needed order on the making and refining pages.
                Assert.Equal("1/4", Text("UIForging_EnchantingUI/Title2/BG_2/View/Grid/Item(Clone)/Item_NeedNum"));
                Assert.True(GameObject.Find(Page + "bottom/btn_Switch").GetComponent<UIButton>().isEnabled);

                // Click is given 0, and the test waits on the notification itself through
                // FramesUntil; a false result fails the assertion.
                session.Click(Page + "bottom/btn_Switch", 0);
                Assert.True(session.FramesUntil(() => Notified("forge_62")), "the enchanting is not reported");
                // The first sub property holds 150 once the enchant is applied.
                Assert.Equal(150, ForgeDataMgr.Instance.GetEquip(501).sub_property[0].value);
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Equip_Details));
                Assert.Null(UIMgr.Instance.GetPage(EUIPage.UI_Forge_Warehouse));
            }
        }

        /// <summary>
        /// Inlays gem 70001 into the helmet's first hole, is refused a second gem, then removes the
        /// first, checking the equipment's extend data after each step.
        /// </summary>
        [Fact]
        public void AGemHoleInlaysAGemRefusesASecondOfItsKindAndRemovesIt()
        {
            using (var session = new GameSession("jeweller"))
            {
                const string Inlay = Root + "UiInlayGem/";
                const string Pop = Root + "UISynthesisMapPop/";
                OpenHelmetsDetails(session);
                // Jewel_1 on the details page is the first hole, which the data checks below find
                // as Pos 0.
                session.Click(Root + "UIEquipDetails/Upper_BG/Jewel_Grid/Jewel_1/icon", 30);
                Transform gems = GameObject.Find(Inlay + "Darg_panel/panel/Grid").transform;
                // The inlay page lists owned gems as name:count rows: two of 70001 and one of
                // 70002.
                Assert.Equal(new[] { "70001:2", "70002:1" }, Rows(gems, "num/lable"));

                session.Click(Inlay + "Darg_panel/panel/Grid/70001/Icon", 30);
                // Btn2 reads forge_69 when a gem is picked for an empty hole and forge_70 when a
                // filled hole is clicked, so its label shows which action it will take.
                Assert.Equal(I18N.T("forge_69"), Text("UISynthesisMapPop/Btn2/Lbl"));
                session.Click(Pop + "Btn2", 0);
                Assert.True(session.FramesUntil(() => Notified("forge_77")), "the inlay is not reported");
                // The data is polled separately from the notification, so the test waits for both
                // before going on.
                Assert.True(session.FramesUntil(() => ForgeDataMgr.Instance.GetEquip(501).GetExtendData().Infos.Exists(g => g.Pos == 0 && g.GemId == 70001)), "the gem is not in its hole");

                // A second gem of the same kind: the popup's own message, nothing sent.
                session.Click(Inlay + "Darg_panel/panel/Grid/70002/Icon", 30);
                // Nothing is polled after this click; the checks below must hold right after it.
                session.Click(Pop + "Btn2", 10);
                Assert.True(Notified("forge_80"), "no message for a second gem of its kind");
                // The popup page stays open after the refusal.
                Assert.NotNull(UIMgr.Instance.GetPage(EUIPage.UI_Item_Synthesis));
                // Infos still holds only the first gem.
                Assert.Equal(1, ForgeDataMgr.Instance.GetEquip(501).GetExtendData().Infos.Count);

                // The filled hole offers the gem's removal.
                session.Click(Inlay + "Mid/gem/Jewel_Grid/Jewel_1/icon", 30);
                Assert.Equal(I18N.T("forge_70"), Text("UISynthesisMapPop/Btn2/Lbl"));
                session.Click(Pop + "Btn2", 0);
                Assert.True(session.FramesUntil(() => Notified("forge_76")), "the removal is not reported");
                // Infos is empty again once the removal is applied.
                Assert.True(session.FramesUntil(() => ForgeDataMgr.Instance.GetEquip(501).GetExtendData().Infos.Count == 0), "the gem is still in its hole");
                // The emptied hole no longer shows the gem's picture.
                Assert.Equal(string.Empty, GameObject.Find(Inlay + "Mid/gem/Jewel_Grid/Jewel_1/icon").GetComponent<UISprite>().spriteName);
            }
        }

        /// <summary>
        /// Switches the warehouse between materials and gems and checks the rows each filter tab
        /// leaves.
        /// </summary>
        [Fact]
        public void TheWarehousesFilterTabsListEachKind()
        {
            using (var session = new GameSession("sorter"))
            {
                const string Page = Root + "UIForgeWarehouse/";
                session.Click("MainCity_2.0/CityBuild/land13");
                session.Click(Root + "UITouchPanel/Popup/BtnRoot/ForgeWarehouse", 60);
                Transform table = GameObject.Find(Page + "Darg_panel/panel/Grid").transform;
                // Both grids are found once and read again after every click, so these checks rely
                // on the page refilling the same Grid objects.
                Transform tabs = GameObject.Find(Page + "Filter/Fenlei/Grid").transform;

                // Materials by their type: all, then ore (30001), then crystal (66001).
                session.Click(Page + "Top_Group/Btn_all/Btn_material", 20);
                // With all materials shown, four rows are active.
                Assert.Equal(4, Rows(table, "num/lable").Length);
                session.Click(Page + "Filter/Btn_Hide", 20);
                // The materials filter has seven tabs, and child 1 is labelled forge_1.
                Assert.Equal(7, tabs.childCount);
                Assert.Equal(I18N.T("forge_1"), tabs.GetChild(1).GetComponent<UILabel>().text);
                session.Click(Page + "Filter/Fenlei/Grid/btnItem(Clone)[2]", 10);
                // All material rows are named Item(Clone), so only the count tells them apart: tab
                // 2 leaves a single row of 3, and tab 7 a single row of 4.
                Assert.Equal(new[] { "Item(Clone):3" }, Rows(table, "num/lable"));
                session.Click(Page + "Filter/Fenlei/Grid/btnItem(Clone)[7]", 10);
                Assert.Equal(new[] { "Item(Clone):4" }, Rows(table, "num/lable"));

                // Gems by their grade: the common one, then the rare one.
                session.Click(Page + "Top_Group/Btn_all/Btn_gem", 20);
                Assert.Equal(new[] { "70001:2", "70002:1" }, Rows(table, "num/lable"));
                // The gem filter has three tabs, so the tab grid is refilled when the kind
                // changes; tab 2 keeps only 70001 and tab 3 only 70002.
                Assert.Equal(3, tabs.childCount);
                session.Click(Page + "Filter/Fenlei/Grid/btnItem(Clone)[2]", 10);
                Assert.Equal(new[] { "70001:2" }, Rows(table, "num/lable"));
                session.Click(Page + "Filter/Fenlei/Grid/btnItem(Clone)[3]", 10);
                Assert.Equal(new[] { "70002:1" }, Rows(table, "num/lable"));
            }
        }
    }
}
