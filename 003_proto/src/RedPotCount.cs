/*
 * Shows a positive number on a label through Format_Num with limit 99 and "..." and stays hidden
 * for zero or negative counts, starting hidden.
 */
using UnityEngine;

public class RedPotCount:UiComponent
{
    private readonly UILabel _lblNum;

    public RedPotCount(Transform trans, string numPath)
        : base(trans)
    {
        _lblNum = GetElement<UILabel>(numPath);
        Hide();
    }

    public void SetNum(int num)
    {
        if (num > 0)
        {
            _lblNum.text = UnityEngineExtends.Format_Num(num, 99, "...");
            Show();
        }
        else
        {
            Hide();
        }
    }
}
