/*
 * Holds a tip's text, direction, offset and position; IsLocal starts true.
 */
using UnityEngine;

public class ExplainTipsData
{
    public TipDirection TipDirection;
    public Vector2 Offset;
    public string tips = string.Empty;
    public Vector2 position = Vector2.zero;
    public bool IsLocal = true;
}
