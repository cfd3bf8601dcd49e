/*
 * Activity page whose DoInit sets up nothing.
 */
using UnityEngine;

// 活动
public class LiveNessGameActPage : BaseGameActPage
{
    protected override void DoInit()
    {
    }
}
