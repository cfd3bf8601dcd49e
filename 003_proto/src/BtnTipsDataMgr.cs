/// <summary>
/// Stores two magic-related tip counts. Each setter updates its count and dispatches
/// RefrashMoreTips for BtnMore only when the value actually changes, so repeated identical updates
/// raise no event.
/// </summary>
public class BtnTipsDataMgr
{
    public BtnTipsDataMgr()
    {
    }

    public int MagicPowerTipsNum { get; private set; }
    public void Set_magic_Power(int num)
    {
        if (num != MagicPowerTipsNum)
        {
            MagicPowerTipsNum = num;
            EventMgr.Instance.DispatchEvent<EButton>(new CoreEvent<EButton>(EEvent.RefrashMoreTips, EButton.BtnMore));
        }
        
    }

    public int MagicReadyTipsNum { get; private set; }
    public void Set_magic_Ready(int num)
    {
        if (num != MagicReadyTipsNum)
        {
            MagicReadyTipsNum = num;
            EventMgr.Instance.DispatchEvent<EButton>(new CoreEvent<EButton>(EEvent.RefrashMoreTips, EButton.BtnMore));
        }
      
    }
}
