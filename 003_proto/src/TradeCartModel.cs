/*
 * Supplies the trade-cart look for a march: DoInit loads the carriage prefab and places it under
 * ModelPos with position, scale and rotation reset.
 */
using System;
using UnityEngine;

public class TradeCartModel : Hero_Trade
{
    protected override void DoInit(marchinfo minfo)
    {
        Log.DTag("assets", "创建马车出征模型,{0}","march/Hero_Trade/Army_Carriage");
        GameObject tradeCart = UnityEngine.Object.Instantiate(Resources.Load("march/Hero_Trade/Army_Carriage")) as GameObject;
        // The as cast gives null when the loaded asset is not a GameObject. The method then logs
        // and returns, leaving nothing under ModelPos.
        if (tradeCart == null)
        {
            Log.ETag("assets","贸易马车克隆失败,march/Hero_Trade/Army_Carriage");
            return;
        }
        tradeCart.transform.parent = ModelPos;
        tradeCart.transform.localPosition = Vector3.zero;
        tradeCart.transform.localScale = Vector3.one;
        tradeCart.transform.localRotation = new Quaternion();
    }
}
