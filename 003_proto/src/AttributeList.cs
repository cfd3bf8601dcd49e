/*
 * Builds a UI grid of attribute rows from grouped equipment properties and computes a weighted
 * power score for each group. Init clears the grid. For each category it clones the title template
 * when a title is present, then clones the item template once per property and fills that row's
 * name and value labels. PropertyItem turns an attribute config key and a number into a display
 * name, a formatted value and colors when it is constructed. Init applies those colors except
 * where they equal Color.magenta, which means "keep the template's color". GetPower reads
 * per-attribute weights from the same attribute config table that PropertyItem uses to pick the
 * value suffix.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AttributeList
{
    readonly Transform _title;
    readonly Transform _item;
    /// <summary>
    /// Finder rooted at the title template, reused to look up labels inside every cloned title and
    /// item row.
    /// </summary>
    readonly GameObjectFinder _finder;

    public AttributeList(Transform title, Transform item){
        _title = title;
        _item = item;
        _finder = new GameObjectFinder(title);
    }
    
    public void Dispose(){
    }

    /// <summary>
    /// Returns true only when the grid, the categories and both templates are non-null. The grid is
    /// emptied as soon as it is non-null, so a later failed check still leaves it cleared. Each
    /// call rebuilds the rows from scratch.
    /// </summary>
    public bool Init(UIGrid grid, List<PropertyCategory> propertyCategories){
        bool inited = false;
        if (grid == null) {
            Log.ETag("equip", "grid is null");
        }else{
            grid.transform.RemoveAllChildImmediate();
            if (propertyCategories == null) {
                Log.ETag("equip", "propertyCategories is null");
            }else if(_title == null){
                Log.ETag("equip", "_title is null");
            }else if(_item == null){
                Log.ETag("equip", "_item is null");
            }else{
                for (int i = 0, imax = propertyCategories.Count; i < imax; ++i) {
                    var category = propertyCategories[i];
                    var title = category.Title;
                    if (!string.IsNullOrEmpty(title)) {
                        var titleObj = _title.InstantiateObj();
                        if (titleObj == null) {
                            Log.ETag("equip", "InstantiateObj fail");
                            // Skipping here moves on to the next category, so a failed title clone
                            // also drops that category's items.
                            continue;
                        }
                        titleObj.SetGridChild(grid.transform);
                        // Init title
                        _finder.GetElement<UILabel>(titleObj, "Label_2_info1").text = title;
                    }
                    
                    var items = category.Items;
                    // A category with null or empty Items adds only its title row.
                    if (items != null && items.Count > 0) {
                        for (int j = 0, jmax = items.Count; j < jmax; ++j) {
                            var obj = _item.InstantiateObj();
                            if (obj == null) {
                                Log.ETag("equip", "InstantiateObj fail");
                                continue;
                            }
                            obj.SetGridChild(grid.transform);
                            // Init item
                            var labelName = _finder.GetElement<UILabel>(obj, "Label_2_info1");
                            var labelValue = _finder.GetElement<UILabel>(obj, "Label_2_info1_1");
                            labelName.text = items[j].Name;
                            // Magenta is the marker PropertyItem sets for "no color". For example,
                            // the string-value constructor sets both colors to magenta, so both
                            // labels keep the template's colors.
                            if (items[j].NameColor != Color.magenta) {
                                labelName.color = items[j].NameColor;
                            }
                            labelValue.text = items[j].Value;
                            if (items[j].ValueColor != Color.magenta) {
                                labelValue.color = items[j].ValueColor;
                            }
                        }
                    }
                }

                // Makes the grid lay out the newly added children on its next update.
                grid.repositionNow = true;
                inited = true;
            }
        }
        return inited;
    }

    /// <summary>属性分类</summary>
    public class PropertyCategory
    {
        /// <summary>分类标题</summary>
        public string Title;
        /// <summary>属性项</summary>
        public List<PropertyItem> Items;

        public PropertyCategory() {
        }

        /// <summary>
        /// Sums Val times the integer weight from the attribute config's power column, and keys
        /// with no weight add nothing. For example, Val 0.05 with weight 200 adds 10. A non-numeric
        /// weight makes int.Parse throw. Null or empty Items returns 0 with an error log.
        /// </summary>
        public float GetPower(){
            float power = 0;
            if (Items == null || Items.Count == 0) {
                Log.ETag("equip", "item is null or count is 0");
            }else{
                for (int i = 0, imax = Items.Count; i < imax; ++i) {
                    var item = Items[i];
                    var sweight = ConfigMgr.Instance.getValue(item.Key, "power", "attribute");
                    if (string.IsNullOrEmpty(sweight)) {
                        continue;
                    }
                    var weight = int.Parse(sweight);
                    power += item.Val * weight;
                }
            }
            return power;
        }
    }

    /// <summary>属性项</summary>
    public class PropertyItem : StringFloatPair
    {
        /// <summary>
        /// Uses the protocol property's type as the key and its value as the number.
        /// </summary>
        public PropertyItem(proto.new_message.EquipProperty prop) : this(prop.propertytype, prop.value){
        }
        /// <summary>
        /// Name keeps the localized text up to the first ':', '：' or '+' and then appends ':'.
        /// </summary>
        public PropertyItem(string type, float value) : base(type, value){
            Name = string.Format("{0}:", I18N.T(type).Split(':','：','+')[0]);
            NameColor = Color.magenta;

            var value_type = "";
            var stype = ConfigMgr.Instance.getValue(type, "type", "attribute");
            // Config type "2" adds a '%' suffix, "1" adds nothing, and any other type logs an
            // error and also adds nothing.
            if (stype == "2") {//百分比
                value_type = "%";
            }else if (stype == "1"){
            }else{
                Log.ETag("equip", "unknown attribute type {0}", stype);
            }
            // The '+' appears only for positive values. For example, 5 with type "2" gives '+',
            // then the ToPermil text of 5, then '%'.
            Value = string.Format("{0}{1}{2}",
                value > 0 ? "+" : "",
                value.ToPermil().TrimEndDotZero(),
                value_type);
            // Zero counts as non-positive, so it shows red with no sign.
            ValueColor = value > 0 ? Color.green : Color.red;
        }
        /// <summary>
        /// Display-only row: Val is 0, so it adds nothing in GetPower. The value string is shown
        /// unchanged, and both labels keep the template's colors. The name split here does not stop
        /// at '+'.
        /// </summary>
        public PropertyItem(string type, string value) : base(type, 0){
            Name = string.Format("{0}:", I18N.T(type).Split(':','：')[0]);
            Value = value;
            NameColor = Color.magenta;
            ValueColor = Color.magenta;
        }

        /// <summary>属性名</summary>
        public string Name {get; private set;}
        /// <summary>值颜色</summary>
        public Color NameColor {get; set;}
        /// <summary>属性值</summary>
        public string Value {get; private set;}
        /// <summary>值颜色</summary>
        public Color ValueColor {get; set;}
    }
}
