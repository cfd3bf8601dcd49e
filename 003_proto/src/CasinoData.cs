/*
 * Holds the casino level and free-refresh count, which callers set directly, and three gold costs
 * (single draw, ten draws, refresh) that ParseCasinoData reads from a JSON object. When a key is
 * missing, an error is logged and a default is used instead.
 */
using System;
using LitJson;

public class CasinoData
{
    public int CasinoLevel { get; private set; }
    public int FreeCount { get; private set; }
    public int LottoryOne { get; private set; }
    public int LottorTen { get; private set; }
    public int RefresgGold { get; private set; }

    public void SetCasinoLevel (int casinoLevel)
    {
        CasinoLevel = casinoLevel;
    }

    public void SetFreeCount (int freeCount)
    {
        FreeCount = freeCount;
    }

    /// <summary>
    /// Each of the three keys is handled on its own, so a missing one gets its default (1, 9 or
    /// 100) while the others are still parsed. A value whose text is not an integer makes int.Parse
    /// throw, and parsing stops there.
    /// </summary>
    public void ParseCasinoData (JsonData casinoData)
    {
        if (casinoData.Contains("gamble_once"))
        {
            LottoryOne = int.Parse(casinoData["gamble_once"].ToString());
        }
        else
        {
            Log.ETag("casino", "casinoData does not have key gamble_once default Value 1");
            LottoryOne = 1;
        }

        if (casinoData.Contains("gamble_ten"))
        {
            LottorTen = int.Parse(casinoData["gamble_ten"].ToString());
        }
        else
        {
            Log.ETag("casino", "casinoData does not have key gamble_ten default Value 9");
            LottorTen = 9;
        }

        if (casinoData.Contains("flush_gold"))
        {
            RefresgGold = int.Parse(casinoData["flush_gold"].ToString());
        }
        else
        {
            Log.ETag("casino", "casinoData does not have key flush_gold default Value 100");
            RefresgGold = 100;
        }
    }
}
