/*
 * Holds references, set in the inspector, to an item's icon, frame, name and count labels.
 */
using UnityEngine;
using proto;
using LitJson;
using proto.new_message;

public class UISubItem : MonoBehaviour
{
    public UISprite itemIcon;
    public UISprite itemIconBox;
    public UILabel ItenName;
    public UILabel Num;
}
