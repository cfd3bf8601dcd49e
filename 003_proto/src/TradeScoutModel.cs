/*
 * Supplies the scout look for a march: DoInit loads the scout prefab under ModelPos with its
 * transform reset, and logs and returns if the clone is null.
 */
using UnityEngine;

public class TradeScoutModel : Hero_Trade
{

    protected override void DoInit(marchinfo minfo)
    {
        Log.DTag("assets","创建侦察兵模型,{0}","march/Hero_Trade/Army_Scouts");
        GameObject tradeCart = UnityEngine.Object.Instantiate(Resources.Load("march/Hero_Trade/Army_Scouts")) as GameObject;
        if (tradeCart == null)
        {
            Log.ETag("assets","侦查骑兵克隆失败,march/Hero_Trade/Army_Scouts");
            return;
        }
        tradeCart.transform.parent = ModelPos;
        tradeCart.transform.localPosition = Vector3.zero;
        tradeCart.transform.localScale = Vector3.one;
        tradeCart.transform.localRotation = new Quaternion();
    }
}
