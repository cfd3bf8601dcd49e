/*
 * Keeps one troop row's slider and numeric input in sync while capping the amount. Init must run
 * first, because it fetches the widgets, fills icon, rank and name from fight_arms and subscribes
 * both handlers. The input handler reports every change through NumberChanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DonateArmyItem
{
    public Action<int, int, int, UIInput> NumberChanged;

    private Transform _trans;
    private readonly GameObjectFinder _finder;
    public int Count;
    private int _num;
    public UIInput _input;
    public UISlider _itemSlider;
    private readonly Dictionary<string, Dictionary<string, string>> _armTable;
    /// <summary>
    /// Static, so every row shares it, and it is replaced with the current castle each time a row
    /// is built.
    /// </summary>
    private static UserCastleInfo _castle;

    public DonateArmyItem(Transform trans)
    {
        _castle = DataMgr.CurCastleInfo;
        _armTable = ConfigMgr.Instance.getTable("fight_arms");
        _trans = trans;
        _finder = new GameObjectFinder(trans);
    }

    public int ArmyId { get; private set; }

    private void OnSliderChanged()
    {
        // Maps the slider fraction to a count out of _num, e.g. 0.5 with _num 500 gives 250.
        int num = UIUsefulTool.ConvertFloatToInt(_itemSlider.value * _num);
        _input.value = num.ToString();
    }

    private void OnInputChanged()
    {
        int text;

        if (int.TryParse(_input.value, out text))
        {
            // Clamps to the smaller of _num and MaxMarchCount, e.g. input 400 with _num 500 and a
            // cap of 300 becomes 300 and moves the slider to 0.6.
            text = text <= _num ? (text <= _castle.MaxMarchCount ? text : _castle.MaxMarchCount)
                 : (_num <= _castle.MaxMarchCount ? _num : _castle.MaxMarchCount);
            _input.value = text.ToString();
            _itemSlider.value = text/(_num*1.0f);
        }
        // If parsing failed, TryParse left text at 0, so Count and the reported value are 0.
        Count = text;
        if (NumberChanged != null)
        {
            NumberChanged(ArmyId, text, _num, _input);
        }
    }

    public void Init(string armyId, int selnum)
    {
        ArmyId = int.Parse(armyId);
        _num = selnum;
        var lbl = _finder.GetElement<UILabel>("Lbl_name");
        _itemSlider = _finder.GetElement<UISlider>("Slider");
        _input = _finder.GetElement<UIInput>("Bg_shuru");
        var icon = _finder.GetElement<UISprite>("Icon_Headportrait");
        icon.spriteName = _armTable[armyId]["icon"];
        var iconLv = _finder.GetElement<UISprite>("Icon_Headportrait/Rank/grade");
        iconLv.spriteName = string.Format("Spr_LianMeng_{0}",_armTable[armyId]["lv"]);
        lbl.text = I18N.T(ConfigMgr.Instance.getValue(armyId, "key_name", "fight_arms"));
        _itemSlider.onChange.Add(new EventDelegate(OnSliderChanged));
        _input.onChange.Add(new EventDelegate(OnInputChanged));
    }
}
